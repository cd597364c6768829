using CysaVik;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

/// <summary>
/// Helper methods for POP3 account detection.
/// </summary>
public static class Pop3WarningHelper
{
    /// <summary>
    /// Checks if the profile has any POP3 account in its monitored accounts.
    /// </summary>
    public static bool HasPop3MonitoredAccount(Profile? profile)
    {
        // A null profile, null account list or empty list returns false before the account store
        // is loaded.
        if (profile?.MonitoredAccounts == null || profile.MonitoredAccounts.Count == 0)
            return false;

        var emailAccounts = EmailAccounts.Load();
        if (emailAccounts?.Accounts == null)
            return false;

        foreach (var monitoredAccount in profile.MonitoredAccounts)
        {
            // Unknown account ids yield null and are skipped rather than ending the search.
            var account = emailAccounts.GetById(monitoredAccount.EmailAccountId);
            if (account?.ProviderType == EmailProviderType.Pop3)
                return true;
        }

        return false;
    }
}
