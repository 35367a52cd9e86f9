/*
 * Each frame reads HP, the hit flag and the monster type from the red_ctrl on the object named
 * "idle1". It passes these and isNude to the animator. HP is sent as an integer parameter, and the
 * integer monster type is sent as a float parameter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class lihui_ctrl : MonoBehaviour
{
    public int playerHP;
    public bool isHit;
    public bool isNude;
    public Animator animator;
    public int monsterType;
    
    void Start()
    {

    }
    void Update()
    {
        // isNude is never read from it, so only its Inspector value reaches the animator.
        GameObject player = GameObject.Find("idle1");
        red_ctrl character = player.GetComponent<red_ctrl>();


        playerHP = character.HP;
        isHit = character.is_hit;
        monsterType = character.monster_type;
        animator.SetInteger("playerHP", playerHP);
        animator.SetBool("isHit", isHit);
        animator.SetBool("isNude", isNude);
        animator.SetFloat("monsterType", monsterType);
    }

}
