namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Enum to specify the type of native ad to load.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// The type of the native ad created with custom assets rendered by the publisher.
        /// </summary>
        CustomTemplate
    }
}
