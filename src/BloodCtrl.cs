using UnityEngine;

/// <summary>
/// Mirrors the hit state of the boss under "boss3 idle1" into this animator each frame.
/// </summary>
public class BloodCtrl : MonoBehaviour
{
    private bool isHit;
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The boss object is found by name every frame, so renaming it breaks this lookup.
        boss3ctrl boss3 = GameObject.Find("boss3 idle1").GetComponent<boss3ctrl>();
        isHit = boss3.isHit;
        //animator
        animator.SetBool("isHit" , isHit);
    }
}
