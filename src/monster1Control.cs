/*
 * Controls a chasing enemy. Update reads the player's position and HP from "character run1" and
 * pushes hit, death and trigger flags to the animator. Trigger entries handle weapon hits (knock
 * up, lose HP, spawn blood) and player detection, which starts the chase. FixedUpdate then runs,
 * in order: hit recovery, the chase stop on player death, death, a pause after body contact, and
 * horizontal chase movement.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class monster1Control : MonoBehaviour
{
    // Start is called before the first frame update
    Rigidbody2D Monrb;
    /// <summary>
    /// Death needs HP below 0, so from 4 it takes five weapon hits: 4, 3, 2, 1, 0, then -1.
    /// </summary>
    public float HP =4;
    bool isHit;
    public int timerSan;
    public Animator Monanimator;
    float Monspeed = 20f;
    public GameObject Blood;
    public Vector2 scale;

    public GameObject BLood2;

    bool isPaused;
    public bool isMonDead;
    public float deathTimer;

    public bool Triggered;
    Vector2 target;

    float targetHP;

    float i;

    float move;
    float pauseTimer;

    float footTimer;
    void Start()
    {
        scale = transform.localScale;

        Monrb = GetComponent<Rigidbody2D>();
    }
    /// <summary>
    /// Every weapon trigger entry counts, even while the monster is already in hit recovery.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("weapon"))
        {
            Monrb.velocity = new Vector2(0, 5f);
            isHit = true;
            HP = HP - 1;
            Instantiate(Blood, transform.position, transform.rotation);

        }
        if (col.gameObject.CompareTag("Player"))
        {
            Triggered = true;
            FindObjectOfType<soundManagerScript>().Play("monster");
        }

    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            

        }
    }

    /// <summary>
    /// Body contact with the player starts the 60-step pause handled in FixedUpdate.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            isPaused = true;
            
        }
    }
    // Update is called once per frame

    void Update()
    {

        // target and targetHP are cached here and consumed by FixedUpdate.
        GameObject character = GameObject.Find("character run1");

        playercontrol player = character.GetComponent<playercontrol>();
        target = character.transform.position;
        targetHP = player.playerHP;
        Monanimator.SetBool("isMonDead", isMonDead);
        Monanimator.SetBool("isHit", isHit);
        Monanimator.SetBool("triggered", Triggered);
        
        
        
    }



    void FixedUpdate()
    {
        // isHit lasts 31 steps, because i must go past 30 before the flag clears. While it is set,
        // the chase block below is skipped.
        if (isHit == true)
        {
            i = i + 1;
            if (i > 30)
            {
                isHit = false;
                i = 0;
            }
        }

        if (targetHP <= 0)
        {
            Triggered = false;

        }
        if (HP < 0)
        {
            isMonDead = true;
            gameObject.tag = "Untagged";
            // The monster stays on screen for 40 steps of its death animation, then spawns BLood2
            // and removes itself.
            deathTimer = deathTimer + 1;
            if (deathTimer >= 40)
            {

                Instantiate(BLood2, transform.position, transform.rotation);
                Destroy(gameObject);



            }

        }
        if(isPaused == true)
        {
            pauseTimer = pauseTimer + 1;
        }
        
        // During pause steps 1 to 59 the chase is switched off. At step 60 it resumes only if the
        // player still has HP; otherwise isPaused stays set and the count repeats. Step 61 returns
        // the counter to 0.
        if(pauseTimer > 0 && pauseTimer < 60)
        {
            Triggered = false;
           
        }
        if(pauseTimer == 60 && targetHP > 0)
        {
            Triggered = true;
            isPaused = false;
        }
        if(pauseTimer > 60)
        {
            pauseTimer = 0;
        }


        Vector3 charScale = transform.localScale;

        // Only x is zeroed, so gravity and the upward knockback from a hit still act.
        if (Triggered == false)
        {
            Monrb.velocity = new Vector2(0, Monrb.velocity.y);

        }

        if (!isHit && Triggered)
        {
            
            timerSan = timerSan + 1;
            // A footstep sound plays every 15 steps: footTimer reaches 14 and plays, then reaches
            // 15 and resets to 0.
            footTimer = footTimer + 1;
            if(footTimer == 14)
            {
                FindObjectOfType<soundManagerScript>().Play("MonsterRun");
            }
            if(footTimer > 14)
            {
                footTimer = 0;
            }
            // When the x positions are equal, move keeps its last value. It starts at 0, so the
            // monster has no speed until the positions first differ.
            if(transform.position.x > target.x)
            {
                move = -1;

            }
            if(transform.position.x < target.x)
            {
                move = 1;
            }

            if (!isMonDead)
            {
                Monrb.velocity = new Vector2(Monspeed * move, Monrb.velocity.y);
                Monanimator.SetFloat("speed", Mathf.Abs(Monspeed*move));
                if (move < 0)
                {
                    // Facing uses the scale saved in Start, negated for left, so any Inspector
                    // magnitude is kept.
                    charScale.x = -scale.x;
                }
                if (move > 0)
                {
                    charScale.x = scale.x;
                }
                
                
            }



            transform.localScale = charScale;
        }
    }


}
