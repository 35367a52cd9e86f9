using UnityEngine;


/// <summary>
/// Tracks whether the Player is inside this trigger, passes that to the animator's isTouched flag,
/// and sets isLooking when E is pressed while inside.
/// </summary>
public class textCtrl : MonoBehaviour
{
    public bool isTouched;
    public bool isLooking;
    public Animator animator;

    void Start()
    {
        
    }

    void Update()
    {
        animator.SetBool("isTouched", isTouched);
        if (Input.GetKeyDown(KeyCode.E))
        {
            if (isTouched)
            {
                isLooking = true;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            isTouched = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            isTouched = false;
            // Leaving also clears isLooking, so text1Ctrl hides its sprite as soon as the player
            // walks away.
            isLooking = false;
        }
    }
}
