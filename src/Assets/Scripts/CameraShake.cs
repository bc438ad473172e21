/*
 * Shifts its object by a random amount of up to power on x and y in each LateUpdate, until
 * ShakeCamera's duration has run out.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    float power, duration;

    public void ShakeCamera(float power, float duration)
    {
        this.power = power;
        this.duration = duration;
    }

    void LateUpdate()
    {
        if (duration > 0)
        {
            transform.position += new Vector3(Random.Range(-power, power), Random.Range(-power, power));
            duration -= Time.deltaTime;
        }
    }
}
