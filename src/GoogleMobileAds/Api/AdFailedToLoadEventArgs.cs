using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Argument passed to ad failed to load event.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; set; }
    }
}
