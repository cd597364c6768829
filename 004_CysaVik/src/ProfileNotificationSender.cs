/*
 * Sends notification e-mails about profile results, unmatched mails, inactive profiles, failed
 * program starts and bounces, using the one account chosen in the global e-mail notification
 * options. Each public entry point first decides whether a mail is due and which recipient list
 * applies. It then hands off to the private SendNotificationAsync, which resolves the account,
 * checks the shared SystemSendBackoff state, builds the subject and text body or a custom
 * template, and sends through a sender made by the injected factory. Send failures go to the error
 * log and are not thrown. A recognised account problem suspends that account in the backoff for
 * later calls.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik;

/// <summary>
/// Versendet Profil-Benachrichtigungen (Erfolg, Fehler, kein Treffer, fehlende Anhaenge)
/// ueber das in den Benachrichtigungs-Optionen zugewiesene E-Mail-Konto.
/// </summary>
public class ProfileNotificationSender
{
    /// <summary>
    /// Factory keyed by the account's provider type; a new sender is created and disposed for every
    /// single notification mail.
    /// </summary>
    private readonly Func<EmailProviderType, IEmailSender> _createSender;
    /// <summary>
    /// Passed on only to SMTP senders; a null passphrase is normalised to an empty string by the
    /// constructor.
    /// </summary>
    private readonly string _encryptionPassPhrase;

    public ProfileNotificationSender(Func<EmailProviderType, IEmailSender> createSender, string encryptionPassPhrase)
    {
        _createSender = createSender;
        _encryptionPassPhrase = encryptionPassPhrase ?? string.Empty;
    }

    public async Task SendNotificationsAsync(Profile profile, ProfileMatchResult result,
        EmailMessage originalEmail, CancellationToken ct = default)
    {
        // Without notification settings nothing happens at all, including the sound.
        if (profile?.NotificationSettings == null) return;
        NotificationSettings settings = profile.NotificationSettings;
        if (ShouldPlaySound(settings, result))
            NotificationSoundPlayer.Play(settings.SoundFilePath);
        bool hasErrors = result.HasErrors;
        bool isRealMatch = result.IsRealMatch;
        // A null mail or a null attachment list makes the lifted comparison false, so such mails
        // count as having no attachments.
        bool hasAttachments = originalEmail?.Attachments?.Count > 0;

        // The four checks are independent and awaited in order, so one result can send several
        // mails. For example, a successful result without attachments sends both a success mail
        // and a missing-attachments mail.
        if (hasErrors && settings.NotifyOnError)
        {
            await SendNotificationAsync(settings.RecipientsOnError,
                SharedGlobalStrings.StatusFehler, profile, originalEmail,
                errorMessage: result.ErrorMessage, ct: ct, kind: NotificationKind.Error,
                matchResult: result);
        }

        if (result.IsSuccessfullyProcessed && settings.NotifyOnSuccess)
        {
            await SendNotificationAsync(settings.RecipientsOnSuccess,
                SharedGlobalStrings.ErfolgreicheVerarbeitung, profile, originalEmail, errorMessage: null, ct: ct,
                kind: NotificationKind.Success, matchResult: result);
        }
        // No-match at profile level requires the absence of errors, so an error mail and a
        // no-match mail never go out for the same result.
        if (!isRealMatch && !hasErrors && settings.NotifyOnNoMatch)
        {
            await SendNotificationAsync(settings.RecipientsOnNoMatch,
                SharedGlobalStrings.StatusKeinTreffer, profile, originalEmail, errorMessage: null, ct: ct,
                kind: NotificationKind.NoMatch, matchResult: result);
        }
        if (result.IsSuccessfullyProcessed && !hasAttachments && settings.NotifyOnMissingAttachments)
        {
            await SendNotificationAsync(settings.RecipientsOnMissingAttachments,
                SharedGlobalStrings.AnhangFehlt, profile, originalEmail, errorMessage: null, ct: ct,
                kind: NotificationKind.MissingAttachments, matchResult: result);
        }
    }

    /// <summary>
    /// Sendet die Benachrichtigung, wenn eine Mail keinem Profil entsprochen hat.
    /// Empfaenger und Aktivierung stammen aus den uebergebenen Verarbeitungs-Optionen.
    /// </summary>
    public async Task SendNoMatchNotificationAsync(EmailProcessingResult emailResult, EmailMessage originalEmail,
        OptionsProcessing processing, CancellationToken ct = default)
    {
        // The subject falls back to the discovered message info when no original mail is given; it
        // is used only for the own-mail check.
        string subject = originalEmail?.Subject ?? emailResult?.DiscoveredEmail?.MessageInfo?.Subject;
        if (!ShouldSendNoMatchNotification(emailResult, subject, processing)) return;
        // Passing a null profile switches SendNotificationAsync into no-match mode: generic text,
        // no profile name in the subject, no custom template. emailResult is non-null here because
        // the check above returns false for null.
        await SendNotificationAsync(processing.RecipientsOnNoMatch,
            SharedGlobalStrings.StatusKeinTreffer, profile: null, originalEmail: originalEmail,
            errorMessage: null, ct: ct, kind: NotificationKind.NoMatch, matchResult: null,
            noMatchReason: emailResult.NoMatchReason);
    }

    /// <summary>
    /// Entscheidet, ob die Nicht-Treffer-Benachrichtigung fuer eine Mail versendet wird.
    /// Unterdrueckt eigene Benachrichtigungsmails, Mails mit Fehler, Mails mit noch
    /// offener Aktivitaet, Mails die ein Profil bereits sauber behandelt hat sowie
    /// Mails fuer die der Profilabgleich uebersprungen wird.
    /// </summary>
    public static bool ShouldSendNoMatchNotification(EmailProcessingResult result, string subject,
        OptionsProcessing processing)
    {
        // Cheap configuration checks come first; any failing rule returns false and suppresses the
        // mail.
        if (processing == null || !processing.NotifyOnNoMatch) return false;
        if (string.IsNullOrWhiteSpace(processing.RecipientsOnNoMatch)) return false;
        if (result == null || result.HasError) return false;
        if (result.MatchedProfileCount > 0) return false; // mind. ein Profil hat die Mail bearbeitet
        if (result.PendingProfileIds is { Count: > 0 }) return false; // Aktivitaet noch offen
        if (result.SkipPersistence) return false; // blockierte Mail: kein Profilabgleich
        if (result.AlreadyProcessedByProfile) return false; // ein Profil hat die Mail sauber behandelt
        if (IsOwnNotificationMail(subject)) return false; // eigene Benachrichtigungsmail
        return true;
    }

    /// <summary>
    /// Erkennt die eigenen Benachrichtigungsmails am Betreff-Praefix, damit diese
    /// nicht selbst eine neue Nicht-Treffer-Mail ausloesen.
    /// </summary>
    public static bool IsOwnNotificationMail(string subject)
    {
        // Leading whitespace and letter case are ignored; null or empty subjects are never treated
        // as own mails. This relies on the prefix that SendNotificationAsync puts in front of
        // every default subject.
        return !string.IsNullOrEmpty(subject) &&
               subject.TrimStart().StartsWith(NotificationBodyBuilder.SubjectPrefix, StringComparison.OrdinalIgnoreCase);
    }

    public async Task SendInactivityNotificationAsync(ProfileInactivityHit hit, int unmatchedCount,
        CancellationToken ct = default)
    {
        // The profile's general section is required because its name is formatted into the body.
        if (hit?.Profile?.General == null) return;
        string lastEvidence = ProfileInactivityChecker.FormatLastEvidence(hit);
        string subject = string.Format(SharedGlobalStrings.ProfilInaktivBetreff, hit.Days);
        // CRLF is first collapsed to LF so the second replace cannot produce CR CR LF. For
        // example, "a\r\nb\nc" becomes "a\nb\nc" and then "a\r\nb\r\nc".
        string body = string.Format(SharedGlobalStrings.ProfilInaktivText,
            hit.Profile.General.Name, hit.Days, lastEvidence, unmatchedCount)
            .Replace("\r\n", "\n").Replace("\n", "\r\n");
        // The predefined body replaces the built body and disables templates, but the subject
        // still gets the prefix and the profile name appended.
        await SendNotificationAsync(hit.Recipients, subject, profile: hit.Profile,
            originalEmail: null, errorMessage: null, ct: ct,
            kind: NotificationKind.Inactivity, matchResult: null,
            noMatchReason: null, predefinedBody: body);
    }

    public static bool ShouldPlaySound(NotificationSettings settings, ProfileMatchResult result)
    {
        // The sound plays only for successfully processed results with PlaySound on and a
        // non-empty file path.
        return settings != null && settings.PlaySound && !string.IsNullOrEmpty(settings.SoundFilePath) &&
               result != null && result.IsSuccessfullyProcessed;
    }

    /// <summary>
    /// Informiert ueber ein Programm, das nicht gestartet werden konnte.
    /// Versendet an die Fehler-Empfaenger des Profils.
    /// </summary>
    public async Task SendDeferredProgramErrorAsync(Profile profile, string programFilename,
        string errorMessage, CancellationToken ct = default)
    {
        NotificationSettings settings = profile?.NotificationSettings;
        // The same gates as error mails: error notifications enabled and a non-blank error
        // recipient list.
        if (settings == null || !settings.NotifyOnError ||
            string.IsNullOrWhiteSpace(settings.RecipientsOnError)) return;
        // The program failure is passed as errorMessage, so it appears in the error section of the
        // body and is available to a template.
        string body = SharedGlobalStrings.ProgrammKonnteNichtGestartetWerden + ": " +
                      programFilename + "\r\n" + errorMessage;
        await SendNotificationAsync(settings.RecipientsOnError,
            SharedGlobalStrings.StatusFehler, profile, originalEmail: null,
            errorMessage: body, ct: ct, kind: NotificationKind.Error);
    }

    public async Task SendBounceNotificationAsync(Profile profile, string originalSubject,
        string failedRecipient, string diagnostic, CancellationToken ct = default)
    {
        NotificationSettings notifications = profile?.NotificationSettings;
        if (notifications == null || !notifications.NotifyOnError ||
            string.IsNullOrWhiteSpace(notifications.RecipientsOnError)) return;
        // Missing values are shown as "?" so the formatted message never has empty slots.
        string recipient = string.IsNullOrEmpty(failedRecipient) ? "?" : failedRecipient;
        string problem = string.IsNullOrEmpty(diagnostic)
            ? SharedGlobalStrings.BounceUnbekannterGrund : diagnostic;
        string message = string.Format(SharedGlobalStrings.BounceToastNachricht,
            string.IsNullOrEmpty(originalSubject) ? "?" : originalSubject, recipient, problem);
        await SendNotificationAsync(notifications.RecipientsOnError, SharedGlobalStrings.BounceToastTitel,
            profile, originalEmail: null, errorMessage: message, ct: ct,
            kind: NotificationKind.Error);
    }

    private async Task SendNotificationAsync(string recipients, string subject, Profile profile,
        EmailMessage originalEmail, string errorMessage, CancellationToken ct,
        NotificationKind kind, ProfileMatchResult matchResult = null, string noMatchReason = null,
        string predefinedBody = null)
    {
        // A blank recipient list ends the call silently, without any error log entry.
        if (string.IsNullOrWhiteSpace(recipients)) return;
        // A null profile is the only signal for no-match mode; every other caller passes a
        // profile.
        bool isNoMatch = profile == null;
        string profileName = profile?.General?.Name ?? SharedGlobalStrings.StatusKeinTreffer;
        OptionsEmailNotifications notificationOptions = Options.Instance.EmailNotifications;
        // An empty Guid means no sending account is configured; this is logged and the call
        // returns.
        if (notificationOptions.EmailAccountId == Guid.Empty)
        {
            ErrorLog.Instance.Add(new ErrorLogItem
            {
                ExceptionMessage = isNoMatch
                    ? SharedGlobalStrings.KeinTrefferBenachrichtigungKeinSendeKonto
                    : string.Format(SharedGlobalStrings.ProfilBenachrichtigungKontoNichtKonfiguriert, profileName)
            });
            return;
        }
        var account = EmailAccounts.LoadCached().GetById(notificationOptions.EmailAccountId);
        if (account == null)
        {
            // A missing local default account gets its own message, distinct from an unknown
            // account id, in both the profile and no-match variants.
            bool defaultMissing = notificationOptions.EmailAccountId == EmailAccounts.LocalDefaultAccountId;
            string errText = isNoMatch
                ? (defaultMissing ? SharedGlobalStrings.KeinTrefferBenachrichtigungKeinStandardkonto : string.Format(SharedGlobalStrings.KeinTrefferBenachrichtigungKontoNichtGefunden, notificationOptions.EmailAccountId))
                : (defaultMissing ? string.Format(SharedGlobalStrings.ProfilBenachrichtigungKeinStandardkonto, profileName) : string.Format(SharedGlobalStrings.ProfilBenachrichtigungKontoNichtGefunden, profileName, notificationOptions.EmailAccountId));
            ErrorLog.Instance.Add(new ErrorLogItem { ExceptionMessage = errText });
            return;
        }
        // Ein bereits erkannt gescheitertes Konto wird nicht bei jeder
        // Profil-/E-Mail-Pruefung neu gegen denselben Fehler gestartet.
        if (SystemSendBackoff.Instance.IsSuspended(account.Id, out string suspendedReason))
        {
            // A suspended account is recorded only in the diagnostics log, not the error log, so
            // repeated skips do not flood the error list.
            DiagnosticsLog.WriteLine($"[NOTIFICATION] Versand uebersprungen ({suspendedReason}) | " +
                (isNoMatch ? "Keine-Treffer-Mail" : "Profil: " + profileName) + " | Account: " + account.DisplayName);
            return;
        }
        try
        {
            // The default subject is prefix + status text, then " - " + profile name, then " - " +
            // original subject. For example, a success on profile "A" for the mail "Invoice" gives
            // prefix + success text + " - A - Invoice".
            string notificationSubject = NotificationBodyBuilder.SubjectPrefix + subject;
            if (profile != null) notificationSubject += " - " + profile.General.Name;
            if (originalEmail != null) notificationSubject += " - " + originalEmail.Subject;
            // The no-match body starts with the generic text; a profile body starts with the
            // profile name line and the status line. The original mail details follow when a mail
            // is given.
            string body = isNoMatch
                ? SharedGlobalStrings.KeinTrefferBenachrichtigungText + "\r\n"
                : $"{SharedGlobalStrings.Profil}: {profile.General.Name}\r\n{subject}\r\n";
            if (originalEmail != null)
            {
                body += SharedGlobalStrings.Betreff + ": " + originalEmail.Subject + "\r\n";
                body += SharedGlobalStrings.Von + ": " + originalEmail.Sender?.Address + "\r\n";
                body += $"{SharedGlobalStrings.Datum}: {originalEmail.ReceivedDate}\r\n";
            }
            if (!string.IsNullOrEmpty(errorMessage))
                body += $"\r\n{SharedGlobalStrings.StatusFehler}: {errorMessage}\r\n";
            if (!string.IsNullOrEmpty(noMatchReason))
                body += "\r\n" + string.Format(SharedGlobalStrings.KeinTrefferBenachrichtigungGrund, noMatchReason) + "\r\n";
            string htmlBody = string.Empty;
            // Vorgegebener, bereits vollstaendig aufgeloester Text hat Vorrang
            // und aktiviert KEINE benutzerdefinierte Vorlage.
            if (predefinedBody != null) body = predefinedBody;
            // Eigene Vorlage nur opt-in (UseCustomText).
            NotificationTemplate template = predefinedBody == null
                ? profile?.NotificationSettings?.GetTemplate(kind)
                : null;
            if (template != null && template.UseCustomText)
            {
                var rendered = NotificationTemplateRenderer.Render(template, subject, profile,
                    originalEmail, matchResult, errorMessage);
                // A non-blank rendered subject replaces the whole default subject, prefix
                // included.
                if (!string.IsNullOrWhiteSpace(rendered.Subject)) notificationSubject = rendered.Subject;
                // The text and HTML bodies are replaced as a pair as soon as either one is
                // non-blank; a null part is turned into an empty string below.
                if (!string.IsNullOrWhiteSpace(rendered.TextBody) || !string.IsNullOrWhiteSpace(rendered.HtmlBody))
                {
                    body = rendered.TextBody;
                    htmlBody = rendered.HtmlBody;
                }
            }
            EmailMessage message = new EmailMessage { Subject = notificationSubject };
            message.TextBody = body ?? string.Empty; message.HtmlBody = htmlBody ?? string.Empty;
            // Die eigenen Kopfdaten des Kontos wirken auch auf Benachrichtigungs-Mails.
            account.ApplyOutgoingIdentity(message);
            // Recipients may be separated by ';' or ','. For example, "a@x; b@y,," yields two
            // trimmed addresses; duplicates are kept.
            foreach (string part in recipients.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string address = part.Trim();
                if (!string.IsNullOrEmpty(address))
                    message.To.Add(new EmailAddress(string.Empty, address));
            }
            // If every part was blank, nothing is sent and no success is recorded in the backoff.
            if (message.To.Count == 0) return;
            // The using block disposes the sender even when connect or send throws; that exception
            // then reaches the catch below.
            using (IEmailSender sender = _createSender(account.ProviderType))
            {
                if (sender is SmtpEmailSender smtpSender)
                    smtpSender.SetEncryptionPassPhrase(_encryptionPassPhrase);
                // The sender is used in the order connect, send, disconnect.
                await sender.ConnectAsync(account, ct);
                await sender.SendAsync(message, ct);
                await sender.DisconnectAsync(ct);
            }
            // Success is registered only after a full send and disconnect.
            SystemSendBackoff.Instance.RegisterSuccess(account.Id);
        }
        catch (Exception exc)
        {
            string friendlyError = GraphErrorClassifier.BuildUserFriendlySendError(exc);
            // Backoff nur bei einem erkannten Berechtigungs-/Konfigurationsproblem des Sendekontos.
            if (friendlyError != null)
                SystemSendBackoff.Instance.RegisterPersistentFailure(account.Id, SharedGlobalStrings.NichtVerfuegbar);
            // Every exception ends here and is not rethrown, so callers never see a send failure;
            // the friendly text may be null for unrecognised errors.
            ErrorLog.Instance.Add(new ErrorLogItem(exc, friendlyError));
        }
    }
}
