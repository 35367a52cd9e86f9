using UnityEngine;

public class waterCharacterScript : MonoBehaviour
{
    private Rigidbody2D rb;
    private float acc = 10f;
    private float speed;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            // Multiplying by 0 makes speed always 0.
            speed = 0 * acc * Time.deltaTime;
            rb.AddForce(new Vector2(speed * -1, rb.velocity.y));
        }
    }
}
