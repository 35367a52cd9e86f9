/*
 * Each public method replaces the running scene with one named scene through
 * SceneManager.LoadScene, and quit ends the application instead. The methods take no arguments and
 * share no state, so any of them can be called alone and in any order. LoadScene looks scenes up
 * by name in the build settings, so each string here must stay equal to the name of a scene added
 * to the build.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class restartlevel1 : MonoBehaviour
{
    public void restart_final_boss()
    {
        SceneManager.LoadScene("boss final");
    }

    public void restart_final()
    {
        SceneManager.LoadScene("final 1");
    }

    public void restart_boss3()
    {
        SceneManager.LoadScene("boss3");
    }
    public void restart_level_red()
    {
        SceneManager.LoadScene("lvRed1");
    }
    public void restart_train1_running()
    {
        SceneManager.LoadScene("train1_running");
    }
    public void load_level_3()
    {
        SceneManager.LoadScene("npc_scene");
    }
    public void restart_tower()
    {
        SceneManager.LoadScene("tower");
    }
    public void to_stage_select()
    {
        SceneManager.LoadScene("stage_select");
    }
    public void reloadlv1()
    {
        SceneManager.LoadScene("lv1");
    }
    /// <summary>
    /// newReloadlv1 loads "monsterLab1", not the "lv1" scene that reloadlv1 loads.
    /// </summary>
    public void newReloadlv1()
    {
        SceneManager.LoadScene("monsterLab1");
    }
    public void LoadManga()
    {
        SceneManager.LoadScene("manga1");
    }
    public void startlv1New()
    {
        SceneManager.LoadScene("lvLab");
    }
    public void reloadBoss2()
    {
        SceneManager.LoadScene("boss2");
    }
    public void startTrainStation()
    {
        SceneManager.LoadScene("Train1");
    }
    /// <summary>
    /// startlv0 and reloadLv0 both load the same "lv0" scene.
    /// </summary>
    public void startlv0()
    {
        SceneManager.LoadScene("lv0");
    }
    public void reloadBoss1()
    {
        SceneManager.LoadScene("boss1");
    }
    public void reloadlv3()
    {
        SceneManager.LoadScene("lv3");
    }
    public void reloadlv4()
    {
        SceneManager.LoadScene("lv4");
    }
    public void reloadlv6()
    {
        SceneManager.LoadScene("lv6");
    }
    public void reloadlv8()
    {
        SceneManager.LoadScene("lv8");
    }
    /// <summary>
    /// Application.Quit has no effect while running inside the Unity editor, only in a built
    /// player.
    /// </summary>
    public void quit()
    {
        Application.Quit();
    }
    public void reloadLv0()
    {
        SceneManager.LoadScene("lv0");
    }
    public void reloadLv9()
    {
        SceneManager.LoadScene("lv9");
    }
    public void reloadLv11()
    {
        SceneManager.LoadScene("lv11");
    }
    public void reloadLv12()
    {
        SceneManager.LoadScene("lv12");
    }
    public void reloadLv15()
    {
        SceneManager.LoadScene("lv15");
    }
}
