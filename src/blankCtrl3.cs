using UnityEngine;

/// <summary>
/// Fades to blank 300 frames after the water boss dies; it changes no scene.
/// </summary>
public class blankCtrl3 : MonoBehaviour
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
        // The water boss is found by its scene name "boss water idel 1" every frame.
        bossWaterCtrl bossWater= GameObject.Find("boss water idel 1").GetComponent<bossWaterCtrl>();
        HP = bossWater.HP;
        //animator
        animator.SetBool("isBlank", isBlank);
        if (HP <= 0)
        {
            i++;
            if (i > 300)
            {
                isBlank = true;

            }
        }
    }
}
