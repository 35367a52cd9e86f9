/*
 * time and adjust count physics steps, but movement happens in Update scaled by frame time, so the
 * step count sets the schedule while elapsed time sets the distance.
 */
using UnityEngine;

public class thythControl: MonoBehaviour
{
    public float time;
    public float adjust;
    public bool isSpinning;

    void Start()
    {
        
    }

    void FixedUpdate()
    {

        time++;
        adjust++;
    }
    void Update()
    {
        if(adjust < 150)
        {
            transform.Translate(Vector2.up * Time.deltaTime * 13);
        } 
        // Cycle: steps 301–499 drift left and down, 501–699 drift right and up, and above 700 the
        // object idles until Update sees time past 1100 and resets it; steps 300, 500 and 700
        // match no branch.
        if(time > 300 && time < 500)
        {
            isSpinning = true;
            transform.Translate(Vector2.left * Time.deltaTime * 30);
            transform.Translate(Vector2.down *Time.deltaTime * 10);
        }
        else if(time > 500 && time < 700)
        {
            isSpinning = true;
            transform.Translate(Vector2.right * Time.deltaTime * 30);
            transform.Translate(Vector2.up * Time.deltaTime * 10);
        }
        if (time > 700)
        {
            isSpinning = false;
        }
        if(time > 1100)
        {
            isSpinning = false;
            time = 0;
        }
    }
}
