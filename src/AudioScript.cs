/*
 * Keeps one audio object alive across scenes. It plays a looping background track and short named
 * effects, and applies the player's mute choices to them. Awake keeps the first instance and
 * destroys later copies, then gives each music entry its own AudioSource built from its clip,
 * volume and loop settings. Every sound entry goes through the single backgroundSound source, so
 * playing one replaces the clip already there. The mute methods store the flag in PlayerManager
 * and save MUTED or UN_MUTED in PlayerPrefs.
 */
using System;
using UnityEngine;

public class AudioScript : MonoBehaviour
{
    public static AudioScript Instance { get; private set; }

    public SoundClass[] sound, music;

    public AudioSource backgroundSound;


    private void Awake()
    {
        if (Instance==null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
            // Destroy only takes effect at the end of the frame, so without this return a
            // duplicate would still add AudioSource components to an object about to be removed.
            return;
        }
        
        foreach (var item in music)
        {
            item.source = gameObject.AddComponent<AudioSource>();
            item.source.clip = item.clip;
            item.source.volume = item.Volume;
            item.source.loop = item.Loop;
        }
    }

    private void Start()
    {
        PlayBackgroundSound("Background_1");
    }

    public void PlayBackgroundSound(string name)
    {
        // Array.Find returns null when no name matches, so an unknown name leaves sound null and
        // the clip assignment below throws.
        SoundClass sound = Array.Find(this.sound, sound => sound.Name == name);
        
        backgroundSound.clip = sound.clip;
        backgroundSound.volume = sound.Volume;
        backgroundSound.loop = sound.Loop;
        backgroundSound.Play();
    }

    public void PlayMusicSound(string name)
    {
        SoundClass sound = Array.Find(this.music, music => music.Name == name);
        // The source exists only because Awake created one for every music entry, so this call
        // depends on Awake having finished.
        sound.source.Play();
    }

    public void MuteSound(bool Muted)
    {
        PlayerManager.isSoundMuted = Muted;
        if (PlayerManager.isSoundMuted)
        {
            backgroundSound.mute = true;
            PlayerPrefs.SetInt(PlayerManager.SOUND_PREF_KEY, PlayerManager.MUTED);
            Debug.Log(PlayerPrefs.GetInt(PlayerManager.SOUND_PREF_KEY));
        }
        else
        {
            backgroundSound.mute = false;
            PlayerPrefs.SetInt(PlayerManager.SOUND_PREF_KEY, PlayerManager.UN_MUTED);
        }
    }
    public void MuteMusic(bool Muted)
    {
        PlayerManager.isMusicMuted = Muted;
        if (PlayerManager.isMusicMuted)
        {
            // Each music entry has its own AudioSource, so muting goes through them one by one;
            // backgroundSound is handled by MuteSound instead.
            foreach (var item in music)
            {
                item.source.mute = true;
            }
            PlayerPrefs.SetInt(PlayerManager.MUSIC_PREF_KEY, PlayerManager.MUTED);
        }
        else
        {
            foreach (var item in music)
            {
                item.source.mute = false;
            }
            PlayerPrefs.SetInt(PlayerManager.MUSIC_PREF_KEY, PlayerManager.UN_MUTED);
        }
    }
}
