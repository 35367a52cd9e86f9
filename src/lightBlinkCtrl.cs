/*
 * Counts physics steps in timer and returns it to 0 when it reaches 200, giving a 200-step cycle
 * with threshold checks at 80, 100 and 130.
 */
using UnityEngine;

public class lightBlinkCtrl : MonoBehaviour
{
    
    float timer;
    void Start()
    {
    
    }
    void FixedUpdate()
    {
        timer = timer + 1;
        if (timer > 0)
        {
            
        }
        if(timer > 80)
        {
            
        }
        if (timer > 100)
        {
           
        }
        if(timer > 130)
        {
            
        }    
        if(timer == 200)
        {
            timer = 0;
        }
    }
    void Update()
    {
    }
}
