using UnityEngine;

/// <summary>
/// Jitters the object sideways. On each of four physics steps it adds a random offset of at most
/// 0.1 units, and on the fifth it returns to its start position.
/// </summary>
public class trainShake : MonoBehaviour
{
    float shakeTime;
    Vector2 OriginalPos;
    void Start()
    {
        OriginalPos = transform.position;

    }

    void FixedUpdate()
    {
        shakeTime++;
        if (shakeTime <= 4)
        {
            float shakex = Random.Range(0.1f, -0.1f);
            transform.position = new Vector2(transform.position.x + shakex, transform.position.y);
        }
        if(shakeTime > 4)
        {
            shakeTime = 0;
            transform.position = OriginalPos;
        }
    }
}
