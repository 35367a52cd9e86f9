/*
 * Loads scene lv0 whenever a collider tagged Player hits this object's collider; Update does
 * nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class portalControl : MonoBehaviour
{
    void Update()
    {
        
    }

    //Player collide the Collider, load scene lv0
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            toEndingScene();

        }
    }


    private void toEndingScene()
    {
        SceneManager.LoadScene("lv0");
    }

}
