// A stand-in for the ad network's banner client: it shows no ad and prints one line a call.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal class BannerClient : IGoogleMobileAdsBannerClient
    {
        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            Console.WriteLine("banner ad " + adUnitId + " " + adSize.Width + "x" + adSize.Height + " at " + position);
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("banner ad loaded");
        }

        public void ShowBannerView()
        {
            Console.WriteLine("banner ad shown");
        }

        public void HideBannerView()
        {
            Console.WriteLine("banner ad hidden");
        }

        public void DestroyBannerView()
        {
            Console.WriteLine("banner ad destroyed");
        }
    }
}
