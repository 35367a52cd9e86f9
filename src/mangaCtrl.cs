/*
 * Shows one page of a sequence. Each instance has its own pageNumber and its own count of Z and X
 * presses, and all instances stay in step because they read the same keys. The page whose number
 * matches the count moves to the origin, the others move to (100, 100), and a count of 10 loads
 * "lvLab".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mangaCtrl : MonoBehaviour
{
    // Start is called before the first frame update
    public float pageNumber;
    float CurrentPageNum = 0;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        

        if (Input.GetKeyDown(KeyCode.Z))
        {
            CurrentPageNum = CurrentPageNum + 1;
        }
        if (Input.GetKeyDown(KeyCode.X))
        {
            CurrentPageNum = CurrentPageNum - 1;
        }

        // The count is clamped at 0 so pressing X on the first page can't go negative. There is no
        // upper clamp because reaching 10 leaves the scene.
        if(CurrentPageNum < 0)
        {
            CurrentPageNum = 0;
        }    

        if(pageNumber == CurrentPageNum)
        {
            transform.position = new Vector2(0, 0);
        }
        else if(pageNumber <  CurrentPageNum || pageNumber > CurrentPageNum)
        {
            transform.position = new Vector2(100, 100);
        }
        if(CurrentPageNum >= 10)
        {
            SceneManager.LoadScene("lvLab");
        }
    }
}
