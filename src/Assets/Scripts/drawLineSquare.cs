/*
 * Trails a textured line behind this object by appending the object's position every frame and
 * trimming the oldest points. It also scrolls the line's texture. Three collider objects are
 * placed on the trail: one level with circleShip, and two lying eight points before and after that
 * spot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class drawLineSquare : MonoBehaviour
{
    
    LineRenderer line;
    public Material dragon;

    float x;

    List<Vector3> positions;
    List<Vector2> positions2;
    public GameObject squareCollider;
    public GameObject squareCollider1;
    public GameObject squareCollider2;
    public GameObject circleShip;



    // Use this for initialization
    void Start()
    {
        // The line lives on its own new GameObject, created in Start before Update first reads it.
        line = new GameObject().AddComponent<LineRenderer>();

        line.gameObject.GetComponent<Renderer>().material = dragon;
        line.textureMode = LineTextureMode.Tile;
        line.gameObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(0.4f, 0.2f));

        positions = new List<Vector3>();
        positions2 = new List<Vector2>();



        line.startWidth = 0.5f;
        line.endWidth = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        StartCoroutine(_drawLine());
        
        x += Time.deltaTime * 0.1f;
        line.gameObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(-x, 0));

        int index = 0;


        // Keeps the last index whose point lies more than 0.1 left of circleShip. For example,
        // with the ship at x 10 and points at 9.85 then 9.95, only 9.85 qualifies, since 0.15 >
        // 0.1.
        for (int i = 0; i < line.numPositions; i++)
        {
            if (circleShip.transform.position.x - line.GetPosition(i).x > 0.1f)
            {

                squareCollider.transform.position = new Vector3(circleShip.transform.position.x, line.GetPosition(i).y);
                index = i;
            }
        }

        // Needs index of at least 9. Otherwise, including when no point qualified and index stayed
        // 0, squareCollider1 keeps its previous position.
        if (index - 8 > 0)
        {
            squareCollider1.transform.position = new Vector3(line.GetPosition(index - 8).x, line.GetPosition(index-8).y);
        }

        if (index + 8 < line.numPositions)
        {
            squareCollider2.transform.position = new Vector3(line.GetPosition(index + 8).x, line.GetPosition(index+8).y);
        }
    }

    IEnumerator _drawLine()
    {
        positions.Add(transform.position+  new Vector3(0,0,5));
        // When the count reaches 1001, the oldest 300 points are dropped, leaving 701.
        if (positions.Count > 1000)
        {
            positions.RemoveRange(0, 300);
        }
        line.numPositions = positions.Count;
        line.SetPositions(positions.ToArray());

    

        // This wait delays the useWorldSpace change until one second after each call.
        yield return new WaitForSeconds(1f);

        line.useWorldSpace = false;
    }
}
