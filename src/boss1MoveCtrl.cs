/*
 * Drops the boss 30 units once at step 100, then every 700 steps records the player's position and
 * spawns a portal there 70 steps later.
 */
using UnityEngine;

public class boss1MoveCtrl : MonoBehaviour
{
    private float timer;
    public GameObject portal;
    private Vector2 playerPosition;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    private void FixedUpdate()
    {
        timer++;
        if (timer == 100)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y - 30);
        }
        GameObject player = GameObject.Find("character run1");
        playercontrol playercontrol = player.GetComponent<playercontrol>();
        // Capturing the position at step 700 makes the portal land where the player was, not where
        // they are.
        if (timer == 700)
        {
            playerPosition = player.transform.position;
        }
        if (timer == 770)
        {
            Instantiate(portal, playerPosition, transform.rotation);
        }
        // Jumping back to 101 instead of 0 keeps the drop from repeating.
        if (timer > 800)
        {
            timer = 101;
        }
    }
}
