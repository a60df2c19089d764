/*
 * Holds game-wide settings and state as static fields, so values stay set across scene loads and
 * are shared by every script that reads them. The tool selection scripts share IsScrolllerp and
 * DressUpButtonSelectedIndex through it. CommonOneScript uses its sound and music keys, the
 * one-time button flag, NativeType and the version strings. The class has no methods; fields hold
 * their initial values until other code assigns them.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{


    /// <summary>
    /// When set, CommonOneScript skips button click sounds and the settings ad request.
    /// </summary>
    internal static bool GameTest;
    /// <summary>
    /// Kinds of native pop-up; the kind in use is stored in NativeType before a native request is
    /// made.
    /// </summary>
    public enum NativePopType
    {
        CompulsoryRating,//0
        /// <summary>
        /// Numbering continues from 0, so Internet is 7 and None is 10; inserting or reordering
        /// members shifts these values.
        /// </summary>
        StoreRatingButton,
        RatingButton,
        GoHome,
        ResetPage,
        HomeRemoveAds,
        MoreGamesShow,
        Internet,
        VersionHard,
        VersionSoft,
        None

    }
    internal static bool AdLoaded;
    internal static string SOUND_PREF_KEY = "Sound";
    /// <summary>
    /// Values stored under the pref keys; UN_MUTED matches PlayerPrefs' default of 0 for an unset
    /// key.
    /// </summary>
    internal static int MUTED = 1, UN_MUTED = 0;
    internal static string MUSIC_PREF_KEY = "Music";
    internal static bool isSoundMuted = false;
    internal static bool isMusicMuted = false;
    internal static bool move = true;
    internal static bool finalReached = false;
    internal static bool IsPlay = true;
    internal static bool reached = false;
    /// <summary>
    /// Set by either tool selection script once a panel is shown; while true, each script's Update
    /// moves its scrollbar, and whichever finishes first clears it.
    /// </summary>
    internal static bool IsScrolllerp = false;
    internal static bool IsBottomScroll = false;
    internal static bool IsLensScroll = false;
    internal static bool IsItemChange = false;
    internal static bool IsJeans = false, IsTop = false;
    internal static bool IsMakeUpscroll = false;
    internal static bool IsPrivousSceneLoad = false;
    //SceneSelection
    internal static int shoesIndx = -1,
           necklaceIndx = -1,
           BindiIndx = -1,
           NoseringIndx = -1,
           TikaIndx = -1,
           earringIndx = -1,
           LensIndex = -1,
           SherwaniIndex = -1,
           PagdiIndex = -1,
            gogglesIndex = -1,
            purseIndex = -1,
            headwearsIndex = -1,
            glovesIndex = -1;

    /// <summary>
    /// Selected indices for the makeup, dress-up and spa screens, each starting at -1.
    /// </summary>
    internal static int MakeUpSelectedIndex = -1, DressUpSelectedIndex = -1, SpaSelectedIndex = -1;
    internal static bool isZoomEnable = true;
    /// <summary>
    /// Written by ButtonToolSelection.ToolSelection and read by BottomToolSelection.Start to pick
    /// its starting panel.
    /// </summary>
    internal static int DressUpButtonSelectedIndex = -1;
    public enum SceneNames
    {
        SplashScreen,
        Spa,
        Makeup,
        Dressup,
        ReadyScene,
        SceneSelection
    }

    /// <summary>
    /// Read and written by CommonOneScript's button-click methods and cleared in its Awake.
    /// </summary>
    internal static bool isOneTimeButtonPressed = false;
    internal static bool IsOneTimeCommon = false;
    internal static bool IsOneTimeSound = false;
    internal static bool IsOneTimeNotification = false;
    internal static bool IsOneTimeAdsLoad = false;
    internal static bool IsOneTimeGameServiceSetting = false;
    internal static bool IsOneTimeRatingLoad = false;
    internal static bool IsOneTimeIAP = false;
    internal static bool IsAPILoad = false;
    internal static bool IsArrayHandler = false;
    //gameconstants
    internal static string GameName = "";
    internal static string BundleId = "";

    #region LocalNotificationSetup
    internal static string AdsAndroidBannerId = "ADMOB_ANDROID_BANNER_ID ";//google id
    internal static string AdsAndroidTestBannerId = "ADMOB_ANDROID_BANNER_ID";
    internal static string AdsAndroidInterstitialId = "ADMOB_ANDROID_INTERSTITIAL_ID";//google id
    internal static string AdsAndroidTestInterstitialId = "ADMOB_ANDROID_INTERSTITIAL_ID";



    internal static string shareMsgAndroid = "";
    internal static string shareMsgiOS = "";

    /// <summary>
    /// dressIndx and hairIndx start at 0, unlike the other item indices, which start at -1.
    /// </summary>
    internal static int dressIndx = 0;
    internal static int hairIndx = 0;
    internal static int bgIndx = -1;
    internal static int awardIndx = -1;
    internal static int braceletIndx = -1;

    //dolls indices
    internal static int dollSelectIndex = -1;

    internal static bool IsDressUpReset = false;
    public static bool IsSpaReset;
    public static bool IsMakeUpReset;


    #endregion


    #region GameConstants
    internal static string IosAppId = "APP_STORE_APP_ID";
    internal static string LocalNotiLeaveMsg = "";
    internal static bool IsAdsShow = true;
    internal static bool IsBannerShow = true;
    internal static bool IsAdminAdsShow = true;

    /// <summary>
    /// Timing settings are kept as strings, not numbers, so code using them must parse them.
    /// </summary>
    internal static string AdblockTimeInSec = "";
    internal static string MinimumInterstitialShowInSec = "";
    internal static string GameStartTime = "";
    internal static string GameInterstitialTime = "";
    internal static string InterstitialInterval = "20";
    internal static string RemoveAdsPopupShowInSec = "900";
    internal static string PageInterstitialDelay = "4";



    internal static string AdsiOSBannerId = "ADMOB_IOS_BANNER_ID";
    internal static string AdsiOSTestBannerId = "ADMOB_IOS_TEST_BANNER_ID";
    internal static string AdsiOSInterstitialId = "ADMOB_IOS_INTERSTITIAL_ID";
    internal static string AdsiOSTestInterstitialId = "ADMOB_IOS_TEST_INTERSTITIAL_ID";

    internal static string IAPPurchaseProductID = "";
    internal static string RemoveAdsPrice = "";

    internal static string PlayStoreHomepage = " ";
    internal static string AppStoreHomepage = "";
    /// <summary>
    /// Title, message and button texts, grouped by pop-up kind.
    /// </summary>
    internal static string RatingTitle = "Rate ";
    internal static string RatingMessage = "Rate Game 5 star and write your review, that would help us a lot.";
    internal static string RatingRateNowButtonContent = "Rate Now!";
    internal static string RatingLaterButtonContent = "Later";
    internal static string RateCompulsoryTimeSec = "0";

    /// <summary>
    /// None until a pop-up is requested; CommonOneScript sets Internet when the network is
    /// unreachable.
    /// </summary>
    internal static NativePopType NativeType = NativePopType.None;

    internal static string GoHomeTitle = "go Home?";
    internal static string GoHomeMessage = "Are you sure to go Home? All changes will be lost.";
    internal static string GoHomeButtonContent = "Yes,Proceed";
    internal static string GoHomeNoButtonContent = "No";

    internal static string MoreGamesTitle = "More Games";
    internal static string MoreGamesMessage = "Do you want more amazing games like this?";
    internal static string MoreGamesButtonContent = "Ok,Proceed";
    internal static string MoreGamesNoButtonContent = "No";

    internal static string Internettitle = "Warning!";
    internal static string InternetMessage = "Please check your internet connection.";
    internal static string InternetButtonContent = "OK";

    internal static string HardiOS = "0";
    internal static string HardAndroid = "0";
    /// <summary>
    /// CommonOneScript.VersionHardPopUpDone stores the current platform's value under the hard
    /// pop-up key.
    /// </summary>
    internal static string VersioniOS = "1.0";
    internal static string VersionAndroid = "1.0";
    internal static string HardUpdateTitle = "New Update Available";
    internal static string HardiOSMsg = "We've made changes to the game that will improve your experience!";
    internal static string HardAnroidMsg = "We've made changes to the game that will improve your experience!";
    internal static string HardUpdateForceButtonContent = "Go,Proceed";
    internal static string HardUpdateButtonContent = "Go,Proceed";
    internal static string HardUpdateNoButtonContent = "Skip";

    internal static bool isLongPress;
    internal static bool isGameOpenFirstTime;
    internal static bool isSceneChange;
    internal static bool isOneTimeSplashAdsShow;
    internal static bool isAdsAlreadyRequesting = false;
    #endregion

    internal static int GamePlayLastInterstitialLoad = -1;
    internal static int InterstitialCounter = 0;

    #region IAP setting
    internal static int IAPCurrentCoinBuyIndex = 0;
    #endregion
    internal static bool isRemovePopUpShow = false;

}
