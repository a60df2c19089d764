using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace BriviRel
{
    /// <summary>
    /// The game's ad wrapper, living for the whole run from SplashScreen: a banner, interstitials
    /// and a rewarded video, with the ad unit ids EvtetixAdsScript gives. A loaded banner sets
    /// PlayerManager.AdLoaded and a destroyed one clears it.
    /// </summary>
    public class GoogleAdvertise : MonoBehaviour
    {
        public static GoogleAdvertise Instance;
        public static BannerView bannerView;
        static InterstitialAd interstitial;
        static float lastInterstitialTime = float.MinValue;
        public RewardedAd rewardBasedVideo;

        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
                DontDestroyOnLoad(gameObject);
            }
        }

        static string AdsId(EvtetixAdsScript.AdsType type)
        {
            return EvtetixAdsScript.Instance.CurrentAdsId(type);
        }

        public static void RequestBanner(AdPosition position)
        {
            if (bannerView != null)
                DestroyBannerAd();
            bannerView = new BannerView(AdsId(EvtetixAdsScript.AdsType.Banner), AdSize.Banner, position);
            bannerView.OnBannerAdLoaded += () => PlayerManager.AdLoaded = true;
            bannerView.LoadAd(new AdRequest());
        }

        public static void ShowBanner()
        {
            bannerView.Show();
        }

        public static void DestroyBannerAd()
        {
            bannerView.Destroy();
            PlayerManager.AdLoaded = false;
        }

        public static void RequestInterstitial()
        {
            if (IsInterstitialAdReady())
                return;
            interstitial = new InterstitialAd(AdsId(EvtetixAdsScript.AdsType.Interstitial));
            interstitial.LoadAd(new AdRequest());
        }

        public static bool IsInterstitialAdReady()
        {
            return interstitial != null && interstitial.IsLoaded();
        }

        /// <summary>
        /// Shows a ready interstitial while ads are on, at most once per
        /// PlayerManager.InterstitialInterval seconds.
        /// </summary>
        public static void ShowInterstitialAds()
        {
            if (!PlayerManager.IsAdsShow || !IsInterstitialAdReady())
                return;
            if (Time.unscaledTime - lastInterstitialTime < Convert.ToSingle(PlayerManager.InterstitialInterval))
                return;
            lastInterstitialTime = Time.unscaledTime;
            interstitial.Show();
        }

        public void RequestRewardBasedVideo()
        {
            rewardBasedVideo = new RewardedAd(AdsId(EvtetixAdsScript.AdsType.Rewarded));
            rewardBasedVideo.LoadAd(new AdRequest());
        }

        public void UserOptToWatchAd()
        {
            if (rewardBasedVideo.IsLoaded())
                rewardBasedVideo.Show();
        }
    }
}
