using UnityEngine;
using UnityEngine.SceneManagement;

public class start4to5 : MonoBehaviour
{
    /// <summary>
    /// PlayGame replaces the current scene with the one named "start scene".
    /// </summary>
    public void PlayGame()
    {
        SceneManager.LoadScene("start scene");
    }
}
