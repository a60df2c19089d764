/*
 * Names the PlayerPrefs keys under which DatabaseScript stores its strings; MobileNativeRequest
 * saves the rated app version under KRateUsVersion.
 */
namespace K9DatabaseKey
{
    /// <summary>The keys of the data DatabaseScript saves.</summary>
    public static class DatabaseKey
    {
        public const string KIsFirstPurchaseDone = "KIsFirstPurchaseDone";
        public const string KRateUsVersion = "KRateUsVersion";
        public const string KAppInstalledDate = "KAppInstalledDate";
        public const string KAppInstalledTime = "KAppInstalledTime";
        public const string KAppUpdatedTime = "KAppUpdatedTime";
        public const string KHardPopUpVersion = "KHardPopUpVersion";
    }
}
