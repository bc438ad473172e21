/*
 * Lets the player draw a free-hand line with the left mouse button. Each press starts a coroutine
 * that records cursor points while the button is held. When it is released, the finished line gets
 * an edge collider built from the same points.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class drawLine : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            StartCoroutine(_drawLine());
        }
    }


    IEnumerator _drawLine()
    {
        LineRenderer line = new GameObject().AddComponent<LineRenderer>();
        List<Vector3> positions = new List<Vector3>();
        line.startWidth = 0.2f;
        line.endWidth = 0.2f;
        // Samples one point per frame while the button stays held, because WaitForSeconds(0)
        // resumes on the next frame.
        while (Input.GetMouseButton(0))
        {
            positions.Add(Camera.main.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0, 0, 5));
            line.numPositions = positions.Count;
            line.SetPositions(positions.ToArray());
            yield return new WaitForSeconds(0f);
        }
      
        line.useWorldSpace = false;


        List<Vector2> positions2 = new List<Vector2>();
        EdgeCollider2D collider = line.gameObject.AddComponent<EdgeCollider2D>();

        // EdgeCollider2D takes only 2D points, so each recorded point keeps just its x and y and
        // drops its z.
        for (int i = 0; i < positions.Count; i++)
        {
            positions2.Add(new Vector2(positions[i].x, positions[i].y));
        }
        collider.points = positions2.ToArray();

    }
}
