using UnityEngine;

public class backgroundMove : MonoBehaviour
{
    public float speed;
    float x;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        x += Time.deltaTime * speed;
        gameObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(-x, 0));

        // Speed grows per frame, not per second, so ramp-up depends on frame rate.
        speed += 0.000010f;
    }
}
