/*
 * When a collider tagged "Player" enters this trigger, Unity runs the handler as a coroutine,
 * which waits one second and then loads the scene "CG4".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameOverDetection2 : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        Invoke("OnTriggerEnter2D", 2f);
    }

    IEnumerator OnTriggerEnter2D(Collider2D other)
    {

        if (other.CompareTag("Player"))
        {
            yield return new WaitForSeconds(1f);
            SceneManager.LoadScene("CG4");
        }
    }
}
