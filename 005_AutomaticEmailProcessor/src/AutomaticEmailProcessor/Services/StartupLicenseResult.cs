using System;

namespace AutomaticEmailProcessor.Services
{
    /// <summary>
    /// Result of the license check performed at start-up. Carries the validated state and the
    /// remaining-days information.
    /// </summary>
    public class StartupLicenseResult
    {
        /// <summary>The validated license status.</summary>
        public LicenseStatus Status { get; set; }

        /// <summary>Remaining usable days.</summary>
        public int RemainingDays { get; set; }

        /// <summary>Expiration date of the license.</summary>
        public DateTime ExpirationDate { get; set; }

        /// <summary>Whether the license is lifetime.</summary>
        public bool IsLifetime { get; set; }
    }
}
