/*
 * Each frame the sprite is shown only while the textCtrl on the object named "PressE (1)" reports
 * isLooking.
 */
using UnityEngine;

public class text1Ctrl : MonoBehaviour
{
    public SpriteRenderer sprite;
    bool isLooking;

    void Start()
    {

    }

    void Update()
    {
        textCtrl text = GameObject.Find("PressE (1)").GetComponent<textCtrl>();
        isLooking = text.isLooking;
        if (isLooking)
        {
            sprite.enabled = true;
        }
        if (!isLooking)
        {
            sprite.enabled = false;
        }
    }
}
