using UnityEngine;

/// <summary>
/// Patrols back and forth on a physics-step timer and takes weapon hits against 10 HP. On death it
/// untags itself and is destroyed 90 frames later. Update passes the hit, speed and death flags to
/// the animator and writes the local scale back each frame, setting its sign to face the walk
/// direction.
/// </summary>
public class zombieCtrl : MonoBehaviour
{
    private Rigidbody2D rb;
    private float HP = 10f;
    public float time;
    bool isHit;
    public Animator animator;
    float deathTimer;
    float hitTimer;
    bool isDead;
    
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    private void FixedUpdate()
    {
        if (!isHit)
        {
            // The patrol timer pauses while hit, so being hit delays the whole pattern.
            time++;
        }
    }
    void Update()
    {
        animator.SetBool("isHit", isHit);
        animator.SetFloat("speed", Mathf.Abs(rb.velocity.x));
        animator.SetBool("isDead", isDead);

        Vector3 scaling = transform.localScale;

        if (isHit)
        {
            hitTimer++;
        }
        // hitTimer counts rendered frames, so the hit state lasts 40 frames.
        if (hitTimer == 40)
        {
            isHit = false;
            hitTimer = 0;
        }
        if (!isDead)
        {
            // Cycle: steps 1–299 walk right at 20, 301–399 stand, 401–699 walk left, 701–799
            // stand, then the zombie idles until time passes 1200 and resets.
            if (time > 0 && time < 300 && !isHit)
            {
                rb.velocity = new Vector2(20, 0);
                scaling.x = -4.156425f;
            }
            if (time > 300 && time < 400)
            {
                rb.velocity = new Vector2(0, 0);
            }
            if (time > 400 && time < 700 && !isHit)
            {
                rb.velocity = new Vector2(-20, 0);
                scaling.x = 4.156425f;
            }
            if (time > 700 && time < 800)
            {
                rb.velocity = new Vector2(0, 0);
            }
            if (time > 1200)
            {
                time = 0;
            }
        }
        if(HP <= 0)
        {
            isDead = true;
            gameObject.tag = "Untagged";
            deathTimer++;
        }
        if(deathTimer >= 90)
        {
            Destroy(gameObject);
        }
        transform.localScale = scaling;
        
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("weapon"))
        {
            isHit = true;
            HP--;
        }
    }
}
