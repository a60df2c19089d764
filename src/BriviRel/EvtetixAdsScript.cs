/*
 * Wraps a GoogleAdvertise helper to pick ad unit IDs and to request or show banner, interstitial
 * and rewarded ads. CurrentAdsId chooses between test and live IDs held in PlayerManager by
 * platform, and IsTest picks the test set. On Awake the first copy becomes the persistent Instance
 * through PlayerManager.IsOneTimeAdsLoad. Then every copy tries the banner, which shows only in
 * the splash scene, and schedules AdsRequest one second later. AdsRequest asks for an interstitial
 * and shows it at once if GoogleAdvertise reports it ready. AdsRequestRewarded falls back to that
 * path when no rewarded video is loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace BriviRel
{
    public class EvtetixAdsScript : MonoBehaviour
    {
        /// <summary>
        /// CurrentAdsId handles only Banner and Interstitial; Video, AppId and Rewarded make it
        /// return string.Empty.
        /// </summary>
        public enum AdsType
        {
            Banner,
            Interstitial,
            Video,
            AppId,
            Rewarded
        }
    
        public static EvtetixAdsScript Instance;
        public Text isOnetimeAd;
        public bool reward;
        int i;
        /// <summary>
        /// Defaults to true, so CurrentAdsId gives the test IDs unless the field is cleared in the
        /// Inspector.
        /// </summary>
        public bool IsTest = true;
    
        public  string CurrentAdsId(AdsType tp)
        {
            var currentAdsId = string.Empty;
            if (tp == AdsType.Banner)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    currentAdsId = IsTest? PlayerManager.AdsAndroidTestBannerId : PlayerManager.AdsAndroidBannerId;
                }
                else if (Application.platform == RuntimePlatform.OSXPlayer ||
                         Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    currentAdsId = IsTest? PlayerManager.AdsiOSTestBannerId : PlayerManager.AdsiOSBannerId;
                }
                else
                {
                    // Any other platform, including the Editor, also gets the iOS IDs.
                    currentAdsId = IsTest? PlayerManager.AdsiOSTestBannerId : PlayerManager.AdsiOSBannerId;
                }
            }
            else if (tp == AdsType.Interstitial)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    currentAdsId = IsTest? PlayerManager.AdsAndroidTestInterstitialId : PlayerManager.AdsAndroidInterstitialId;
                }
                else if (Application.platform == RuntimePlatform.OSXPlayer ||
                         Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    currentAdsId = IsTest? PlayerManager.AdsiOSTestInterstitialId : PlayerManager.AdsiOSInterstitialId;
                }
                else
                {
                    currentAdsId = IsTest? PlayerManager.AdsiOSTestInterstitialId : PlayerManager.AdsiOSInterstitialId;
                }
            }
            return currentAdsId;
        }

        //function to Remove Ads
        public void RemoveAds()
        {
            GoogleAdvertise.DestroyBannerAd();
        }
    
        public void HideBannerAd()
        {
            GoogleAdvertise.bannerView.Hide();
        }

        public  void ChangeBannerAds(AdPosition bannerAdPosition)
        {
            // A banner is requested only when both PlayerManager ad flags allow it. It is shown at
            // once only if PlayerManager.AdLoaded is already true at that moment.
            if (PlayerManager.IsAdsShow && PlayerManager.IsBannerShow)
            {
                GoogleAdvertise.RequestBanner(bannerAdPosition);
                if (PlayerManager.AdLoaded)
                {
                    GoogleAdvertise.ShowBanner();
                }
            }
        }


        public  void ShowBanner()
        {
            if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.SplashScreen.ToString())
            {
                ChangeBannerAds(AdPosition.Bottom);
            }
        }
        private void Awake()
        {
            // IsOneTimeAdsLoad is static, so only the first object to wake becomes Instance and
            // survives scene loads. Later copies are not destroyed and still run the banner and
            // interstitial steps below.
            if (!PlayerManager.IsOneTimeAdsLoad)
            {
                Instance = this;
                DontDestroyOnLoad(gameObject);
                PlayerManager.IsOneTimeAdsLoad = true;
            }
            
               ShowBanner();

               // Invoke finds the method by its name string, so renaming AdsRequest would quietly
               // stop this scheduled call.
               Invoke("AdsRequest", 1f);
            
    }
    

        public void ShowInterstitialAd()
        {
            GoogleAdvertise.ShowInterstitialAds();
        }

        private void OnApplicationPause(bool pause)
        {
            // Only resuming from the background (pause false) sets the flag; going into the
            // background leaves it unchanged.
            if (pause == false)
            {
                PlayerManager.isSceneChange = true;
            }
        }
        public void AdsRequest()
        {
            GoogleAdvertise.RequestInterstitial();
            if (GoogleAdvertise.IsInterstitialAdReady())
            {
                ShowAd();
            }
        }
        /// <summary>
        /// A parameterless entry point that runs the same interstitial request and show path as
        /// AdsRequest.
        /// </summary>
        public void Call()
        {
            AdsRequest();
        }

        public void AdsRequestRewarded()
        {
            GoogleAdvertise.Instance.RequestRewardBasedVideo();
            // When no rewarded video is loaded yet, the request just made is left pending and an
            // interstitial is tried instead.
            if (GoogleAdvertise.Instance.rewardBasedVideo.IsLoaded())
            {
                ShowRewardedAd();
            }
            else
            {
                AdsRequest();
            }
        }

        IEnumerator SceneChangedShowInterstitial()
        {
            yield return new WaitForSeconds(Convert.ToInt32(PlayerManager.PageInterstitialDelay));
        }

        public void ShowAd()
        {
            ShowInterstitialAd();
        }

        public void ShowBannerAds()
        {
        }

        public void ShowRewardedAd()
        {
            GoogleAdvertise.Instance.UserOptToWatchAd();
        }
    }
}
