/*
 * Moves a boss2 body segment left and down during frames 701 to 799 and back during 901 to 999,
 * restarting after frame 1100.
 */
using UnityEngine;

public class boss2BodyMove3 : MonoBehaviour
{
    private float timer;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The window counts frames but speed is per second, so the distance covered depends on
        // frame rate.
        timer++;
        if (timer > 700 && timer < 800)
        {
            transform.position = new Vector2(transform.position.x - 20 * Time.deltaTime, transform.position.y - 15*Time.deltaTime);
        }
        if(timer > 900 && timer < 1000)
        {
            transform.position = new Vector2(transform.position.x + 20 * Time.deltaTime, transform.position.y + 15*Time.deltaTime);
        }
        if(timer > 1100)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y);
            timer = 0;
        }
    }
}
