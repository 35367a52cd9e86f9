/*
 * Repeats a strike for one tentacle on a physics-step timer shifted by difference, and destroys
 * the tentacle once the boss1CtrlNew on the "boss1" object reports HP at or below zero.
 */
using UnityEngine;

public class tentacleCtrl : MonoBehaviour
{
    float timer;
    float hp;
    public float difference;

    void Start()
    {
        
    }

    void Update()
    {
        // The object named "boss1" is looked up every frame, so it has to exist while this
        // tentacle is alive or GetComponent is called on null.
        boss1CtrlNew boss1 = GameObject.Find("boss1").GetComponent<boss1CtrlNew>();
        hp = boss1.HP;
        if(hp <= 0)
        {
            Destroy(gameObject);
        }
        
    }
    void FixedUpdate()
    {
        timer++;
        // With difference 0, the slash sound plays at step 541, the tentacle rises on 541–554,
        // holds on 556–584 and falls on 586–599; steps 555 and 585 match no window, and the timer
        // wraps at 700.
        if(timer> 540 + difference && timer < 555 + difference)
        {
            if (timer == 541 + difference)
            {
                FindObjectOfType<soundManagerScript>().Play("slash");
            }
            transform.position = new Vector2(transform.position.x, transform.position.y + Time.fixedDeltaTime * 180);
        }
        if(timer > 555 + difference && timer < 585 + difference)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y);
        }
        if(timer > 585 + difference && timer < 600 + difference)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y - Time.fixedDeltaTime * 180);
        }
        if(timer == 600 + difference)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y);
        }
        if(timer == 700)
        {
            timer = 0;
        }
    }
}
