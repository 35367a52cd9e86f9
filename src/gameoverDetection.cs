/*
 * When a collider tagged "Player" enters this trigger, Unity runs the handler as a coroutine,
 * which waits two seconds and then loads the scene "CGFall".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameoverDetection : MonoBehaviour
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
            yield return new WaitForSeconds(2f);
            SceneManager.LoadScene("CGFall");
        }
    }
}
