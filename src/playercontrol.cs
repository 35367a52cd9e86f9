/*
 * Drives the player character. Update reads the swim keys, the Z attack and the X jump, sends
 * state to the Animator, and watches HP and air to load a defeat scene. FixedUpdate handles hit
 * recovery, a pushed flight, steering, facing and footstep sounds. Trigger and collision callbacks
 * store the last damage source in monsterType, set isHit and lower playerHP, and Update later
 * reads monsterType to choose the scene. The hit, attack and jump flags are shared by all these
 * methods, so changing when one is set changes the others.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Scripting;
using UnityEngine.Animations;

public class playercontrol : MonoBehaviour
{
    private bool isWater;
    private float speed = 30;
    private float jumpForce = 3600f;
    private bool isJumping;
    /// <summary>
    /// When true, attacks and jumps are refused, Update fixes speed at 15, and land footsteps come
    /// half as often.
    /// </summary>
    public bool isNude;
    /// <summary>
    /// Most hits take 1 and a trainGround hit takes 3. At 0 or below, Update marks death and starts
    /// the defeat countdown for the last monsterType.
    /// </summary>
    public int playerHP = 2;
    private bool isDead;
    private bool isRunning;
    private Rigidbody2D rb;

    public bool isHit;
    public bool IsHit;
    public bool isCharacterLeft;
    /// <summary>
    /// Number of the last damage source, written by each damage branch. Update uses it to choose
    /// the defeat scene and also sends it to the Animator.
    /// </summary>
    public int monsterType;
    public bool isAtk;
    private bool is_fly;
    public bool isHidden;
    public Animator animator;
    public GameObject objectDisable;
    public GameObject blood;
    public Vector2 scale;
    /// <summary>
    /// Counts Update frames, not seconds, once dead or out of air, and both death paths add to this
    /// one counter.
    /// </summary>
    private float deathTimer;
    /// <summary>
    /// Both count down by frame time in Update. isAtk clears once atkTime falls below 0, and a new
    /// Z attack needs atkAnimationTime below 0, so presses are more than 0.35 s apart.
    /// </summary>
    public double atkTime = 0.33;
    public double atkAnimationTime = 0.5f;
    private float CO2Timer;
    public float CO2 = 5;
    private bool isDrown;
    /// <summary>
    /// Damage branches need this at or below 0. FixedUpdate holds it at 1 while isHit and Update
    /// lowers it by frame time afterwards, so one hit gives 0.5 s of isHit plus about 1 s more of
    /// immunity.
    /// </summary>
    public float ImmuneTime;
    public float timeLeft = 0.5f;
    private float attackposture;
    public float RunSoundTimer = 20;
    private float BlinkTimer;
    private float fly_timer;
    public bool canExit;
    // The arrow keys as held on the last physics step: FixedUpdate compares with them to see a
    // press or release made on a frame with no physics step.
    private bool leftHeld;
    private bool rightHeld;

    // Start is called before the first frame update
    void Start()
    {
        scale = transform.localScale;
        rb = GetComponent<Rigidbody2D>();
        

    }

    // Update is called once per frame
    void Update()
    {
        
        //is CO2 count
        if (isWater)
        {
            ///down
            rb.AddForce(transform.up * -80f * Time.deltaTime);
            // Air drains by frame count, not time. The timer reaches 500 (air minus 1), then 501
            // resets it to 0, so each unit lasts 501 frames and full air (5) about 2505 frames. No
            // air is lost while isDead.
            CO2Timer++;
            if (CO2Timer == 500 && !isDead)
            {
                CO2--;
            }
            if (CO2Timer > 500 && !isDrown)
            {
                CO2Timer = 0;
            }
            if (CO2 <= 0)
            {
                // isDrown also stops the timer reset above, so the count keeps climbing while the
                // body tilts a little every frame.
                isDrown = true;
                transform.Rotate(Vector3.back * -0.2f);

            }
            if (isDrown && CO2Timer >= 700)
            {
                // Past 700 frames of drowning, the body is set rising at 5 every frame, and only a
                // bubble clears isDrown.
                rb.velocity = new Vector2(0, 5);
            }
        }

        if (!isWater)
        {
            // Out of water, a much stronger downward force is added each frame, on top of any
            // Rigidbody2D gravity.
            rb.AddForce(transform.up * -3000f * Time.deltaTime);
        }
        if (Input.GetKeyDown(KeyCode.UpArrow) && isWater && !isAtk)
        {
            // Swimming sets a vertical speed of 20 up or down on press and 0 on release. Attacking
            // blocks starting a stroke but not stopping one.
            rb.velocity = new Vector2(rb.velocity.x, 20);
            
        }
        if (Input.GetKeyUp(KeyCode.UpArrow) && isWater)
        {
            rb.velocity = new Vector2(rb.velocity.x, 0);
            
        }
        if (Input.GetKeyDown(KeyCode.DownArrow) && isWater && !isAtk)
        {
            rb.velocity = new Vector2(rb.velocity.x, -20);
        }
        if (Input.GetKeyUp(KeyCode.DownArrow) && isWater)
        {
            rb.velocity = new Vector2(rb.velocity.x, 0);
        }
        //attack
        if (Input.GetKeyDown(KeyCode.Z) && !isHit && atkAnimationTime < 0 && !isDead && !isDrown && !isNude)
        {
            // attackposture goes 0, 1, 2, then 3 is reset to 1, so the Animator sees 1 and 2 in
            // turn on successive attacks.
            attackposture++;

            atkTime = 0.34;
            attack();
            

            FindObjectOfType<soundManagerScript>().Play("slash");
            

            atkAnimationTime = 0.35;
            /////
            if(attackposture == 3)
            {
                attackposture =1;
            }
        }
        atkTime -= Time.deltaTime;
        atkAnimationTime -= Time.deltaTime;
        if (atkTime < 0)
        {
            isAtk = false;
        }
        IsHit = isHit;
        this.animator.SetBool("isHit", isHit);
        this.animator.SetBool("IsHit", IsHit);
        this.animator.SetBool("isDead", isDead);
        this.animator.SetFloat("playerHP", playerHP);
        this.animator.SetBool("jumpForce", isJumping);
        this.animator.SetBool("isAtk", isAtk);
        this.animator.SetBool("isRunning", isRunning);
        this.animator.SetFloat("attackPosture", attackposture);
        this.animator.SetBool("isWater", isWater);
        this.animator.SetBool("isDrown", isDrown);
        this.animator.SetBool("isNude", isNude);
        this.animator.SetFloat("monsterType", monsterType);

        if (!isJumping && !isHit && !isAtk){
            animator.SetFloat("isFalling", rb.velocity.y);
        }

        //speed
        if(isNude)
        {
            // Nude gives 15 in any state. Otherwise a vertical speed of at least 1 either way, as
            // in a jump or fall, gives 30, and anything slower gives 25.
            speed = 15;
        }
        if ((rb.velocity.y <= -1 || rb.velocity.y >= 1) && !isNude)
        {
            speed = 30;
        }
        else if(!isNude)
        {
            speed = 25;
        }

        //immuneTime
        ImmuneTime -= Time.deltaTime;

        //attackDisable
        if (isAtk){
            objectDisable.SetActive(true);
        }else
        {
            objectDisable.SetActive(false);
        }
        //Jump()
        Jump();
        //Death
        if (playerHP <= 0 && monsterType == 13)
        {
            isDead = true;

            deathTimer += 1;

            if (deathTimer >= 200 && Input.GetKeyDown(KeyCode.Z))
            {
                SceneManager.LoadScene("CG_hood");

            }
        }
        if (playerHP <= 0 && monsterType == 1)
        {
            isDead = true;

            deathTimer += 1;

            if (deathTimer >= 300 && Input.GetKeyDown(KeyCode.Z))
            {
                SceneManager.LoadScene("CG1");

            }
        }
        if (playerHP <= 0 && monsterType == 2)
        {
            isDead = true;

            deathTimer += 1;

            if (deathTimer >= 300 && Input.GetKeyDown(KeyCode.Z))
            {
                SceneManager.LoadScene("CG3");

            }
        }
        if (playerHP <= 0 && monsterType == 3)
        {
            isDead = true;

            deathTimer += 1;

            if (deathTimer >= 200 && Input.GetKeyDown(KeyCode.Z))
            {
                SceneManager.LoadScene("CG5");

            }
        }
        if (playerHP <= 0 && monsterType == 19)
        {
            isDead = true;

            deathTimer += 1;

            if (deathTimer >= 200 && Input.GetKeyDown(KeyCode.Z))
            {
                SceneManager.LoadScene("CGboss3");

            }
        }
        if (playerHP <= 0 && monsterType == 4)
        {
            isDead = true;

            deathTimer += 1;

            if (deathTimer >= 300 && Input.GetKeyDown(KeyCode.Z))
            {
                SceneManager.LoadScene("CG6");

            }
        }
        if (playerHP <= 0 && monsterType == 5)
        {
            isDead = true;

            deathTimer += 1;

            if (deathTimer >= 300 && Input.GetKeyDown(KeyCode.Z))
            {
                SceneManager.LoadScene("CG7");

            }
        }
        if (playerHP <= 0 && monsterType == 6)
        {
            isDead = true;
            // This case also sets a leftward speed of 200 every frame. FixedUpdate zeroes
            // horizontal speed once deathTimer reaches 10, which ends the slide.
            rb.velocity = new Vector2(-200, rb.velocity.y);
            deathTimer += 1;

            if (deathTimer >= 300 && Input.GetKeyDown(KeyCode.Z))
            {
                SceneManager.LoadScene("CG8");

            }
        }
        if (playerHP <= 0 && monsterType == 7)
        {
            isDead = true;

            deathTimer += 1;

            if (deathTimer >= 300 && Input.GetKeyDown(KeyCode.Z))
            {
                SceneManager.LoadScene("CG9");

            }
        }
        if (playerHP <= 0 && monsterType == 8)
        {
            isDead = true;

            deathTimer += 1;

            if (deathTimer >= 300 && Input.GetKeyDown(KeyCode.Z))
            {
                SceneManager.LoadScene("CG10");

            }
        }
        if (playerHP <= 0 && monsterType == 9)
        {
            isDead = true;

            deathTimer += 1;

            if (deathTimer >= 300 && Input.GetKeyDown(KeyCode.Z))
            {
                SceneManager.LoadScene("CG13");

            }
        }
        if(playerHP <= 0 && monsterType == 20)
        {
            isDead = true;

            deathTimer += 1;

            if (deathTimer >= 300 && Input.GetKeyDown(KeyCode.Z))
            {
                SceneManager.LoadScene("CG_tower_shoot");

            }
        }
        if (CO2 <= 0)
        {
            // Running out of air loads its scene after 300 counted frames, with no key press and
            // without setting isDead. The count is shared with the cases above, so both can add to
            // it in one frame.
            deathTimer += 1;
            if (deathTimer >= 300)
            {
                SceneManager.LoadScene("CG11");
            }
        }
        if(playerHP <= 0 && monsterType == 10)
        {
            isDead = true;

            deathTimer += 1;

            if (deathTimer >= 300 && Input.GetKeyDown(KeyCode.Z))
            {
                SceneManager.LoadScene("CG14");

            }
        }

    }

    /// <summary>
    /// Stops horizontal motion at once and sets isAtk, which blocks FixedUpdate steering (unless
    /// airborne) and most damage branches until Update clears it.
    /// </summary>
    public void attack()
    {
        rb.velocity = new Vector2(0, rb.velocity.y);
        isAtk = true;
    }
    private void FixedUpdate()
    {
        BlinkTimer += 1;

        // After 10 death frames, horizontal speed is zeroed every physics step; vertical speed is
        // kept so the body can still fall.
        if (isDead && deathTimer >= 10)
        {
            rb.velocity = new Vector2(0, rb.velocity.y);
        }
        if (isHit)
        {
            //immuneTime
            ImmuneTime = 1f;

            // isHit ends once 0.5 s of fixed steps have passed, and timeLeft resets to 0.5 for the
            // next hit.
            timeLeft -= Time.deltaTime;
            if (timeLeft < 0)
            {
                isHit = false;

                timeLeft = 0.5f;
            }
        }

        if (Input.GetKey(KeyCode.LeftArrow) && !leftHeld)
        {
            isCharacterLeft = true;
            //ForRun
            isRunning = true;
        }
        if (Input.GetKey(KeyCode.RightArrow) && !rightHeld)
        {
            isCharacterLeft = false;
            //ForRun
            isRunning = true;
        }
        if (is_fly)
        {
            // A player_fly trigger starts a short flight in which each step pushes hard left and a
            // little up.
            rb.AddForce(transform.right * - 650000 * Time.deltaTime);
            rb.AddForce(transform.up * 8000 * Time.deltaTime);
            fly_timer++;
        }
        // fly_timer only counts while flying, so after the first flight it rests at 10. The next
        // flight's first step takes it to 11 and resets it to 0, giving later flights 11 pushes
        // against the first flight's 10.
        if (fly_timer == 10)
        {
            is_fly = false;
        }
        if (fly_timer > 10)
        {
            fly_timer = 0;
        }

        // && binds tighter than ||, so steering runs when not hit, attacking, dead or drowning, or
        // whenever isJumping is true regardless of those.
        if (!isHit && !isAtk && !isDead && !isDrown || isJumping)
        {
            float horizontal = Input.GetAxis("Horizontal");
            // Speed is scaled by the fixed step and 60. With a 0.02 s step, speed 30 at full input
            // gives a velocity of 36.
            rb.velocity = new Vector2(speed * horizontal * Time.fixedDeltaTime * 60, rb.velocity.y);
            animator.SetFloat("speed", Mathf.Abs(speed * horizontal));

            Vector3 theScale = transform.localScale;
            RunSoundTimer -= 1;
            // A footstep plays once the timer is below 0 and motion exceeds 2. The timer then
            // restarts from 16 (32 nude), or from 30 for a splash in water.
            if (Mathf.Abs(speed * horizontal) > 2 && RunSoundTimer < 0 && !isJumping && !isWater)
            {
                FindObjectOfType<soundManagerScript>().Play("playerRun");
                if(!isNude)
                    RunSoundTimer = 16;
                else
                    RunSoundTimer = 32;
            }
            if (Mathf.Abs(speed * horizontal) > 2 && RunSoundTimer < 0 && !isJumping && isWater)
            {
                FindObjectOfType<soundManagerScript>().Play("splash");
                RunSoundTimer = 30;
            }
            if (!Input.GetKey(KeyCode.LeftArrow) && leftHeld)
            {

                rb.velocity = new Vector2(0, rb.velocity.y);
                //forRun
                isRunning = false;


            }
            if (!Input.GetKey(KeyCode.RightArrow) && rightHeld)
            {

                rb.velocity = new Vector2(0, rb.velocity.y);
                //forRun
                isRunning = false;


            }

            // Negative input faces left by negating the stored x scale and positive input faces
            // right. Zero input keeps the current facing.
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
        leftHeld = Input.GetKey(KeyCode.LeftArrow);
        rightHeld = Input.GetKey(KeyCode.RightArrow);
    }

    void Jump()
    {
        if (Input.GetKeyDown(KeyCode.X) && !isJumping && !isDead && !isWater && !isNude)
        {
           

            // Velocity is zeroed before the force is built, so its x part is 0 and every jump gets
            // the same upward push from rest. isJumping then blocks another jump until
            // OnCollisionStay2D touches ground.
            rb.velocity = Vector2.zero;
            isJumping = true;
            rb.AddForce(new Vector2(rb.velocity.x, jumpForce));
        }
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("door"))
        {
            canExit = true;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("train"))
        {
            isHidden = false;
        }
        if (collision.gameObject.CompareTag("door"))
        {
            canExit = false;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Most damage branches share one pattern: they need ImmuneTime at or below 0 and no attack
        // in progress, then record monsterType, set isHit, play a sound and lower playerHP.
        if (other.gameObject.CompareTag("monster_hood") && ImmuneTime <= 0 && !isAtk)
        {

            monsterType = 13;
            isHit = true;
            if (!isDead)
                FindObjectOfType<soundManagerScript>().Play("playerHit");
            // isDead is set only by Update once HP is at or below 0, so the death sound plays for
            // a hit taken after that while HP is still 0.
            if (isDead && playerHP > -1)
                FindObjectOfType<soundManagerScript>().Play("playerDeath");
            playerHP -= 1;

        }
        if (other.gameObject.CompareTag("player_fly"))
        {
            is_fly =  true;
        }
        if (other.gameObject.CompareTag("Monster4") && ImmuneTime <= 0 && !isAtk)
        {

            monsterType = 4;
            isHit = true;
            if (!isDead)
                FindObjectOfType<soundManagerScript>().Play("playerHit");
            if (isDead && playerHP > -1)
                FindObjectOfType<soundManagerScript>().Play("playerDeath");
            playerHP -= 1;
        }
        if (other.gameObject.CompareTag("bullet") && ImmuneTime <= 0 && !isAtk)
        {
            monsterType = 3;
            isHit = true;
            // With the HP above 1 test, a hit from 2 to 1 plays the hit sound, but one from 1 to 0
            // plays none.
            if (!isDead && playerHP > 1)
                FindObjectOfType<soundManagerScript>().Play("playerHit");
            if (isDead && playerHP > -1)
                FindObjectOfType<soundManagerScript>().Play("playerDeath");
            playerHP -= 1;
        }
        if (other.gameObject.CompareTag("boss3_bullet") && ImmuneTime <= 0 && !isAtk)
        {
            monsterType = 19;
            isHit = true;
            if (!isDead && playerHP > 1)
                FindObjectOfType<soundManagerScript>().Play("playerHit");
            if (isDead && playerHP > -1)
                FindObjectOfType<soundManagerScript>().Play("playerDeath");
            playerHP -= 1;
        }
        if (other.gameObject.CompareTag("tower bullet") && ImmuneTime <= 0 && !isAtk)
        {
            monsterType = 20;
            isHit = true;
            if (!isDead && playerHP > 1)
                FindObjectOfType<soundManagerScript>().Play("playerHit");
            if (isDead && playerHP > -1)
                FindObjectOfType<soundManagerScript>().Play("playerDeath");
            playerHP -= 1;
        }

        // This branch always plays the hit sound and never the death sound.
        if (other.gameObject.CompareTag("boss3sword") && ImmuneTime <= 0 && !isAtk)
        {
            monsterType = 8;
            isHit = true;
 FindObjectOfType<soundManagerScript>().Play("playerHit");
            playerHP -= 1;
        }

        
        if (other.gameObject.CompareTag("water"))
        {
            // isWater is private and only ever set to true in this class, so water mode stays on
            // once entered.
            isWater = true;
           

        }
        if (other.gameObject.CompareTag("bubble"))
        {
            // A bubble refills air to the full 5, which also ends drowning.
            CO2 = 5;
            isDrown = false;
        }
        if (other.gameObject.CompareTag("train"))
        {
            isHidden = true;

        }
        if (other.gameObject.CompareTag("boss big thyth") && ImmuneTime <= 0 && !isAtk)
        {


            monsterType = 2;
            isHit = true;
            
            if (!isDead && playerHP > 1)
                FindObjectOfType<soundManagerScript>().Play("playerHit");

            if (isDead && playerHP > -1)
                FindObjectOfType<soundManagerScript>().Play("playerDeath");

            // Two blood objects are spawned per hit while HP is still 0 or more, because HP is
            // lowered only after the loop.
            for (int i = 0; i < 2; i++)
            {
                if(playerHP >= 0)
                    Instantiate(blood, transform.position, transform.rotation);
            }

            playerHP -= 1;
        }











    }
    void OnCollisionExit2D(Collision2D collision)
    {

        
            // Leaving any collision marks the player airborne; only staying on a ground-tagged
            // collider clears it.
            isJumping = true;
        


    }
    void OnCollisionStay2D(Collision2D collision)
    {
        // Stay runs every physics step while touching, so ImmuneTime is what limits this to one HP
        // per immunity window. Attacking does not block it.
        if (collision.gameObject.CompareTag("zombie") && ImmuneTime <= 0)
        {

            monsterType = 7;
            isHit = true;
            if(!isDead)
                FindObjectOfType<soundManagerScript>().Play("playerHit");
            playerHP -= 1;

        }
        
        if (collision.gameObject.CompareTag("ground"))
        {
            isJumping = false;
        }
        if (collision.gameObject.CompareTag("monster1") && ImmuneTime <= 0 && !isAtk)
        {


            monsterType = 1;
            isHit = true;
            if (!isDead && playerHP > 1)
                FindObjectOfType<soundManagerScript>().Play("playerHit");

            if (isDead && playerHP > -1)
                FindObjectOfType<soundManagerScript>().Play("playerDeath");

            for (int i = 0; i < 2; i++)
            {
                if (playerHP >= 0)
                    Instantiate(blood, transform.position, transform.rotation);
            }

            playerHP -= 1;

        }

    }
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("player_fly"))
        {
            rb.velocity = new Vector2(rb.velocity.x-200, rb.velocity.y);
        }
        if (other.gameObject.CompareTag("Monster5") && ImmuneTime <= 0 && !isAtk)
        {

            monsterType = 5;
            isHit = true;
            if (!isDead)
                FindObjectOfType<soundManagerScript>().Play("playerHit");
            playerHP -= 1;
        }
        if (other.gameObject.CompareTag("trainGround"))
        {

            // trainGround ignores both immunity and attacks and takes 3 HP at once, more than the
            // starting 2.
            monsterType = 6;
            isHit = true;
            if (!isDead)
                FindObjectOfType<soundManagerScript>().Play("playerHit");
            playerHP -= 3;
        }
        if (other.gameObject.CompareTag("fish") && ImmuneTime <= 0)
        {

            monsterType = 9;
            isHit = true;
            if (!isDead)
                FindObjectOfType<soundManagerScript>().Play("playerHit");
            playerHP -= 1;
        }
        if (other.gameObject.CompareTag("waterBossBullet") && ImmuneTime <= 0 && !isAtk)
        {

            monsterType = 10;
            isHit = true;
 FindObjectOfType<soundManagerScript>().Play("playerHit");
            playerHP -= 1;
        }



    }
}
