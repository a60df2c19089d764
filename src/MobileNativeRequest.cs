/*
 * Picks a native alert by PlayerManager.NativeType, fills it with PlayerManager's title, message
 * and button texts, and hooks its completion to a store action. In the two-button alerts only
 * button index 0 acts; the one-button rating alert rates on any press, and the internet alert has
 * no handler. Rating opens the running platform's store page for this app and then saves
 * Application.version under KRateUsVersion, flushing PlayerPrefs at once.
 */
using K9DatabaseKey;
using UnityEngine;
using WelveRa;

namespace K9Games
{
    /// <summary>
    /// Shows the native dialog for PlayerManager.NativeType, with PlayerManager's texts, and acts
    /// on the button pressed.
    /// </summary>
    public static class MobileNativeRequest
    {
        public static void NativeRequest()
        {
            MobileNativeAlert alert;
            // A NativeType with no case here shows nothing.
            switch (PlayerManager.NativeType)
            {
                case PlayerManager.NativePopType.RatingButton:
                    alert = MobileNativeUI.ShowTwoButtonAlert(PlayerManager.RatingTitle, PlayerManager.RatingMessage,
                        PlayerManager.RatingRateNowButtonContent, PlayerManager.RatingLaterButtonContent);
                    alert.OnComplete += button => { if (button == 0) RateNow(); };
                    break;
                case PlayerManager.NativePopType.CompulsoryRating:
                    alert = MobileNativeUI.ShowOneButtonAlert(PlayerManager.RatingTitle, PlayerManager.RatingMessage,
                        PlayerManager.RatingRateNowButtonContent);
                    alert.OnComplete += button => RateNow();
                    break;
                case PlayerManager.NativePopType.MoreGamesShow:
                    alert = MobileNativeUI.ShowTwoButtonAlert(PlayerManager.MoreGamesTitle, PlayerManager.MoreGamesMessage,
                        PlayerManager.MoreGamesButtonContent, PlayerManager.MoreGamesNoButtonContent);
                    // The more-games button opens the homepage URLs PlayerManager holds, not this
                    // app's own page.
                    alert.OnComplete += button => { if (button == 0) OpenStore(PlayerManager.AppStoreHomepage, PlayerManager.PlayStoreHomepage); };
                    break;
                case PlayerManager.NativePopType.Internet:
                    MobileNativeUI.ShowOneButtonAlert(PlayerManager.Internettitle, PlayerManager.InternetMessage,
                        PlayerManager.InternetButtonContent);
                    break;
            }
        }

        /// <summary>Opens the game's own store page and saves this version as rated.</summary>
        static void RateNow()
        {
            OpenStore("https://apps.apple.com/app/id" + PlayerManager.IosAppId,
                "https://play.google.com/store/apps/details?id=" + Application.identifier);
            // Passing true makes DatabaseScript write PlayerPrefs to disk immediately.
            DatabaseScript.SetData(DatabaseKey.KRateUsVersion, Application.version, true);
        }

        static void OpenStore(string iosUrl, string androidUrl)
        {
            // Only iPhone and Android players open a URL; on any other platform nothing opens,
            // though RateNow still records the version.
            switch (Application.platform)
            {
                case RuntimePlatform.IPhonePlayer:
                    Application.OpenURL(iosUrl);
                    break;
                case RuntimePlatform.Android:
                    Application.OpenURL(androidUrl);
                    break;
            }
        }
    }
}
