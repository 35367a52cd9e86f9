/*
 * Boss with 2 HP whose FixedUpdate runs a bob loop, a 700-step ability cycle, a hit flash and a
 * death spin; Update copies its state to the Animator, and other scripts read HP.
 */
using UnityEngine;

public class boss1CtrlNew : MonoBehaviour
{
    public float HP = 2;
    private float timer;
    private float timer1;
    private float abTimer;
    private bool isAbility;
    private bool isHit;
    private float hitTimer;
    public GameObject portal;
    public GameObject Blood;
    public Animator animator;
    private float deathTimer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        animator.SetBool("isAbility", isAbility);
        animator.SetBool("isHit", isHit);
        animator.SetFloat("HP", HP);
    }
    /// <summary>
    /// isHit is set but hitTimer is not reset, so a second hit does not lengthen the 30-step flash.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("weapon"))
        {
            isHit = true;
            HP--;
            Instantiate(Blood, transform.position, transform.rotation);
        }
    }
    //FixedUpdate is frame independent
    private void FixedUpdate()
    {
        timer++;
        if (timer > 0 && timer < 60)
        {
            // Steps 1 to 59 rise and 61 to 119 fall by the same amount, scaled by deltaTime
            // squared.
            transform.position = new Vector2(transform.position.x, transform.position.y + 20 * Time.deltaTime * Time.deltaTime);
        }
        if (timer > 60 && timer < 120)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y - 20 * Time.deltaTime * Time.deltaTime);
        }
        if (timer == 120)
        {
            timer = 0;
        }

        // abTimer starts after 150 steps; isAbility holds for abTimer 351 to 459, and the reset at
        // 550 gives a 700-step cycle.
        timer1++;
        if (timer1 > 150)
        {
            abTimer++;
        }
        if (abTimer > 350 && abTimer < 460)
        {
            isAbility = true;
        }
        if (abTimer == 460)
        {
            isAbility = false;
        }
        if (abTimer == 550)
        {
            timer1 = 0;
            abTimer = 0;
        }

        if (isHit == true)
        {
            hitTimer++;
        }
        if (hitTimer == 30)
        {
            isHit = false;
            hitTimer = 0;
        }
        // HP can drop below zero, hence the <= check; the spin runs 10 degrees a step, the portal
        // spawns once at death step 2, and the boss is destroyed at step 65.
        if (HP<=0)
        {
            deathTimer++;
            transform.Rotate(Vector3.back * 10);
        }
        if (deathTimer == 2)
        {
            Instantiate(portal, transform.position, transform.rotation);
        }
        if (deathTimer >= 65)
        {
            Destroy(gameObject);
        }
    }
}
