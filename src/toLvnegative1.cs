using UnityEngine;
using UnityEngine.SceneManagement;

public class toLvnegative1 : MonoBehaviour
{
    /// <summary>
    /// When a Player-tagged collider enters this trigger, the "lv-1" scene replaces the current
    /// one.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            SceneManager.LoadScene("lv-1");
        }
    }
}
