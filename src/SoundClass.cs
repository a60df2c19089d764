using System;
using UnityEngine;

/// <summary>One named sound of AudioScript; source is the player AudioScript makes for it.</summary>
[Serializable]
public class SoundClass
{
    public string Name;
    public AudioClip clip;
    public float Volume = 1;
    public bool Loop;
    [HideInInspector]
    public AudioSource source;
}
