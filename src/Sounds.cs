/*
 * Serializable clip settings edited in the Inspector; the AudioSource field stays hidden there.
 */
using UnityEngine;

[System.Serializable]
public class Sounds 
{
    public string name;
    public AudioClip Clip;

    [Range(0f, 1f)]
    public float volume;
    [Range(0.1f, 3f)]
    public float pitch;

    [HideInInspector]
    public AudioSource source;
}
