/*
 * Moves a Rigidbody2D on a 1500-step loop: rest 300 steps, rise at 15, rest, fall at 15, then
 * restart.
 */
using UnityEngine;

public class ElevatorCtrl : MonoBehaviour
{
    private Rigidbody2D rb;
    public float time;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        
    }

    private void FixedUpdate()
    {
        time += 1;
        // The exact values 300, 800 and 1000 match no range, so the prior velocity holds for that
        // step; rise and fall each last 500 steps and cancel out.
        if(time>0 && time < 300)
        {
            rb.velocity = new Vector2(0, 0);
        }
        if(time>300 && time < 800)
        {
            rb.velocity = new Vector2(0, 15);
        }
        if (time > 800 && time < 1000)
        {
            rb.velocity = new Vector2(0, 0);
        }
        if (time > 1000 && time < 1500)
        {
            rb.velocity = new Vector2(0, -15);
        }
        if (time >= 1500)
        {
            time = 0;
        }
    }
}
