/*
 * Scrolls the object left at 300 units per second while the physics-step timer is between 1 and
 * 179. At 180, Update snaps the object back to its start and restarts the timer.
 */
using UnityEngine;

public class trainBgMove : MonoBehaviour
{
    float timer;
    Vector2 originalPos;

    void Start()
    {
        originalPos = transform.position;
    }

    void FixedUpdate()
    {
        timer++;
    }
    void Update()
    {
        if (timer > 0 && timer < 180)
        {
            transform.position = new Vector2(transform.position.x - 300 * Time.deltaTime, transform.position.y);
        }
        if (timer >= 180)
        {
            timer = 0;
            transform.position = originalPos;
        }
    }
}
