/*
 * Runs the settings panel and a few shared checks. At Start it restores sound and music mute state
 * from PlayerPrefs into the static PlayerManager flags and the on/off images and labels. MuteSound
 * and MuteMusic flip a flag, save it and pass it to AudioScript. The other methods read or set the
 * static one-time button flag, save the current platform's version under the hard pop-up key, and
 * check network reachability, requesting a native internet pop-up when offline.
 */
using UnityEngine;
using UnityEngine.UI;
using BriviRel;

public class CommonOneScript : MonoBehaviour
{
    public static CommonOneScript Instance;

    #region Setting
    public GameObject settinPanel;
    public GameObject soundImage;
    public GameObject musicImage;
    public Text SoundText;
    public Text MusicText;
    #endregion

  

    void Awake()
    {
        Instance = this;
        // Clears the shared pressed flag each time this object loads, so a new scene starts with
        // it false.
        ResetButtonClickPress();
    }

    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key and UN_MUTED is 0, so a first run counts
        // as unmuted.
        if (PlayerPrefs.GetInt(PlayerManager.SOUND_PREF_KEY) == PlayerManager.MUTED)
        {
            PlayerManager.isSoundMuted = true;
            soundImage.SetActive(false);
            SoundText.text = "Sound Off";
            // AudioScript is told only on the muted branch; when unmuted it keeps whatever state
            // it already has.
            AudioScript.Instance.MuteSound(PlayerManager.isSoundMuted);
        }
        else
        {
            PlayerManager.isSoundMuted = false;
            soundImage.SetActive(true);
            SoundText.text = "Sound On";
        }

        if (PlayerPrefs.GetInt(PlayerManager.MUSIC_PREF_KEY) == PlayerManager.MUTED)
        {
            PlayerManager.isMusicMuted = true;
            musicImage.SetActive(false);
            MusicText.text = "Music Off";
            AudioScript.Instance.MuteMusic(PlayerManager.isMusicMuted);
        }
        else
        {
            PlayerManager.isMusicMuted = false;
            musicImage.SetActive(true);
            MusicText.text = "Music On";
        }

    }

    

    /// <summary>
    /// Returns the pressed flag itself: true after SetButtonClickEnable until
    /// ResetButtonClickPress.
    /// </summary>
    public bool IsButtonClickEnable()
    {
        return PlayerManager.isOneTimeButtonPressed;
    }
    public void SetButtonClickEnable()
    {
        PlayerManager.isOneTimeButtonPressed = true;
    }
    public void ResetButtonClickPress()
    {
        PlayerManager.isOneTimeButtonPressed = false;
    }

    public void VersionHardPopUpDone()
    {
        
        // Every non-Android platform, the editor included, stores the iOS version.
        if (Application.platform == RuntimePlatform.Android)
        {
            DatabaseScript.SetData(K9DatabaseKey.DatabaseKey.KHardPopUpVersion, PlayerManager.VersionAndroid, true);
        }
        else
        {
            DatabaseScript.SetData(K9DatabaseKey.DatabaseKey.KHardPopUpVersion, PlayerManager.VersioniOS, true);
        }
    }

    public bool IsInternetConnected()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // The pop-up type is set before the native request is made.
            PlayerManager.NativeType = PlayerManager.NativePopType.Internet;
            K9Games.MobileNativeRequest.NativeRequest();
            return false;
        }
        return true;
    }


    #region Setting
    public void OpenSettingPanel()
    {
        // With GameTest set there is no click sound and no ad request, but the panel still opens.
        if (!PlayerManager.GameTest)
        {
            AudioScript.Instance.PlayMusicSound("ButtonClick");
            EvtetixAdsScript.Instance.AdsRequest();
        }
        settinPanel.SetActive(true);

    }

    public void MuteSound()
    {
        if (!PlayerManager.GameTest)
        {
            AudioScript.Instance.PlayMusicSound("ButtonClick");
        }
        // Flip first, then save: muted writes MUTED (1), unmuted writes UN_MUTED (0).
        PlayerManager.isSoundMuted = !PlayerManager.isSoundMuted;

        if (PlayerManager.isSoundMuted)
        {
            PlayerPrefs.SetInt(PlayerManager.SOUND_PREF_KEY, PlayerManager.MUTED);
            soundImage.SetActive(false);
            SoundText.text = "Sound Off";
        }
        else
        {
            PlayerPrefs.SetInt(PlayerManager.SOUND_PREF_KEY, PlayerManager.UN_MUTED);
            soundImage.SetActive(true);
            SoundText.text = "Sound On";
        }
        AudioScript.Instance.MuteSound(PlayerManager.isSoundMuted);
    }
    public void MuteMusic()
    {
        if (!PlayerManager.GameTest)
        {
            AudioScript.Instance.PlayMusicSound("ButtonClick");
        }
        PlayerManager.isMusicMuted = !PlayerManager.isMusicMuted;
        if (PlayerManager.isMusicMuted)
        {
            PlayerPrefs.SetInt(PlayerManager.MUSIC_PREF_KEY, PlayerManager.MUTED);
            musicImage.SetActive(false);
            MusicText.text = "Music Off";
        }
        else
        {
            PlayerPrefs.SetInt(PlayerManager.MUSIC_PREF_KEY, PlayerManager.UN_MUTED);
            musicImage.SetActive(true);
            MusicText.text = "Music On";
        }
        AudioScript.Instance.MuteMusic(PlayerManager.isMusicMuted);
    }


    /// <summary>
    /// Only plays the click sound; it does not hide settinPanel.
    /// </summary>
    public void CloseButtonSound()
    {
        if (!PlayerManager.GameTest)
        {
            AudioScript.Instance.PlayMusicSound("ButtonClick");
        }
    }
    #endregion
}
