/*
 * After 700 fixed steps the tentacle repeats a 700-step strike: slash sound, slide left for steps
 * 1 to 29, hold, slash at 125, slide back for 121 to 149; it is destroyed once boss1's HP is zero
 * or less.
 */
using UnityEngine;

public class Tentacle2Ctrl : MonoBehaviour
{
    private float timer1;
    private float timer2;
    private float hp;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void FixedUpdate()
    {
        boss1CtrlNew boss1 = GameObject.Find("boss1").GetComponent<boss1CtrlNew>();
        hp = boss1.HP;
        timer1++;
        
        // timer1 is never reset, so timer2 gains one each step from then on.
        if (timer1 > 700)
        {
            timer2++;
        }
        if (timer2 == 1)
        {
            FindObjectOfType<soundManagerScript>().Play("slash");
        }
        // Both slides last 29 steps at 180 times deltaTime each, so the tentacle ends where it
        // began.
        if (timer2 > 0 && timer2 < 30)
        {
            transform.position = new Vector2(transform.position.x - (Time.deltaTime * 180), transform.position.y);
        }
        if (timer2 > 30 && timer2 < 120)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y);
        }
        if (timer2 == 125)
        {
            FindObjectOfType<soundManagerScript>().Play("slash");
        }
        if (timer2 > 120 && timer2 < 150)
        {
            transform.position = new Vector2(transform.position.x + (Time.deltaTime * 180), transform.position.y);
        }
        if (timer2 == 700)
        {
            timer2 = 0;
        }
        if (hp <= 0)
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
