/*
 * FixedUpdate counts steps while Update slides the object left at 300 units per second between
 * steps 90 and 270, then snaps it back.
 */
using UnityEngine;

public class TrainBG2Move : MonoBehaviour
{
    private float timer;
    private Vector2 originalPos;
    // Start is called before the first frame update
    void Start()
    {
        originalPos = transform.position;
    }

    private void FixedUpdate()
    {
        timer++;
    }
    private void Update()
    {
        if (timer > 90 && timer < 270)
        {
            transform.position = new Vector2(transform.position.x - 300 * Time.deltaTime, transform.position.y);
        }
        if (timer >= 270)
        {
            // Resetting to 90, not 0, makes the initial wait happen once.
            timer = 90;
            transform.position = originalPos;
        }
    }
}
