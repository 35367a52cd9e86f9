/*
 * Moves the bullet left in its own local space at 80 units per second during FixedUpdate. It
 * destroys itself when it enters a trigger collider tagged "weapon".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class leftBulletCtrl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("weapon"))
        {
            Destroy(gameObject);
        }

    }
    void FixedUpdate()
    {

        transform.Translate(Vector2.left * Time.deltaTime * 80);
    }

    void Update()
    {

        
    }

}
