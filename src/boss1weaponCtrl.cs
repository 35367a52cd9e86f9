/*
 * Weapon that, from step 151, spins faster each step, swings down-left, rises, then drops at x 10,
 * and resets to its saved pose at timer2 550, a 700-step cycle; it is destroyed once boss1's HP is
 * zero or less.
 */
using UnityEngine;

public class boss1weaponCtrl : MonoBehaviour
{
    float timer1;
    float timer2;
    Vector3 originalPos;
    Quaternion rotation;
    // Start is called before the first frame update
    void Start()
    {
        rotation = transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        boss1CtrlNew boss1 = GameObject.Find("boss1").GetComponent<boss1CtrlNew>();
        if (boss1.HP <= 0)
        {
            Destroy(gameObject);
        }
    }
    //FixedUpdate is frame independent
    private void FixedUpdate()
    {
        timer1++;
        if (timer1 > 150)
        {
            timer2++;
        }
        // Position is saved at step 150, just before timer2 starts, and restored with the Start
        // rotation at the reset.
        if (timer1 == 150)
        {
            originalPos = transform.position;
        }
        if (timer2 >= 0)
        {
            // Each step turns 0.1 times timer2 degrees clockwise, so at timer2 200 it turns 20
            // degrees a step.
            transform.Rotate(Vector3.back * 0.1f * timer2);
        }
        if (timer2 > 200 && timer2 < 350)
        {
            transform.position = new Vector2(transform.position.x - Time.deltaTime * 0.08f * timer2, transform.position.y - Time.fixedDeltaTime * 0.06f * timer2);
        }
        if (timer2 > 350 && timer2 < 450)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y + Time.fixedDeltaTime * 0.1f * timer2);
        }
        if (timer2 > 450 && timer2 < 550 && transform.position.y > 15)
        {
            transform.position = new Vector2(10, transform.position.y - Time.fixedDeltaTime * 30 );
        }
        if (timer2 == 550)
        {
            transform.rotation = rotation;
            transform.position = originalPos;
            timer1 = 0;
            timer2 = 0;
        }
    }
}
