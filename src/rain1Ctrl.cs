using UnityEngine;

/// <summary>
/// Moves a rain sprite diagonally down-left for 199 frames, then snaps it back to its start so the
/// fall repeats.
/// </summary>
public class rain1Ctrl : MonoBehaviour
{
    private float timer;
    private Vector2 originalPos;
    // Start is called before the first frame update
    void Start()
    {
        originalPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        //雨滴位移
        timer++;

        // The timer counts frames while the offset uses deltaTime, so the distance of one loop
        // depends on the frame rate.
        if(timer > 0 && timer < 200)
            transform.position = new Vector2(transform.position.x - 150f* Time.deltaTime, transform.position.y - 150f* Time.deltaTime);
        //reset
        if(timer >= 200)
        {
            timer = 0;
            transform.position = originalPos;
        }
    }
}
