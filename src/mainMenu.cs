/*
 * PlayGame starts the game by loading the scene "starting cg1".
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class mainMenu : MonoBehaviour
{
  
    public void PlayGame(){
        SceneManager.LoadScene("starting cg1");
    }
}
