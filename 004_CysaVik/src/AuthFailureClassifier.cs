/*
 * Decides whether a mail retrieval exception means authentication failed. It walks from the
 * exception down through its inner exceptions and returns true at the first one whose type is a
 * known token or MSAL error, or whose message contains a listed phrase.
 */
namespace CysaVik
{
    /// <summary>
    /// Classifies whether a mail retrieval exception, or any of its inner exceptions,
    /// is an authentication failure: either by its type or by a known phrase in its message.
    /// </summary>
    public static class AuthFailureClassifier
    {
        /// <summary>
        /// Phrases are matched as substrings of the message with ordinal case-insensitive
        /// comparison.
        /// </summary>
        private static readonly string[] cOutlookAuthPhrases =
        {
            SharedGlobalStrings.OutlookAuthPhraseNotLoggedIn,
            SharedGlobalStrings.OutlookAuthPhraseNoSupportedApp,
            SharedGlobalStrings.OutlookAuthPhraseBeAuthenticated,
            SharedGlobalStrings.OutlookAuthPhraseTokenUnavailable,
            SharedGlobalStrings.OutlookAuthPhraseInteractiveAuthRequired,
            SharedGlobalStrings.OutlookAuthPhraseSignInRequired,
            SharedGlobalStrings.OutlookAuthPhraseAuthenticationFailed,
            SharedGlobalStrings.OutlookAuthPhraseReauthenticate,
            SharedGlobalStrings.OutlookAuthPhraseMapiOfflineMode,
            SharedGlobalStrings.OutlookAuthPhraseMapiSynchronisation
        };

        public static bool IsAuthenticationFailure(Exception ex)
        {
            // A null exception yields false without entering the loop.
            for (Exception current = ex; current != null; current = current.InnerException)
            {
                // A type match on any level wins before any message is checked on that level.
                if (current is WamTokenUnavailableException || current is InteractiveAuthRequiredException ||
                    current is Microsoft.Identity.Client.MsalException)
                    return true;

                // A null message is treated as empty, so only the type checks can match it.
                string message = current.Message ?? string.Empty;
                foreach (string phrase in cOutlookAuthPhrases)
                {
                    if (message.IndexOf(phrase, StringComparison.OrdinalIgnoreCase) >= 0)
                        return true;
                }
            }
            return false;
        }
    }
}
