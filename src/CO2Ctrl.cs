using UnityEngine;

/// <summary>
/// Copies the player's CO2 value into the gauge animator each frame.
/// </summary>
public class CO2Ctrl : MonoBehaviour
{
    public float CO2;
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Reads from the object named "character run1"; the name has to match the scene.
        playercontrol playercontrol = GameObject.Find("character run1").GetComponent<playercontrol>();
        CO2 = playercontrol.CO2;
        //animator
        animator.SetFloat("CO2", CO2);
    }
}
