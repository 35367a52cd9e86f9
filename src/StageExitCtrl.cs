using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the door exit animation when the player is allowed to exit and presses E.
/// </summary>
public class StageExitCtrl : MonoBehaviour
{
    private bool isExit;
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        playercontrol playercontrol = GameObject.Find("character run1").GetComponent<playercontrol>();
        // GetKeyDown is only true on a single frame, so it has to be read in Update.
        if (playercontrol.canExit == true && Input.GetKeyDown(KeyCode.E))
        {
            isExit = true;
            FindObjectOfType<soundManagerScript>().Play("door");
        }
        //animator
        animator.SetBool("isExit", isExit);
    }
}
