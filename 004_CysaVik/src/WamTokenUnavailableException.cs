using global::System;

namespace CysaVik
{
    /// <summary>
    /// Thrown when WAM (Windows Authentication Manager) cannot supply an Azure AD token
    /// for the requested Graph scopes.  Call sites that block, pop UI, or annotate logs
    /// should catch this specifically instead of matching raw MSAL exception messages.
    /// </summary>
    public class WamTokenUnavailableException : Exception
    {
        public WamTokenUnavailableException(string message) : base(message) { }
    }
}
