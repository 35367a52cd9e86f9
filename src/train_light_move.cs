using UnityEngine;

/// <summary>
/// Slides the object left by 180 units per second of physics time each step. At step 600 it snaps
/// to its start, and the next step resets timer, so the loop lasts 601 steps.
/// </summary>
public class train_light_move : MonoBehaviour
{
    Vector2 starting_pos;
    public float timer;
    void Start()
    {
        starting_pos = transform.position;
    }

    void Update()
    {
    }
    void FixedUpdate()
    {
        timer++;
        transform.position = new Vector2(transform.position.x - Time.fixedDeltaTime * 180, transform.position.y);
        if (timer == 600)
        {
            transform.position = starting_pos;
        }
        if(timer > 600)
        {
            timer = 0;
        }
    }
}
