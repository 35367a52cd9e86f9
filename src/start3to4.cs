using UnityEngine;
using UnityEngine.SceneManagement;

public class start3to4 : MonoBehaviour
{
    /// <summary>
    /// PlayGame replaces the current scene with the one named "starting cg4".
    /// </summary>
    public void PlayGame()
    {
        SceneManager.LoadScene("starting cg4");
    }
}
