using UnityEngine;

/// <summary>
/// A block that rises once the player touches it.
/// </summary>
public class block_ctrl : MonoBehaviour
{
    private float timer;
    private bool is_move;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    //FixedUpdate is frame independent
    private void FixedUpdate()
    {
        // After the trigger it rises for 69 steps at 50 units per second, about 69 units in total.
        if (is_move == true)
        {
            timer++;
        }
        if (timer > 0 && timer < 70)
        {
            // Once the timer passes 70 it keeps counting but no longer moves the block.
            gameObject.transform.position = new Vector2(gameObject.transform.position.x ,gameObject.transform.position.y + 50 * Time.fixedDeltaTime);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            is_move = true;
        }
    }
}
