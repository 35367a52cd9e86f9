/*
 * While darknessCtrl on "darkness1" reports dark, this chaser moves toward the player's x at 50
 * units per second and faces them; touching the player then loads scene "CG12".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SCPCtrl : MonoBehaviour
{
    private Rigidbody2D rb;
    public Animator animator;
    private bool isDark = true;
    private float change;
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        // Only the x scale is changed; y and z are written back as read.
        Vector3 theScale = transform.localScale;
        playercontrol playercontrol = GameObject.Find("character run1").GetComponent<playercontrol>();
        darknessCtrl darknessCtrl = GameObject.Find("darkness1").GetComponent<darknessCtrl>();
        isDark = darknessCtrl.isDark ;
        //animator
        animator.SetFloat("change", change);
        if (isDark == true)
        {
            // SetFloat runs before the increment, so the Animator sees change as 0, 1, 2
            // repeating.
            change++;
            // The sign of the x scale flips the sprite; an equal x falls to the right-moving
            // branch.
            if (playercontrol.transform.position.x < transform.position.x)
            {
                transform.position = new Vector2(transform.position.x - 50 * Time.deltaTime, transform.position.y);
                theScale.x = -8.887075f;
            }
            else
            {
                transform.position = new Vector2(transform.position.x + 50 * Time.deltaTime, transform.position.y);
                theScale.x = 8.887075f;
            }
            if (change == 3)
            {
                change = 0;
            }
        }
        if (isDark == false)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y);
        }

        //change size of character
        transform.localScale = theScale;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // isDark is the value last read in Update.
        if (other.gameObject.CompareTag("Player") && isDark == true)
        {
            SceneManager.LoadScene("CG12");
        }
    }
}
