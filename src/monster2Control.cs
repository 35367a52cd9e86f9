/*
 * Controls a wandering enemy. While not in hit recovery, every 50 physics steps it picks a random
 * direction of -1, 0 or 1, sets its x velocity to 40 times that, and mirrors its scale. Weapon
 * hits knock it upward and lower HP. Once HP drops below 0, Update marks it dead, untags it and
 * destroys it after 130 frames.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class monster2Control : MonoBehaviour
{
    // Start is called before the first frame update
    Rigidbody2D Monrb;
    /// <summary>
    /// Death needs HP below 0, so from 3 it takes four weapon hits.
    /// </summary>
    public float HP =3;
    bool isHit;
    public int timerSan;
    public Animator Monanimator;
    float Monspeed = 40f;
    System.Random rnd = new System.Random();




    public bool isMonDead;
    public float deathTimer;

    



    float i;
    void Start()
    {
        

        Monrb = GetComponent<Rigidbody2D>();
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("weapon"))
        {
            Monrb.velocity = new Vector2(0,20f);
            isHit = true;
            HP = HP - 1;
        }
        
    }
    // Update is called once per frame

   
    void Update()
    {
        if (HP < 0)
        {
            isMonDead = true;
            gameObject.tag = "Untagged";
            // deathTimer counts Update frames, so the time until removal depends on frame rate.
            deathTimer = deathTimer + 1;
            if (deathTimer >= 130)
            {

                Destroy(gameObject);

                
                
            }    
            
        }

        Monanimator.SetBool("isMonDead", isMonDead);
        Monanimator.SetBool("isHit", isHit);

        
        
    }

    void FixedUpdate()
    {
        if(isHit == true)
        {
            i = i + 1;
            // Hit recovery lasts 51 steps, because i must exceed 50.
            if(i > 50)
            {
                isHit = false;
                i = 0;
            }
        }
        if (isHit == false)
        {
        // timerSan is frozen while hit and resumes from its previous value afterward.
        timerSan = timerSan + 1;
        if(timerSan == 50)
        {
        // The upper bound of Random.Next is exclusive, so this returns -1, 0 or 1. A 0 stops
        // horizontal motion.
        int randomDirControl = rnd.Next(-1, 2);
        timerSan = 0;

                if (!isMonDead)
                {
                    Monrb.velocity = new Vector2(Monspeed * randomDirControl, Monrb.velocity.y);
                    Monanimator.SetFloat("speed", Mathf.Abs(Monspeed * randomDirControl));
                    Vector3 charScale = transform.localScale;

                    if(randomDirControl < 0)
                    {
                        // scale.x is set to exactly ±1, replacing any other magnitude. A direction
                        // of 0 leaves the facing unchanged.
                        charScale.x = -1;
                    }    

                    if(randomDirControl > 0)
                    {
                        charScale.x = 1;
                    }    

                    transform.localScale = charScale;
                }

        }

        }
    }
}
