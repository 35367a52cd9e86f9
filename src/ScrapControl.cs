using UnityEngine;

/// <summary>
/// A falling scrap piece that speeds up and resets to its start every 250 frames.
/// </summary>
public class ScrapControl : MonoBehaviour
{
    private float timer;
    private float speed;
    private Vector2 OriginalPos;
    // Start is called before the first frame update
    void Start()
    {
        OriginalPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // The count is in frames, so how long a cycle lasts depends on the frame rate.
        timer++;

        // speed grows by 1 per second and is applied per frame, so the fall speeds up.
        speed +=  1 * Time.deltaTime;
        if (timer > 0 && timer < 250)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y - speed);
        }
        if (timer > 250)
        {
            timer = 0;
            transform.position = OriginalPos;
            speed = 0;
        }
    }
}
