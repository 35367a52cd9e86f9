/*
 * Fades this sprite while the player overlaps it. A trigger overlap with the player sets the
 * material colour to white at 30% alpha. Solid contact keeps the current tint and sets alpha to
 * 0.5.
 */
using UnityEngine;

public class lihui_invis : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            
            gameObject.GetComponent<SpriteRenderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 0.3f);
        }
    }

    void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            Color tmp = gameObject.GetComponent<SpriteRenderer>().material.color;
            tmp.a = 0.5f;
            gameObject.GetComponent<SpriteRenderer>().material.color = tmp;
        }

    }

    /// <summary>
    /// Exits restore full opacity for any object that leaves, not only the player.
    /// </summary>
    void OnCollisionExit2D(Collision2D collision)
    {
        Color tmp = gameObject.GetComponent<SpriteRenderer>().material.color;
        tmp.a = 1;
        gameObject.GetComponent<SpriteRenderer>().material.color = tmp;
    }

    void OnTriggerExit2D(Collider2D collision)
    {

        // Unlike the collision exit, this also resets the tint to pure white.
        gameObject.GetComponent<SpriteRenderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1f);
    }
}
