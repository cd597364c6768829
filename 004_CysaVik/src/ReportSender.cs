/*
 * Emails a generated xlsx report to the recipients in the report options and records the send time
 * through ReportHelper.WriteLastSentTime only after success. SendReport is synchronous: it either
 * calls an injectable SendDelegate or blocks on SendReportCoreAsync under a timeout, and logs
 * failures to ErrorLog instead of throwing. SendReportCoreAsync loads the email accounts, picks
 * one through ResolveReportAccount, builds the message with the attachment and drives a provider
 * sender through connect, send and disconnect.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik
{
    public class ReportSender
    {
        /// <summary>
        /// Shared instance; SendDelegate and SendTimeout set on it affect every later SendReport
        /// call.
        /// </summary>
        public static readonly ReportSender Instance = new();

        /// <summary>
        /// When set, replaces the whole email path; it gets the file path and the raw recipients
        /// string and returns whether the send succeeded.
        /// </summary>
        private Func<string, string, bool>? _sendDelegate;
        private TimeSpan _sendTimeout = TimeSpan.FromMinutes(2);

        public Func<string, string, bool>? SendDelegate
        {
            get => _sendDelegate;
            set => _sendDelegate = value;
        }

        public TimeSpan SendTimeout
        {
            get => _sendTimeout;
            set => _sendTimeout = value;
        }

        public void SendReport(string xlsxFilePath, string htmlBody = "", string textBody = "")
        {
            try
            {
                OptionsReport options = Options.Instance.Report;

                if (string.IsNullOrWhiteSpace(options.Recipients))
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(new Exception(SharedGlobalStrings.Report_KeinEmpfaengerKonfiguriert)));
                    return;
                }

                if (_sendDelegate != null)
                {
                    // This path has no timeout and ignores the bodies; a false result leaves the
                    // last send time unchanged, so the report stays due.
                    if (_sendDelegate(xlsxFilePath, options.Recipients))
                        ReportHelper.WriteLastSentTime(DateTime.Now);
                    return;
                }

                // The token is cancelled after SendTimeout, two minutes by default; only the
                // awaited connect, send and disconnect calls receive it.
                using var cts = new CancellationTokenSource(SendTimeout);
                try
                {
                    // Blocking here keeps SendReport synchronous for its callers.
                    SendReportCoreAsync(xlsxFilePath, options.Recipients, htmlBody, textBody, cts.Token).GetAwaiter().GetResult();
                    ReportHelper.WriteLastSentTime(DateTime.Now);
                }
                catch (OperationCanceledException) when (cts.IsCancellationRequested)
                {
                    // Only cancellations caused by this timeout are logged as a timeout; any other
                    // OperationCanceledException goes to the outer handler.
                    ErrorLog.Instance.Add(new ErrorLogItem(new TimeoutException(string.Format(SharedGlobalStrings.Report_VersandAbgebrochenTimeout, SendTimeout.TotalMinutes.ToString("0.#")))));
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with a user-friendly text rather than rethrown, and no send
                // time is written.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, GraphErrorClassifier.BuildUserFriendlySendError(ex)));
            }
        }

        // Selects the account to send the report with. <paramref name="accountId"/> is persisted in
        // OptionsReport; Guid.Empty means no explicit choice yet → first account. If a chosen account
        // no longer exists (e.g. deleted), <paramref name="warning"/> is set (reported by the caller) and
        // the first account is used — no hard dependency on a specific account existing.
        public static EmailAccountSettings? ResolveReportAccount(EmailAccounts accounts, Guid accountId, out string? warning)
        {
            warning = null;
            // Null only when there are no accounts; otherwise an account is always returned.
            if (accounts == null || accounts.Accounts.Count == 0)
                return null;

            if (accountId == Guid.Empty)
                return accounts.Accounts[0];

            EmailAccountSettings? chosen = accounts.GetById(accountId);
            if (chosen != null)
                return chosen;

            // A missing id equal to EmailAccounts.LocalDefaultAccountId gets a different warning
            // text than other missing ids.
            warning = accountId == EmailAccounts.LocalDefaultAccountId
                ? SharedGlobalStrings.Report_KeinStandardkontoFestgelegt
                : SharedGlobalStrings.Report_KontoNichtMehrVorhanden;
            return accounts.Accounts[0];
        }

        private async Task SendReportCoreAsync(string xlsxFilePath, string recipients, string htmlBody, string textBody, CancellationToken ct)
        {
            EmailAccounts accounts = EmailAccounts.Load();
            // Checked before resolving, so the account returned below is not null.
            if (accounts.Accounts.Count == 0)
                throw new Exception(SharedGlobalStrings.Report_KeinKontoZumSenden);

            // Resolve the account chosen for this report (or the first, if not chosen / no longer present).
            EmailAccountSettings? account = ResolveReportAccount(accounts, Options.Instance.Report.EmailAccountId, out string? resolveWarning);
            if (resolveWarning != null)
                ErrorLog.Instance.Add(new ErrorLogItem(new Exception(resolveWarning)));

            var message = new EmailMessage
            {
                Subject = AppData.AppNamePlusVersion + ": " + SharedGlobalStrings.Bericht,
                HtmlBody = htmlBody ?? string.Empty,
                TextBody = textBody ?? string.Empty
            };

            // Sender identity from the account.
            account.ApplyOutgoingIdentity(message);

            foreach (string address in recipients.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string trimmed = address.Trim();
                if (!string.IsNullOrEmpty(trimmed))
                    message.To.Add(new EmailAddress(string.Empty, trimmed));
            }

            // Thrown when the recipient string held only separators or spaces.
            if (message.To.Count == 0)
                throw new Exception(SharedGlobalStrings.Report_KeineGueltigenEmpfaenger);

            // Attach the xlsx so the recipient actually gets the report artifact.
            byte[] attachmentBytes = System.IO.File.ReadAllBytes(xlsxFilePath);
            // The attachment keeps the file's own name.
            message.Attachments.Add(new EmailAttachment(Path.GetFileName(xlsxFilePath), attachmentBytes));

            // The concrete provider comes from the account.
            using IEmailSender sender = EmailProviderFactory.CreateSender(account.ProviderType);

            // IMAP-SMTP: hand password retrieval the pass phrase directly.
            if (sender is SmtpEmailSender imapSmtpSender)
                imapSmtpSender.SetEncryptionPassPhrase(PasswordManager.GetEncryptionPassPhrase());

            // These steps run in order on one sender, which the using declaration disposes after
            // disconnect or when any step throws.
            await sender.ConnectAsync(account, ct).ConfigureAwait(false);
            await sender.SendAsync(message, ct).ConfigureAwait(false);
            await sender.DisconnectAsync(ct).ConfigureAwait(false);
        }
    }
}
