/*
 * Loads the "toBeContinued" scene when a Player-tagged object collides with this non-trigger
 * collider.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class toBeContinued : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            SceneManager.LoadScene("toBeContinued");
        }
    }
}
