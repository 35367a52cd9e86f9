using UnityEngine;

/// <summary>
/// Drives the health gauge animator from the player's playerHP.
/// </summary>
public class HPCtrl : MonoBehaviour
{
    public int playerHP;
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        playercontrol playercontrol = GameObject.Find("character run1").GetComponent<playercontrol>();
        // The int is passed to a float parameter, so the animator conditions have to compare
        // against float values.
        playerHP = playercontrol.playerHP;
        //animator
        animator.SetFloat("playerHP", playerHP);
    }
}
