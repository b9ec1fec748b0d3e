/*
 * Operations for an interstitial ad: create it by unit id, load a request, check if loaded, show,
 * destroy, and register a purchase listener with an Android key.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();

        void SetInAppPurchaseParams(IInAppPurchaseListener listener,
            string androidPublicKey);
    }
}
