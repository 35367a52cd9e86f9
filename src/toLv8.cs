using UnityEngine;
using UnityEngine.SceneManagement;

public class toLv8 : MonoBehaviour
{
    /// <summary>
    /// When a Player-tagged collider enters this trigger, the "lv8" scene replaces the current one.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            SceneManager.LoadScene("lv8");
        }
    }
}
