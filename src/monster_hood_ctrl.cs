/*
 * Controls an ambush enemy as a string-mode state machine in FixedUpdate. It idles until the
 * player first enters its trigger, runs left at speed 15 until it is within 16 units of the
 * player's x, and then enters "boom". In "boom" it stands still and repeats an attack cycle that
 * enables object_disable for a few steps. Weapon hits only count in "boom". hp falls from 8 to 0,
 * then the die animation plays and the object is destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class monster_hood_ctrl : MonoBehaviour
{
    Vector3 playerPos;
    int playerHP;
    /// <summary>
    /// mode takes the values "not_triggered", "triggered" and "boom", in that order, and never goes
    /// back.
    /// </summary>
    private string mode = "not_triggered";
    public int hp = 8;
    bool is_hit;

    public GameObject Player;

    public Animator animator;

    Vector3 monsterPos;

    Rigidbody2D rb;

    public GameObject object_disable;

    // All the Animation states
    private const string monster_idle = "monster idle";
    private const string monster_run = "monster run";
    private const string monster_boom = "monster boom";
    private const string monster_die = "monster die";
    private const string monster_long_idle = "monster long idle";
    private const string monster_atk = "monster atk";
    private const string monster_hit = "monster_hit";

    // Variables below
    private string currentState;
    float boom_timer;
    float atk_timer;
    float hit_timer;
    float die_timer;

    float prevent;




    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // Player is set in the Inspector, and Update refreshes its position each frame.
        // object_disable starts inactive and is switched on only during the attack window.
        playerPos = Player.transform.position;
        object_disable.SetActive(false);
    }

    void Update()
    {
        GameObject player = GameObject.Find("character run1");
        playercontrol character = player.GetComponent<playercontrol>();
        playerHP = character.playerHP;
        playerPos = Player.transform.position;
        monsterPos = gameObject.transform.position;


    }

    /// <summary>
    /// Calling animator.Play with the current state would restart the clip, so repeated requests
    /// for the same state are ignored.
    /// </summary>
    void changeAnimationStates(string newState)
    {
        if (currentState == newState) return;
        animator.Play(newState);
        currentState = newState;
    }
    void FixedUpdate()
    {
        if (mode == "not_triggered")
        {
            rb.velocity = new Vector2(0, 0);
            changeAnimationStates(monster_idle);


        }
        if (mode == "triggered")
        {
            rb.velocity = new Vector2(-15, 0);
            changeAnimationStates(monster_run);

        }
        // This check runs after the run branch in the same step. The boom state therefore replaces
        // the run animation at once. Example: with the player at x 0, the switch happens once the
        // monster's x drops below 16.
        if (mode == "triggered" && monsterPos.x < playerPos.x + 16)
        {
            mode = "boom";
            boom_timer = 0;
            changeAnimationStates(monster_boom);

        }
        // Both timers advance only while the monster is unhurt and alive, so a hit freezes the
        // attack cycle where it is.
        if (mode == "boom" && is_hit == false && hp != 0)
        {
            rb.velocity = new Vector2(0, 0);
            boom_timer = boom_timer + 1;
            atk_timer = atk_timer + 1;



        }
        // boom_timer is never reset, so it keeps counting past 55 and the long idle from this
        // check is requested only once.
        if (boom_timer == 55)
        {
            changeAnimationStates(monster_long_idle);


        }
        // Attack cycle: the attack animation starts at 100, the object is enabled at 130 and
        // disabled at 135, idle returns at 165, and at 166 the counter resets to 0.
        if (atk_timer == 100)
        {
            changeAnimationStates(monster_atk);

        }
        // If the monster is hit or dead at exactly step 130, this cycle's activation is skipped.
        if (atk_timer == 130 && hp != 0 && is_hit == false)
        {
            object_disable.SetActive(true);

        }
        if (atk_timer == 135)
        {
            object_disable.SetActive(false);

        }
        if (atk_timer == 165)
        {
            changeAnimationStates(monster_long_idle);
        }
        if (atk_timer > 165)
        {
            atk_timer = 0;


        }
        // Hit recovery plays the hit animation for 20 steps, then returns to long idle.
        if (is_hit == true && hp != 0)
        {
            hit_timer = hit_timer + 1;
            changeAnimationStates(monster_hit);
        }
        if (hit_timer == 20)
        {
            hit_timer = 0;
            is_hit = false;
            changeAnimationStates(monster_long_idle);


        }
        // hp is checked for exactly 0. It can only reach 0 in steps of 1 from 8, and no hits land
        // after that because a weapon hit counts only while hp is above 0.
        if (hp == 0)
        {
            changeAnimationStates(monster_die);
            die_timer = die_timer + 1;
        }
        // The die animation runs for 30 steps before the object is destroyed.
        if (die_timer == 30)
        {
            Destroy(gameObject);
        }
    }


    void OnTriggerEnter2D(Collider2D collision)
    {
        // prevent lets only the first player entry change the mode.
        if (collision.gameObject.CompareTag("Player") && prevent == 0)
        {
            prevent = prevent + 1;
            mode = "triggered";



        }
        if (collision.gameObject.CompareTag("weapon") && mode == "boom" && hp > 0)
        {
            is_hit = true;
            hp = hp - 1;

        }

    }
}
