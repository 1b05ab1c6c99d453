// Stand-in for the Google Mobile Ads SDK, which can't be had here: the plain types that the game
// and the plugin's interfaces name.
namespace GoogleMobileAds.Api
{
    using System;

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Paid to the player for a watched video.
    /// </summary>
    public class Reward : EventArgs
    {
    }
}
