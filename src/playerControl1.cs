using UnityEngine;

public class playerControl1 : MonoBehaviour
{
    public float speed;
    public float jumpForce;
    private bool isJumping;
    private bool jumpHeld;
    private Rigidbody2D rb;
    public Animator Animator;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    /// <summary>
    /// Input is read here in FixedUpdate, so a jump press is found by comparing the held key with
    /// the last step, which also sees a press made on a frame with no physics step.
    /// </summary>
    void FixedUpdate()
    {
        float horizontal = Input.GetAxis("Horizontal");
        rb.velocity = new Vector2(speed * horizontal, rb.velocity.y);
        Jump();
    }

    void Jump()
    {
        if (Input.GetKey(KeyCode.W) && !jumpHeld && isJumping == false)
        {
            isJumping = true;
            // The horizontal velocity is passed as the x force, so a running jump also gets a
            // sideways push.
            rb.AddForce(new Vector2(rb.velocity.x, jumpForce));
        }
        jumpHeld = Input.GetKey(KeyCode.W);
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("ground"))
        {
            isJumping = false;
            // Landing zeroes all velocity, cancelling horizontal motion until the next FixedUpdate
            // sets it again.
            rb.velocity = Vector2.zero;       
        }
    }
}
