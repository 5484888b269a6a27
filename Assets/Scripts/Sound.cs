using System;
using UnityEngine.Audio;
using UnityEngine;

/// <summary>
/// Serializable lets Sound entries be edited in the Inspector.
/// </summary>
[Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    public int volume;
}
