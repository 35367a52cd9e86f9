/*
 * Bobs the object up and down on a 120-step FixedUpdate cycle. Steps 1 to 59 raise it by 1 unit
 * per second scaled by Time.deltaTime, and steps 61 to 119 lower it. Step 60 moves nothing, and at
 * 120 the counter restarts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class floatScript : MonoBehaviour
{
    // Start is called before the first frame update
    float timer = 0;
    void Start()
    {
          
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    private void FixedUpdate()
    {
        timer = timer + 1;
        if(timer > 0 && timer < 60)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y + 1 * Time.deltaTime);
        }
        if (timer > 60 && timer < 120)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y - 1 * Time.deltaTime);
        }
        if (timer == 120)
        {
            timer = 0;
        }
        
    }
}
