using UnityEngine;
using UnityEngine.SceneManagement;

public class cameraFollow : MonoBehaviour
{
    public GameObject ship;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The ship stays five units right of the view centre, with y fixed at zero.
        transform.position = new Vector3(ship.transform.position.x - 5, 0, -1);
    }
}
