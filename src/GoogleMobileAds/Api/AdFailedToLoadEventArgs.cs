using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the arguments passed when a <see cref="BannerView"/> or an
    /// <see cref="InterstitialAd"/> fails to fetch an ad.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the message describing the reason for failing
        /// to fetch an ad.
        /// </summary>
        public string Message { get; set; }
    }
}
