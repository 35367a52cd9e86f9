/*
 * Controls a shooter character that moves only horizontally. Update turns a Fire1 press into a
 * timed sequence that fires one bullet toward the current facing on frame 8, and sends HP,
 * movement and state to the Animator. FixedUpdate runs the hit and immunity counters, steering,
 * footsteps and facing, and loads the defeat scene after death on a Z press.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class red_ctrl : MonoBehaviour
{
    Rigidbody2D rb;
    public Animator animator;
    private float speed = 20;
    private float direction;
    public int HP = 3;
    private bool is_shooting;
    private float shoot_timer;
    public GameObject bullet_left;
    public GameObject bullet_right;
    public Vector2 scale;
    private Vector2 shoot_pos;
    public bool is_hit;
    public int monster_type;
    public float RunSoundTimer = 20;
    public GameObject blood;
    private float count;
    private float hit_timer;
    private float immune_timer;
    private bool immune;
    private float death_timer;
    private bool zHeld;

    // Start is called before the first frame update
    void Start()
    {
        scale = transform.localScale;
        rb = gameObject.GetComponent<Rigidbody2D>();
        
    }
    /// <summary>
    /// Spawns a bullet for the current facing and adds to count; at zero x scale neither happens.
    /// </summary>
    void fire()
    {
        if (transform.localScale.x > 0){
            
            Instantiate(bullet_right, shoot_pos, transform.rotation);
            count++;
        }

        if (transform.localScale.x < 0)
        {
            Instantiate(bullet_left, shoot_pos, transform.rotation);
            count++;
        }
    }
    // Update is called once per frame
    void Update()
    {
        //find the shooter's position
        shoot_pos.x = gameObject.transform.position.x;
        shoot_pos.y = gameObject.transform.position.y + 4f;

        // press the fire button to start shooting
        if (Input.GetButtonDown("Fire1") && HP > 0)
            is_shooting = true;
        //if input shoot, timer start
        if (is_shooting)
            shoot_timer++;
        //if timer = x, shoot
        if (shoot_timer == 8 && transform.localScale.x >0){
            
            // The bullet prefab is chosen by the sign of x scale, which FixedUpdate sets from the
            // last nonzero input.
            Instantiate(bullet_right, shoot_pos, transform.rotation);
            FindObjectOfType<soundManagerScript>().Play("gun_shot");
        }
        
        if (shoot_timer == 8 && transform.localScale.x < 0)
        {
            Instantiate(bullet_left, shoot_pos, transform.rotation);
            FindObjectOfType<soundManagerScript>().Play("gun_shot");
        }
            
        //timer stop
        if (shoot_timer == 30)
        {
            is_shooting = false;
        }
        //reset
        if (shoot_timer > 30)
        {
            // shoot_timer counts only while shooting and rests at 30 afterwards. The next press
            // moves it to 31 and resets it to 0, so later shots come one frame later than the very
            // first.
            shoot_timer = 0;
        }
        animator.SetInteger("HP", HP);
        animator.SetFloat("direction", direction);
        animator.SetBool("is_shoot", is_shooting);
        animator.SetBool("is_hit", is_hit);
    }
    //take damage

    void OnCollisionStay2D(Collision2D collision)
    {

        // Needs no current hit and no immunity, so continuous contact costs at most one HP per
        // immunity window.
        if (collision.gameObject.CompareTag("monster1") && !is_hit && !immune && HP > 0)
        {
            HP--;
            is_hit = true;
            FindObjectOfType<soundManagerScript>().Play("playerHit");
            Instantiate(blood, transform.position, transform.rotation);
            monster_type = 1;
        }
    }

    void FixedUpdate()
    {
        if(HP <= 0)
        {
            death_timer++;
        }
        // The defeat scene needs more than 200 death steps, a monster_type of 1 and a Z press. The
        // press is Z held now and not on the last step, so one made on a frame with no step counts.
        if(death_timer > 200 && monster_type == 1 &&  Input.GetKey(KeyCode.Z) && !zHeld)
        {
            SceneManager.LoadScene("CG_red_1");
        }
        zHeld = Input.GetKey(KeyCode.Z);
        if (is_hit)
        {
            // is_hit lasts 35 steps and sets immune, which lasts 60 counted from the same step, so
            // immunity outlasts the stun by 25 steps.
            hit_timer++;
            immune =  true;
        }
        if (immune)
        {
            immune_timer++;
        }
        //StopShooting & CanMove
        if (hit_timer == 35)
        {
            is_hit = false;
        }
        if (hit_timer > 35)
        {
            hit_timer = 0;
        }
        if (immune_timer == 60)
        {
            immune =  false;
            immune_timer = 0;
        }
        //move
        float horizontal = 0;
        float vertical = 0;
        // Steering is locked while shooting, stunned or dead. vertical is always 0, so each step
        // also writes 0 to the y velocity, and direction is just the input size.
        if (!is_shooting && !is_hit && HP > 0)
        {
            horizontal = Input.GetAxis("Horizontal");
        }
        direction = Mathf.Abs(horizontal)+Mathf.Abs(vertical);
        rb.velocity = new Vector2(speed * horizontal * Time.fixedDeltaTime * 60, speed * vertical * Time.fixedDeltaTime * 60);

        if (horizontal != 0)
        {
            // The footstep timer falls only while moving, plays below 0, then restarts from 18.
            RunSoundTimer -= 1;
            



        }
        if (RunSoundTimer < 0)
        {
            FindObjectOfType<soundManagerScript>().Play("playerRun");
            RunSoundTimer = 18;
        }
        Vector3 theScale = transform.localScale;

        // Negative input negates the stored x scale, positive input restores it, and zero keeps
        // the facing.
        if (horizontal < 0)
        {

            theScale.x = -scale.x;

        }
        if (horizontal > 0)
        {

            theScale.x = scale.x;
        }

        transform.localScale = theScale;

    }
}
