/*
 * Moves the object on a physics-step schedule. It rises for the first 199 steps counted by adjust.
 * time loops every 1001 steps: it climbs on steps 601–799 and descends on 801–999, with isSpinning
 * raised during both.
 */
using UnityEngine;

public class smallThythControl: MonoBehaviour
{
    public float time;
    public float adjust;
    public bool isSpinning;

    void Start()
    {

    }

    void FixedUpdate()
    {
        time++;
        adjust++;
        if (adjust < 200)
        {
            transform.Translate(Vector2.up * Time.deltaTime * 13);
        }
        if(time>600 && time < 800)
        {
            isSpinning = true;
            transform.Translate(Vector2.up * Time.deltaTime * 40);
        }
        if (time > 800 && time < 1000)
        {
            isSpinning = true;
            transform.Translate(Vector2.down * Time.deltaTime * 40);
        }
        if (time > 1000)
        {
            isSpinning = false;
            time = 0;
        }
    }
    void Update()
    {
        
    }
}
