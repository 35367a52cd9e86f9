using UnityEngine;
using UnityEngine.SceneManagement;

public class tolv5 : MonoBehaviour
{
    /// <summary>
    /// Loads the "lv5" scene when a Player-tagged object collides with this collider; unlike the
    /// others, it uses a collision, not a trigger.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            SceneManager.LoadScene("lv5");
        }
    }
}
