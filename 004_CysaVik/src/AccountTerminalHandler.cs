namespace CysaVik;

/// <summary>
/// Zentrale Logik für Konten, die dauerhaft nicht erreichbar sind: Eintragung in
/// `UnreachableAccounts` plus Eintragung in `AccountUnreachableBackoff` als terminal.
/// </summary>
/// <remarks>
///   1. `UnreachableAccounts.Register` — dauerhafte Eintragung zur manuellen Prüfung.
///   2. `AccountUnreachableBackoff.RegisterTerminal` — Sperre weiterer Versuche.
///   3. Benachrichtigung beim ersten Eintrag.
/// </remarks>
public static class AccountTerminalHandler
{
    /// <param name="account">Betroffenes Konto; ohne gültige Id wird nichts eingetragen.</param>
    /// <param name="errorCode">Fehlercode, der zur Einstufung geführt hat.</param>
    public static void Register(EmailAccountSettings account, string errorCode)
    {
        if (account == null || account.Id == Guid.Empty)
        {
            return;
        }

        // Must be read before RegisterTerminal, which creates the backoff state. Otherwise the
        // first registration would never be recognised and no notification would be sent.
        bool isFirstRegistration = AccountUnreachableBackoff.Instance.GetState(account.Id) == null;
        string providerTypeName = account.ProviderType.ToString();
        // For log and notification only, it falls back to the username, then to "(unnamed)".
        // UnreachableAccounts receives the raw display name.
        string displayNameEffective = string.IsNullOrWhiteSpace(account.DisplayName)
            ? (account.Username ?? "(unnamed)")
            : account.DisplayName;

        string userText = GraphErrorClassifier.BuildUserFriendlyMessage(errorCode);
        UnreachableAccounts.Instance.Register(
            account.Id,
            account.DisplayName ?? string.Empty,
            account.Username ?? string.Empty,
            errorCode,
            userText,
            providerTypeName);

        // The order follows the remarks: record the account for manual review first, then block
        // further attempts.
        AccountUnreachableBackoff.Instance.RegisterTerminal(account.Id, errorCode);

        DiagnosticsLog.WriteLine(
            $"{providerTypeName}: Konto={displayNameEffective} als dauerhaft nicht erreichbar eingestuft (ErrorCode={errorCode}) - " +
            "in Unreachable-Datenbanktabelle geschrieben und fuer manuelle Pruefung/Reaktivierung vorgemerkt. " +
            "Backoff-Sperre bleibt bestehen.");

        // Benachrichtigung nur beim ersten Eintrag.
        if (isFirstRegistration)
        {
            // A failing notification must not undo the registration that has already been made.
            try
            {
                // The key contains the account id, so each account has its own persistent warning.
                UINotificationItems.Instance.AddWarningPersistent(
                    string.Format(SharedGlobalStrings.UA_ToastKontoNichtErreichbar, displayNameEffective),
                    string.Empty,
                    "AccountTerminal-" + account.Id);
            }
            catch
            {
            }
        }
    }
}
