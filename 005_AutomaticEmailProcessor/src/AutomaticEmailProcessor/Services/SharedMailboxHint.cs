using System;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Services;

/// <summary>
/// Decides when the OAuth sign-in step should point out the shared-mailbox alternative:
/// when the configured account differs from the signed-in one and no shared-mailbox
/// address has been entered yet.
/// </summary>
public static class SharedMailboxHint
{
    /// <summary>
    /// <paramref name="configuredUsername"/> is the account AEP automatic mail processing uses.
    /// </summary>
    public static bool ShouldSuggestSharedMailbox(string? configuredUsername, string? signedInUsername,
        string? sharedMailboxAddress)
    {
        // Without both names there is nothing to compare, so no hint is shown.
        if (string.IsNullOrEmpty(signedInUsername) || string.IsNullOrEmpty(configuredUsername))
        {
            return false;
        }

        // Names differing only in case count as the same account; any entered shared-mailbox
        // address suppresses the hint.
        return !string.Equals(signedInUsername, configuredUsername, StringComparison.OrdinalIgnoreCase)
               && string.IsNullOrWhiteSpace(sharedMailboxAddress);
    }

    public static string BuildHint(string signedInUsername, string configuredUsername)
    {
        // Argument order must match the placeholders: {0} is the signed-in user, {1} the
        // configured one.
        return string.Format(UIStrings.OAuth_FreigegebenesPostfachHinweis, signedInUsername, configuredUsername);
    }
}
