using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The death sequence for boss3: blank at 300 frames, an explosion sound from 550, then "lv0" after
/// 650.
/// </summary>
public class blankCtrl2 : MonoBehaviour
{
    private float HP;
    public Animator animator;
    private bool isBlank;
    private float i;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        boss3ctrl boss3 = GameObject.Find("boss3 idle1").GetComponent<boss3ctrl>();
        HP = boss3.HP;
        //animator
        animator.SetBool("isBlank", isBlank);
        if (HP <= 0)
        {
            i++;
            if (i > 300)
            {
                isBlank = true;
                
            }
            if (i == 550)
            {
                // The explosion starts once, on frame 550, and plays on until the scene loads.
                FindObjectOfType<soundManagerScript>().Play("explode");
            }
            if (i > 650)
            {
                SceneManager.LoadScene("lv0");
            }
        }
    }
}
