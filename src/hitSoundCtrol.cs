/*
 * Plays the assigned AudioSource once, on the 90th Update frame, so the delay depends on frame
 * rate.
 */
using UnityEngine;

public class hitSoundCtrol : MonoBehaviour

{
    public AudioSource source;

    int time;
    void Update()
    {
        time = time + 1;
        if(time == 90)
        {
            source.Play();
        }
    }
}
