/*
 * Drives the in-game menu: it plays the menu panel clips, loads scenes with matching background
 * music, and resets PlayerManager selections. It also starts Android gallery and share intents,
 * native alerts and ad requests. Sounds and ad requests sit inside checks on
 * PlayerManager.GameTest, which Awake copies from the inspector flag. Next, previous and
 * screenshot clicks return when CommonOneScript.Instance.IsButtonClickEnable is true; otherwise
 * they call SetButtonClickEnable before acting. Start calls ResetButtonClickPress in every scene
 * except build index 0.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIMenuHandler : MonoBehaviour
{
    /// <summary>
    /// Awake assigns it only when it is null. Unity's overloaded == treats a handler destroyed by a
    /// scene load as null, so the handler in the newly loaded scene takes over.
    /// </summary>
    public static UIMenuHandler Instance;
    /// <summary>
    /// Its Animator plays the menu clips started by Start, MenuOpenClick, MenuCloseClick,
    /// NextButtonClick, HomeButtonClick and ResetButtonDone.
    /// </summary>
    public GameObject MenuOpenButton;
    /// <summary>
    /// When true, handlers skip the calls placed inside their GameTest checks; NextButtonClick's
    /// background changes sit outside that check and still run.
    /// </summary>
    public bool gameTest;

    private string _resetScene;
    /// <summary>
    /// Subject and body of the text that shareText puts in the send intent.
    /// </summary>
    private string subject = "Doll MakeUp";
    private string body = "https://play.google.com/store/apps/developer?id=Sample+Studio        Its best game for Kids to  learn abt doll makeup complete fun full on time pass";
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        // Runs on every Awake even when Instance is already set, so the flag from the handler that
        // woke last wins.
        PlayerManager.GameTest = gameTest;
    }

    void Start()
    {
        if (SceneManager.GetActiveScene().buildIndex == 0)
            return;
        
        CommonOneScript.Instance.ResetButtonClickPress();
        MenuOpenButton.GetComponent<Animator>().enabled = true;
        // Half speed for this opening close clip; the open and close handlers later switch to 1.2.
        MenuOpenButton.GetComponent<Animator>().speed = 0.5f;
        MenuOpenButton.GetComponent<Animator>().Play("MenuPanelCloseAnim");
    }

    public void MenuOpenClick()
    {
        if (!PlayerManager.GameTest)
        {
            AudioScript.Instance.PlayMusicSound("ButtonClick");
        }
        // Deactivating and reactivating the object resets its Animator to the default state, so
        // the open clip plays from its start.
        MenuOpenButton.SetActive(false);
        MenuOpenButton.SetActive(true);
        MenuOpenButton.GetComponent<Animator>().speed = 1.2f;
        MenuOpenButton.GetComponent<Animator>().Play("Menu Panel");
    }

    public void MenuCloseClick()
    {
        if (!PlayerManager.GameTest)
        {
            AudioScript.Instance.PlayMusicSound("ButtonClick");
        }
        MenuOpenButton.GetComponent<Animator>().speed = 1.2f;
        MenuOpenButton.GetComponent<Animator>().Play("Menu Panel Close");
    }

    /// <summary>
    /// Loads privousScene and, outside GameTest, plays Background_2 whatever scene is named. The
    /// sound and music calls come before the guard check, so a blocked click still changes the
    /// audio.
    /// </summary>
    public void PrivousButtonClick(string privousScene)
    {
        if (!PlayerManager.GameTest)
        {
            AudioScript.Instance.PlayMusicSound("ButtonClick");
            AudioScript.Instance.PlayBackgroundSound("Background_2");
        }
        if (CommonOneScript.Instance.IsButtonClickEnable())
            return;
        
        CommonOneScript.Instance.SetButtonClickEnable();
        SceneManager.LoadScene(privousScene);
    }

    /// <summary>
    /// Picks the track by comparing nextScene with each SceneNames member's name: for example,
    /// "Makeup" plays Background_3. A name that matches no member changes no track but is still
    /// loaded.
    /// </summary>
    public void NextButtonClick(string nextScene)
    {
        if (!PlayerManager.GameTest)
        {
            AudioScript.Instance.PlayMusicSound("ButtonClick");
        }
        if (CommonOneScript.Instance.IsButtonClickEnable())
            return;
        
        CommonOneScript.Instance.SetButtonClickEnable();
        MenuOpenButton.GetComponent<Animator>().Play("MenuPanelCloseAnim");

        if (PlayerManager.SceneNames.SplashScreen.ToString() == nextScene)
            AudioScript.Instance.PlayBackgroundSound("Background_1");
        if (PlayerManager.SceneNames.Spa.ToString() == nextScene)
            AudioScript.Instance.PlayBackgroundSound("Background_2");
        if (PlayerManager.SceneNames.Makeup.ToString() == nextScene)
            AudioScript.Instance.PlayBackgroundSound("Background_3");
        if (PlayerManager.SceneNames.Dressup.ToString() == nextScene)
            AudioScript.Instance.PlayBackgroundSound("Background_4");
        if (PlayerManager.SceneNames.ReadyScene.ToString() == nextScene)
            AudioScript.Instance.PlayBackgroundSound("Background_5");
        if (PlayerManager.SceneNames.SceneSelection.ToString() == nextScene)
            AudioScript.Instance.PlayBackgroundSound("Background_6");
        SceneManager.LoadScene(nextScene);
    }

    /// <summary>
    /// The parameter holds the name of the scene to load. The spa and makeup reset flags are set,
    /// the listed item indices are set to -1 and dressIndx and hairIndx to 0, all before loading
    /// and with no click guard.
    /// </summary>
    public void HomeButtonClick(string SplashScreen)
    {
        if (!PlayerManager.GameTest)
        {
            AudioScript.Instance.PlayMusicSound("ButtonClick");
            AudioScript.Instance.PlayBackgroundSound("Background_1");
        }
        PlayerManager.IsSpaReset = true;
        PlayerManager.IsMakeUpReset = true;

        MenuOpenButton.GetComponent<Animator>().Play("MenuPanelCloseAnim");

        PlayerManager.necklaceIndx = -1;
        PlayerManager.BindiIndx = -1;
        PlayerManager.NoseringIndx = -1;
        PlayerManager.TikaIndx = -1;
        PlayerManager.earringIndx = -1;
        PlayerManager.LensIndex = -1;
        PlayerManager.SherwaniIndex = -1;
        PlayerManager.PagdiIndex = -1;
        PlayerManager.gogglesIndex = -1;
        PlayerManager.purseIndex = -1;
        PlayerManager.headwearsIndex = -1;
        PlayerManager.shoesIndx = -1;
        PlayerManager.dressIndx = 0;
        PlayerManager.hairIndx = 0;
        PlayerManager.glovesIndex = -1;

        SceneManager.LoadScene(SplashScreen);
    }

    /// <summary>
    /// Builds an ACTION_GET_CONTENT intent of type image/jpeg, with a Uri parsed from a fixed
    /// storage path as EXTRA_STREAM, and starts it from Unity's current activity; these AndroidJava
    /// calls run only in the Android player.
    /// </summary>
    public void OpenAndroidGallery()
    {
        if (!PlayerManager.GameTest)
            AudioScript.Instance.PlayMusicSound("ButtonClick");

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

        // Call<AndroidJavaObject> fits because the Intent setters return the Intent itself; the
        // returned reference is discarded.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_GET_CONTENT"));

        AndroidJavaClass URIClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject URIObject = URIClass.CallStatic<AndroidJavaObject>("parse", "/storage/emulated/0/DCIM/Studio");

        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), URIObject);
        intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    /// <summary>
    /// Starts an ACTION_SEND intent of type text/plain, carrying subject and body, directly on the
    /// current activity with no chooser.
    /// </summary>
    public void shareText()
    {
        if (!PlayerManager.GameTest)
        {
            AudioScript.Instance.PlayMusicSound("ButtonClick");
            BriviRel.EvtetixAdsScript.Instance.AdsRequest();
        }
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<String>("ACTION_SEND"));

        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<String>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<String>("EXTRA_TEXT"), body); AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    /// <summary>
    /// Sets NativeType, then shows a two-button alert built from PlayerManager's more-games texts.
    /// Button 0 opens AppStoreHomepage on iPhone or PlayStoreHomepage on Android; button 1, any
    /// other index and any other platform do nothing. If no alert comes back, no handler is
    /// attached.
    /// </summary>
    public void MoreGamesButtonClick()
    {
        if (!PlayerManager.GameTest)
        {
            AudioScript.Instance.PlayMusicSound("ButtonClick");
            BriviRel.EvtetixAdsScript.Instance.AdsRequest();
        }

        PlayerManager.NativeType = PlayerManager.NativePopType.MoreGamesShow;
        WelveRa.MobileNativeAlert alert = WelveRa.MobileNativeUI.ShowTwoButtonAlert(PlayerManager.MoreGamesTitle, PlayerManager.MoreGamesMessage,
                                                                                PlayerManager.MoreGamesButtonContent, PlayerManager.MoreGamesNoButtonContent);
        if (alert != null)
        {
            alert.OnComplete += delegate (int button)
            {
                switch (button)
                {
                    case 0:

                        switch (Application.platform)
                        {
                            case RuntimePlatform.IPhonePlayer:
                                Application.OpenURL(PlayerManager.AppStoreHomepage);
                                break;
                            case RuntimePlatform.Android:
                                Application.OpenURL(PlayerManager.PlayStoreHomepage);
                                break;
                            default:
                                break;

                        }

                        break;
                    case 1:
                        break;
                }
            };
        }
    }

    /// <summary>
    /// The sound and ad request run before the connectivity check, so an offline tap still triggers
    /// both. Only when online is NativeType set to RatingButton before NativeRequest is called.
    /// </summary>
    public void RateUsButtonClick()
    {
        if (!PlayerManager.GameTest)
        {
            AudioScript.Instance.PlayMusicSound("ButtonClick");
            BriviRel.EvtetixAdsScript.Instance.AdsRequest();
        }
        if (!CommonOneScript.Instance.IsInternetConnected())
            return;

        PlayerManager.NativeType = PlayerManager.NativePopType.RatingButton;
  
        K9Games.MobileNativeRequest.NativeRequest();
    }

    /// <summary>
    /// The guard set here pairs with the ResetButtonClickPress call that ScreenShotAndShare's
    /// capture coroutine makes after it shows the screenshot panel.
    /// </summary>
    public void ScreenShotButtonClick()
    {
        if (!PlayerManager.GameTest)
        {
            AudioScript.Instance.PlayMusicSound("CameraClick");
            BriviRel.EvtetixAdsScript.Instance.AdsRequest();
        }
        if (CommonOneScript.Instance.IsButtonClickEnable())
            return;
        
        CommonOneScript.Instance.SetButtonClickEnable();
        ScreenShotAndShare.Instance.Screenshot();
    }

    /// <summary>
    /// Loads SceneSelection by its enum name and plays Background_6, the track NextButtonClick
    /// picks for that scene. Here the music change sits inside the GameTest check, and there is no
    /// click guard.
    /// </summary>
    public void PlayBtn()
    {
        if (!PlayerManager.GameTest)
        {
            AudioScript.Instance.PlayMusicSound("ButtonClick");
            AudioScript.Instance.PlayBackgroundSound("Background_6");

            BriviRel.EvtetixAdsScript.Instance.AdsRequest();
        }
        PlayerManager.isSceneChange = true;
        SceneManager.LoadScene(PlayerManager.SceneNames.SceneSelection.ToString());
    }

    /// <summary>
    /// Resets the active scene through its changers' reset methods and PlayerManager indices and
    /// flags. Dressup only resets its indices and flag, and IsPrivousSceneLoad is cleared whichever
    /// scene is active.
    /// </summary>
    public void ResetButtonDone()
    {
        ScrollSnapRectScript.IsScroll = false;
        MenuOpenButton.GetComponent<Animator>().Play("Menu Panel Close");
        if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Spa.ToString())
        {
            PlayerManager.SpaSelectedIndex = 0;

            PlayerManager.IsSpaReset = true;
            SpaMaskChanger.Instance.ResetSprite();
            // Texture2D.Apply uploads pending pixel changes to the GPU so the reset shows on
            // screen; each makeup texture below gets the same call after its reset.
            SpaMaskChanger.Instance.DrawArea_1.sprite.texture.Apply();
        }
        else if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Makeup.ToString())
        {
            PlayerManager.LensIndex = -1;
            PlayerManager.MakeUpSelectedIndex = 0;
            PlayerManager.IsMakeUpReset = true;
            LensMakeupChanger.Instance.SetImage();
            BlushMakeupChanger.Instance.ResetSprite();
            BlushMakeupChanger.Instance.foundationImage.sprite.texture.Apply();
            EyeShadowMakeupChanger.Instance.SetImageAgain();
            EyeShadowMakeupChanger.Instance.eyeBackImage.sprite.texture.Apply();
            EyeLeashesMakeupChanger.Instance.SetImageAgain();
            EyeLeashesMakeupChanger.Instance.EyeLashesImage.sprite.texture.Apply();
            LipStickMakeupChanger.Instance.ResetSprite();
            LipStickMakeupChanger.Instance.LipsTickActualImage.sprite.texture.Apply();
        }
        if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Dressup.ToString())
        {
            PlayerManager.DressUpSelectedIndex = 0;
            PlayerManager.DressUpButtonSelectedIndex = 0;
            PlayerManager.IsDressUpReset = true;
        }
        PlayerManager.IsPrivousSceneLoad = false;
    }
}
