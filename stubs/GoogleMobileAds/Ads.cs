// Stand-in for the ads SDK: every request fills at once with a blank ad, and showing, hiding or
// destroying an ad prints one line with its ad unit id.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest { }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;
        public event Action OnBannerAdLoaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }
        public void LoadAd(AdRequest request) => OnBannerAdLoaded?.Invoke();
        public void Show() => Console.WriteLine($"Banner shown {adUnitId} at {position}");
        public void Hide() => Console.WriteLine($"Banner hidden {adUnitId}");
        public void Destroy() => Console.WriteLine($"Banner destroyed {adUnitId}");
    }

    /// <summary>A full-screen ad: a request fills it at once, and showing it uses it up.</summary>
    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public void Show()
        {
            loaded = false;
            Console.WriteLine($"{(this is RewardedAd ? "Rewarded ad" : "Interstitial")} shown {adUnitId}");
        }
    }

    public class RewardedAd : InterstitialAd
    {
        public RewardedAd(string adUnitId) : base(adUnitId) { }
    }
}
