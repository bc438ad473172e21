/*
 * Moves this object rightward along a sine wave of its own x, speeding up a little every frame and
 * choosing a new random wave height each time the wave crosses zero.
 */
using UnityEngine;

public class SquareMovement : MonoBehaviour
{
    float x, y;
    public float xSpeed = 0.1f;
    public float ySpeed = 1f;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        x = transform.position.x;
        y = Mathf.Clamp(Mathf.Sin(x) * ySpeed, -4, 4);
        // A sign change between the current y and the new one marks a zero crossing. Because
        // sin(x) is near zero there, changing ySpeed at that point does not make the object jump.
        if ((transform.position.y > 0 && y < 0) || (transform.position.y < 0 && y > 0))
        {
            UnityEngine.Random.InitState(Mathf.RoundToInt(Time.realtimeSinceStartup));
            ySpeed = UnityEngine.Random.Range(0.1f, 4);
            y = Mathf.Clamp(Mathf.Sin(x) * ySpeed, -4, 4);
        }
        gameObject.transform.position = new Vector3(x + Time.deltaTime * xSpeed * 32, y);
        xSpeed += 0.000010f;
    }
}
