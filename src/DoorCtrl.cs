/*
 * Lets a Player-tagged collider that stays in this trigger press E to load the scene named by
 * LvName asynchronously. The trigger callbacks set isTouched, and Update mirrors that flag to the
 * animator. Update starts the load at most once, because isExiting is never cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorCtrl : MonoBehaviour
{
    public bool isTouched = false;
    public string LvName;
    public bool isExiting = false;

    public Animator animator;

    private float ExitTimer = 0;

    void Start()
    {
    }

    void Update()
    {
        // Sets the animator every frame, so the door animation follows the trigger state.
        animator.SetBool("isTouched", isTouched);
        // Only the first E press while touched starts the load.
        if (Input.GetKeyDown(KeyCode.E) && isTouched && !isExiting)
        {
            isExiting = true;
            StartCoroutine(LoadAsyncScene(LvName));
        }
    }
    IEnumerator LoadAsyncScene(string sceneName)
    {
        AsyncOperation operation = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName);
        while (!operation.isDone)
        {
            yield return null;
        }
    }

    void FixedUpdate()
    {
        if(isExiting)
        {
            // Counts physics steps, not seconds, since the exit began.
            ExitTimer += 1;
        }
    }

    /// <summary>
    /// This runs on every physics step of overlap, so the flag is set again while the player
    /// remains.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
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
        }
    }
}
