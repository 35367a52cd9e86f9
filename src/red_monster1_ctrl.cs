/*
 * Runs a melee enemy that chases the object named idle1 along x. Update reads that object's
 * position and HP every frame and sends state to the Animator. FixedUpdate handles hit stun,
 * death, a pause after touching the player, and the chase with footsteps. Entering its trigger
 * wakes it, weapon triggers wound it, and it stops chasing once the target's HP reaches 0.
 */
using UnityEngine;

public class red_monster1_ctrl : MonoBehaviour
{
    private Rigidbody2D Monrb;
    private float Monspeed = 20;

    /// <summary>
    /// Death needs HP below 0, not at 0, so a start of 4 takes five weapon hits.
    /// </summary>
    public float HP = 4;
    private bool isHit;
    

    
    
    public int timerSan;
    public Animator Monanimator;
    public GameObject Blood;
    public Vector2 scale;
    public GameObject BLood2;
    
    
    private bool isPaused;

    public bool isMonDead;
    public float deathTimer;
    public bool Triggered;
    
    
    private Vector2 target;
    private float targetHP;
    private float hitTimer;
    private float move;
    private float pauseTimer;
    private float footTimer;
    // Start is called before the first frame update
    void Start()
    {
        
        scale = transform.localScale;
        Monrb = GetComponent<Rigidbody2D>();

    }


    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("weapon"))
        {
            // Each weapon hit pops the body upward and stuns it for 31 steps.
            Monrb.velocity = new Vector2(0, 5);
            isHit = true;
            HP -= 1;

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
        // The target is looked up by object name every frame.
        red_ctrl player = GameObject.Find("idle1").GetComponent<red_ctrl>();

        target = player.transform.position;

        targetHP = player.HP;

        Monanimator.SetBool("isMonDead", isMonDead);
        Monanimator.SetBool("isHit", isHit);

        Monanimator.SetBool("triggered", Triggered);

    }

    void FixedUpdate()
    {
        if (isHit)
        {
            hitTimer += 1;
            if (hitTimer > 30)
            {
                isHit = false;
                hitTimer = 0;
            }
        }

        if(targetHP <= 0)
        {
            Triggered = false;
        }
        //monster dead
        if(HP < 0)
        {
            isMonDead = true;
            // Untagging it stops tag-based checks, such as red_ctrl's monster1 contact damage,
            // from matching it during the death animation. After 40 steps it leaves blood and
            // destroys itself.
            gameObject.tag = "Untagged";
            deathTimer += 1;

            if (deathTimer >= 40)
            {
                
                Instantiate(BLood2, transform.position, transform.rotation);
                Destroy(gameObject);
            }
        }

        if (isPaused)
        {
            // Touching the player pauses the chase for steps 1 to 59, and at 60 it resumes if the
            // target lives. pauseTimer then rests at 60 and keeps setting Triggered each step,
            // until the next touch moves it to 61 and resets it to 0.
            pauseTimer += 1;
        }
        if (pauseTimer > 0 && pauseTimer < 60)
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
        Vector3 theScale = transform.localScale;

        if (!Triggered)
        {
            // When not chasing, horizontal speed is zeroed every step.
            Monrb.velocity = new Vector2(0, Monrb.velocity.y);
        }


        if (!isHit && Triggered)
        {
            timerSan += 1;
            //move
            footTimer+=1;
            // footTimer runs 1 to 14, plays at 14, then 15 resets it, so a footstep sounds every
            // 15 steps.
            if(footTimer == 14)
            {
                FindObjectOfType<soundManagerScript>().Play("MonsterRun");
            }
            if(footTimer > 14)
            {
                footTimer = 0;
            }

            // Equal x leaves move at its last value, and move starts at 0.
            if (transform.position.x > target.x)
            {
                move = -1;
            }
            if (transform.position.x < target.x)
            {
                move = 1;
            }

            if (!isMonDead)
            {

                Monrb.velocity = new Vector2(Monspeed * move, Monrb.velocity.y);
                Monanimator.SetFloat("speed", Mathf.Abs(Monspeed * move));

                if (move < 0)
                {

                    theScale.x = -scale.x;

                }

                if (move > 0)
                {
                    theScale.x = scale.x;
                }

            }

            transform.localScale = theScale;

        }
    }
}
