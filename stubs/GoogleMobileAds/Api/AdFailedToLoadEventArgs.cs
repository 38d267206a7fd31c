// The Google Mobile Ads (AdMob) SDK's AdFailedToLoadEventArgs, the copy the project carried in src/GoogleMobileAds/Api (moved here unchanged); the stand-in InterstitialAd raises its load failures with it.
namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Event data passed when an advert fails to load; Message holds the failure text.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
