/*
 * Mirrors the player's state into this object's Animator. Every frame it copies HP, monster type,
 * hit flag and nude flag from the playercontrol on "character run1" into public fields. It then
 * sets each one as an animator parameter, so the animator's transitions follow the player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class ingamecontrol : MonoBehaviour
{
    public int playerHP;
    public bool isHit;
    public bool isNude;

    public Animator animator;
    public float monsterType;
    void Update()
    {
        GameObject player = GameObject.Find("character run1");
        playercontrol character = player.GetComponent<playercontrol>();


        playerHP = character.playerHP;
        monsterType = character.monsterType;
        isHit = character.isHit;
        isNude = character.isNude;

        animator.SetFloat("playerHP", playerHP);
        animator.SetBool("isHit", isHit);
        animator.SetBool("isNude", isNude);
        animator.SetFloat("monsterType", monsterType);
    }

}
