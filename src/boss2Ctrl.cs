/*
 * Boss head with 20 HP that other scripts read through HP; FixedUpdate counts steps, and Update
 * follows the player with an 8-unit dead zone, runs a 320-step slam, and drifts up-left once dead.
 */
using UnityEngine;

public class boss2Ctrl : MonoBehaviour
{
    public int HP = 20;
    private float timer;
    Rigidbody2D rb;
    float ori_height;
    public Animator animator;
    bool is_atk;
    private bool isHit;
    private float i;
    // Start is called before the first frame update
    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody2D>();
        // ori_height is the ceiling the head climbs back to after each slam.
        ori_height = gameObject.transform.position.y;
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("weapon"))
        {
            isHit = true;
            HP--;
        }
    }
    //FixedUpdate is frame independent
    private void FixedUpdate()
    {
        // timer counts in FixedUpdate while Update reads it, so a value can be seen on more than
        // one frame or on none; Update checks it by ranges.
        timer++;
    }
    void Update()
    {
        //animator
        animator.SetBool("isHit", isHit);
        animator.SetInteger("HP", HP);
        animator.SetBool("is_atk", is_atk);
        // The hit flash clears when i reaches 51, counted in frames, and a new hit does not reset
        // i.
        if (isHit)
        {
            i++;
            if (i > 50)
            {
                isHit = false;
                i = 0;
            }
        }

        GameObject player = GameObject.Find("character run1");
        playercontrol playercontrol = player.GetComponent<playercontrol>();
        // Untagging repeats each frame while dead; timer is no longer reset, so the slam stops.
        if (HP <= 0)
        {
            gameObject.tag = "Untagged";
            transform.position = new Vector2(transform.position.x - 30 * Time.deltaTime, transform.position.y + 40 * Time.deltaTime);
        }
        if (HP > 0)
        {
            // Outside the dead zone it moves at 8 toward the player unless attacking; inside it
            // stops even mid-attack.
            if (player.transform.position.x > gameObject.transform.position.x + 8 && is_atk == false)
            {
                rb.velocity = new Vector2(8, rb.velocity.y);
            }
            if (player.transform.position.x < gameObject.transform.position.x - 8 && is_atk == false)
            {
                rb.velocity = new Vector2(-8, rb.velocity.y);
            }
            if (player.transform.position.x >= gameObject.transform.position.x - 8 && player.transform.position.x <= gameObject.transform.position.x + 8)
            {
                rb.velocity = new Vector2(0, rb.velocity.y);
            }

            // Slam: is_atk from 100, plunge at -200 for 131 to 139, hold to 170, climb at 18.5
            // until ori_height, then stop and clear is_atk from 270; above 320 it restarts.
            if (timer >= 100 && timer < 270)
            {
                is_atk = true;

            }
            if (timer > 130 && timer < 140)
            {
                rb.velocity = new Vector2(rb.velocity.x, -200);
            }
            if (timer >= 140 && timer <= 170)
            {
                rb.velocity = new Vector2(rb.velocity.x, 0);
            }
            if (timer > 170 && timer < 270 && gameObject.transform.position.y < ori_height)
            {
                rb.velocity = new Vector2(rb.velocity.x, 18.5f);
            }
            if (timer >= 270 && timer <= 320)
            {
                rb.velocity = new Vector2(rb.velocity.x, 0);
                is_atk = false;
            }
            if (timer > 320)
            {
                timer = 0;
            }
        }

    }
}
