/*
 * Loads the scene named "menu" whenever ReloadGame is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class backToTitle : MonoBehaviour
{
    public void ReloadGame()
    {
        SceneManager.LoadScene("menu");
    }
}
