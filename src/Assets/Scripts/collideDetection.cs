/*
 * Moves the player with the mouse's world y while it advances right at a slowly rising speed. A
 * trigger contact counts down a short timeout, and when it runs out the player loses 10 life, the
 * camera shakes and three sounds play. At zero life the scene reloads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class collideDetection : MonoBehaviour
{
    private int life = 100;
    public AudioSource chino;
    public AudioSource dragon;
    public AudioSource terremoto;
    public GameObject lifeText;
    public GameObject cameraShake;
    private float ySpeed;
    public float xSpeed;
    public bool changui;
    private float yPos;

    
    

    [SerializeField]
    float maxTimeOutInSecs = 0.1f;
    public float isColliding;
    void Start()
    {
        // float.MaxValue stands for no pending hit, since decrementing it never reaches zero.
        isColliding = float.MaxValue;
    }

    // Update is called once per frame
    void Update()
    {


        yPos = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;

        transform.position = new Vector3(transform.position.x + Time.deltaTime * xSpeed * 32, yPos, 0);
        xSpeed += 0.000010f;

        isColliding -= Time.deltaTime;
        // Each OnTriggerStay2D resets the timer to 0.1, so no hit lands while contact lasts. About
        // 0.1 seconds after the last contact, one hit lands, and the reset to MaxValue stops it
        // repeating.
        if (isColliding < 0)
        {
            cameraShake.GetComponent<CameraShake>().ShakeCamera(2, 0.1f);
            isColliding = float.MaxValue;
            life -= 10;
            lifeText.GetComponent<Text>().text = life.ToString() + "%";
            chino.PlayOneShot(chino.clip);
            dragon.PlayOneShot(dragon.clip);
            terremoto.PlayOneShot(terremoto.clip);
            // Life starts at 100 and drops by 10 per hit, so the tenth hit brings it to 0 and
            // reloads the scene, which also restores life.
            if (life < 1)
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        Debug.Log(other.name);
        isColliding = maxTimeOutInSecs;
    }
}
