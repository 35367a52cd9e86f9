/*
 * Controls a patrolling shooter. Until triggered it patrols right and then left on an 800-step
 * cycle. A player or weapon trigger sets isTriggered, which switches it to a 150-step cycle:
 * approach the player, stop and fire one bullet in the facing direction, then approach again.
 * Update supplies the player's position and HP, the bullet spawn points, the facing and the
 * animator values. Hits stun it briefly, and it dies once HP is below 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mosterYellowCtrl : MonoBehaviour
{
    // Start is called before the first frame update
    Rigidbody2D rb;

    public bool isTriggered;
    public float rotateTimer;

    public Vector2 scale;

    public Animator animator;

    public bool isShoot;

    /// <summary>
    /// Death needs HP below 0, so from 5 it takes six hits.
    /// </summary>
    public int HP = 5;

    public GameObject bullet;

    public GameObject bulletRight;

    public GameObject blood;

    public GameObject blood2;


    public bool isHit;

    /// <summary>
    /// playerHP is 0 until the first Update, and both movement branches require it to be above 0.
    /// </summary>
    float playerHP;
    public float hitTimer;

    Vector3 bulletPos;

    Vector3 bulletPosRight;

    public Vector3 playerPos;
    float shootTimer;
    Vector3 characterScale;
    float deathTimer;
    void Start()
    {
        scale = transform.localScale;
        rb = GetComponent<Rigidbody2D>();
        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
       
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            isTriggered = true;
        }
            // A weapon hit also triggers the monster, so attacking it from outside its detection
            // trigger starts the shooting cycle.
            if (collision.gameObject.CompareTag("weapon"))
            {
                rb.velocity = new Vector2(0, 0);
                isTriggered = true;
                isHit = true;
                HP = HP - 1;
                Instantiate(blood, transform.position, transform.rotation);
            }
        
        

    }
    void FixedUpdate()
    {

        if (isTriggered == false && playerHP > 0)
        {
            // Patrol timing: stand for steps 1 to 49, move right during 51 to 399, stand during
            // 401 to 449, move left during 451 to 799, and reset at 801. Steps 50, 400, 450 and
            // 800 leave the velocity as it was. Speed is 500 times fixedDeltaTime; at a 0.02 s
            // step that is 10 units per second.
            rotateTimer = rotateTimer + 1;
            if (rotateTimer < 50)
            {
                rb.velocity = new Vector2(0, rb.velocity.y);
            }
            else if (rotateTimer > 50 && rotateTimer < 400)
            {
                rb.velocity = new Vector2(500 * Time.fixedDeltaTime, rb.velocity.y);
            }
            else if (rotateTimer > 400 && rotateTimer < 450)
            {
                rb.velocity = new Vector2(0, rb.velocity.y);
            }
            else if (rotateTimer > 450 && rotateTimer < 800)
            {
                rb.velocity = new Vector2(-500 * Time.fixedDeltaTime, rb.velocity.y);
            }

            if (rotateTimer > 800)
            {
                rotateTimer = 0;

            }

        }
        else if(isTriggered == true && playerHP > 0)
        {
            // x velocity is zeroed each step and then re-set only in the approach phases, so the
            // monster stands while shooting.
            rb.velocity = new Vector2(0, rb.velocity.y);
            // shootTimer is frozen while the monster is stunned or at 0 HP, so the cycle pauses
            // rather than restarts.
            if(isHit == false && HP > 0)
            {
               shootTimer = shootTimer + 1;
            }

            // Approach steps 1 to 49 move toward the player at 400 times fixedDeltaTime. Steps 51
            // to 109 are the shooting phase.
            if(shootTimer > 0 && shootTimer < 50)
            {
                if(playerPos.x < transform.position.x)
                {
                    rb.velocity = new Vector2(-400 * Time.fixedDeltaTime, rb.velocity.y);
                }
                else if(playerPos.x > transform.position.x)
                {
                    rb.velocity = new Vector2(400 * Time.fixedDeltaTime, rb.velocity.y);
                }
            }

            else if(shootTimer > 50 && shootTimer < 110)
            {
                
                isShoot = true;
                if(shootTimer == 55)
                {
                    FindObjectOfType<soundManagerScript>().Play("shooting");
                    
                }
                // The bullet is skipped if the monster is stunned at exactly step 85.
                if(shootTimer == 85 && isHit == false)
                {

                    // Positive scale means facing left, so the left bullet spawns at bulletPos;
                    // facing right, the right bullet spawns at bulletPosRight.
                    if (characterScale.x > 0)
                    {
                        Instantiate(bullet, bulletPos, transform.rotation);
                    }
                    if (characterScale.x < 0)
                    {
                        Instantiate(bulletRight, bulletPosRight, transform.rotation);
                    }

                }  


            }

            
            else if(shootTimer == 110)
            {
                isShoot = false;

            }
            else if(shootTimer > 110 && shootTimer < 150)
            {
                if(playerPos.x < transform.position.x)
                {
                    rb.velocity = new Vector2(-400 * Time.fixedDeltaTime, rb.velocity.y);
                }
                else if(playerPos.x > transform.position.x)
                {
                    rb.velocity = new Vector2(400 * Time.fixedDeltaTime, rb.velocity.y);
                }
            }
            else if(shootTimer == 150)
            {
                shootTimer = 0;
            }
        }
       
        // Velocity is zeroed each stunned step. isHit clears when hitTimer reaches 20, but the
        // counter is left at 20. On the next hit it goes to 21 and resets to 0, so later stuns
        // last 21 steps.
        if (isHit == true)
        {
            hitTimer = hitTimer + 1;
            rb.velocity = new Vector2(0, rb.velocity.y);

            if (hitTimer == 20)
            {
                isHit = false;

            }
            if (hitTimer > 20)
            {
                hitTimer = 0;
            }




        }
        // After HP falls below 0, the monster stays still for 60 steps, then spawns blood2 and
        // removes itself.
        if (HP < 0)
        {
            rb.velocity = new Vector2(0, rb.velocity.y);
            deathTimer = deathTimer + 1;
            if(deathTimer == 60)
            {
                Instantiate(blood2, transform.position, transform.rotation);
                Destroy(gameObject);
            }
        }
    }

    void Update()
    {
        GameObject character = GameObject.Find("character run1");
        playercontrol player = character.GetComponent<playercontrol>();

        playerPos = character.transform.position;
        playerHP = player.playerHP;




        characterScale = transform.localScale;
        // Bullets spawn 4 units to either side and 1 unit above the centre.
        bulletPos = new Vector3(transform.position.x - 4, transform.position.y + 1, transform.position.z);
        bulletPosRight = new Vector3(transform.position.x + 4, transform.position.y + 1, transform.position.z);
        // Facing follows the x velocity: moving left keeps the original scale and moving right
        // negates it. Zero velocity keeps the current facing.
        if (rb.velocity.x < 0)
        {
            characterScale.x = scale.x;
        }
        if (rb.velocity.x > 0)
        {
            characterScale.x = -scale.x;
        }

        // isTriggered is cleared only when playerHP is below 0, whereas FixedUpdate needs it above
        // 0 to move, so at exactly 0 the monster neither patrols nor shoots.
        if (playerHP < 0)
        {
            isTriggered = false;
            rb.velocity = new Vector2(0, rb.velocity.y);

        }

         animator.SetFloat("speed", Mathf.Abs(rb.velocity.x));
         animator.SetBool("isShoot", isShoot);
         animator.SetBool("isHit", isHit);
         animator.SetFloat("HP", HP);
        transform.localScale = characterScale;

    }
}
