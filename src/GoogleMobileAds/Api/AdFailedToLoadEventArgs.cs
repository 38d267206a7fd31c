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
