/*
 * Awake gives each Sounds entry its own AudioSource on this object, copying clip, volume and
 * pitch, so Play can later start an entry by name.
 */
using UnityEngine;

public class soundManagerScript : MonoBehaviour
{
    public Sounds[] sounds;

    void Awake()
    {
        foreach(Sounds s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.Clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
        }
    }

    public void Play(string name)
    {
        // Array.Find returns the first match, so with duplicate names only the earlier entry
        // plays.
        Sounds s = System.Array.Find(sounds, sound => sound.name == name);
        s.source.Play();
    }
}
