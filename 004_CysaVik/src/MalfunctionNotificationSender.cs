/*
 * Builds and sends a malfunction notification email. SendAsync first checks that recipients are
 * given and that the configured sending account exists; when either check fails it returns early,
 * logging only for the account cases. It then composes the subject and body, applies the account's
 * sender identity and adds each parsed recipient. A sender is created per call by the injected
 * factory from the account's provider type and gets the passphrase only when it is an SMTP sender.
 * That sender is connected, used and disconnected in that order. Exceptions from composing or
 * sending are caught and written to the error log.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik
{
    // Versendet die Storungs-Mail.
    public class MalfunctionNotificationSender
    {
        // Factory der die korrekte EmailSender-Implementierung anhand des Providertyps liefert.
        private readonly Func<EmailProviderType, IEmailSender> _createSender;
        // Passphrase fuer die Entschluesselung des Sende-Passworts (nur bei SMTP-Versand).
        private readonly string _encryptionPassPhrase;

        public MalfunctionNotificationSender(Func<EmailProviderType, IEmailSender> createSender, string encryptionPassPhrase)
        {
            _createSender = createSender;
            // A null passphrase is stored as an empty string, so SetEncryptionPassPhrase never
            // receives null from this class.
            _encryptionPassPhrase = encryptionPassPhrase ?? String.Empty;
        }

        public async Task SendAsync(string recipients, int silentMinutes, DateTime lastProcessingUtc, string details = null, CancellationToken ct = default)
        {
            // Null, empty or whitespace-only recipients end the call silently, with no error log
            // entry, unlike the missing-account cases below.
            if (String.IsNullOrWhiteSpace(recipients)) return;

            OptionsEmailNotifications notifications = Options.Instance.EmailNotifications;
            if (notifications.EmailAccountId == Guid.Empty)
            {
                ErrorLog.Instance.Add(new ErrorLogItem { ExceptionMessage = SharedGlobalStrings.MalfunctionKeinSendeKonto });
                return;
            }

            EmailAccountSettings account = EmailAccounts.LoadCached().GetById(notifications.EmailAccountId);
            if (account == null)
            {
                // The local default account id gets its own message; any other unknown id is
                // embedded in the formatted message.
                string message = notifications.EmailAccountId == EmailAccounts.LocalDefaultAccountId
                    ? SharedGlobalStrings.MalfunctionKeinStandardkonto
                    : String.Format(SharedGlobalStrings.MalfunctionKontoNichtGefunden, notifications.EmailAccountId);
                ErrorLog.Instance.Add(new ErrorLogItem { ExceptionMessage = message });
                return;
            }

            try
            {
                string subject = AppData.AppName + SharedGlobalStrings.MalfunctionBetreff;
                string body = String.Format(SharedGlobalStrings.MalfunctionMeldung, silentMinutes, lastProcessingUtc);
                if (!String.IsNullOrWhiteSpace(details)) body += Environment.NewLine + Environment.NewLine + details;

                EmailMessage mail = new EmailMessage
                {
                    Subject = subject,
                    TextBody = body
                };
                account.ApplyOutgoingIdentity(mail);
                // Semicolons and commas both separate addresses; e.g. "a@x; ,b@y" splits into
                // "a@x", " " and "b@y", the blank entry trims to empty and is skipped, leaving two
                // recipients.
                foreach (string recipient in recipients.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string r = recipient.Trim();
                    if (String.IsNullOrEmpty(r)) continue;
                    mail.To.Add(new EmailAddress(String.Empty, r));
                }
                // If only blank entries were given, no sender is created and nothing is logged.
                if (mail.To.Count == 0) return;

                using IEmailSender sender = _createSender(account.ProviderType);
                if (sender is SmtpEmailSender smtpSender)
                    smtpSender.SetEncryptionPassPhrase(_encryptionPassPhrase);

                // Connect, send and disconnect run in this order on the same sender; if one
                // throws, the rest are skipped, the using declaration still disposes the sender,
                // and the catch logs the exception.
                await sender.ConnectAsync(account, ct).ConfigureAwait(false);
                await sender.SendAsync(mail, ct).ConfigureAwait(false);
                await sender.DisconnectAsync(ct).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // The log entry carries both the exception and a user-facing send error text built
                // from it.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, GraphErrorClassifier.BuildUserFriendlySendError(ex)));
            }
        }
    }
}
