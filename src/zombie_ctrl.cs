using UnityEngine;

/// <summary>
/// Stands still until the Player or a weapon enters its trigger, then creeps left at 3 units per
/// second. Each weapon hit removes one of 8 hp and raises is_hit. At zero hp it stops, and after 30
/// more physics steps it spawns the blood object and destroys itself.
/// </summary>
public class zombie_ctrl : MonoBehaviour
{
    public int hp = 8;
    bool is_triggered;
    public Animator animator;
    bool is_hit;
    public GameObject blood;
    float death_timer;
    float hit_timer;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
    void FixedUpdate()
    {
        animator.SetBool("is_hit", is_hit);
        animator.SetInteger("HP", hp);
        if (is_triggered)
        {
            transform.position = new Vector2(transform.position.x - Time.fixedDeltaTime * 3, transform.position.y);
        }
        if(hp <= 0)
        {
            is_triggered = false;
            death_timer++;
            
        }
        if(death_timer >= 30)
        {
            Instantiate(blood, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        if (is_hit)
        {
            hit_timer++;
        }
        // After the first hit, hit_timer rests at 20. The next hit pushes it to 21, which resets
        // it to 0, so each later hit runs a fresh count to 20.
        if(hit_timer == 20)
        {
            is_hit = false;
        }
        if(hit_timer > 20)
        {
            hit_timer = 0;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            is_triggered = true;
            

        }
        if (collision.gameObject.CompareTag("weapon"))
        {
            is_triggered = true;
            is_hit = true;
            hp -= 1;
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {

    }

}
