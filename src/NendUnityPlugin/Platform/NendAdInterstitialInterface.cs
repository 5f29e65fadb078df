/*
 * Interstitial ad operations a platform backend provides: load by key and spot, show, dismiss,
 * toggle auto-reload.
 */
namespace NendUnityPlugin.Platform
{
    internal interface NendAdInterstitialInterface
    {
        void LoadInterstitialAd(string apiKey, string spotId, bool isOutputLog);
        void ShowInterstitialAd(string spotId);
        void DismissInterstitialAd();
        void SetAutoReloadEnabled(bool enabled);
    }
}
