/*
 * Slides the object down-left at 150 units per second on each axis during frames 101–299, then
 * snaps it back to its start and loops from frame 100.
 */
using UnityEngine;

public class tain2Ctrl : MonoBehaviour
{
    float timer;
    Vector2 originalPos;

    void Start()
    {
        originalPos = transform.position;
    }

    void Update()
    {
        timer++;
        if (timer > 100 && timer < 300)
        {
            transform.position = new Vector2(transform.position.x-150 * Time.deltaTime , transform.position.y - 150 * Time.deltaTime);
        }
        if (timer >= 300)
        {
            timer = 100;
            transform.position = originalPos;
        }
    }
}
