using UnityEngine;
using UnityEngine.SceneManagement;

public class start2to3 : MonoBehaviour
{
    /// <summary>
    /// PlayGame replaces the current scene with the one named "starting cg3".
    /// </summary>
    public void PlayGame()
    {
        SceneManager.LoadScene("starting cg3");
    }
}
