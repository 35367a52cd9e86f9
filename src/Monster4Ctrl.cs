/*
 * Enemy that loses one of 5 HP per weapon trigger; FixedUpdate runs its death countdown, hit stun
 * and a 320-step shooting cycle, and Update mirrors the flags to the Animator.
 */
using UnityEngine;

public class Monster4Ctrl : MonoBehaviour
{
    float HP = 5;
    public Animator animator;
    bool isTarget;
    BoxCollider2D BulletCollider;
    bool isHit;
    public float deathTimer;
    public bool isShooting;
    private float bulletTimer;
    public bool isDead;
    private float i;
    // Start is called before the first frame update
    void Start()
    {
        // The object's own BoxCollider2D is resized to reach forward while shooting.
        BulletCollider = gameObject.GetComponent<BoxCollider2D>();
        
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("weapon"))
        {
            isHit = true;
            HP--;

        }

    }

    // Update is called once per frame
    void Update()
    {
        //animator
        animator.SetBool("isDead", isDead);
        animator.SetBool("isHit", isHit);
        animator.SetBool("isShooting", isShooting);
    }
    //FixedUpdate is frame independent
    private void FixedUpdate()
    {
        // While dead, the hit and shooting logic keeps running until destruction 50 steps later.
        if (HP <= 0)
        {
            gameObject.tag = "Untagged";
            isDead = true;
            deathTimer++;
            
            if (deathTimer >= 50)
            {
                Destroy(gameObject);
            }
        }
        // The stun clears when i reaches 51; bulletTimer pauses meanwhile, so a hit during steps
        // 301 to 319 leaves the collider wide until the stun ends.
        if (isHit)
        {
            i++;
            if (i > 50)
            {
                isHit = false;
                i = 0;
            }
        }
        if (!isHit)
        {
            bulletTimer++;
            if (bulletTimer > 0 && bulletTimer < 300)
            {

                BulletCollider.size = new Vector2(1, 1.25f);
                BulletCollider.offset = new Vector2(0, 0);
            }
            // The sound is requested on each of steps 216 to 254.
            if (bulletTimer > 215 && bulletTimer < 255)
            {
                FindObjectOfType<soundManagerScript>().Play("shooting");
            }
            // Size 3 with offset 2 spans local x 0.5 to 3.5, against -0.5 to 0.5 at rest; step 300
            // matches neither range and keeps the rest size.
            if (bulletTimer > 300 && bulletTimer < 320)
            {
                BulletCollider.size = new Vector2(3, 1.25f);
                BulletCollider.offset = new Vector2(2, 0);
                isShooting = true;
            }
            if (bulletTimer > 320)
            {
                bulletTimer = 0;
                isShooting = false;
            }
        }
    }
}
