using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// isGamePaused is static, so it keeps its value across scene loads. Scenes without this component
/// are left paused.
/// </summary>
public class pauseMenu : MonoBehaviour
{
    public static bool isGamePaused = false;
    public GameObject pauseGameUI;

    void Start()
    {
        pauseGameUI.SetActive(false);

    }
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isGamePaused)
            {
                resume();
            }
            else
            {
                pause();
            }
        }
    }

    public void resume()
    {
        
        pauseGameUI.SetActive(false);
        // Time.timeScale 0 halts FixedUpdate and deltaTime-based motion, but not Update counters
        // that count frames.
        Time.timeScale = 1f;
        isGamePaused = false;
    }

    public void pause()
    {
        pauseGameUI.SetActive(true);
        Time.timeScale = 0f;
        isGamePaused = true;
    }
    public void loadMenu()
    {
        // timeScale is restored before loading, otherwise the menu would load frozen, and the pause
        // flag is cleared as in resume, so the next Escape in a game scene pauses.
        Time.timeScale = 1f;
        isGamePaused = false;
        SceneManager.LoadScene("menu");
    }
    public void quitGame()
    {
        // Has no effect in the editor.
        Application.Quit();
    }
}
