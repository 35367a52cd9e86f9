using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Fades to blank once the boss under "wugongHead" has no HP left, then after a further wait loads
/// "lv0".
/// </summary>
public class BlankCtrl : MonoBehaviour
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
        boss2Ctrl boss2 = GameObject.Find("wugongHead").GetComponent<boss2Ctrl>();
        HP = boss2.HP;
        //animator
        animator.SetBool("isBlank", isBlank);
    }
    //FixedUpdate is frame independent
    private void FixedUpdate()
    {
        // Counts physics steps after death: blank starts after 400 and the scene loads after 800
        // steps.
        if (HP <= 0)
        {
            i++;
            if (i > 400)
            {
                isBlank = true;
            }
            if (i > 800)
            {
                SceneManager.LoadScene("lv0");
            }
        }
    }
}
