using UnityEngine;
using UnityEngine.SceneManagement;

public class start1to2 : MonoBehaviour
{
    /// <summary>
    /// PlayGame replaces the current scene with the one named "starting cg2".
    /// </summary>
    public void PlayGame()
    {
        SceneManager.LoadScene("starting cg2");
    }
}
