/*
 * Jitters the object for two fixed steps, pauses one, then snaps back to the position saved in
 * Start, repeating every four steps.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    private float shakeTime;
    private Vector3 OriginalPos;
    // Start is called before the first frame update
    void Start()
    {
        OriginalPos = transform.position;
    }

    //FixedUpdate is frame independent
    private void FixedUpdate()
    {
        shakeTime++;
        if (shakeTime <= 2)
        {
            float shakex = Random.Range(0.3f, -0.3f);
            float shakey = Random.Range(0.3f, -0.3f);
            transform.position = new Vector3(transform.position.x + shakex, transform.position.y + shakey, transform.position.z);
        }
        // At step 4 the counter resets; two jitters of up to 0.3 each drift at most 0.6 per axis
        // before the snap.
        if (shakeTime > 3)
        {
            shakeTime = 0;
            transform.position = OriginalPos;
        }
    }
}
