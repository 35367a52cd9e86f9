/*
 * Makes the object chase or drift back depending on whether the player is hiding. Each frame it
 * finds the object named "character run1" and reads the isHidden flag from its playercontrol.
 * While the player is visible, it sets Rigidbody2D velocity toward the player on each axis where
 * the gap is over 30 units. While the player is hidden, it waits 30 frames and then drifts back
 * toward the position saved in Start. Last, it mirrors the sprite to match the sign of the x
 * velocity.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class fishCtrl : MonoBehaviour
{
    
    
    
    Rigidbody2D rb;
    float velocity = 20f;
    Vector2 originalPos;
    bool isHidden;
    float timer = 0;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        originalPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        GameObject character = GameObject.Find("character run1");
        playercontrol player = character.GetComponent<playercontrol>();

        isHidden = player.isHidden;
        Vector3 charScale = transform.localScale;

        if(isHidden == false)
        {
            // Each axis is set on its own. Inside the 30-unit band an axis keeps whatever velocity
            // it already had, so the fish coasts until physics changes it.
            if (character.transform.position.x > gameObject.transform.position.x + 30)
            {
                rb.velocity = new Vector2(30, rb.velocity.y);
                
            }
              if (character.transform.position.x < gameObject.transform.position.x -30)
            {
                rb.velocity = new Vector2(-30, rb.velocity.y);
                
            }
            if (character.transform.position.y > gameObject.transform.position.y + 30)
            {
                rb.velocity = new Vector2(rb.velocity.x, 30);
                
            }
            if (character.transform.position.y < gameObject.transform.position.y - 30)
            {
                rb.velocity = new Vector2(rb.velocity.x, -30);

            }
            
        }
        if(isHidden == true)
        {
            // timer counts Update frames, not seconds. Velocity is zeroed every hidden frame, so
            // during frames 30 to 149 the return push starts from rest each frame. Example: a fish
            // 8 units right of originalPos gets x velocity -5.
            rb.velocity = new Vector2(0, 0);
            timer = timer + 1;
            if (timer < 30)
            {
                rb.velocity = new Vector2(0, 0);
            }    
            if(timer >= 30 && timer < 150)
            {
                if (originalPos.x > gameObject.transform.position.x + 5)
                {
                    rb.velocity = new Vector2(5, rb.velocity.y);

                }
              if (originalPos.x < gameObject.transform.position.x - 5)
                {
                    rb.velocity = new Vector2(-5, rb.velocity.y);

                }
                if (originalPos.y > gameObject.transform.position.y + 5)
                {
                    rb.velocity = new Vector2(rb.velocity.x, 5);

                }
                if (originalPos.y < gameObject.transform.position.y - 5)
                {
                    rb.velocity = new Vector2(rb.velocity.x, -5);

                }
            }
            // At exactly 150 neither the drift nor the reset runs, and the count returns to 0 at
            // 151. timer is not cleared when the player stops hiding, so the next hiding period
            // continues from that value.
            if(timer > 150)
            {
                timer = 0;
            }    
        }

        // A zero x velocity leaves scale.x unchanged, so the fish keeps facing its last direction.
        if (rb.velocity.x > 0)
        {
            charScale.x = 10.08407f;
        }
        if (rb.velocity.x < 0)
        {
            charScale.x = -10.08407f;
        }

        
        
        transform.localScale = charScale;
    }
}
