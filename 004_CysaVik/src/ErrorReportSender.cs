/*
 * Emails an error-report zip as an attachment and reports the outcome as a bool plus a message
 * instead of throwing. TrySend resolves the recipients, then either calls the optional
 * SendDelegate or runs SendReportAsync synchronously under SendTimeout. SendReportAsync loads the
 * accounts, builds the message, and drives the provider's connect, send and disconnect. Every
 * failure is written to ErrorLog.Instance, except a false result from SendDelegate.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

#nullable enable
namespace CysaVik
{
    /// <summary>
    /// Sends one email with the given report zip to the configured recipients.
    /// </summary>
    public class ErrorReportSender
    {
        /// <summary>Shared instance.</summary>
        public static readonly ErrorReportSender Instance = new ErrorReportSender();

        /// <summary>
        /// Set on the shared Instance, so an assigned delegate affects every later TrySend until it
        /// is cleared.
        /// </summary>
        private Func<string, string, bool>? _sendDelegate;
        private TimeSpan _sendTimeout = TimeSpan.FromMinutes(2);

        /// <summary>Test hook: when set, TrySend invokes this delegate instead of real send. Parameters: reportFilePath, recipients; returns true on success.</summary>
        public Func<string, string, bool>? SendDelegate { get => _sendDelegate; set => _sendDelegate = value; }

        /// <summary>Timeout for the email send (connect, send, disconnect). If exceeded, TrySend returns false.</summary>
        public TimeSpan SendTimeout { get => _sendTimeout; set => _sendTimeout = value; }

        /// <summary>Sends the report zip to the configured recipients. Returns true on success, false on failure or timeout.</summary>
        public bool TrySend(string reportFilePath, string? recipientsOverride, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                // An override that is null or only whitespace falls back to the configured
                // recipients.
                var recipients = string.IsNullOrWhiteSpace(recipientsOverride) ? Options.Instance.ErrorReport.Recipients : recipientsOverride;
                if (string.IsNullOrWhiteSpace(recipients))
                {
                    errorMessage = SharedGlobalStrings.FehlerberichtKeinEmpfaenger;
                    // Built with an initializer rather than the exception constructor, so the
                    // entry has no stack trace and this message is not passed through LogRedactor.
                    ErrorLog.Instance.Add(new ErrorLogItem { ExceptionMessage = errorMessage });
                    return false;
                }

                if (SendDelegate != null)
                {
                    // The hook bypasses the timeout, the account lookup and the attachment
                    // reading; any exception it throws lands in the outer catch.
                    if (!SendDelegate(reportFilePath, recipients)) { errorMessage = "Test harness send returned false."; return false; }
                    return true;
                }

                using var cancellationSource = new CancellationTokenSource(SendTimeout);
                try
                {
                    // GetAwaiter().GetResult() blocks and rethrows the original exception rather
                    // than an AggregateException; the awaits inside use ConfigureAwait(false), so
                    // their continuations do not need this blocked thread.
                    SendReportAsync(reportFilePath, recipients, cancellationSource.Token).GetAwaiter().GetResult();
                    return true;
                }
                catch (OperationCanceledException) when (cancellationSource.IsCancellationRequested)
                {
                    // The filter admits only cancellations from this timeout; any other
                    // OperationCanceledException falls to the outer catch. The minutes are shown
                    // without decimals, e.g. the default timeout appears as 2.
                    errorMessage = string.Format(SharedGlobalStrings.Report_VersandAbgebrochenTimeout, SendTimeout.TotalMinutes.ToString("0"));
                    ErrorLog.Instance.Add(new ErrorLogItem(new TimeoutException(errorMessage)));
                    return false;
                }
            }
            catch (Exception exception)
            {
                // Uses the classifier's text when it returns one, and otherwise the message of the
                // direct inner exception or of the exception itself; that text is also appended in
                // parentheses to the logged message.
                errorMessage = GraphErrorClassifier.BuildUserFriendlySendError(exception) ?? (exception.InnerException ?? exception).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(exception, errorMessage));
                return false;
            }
        }

        private async Task SendReportAsync(string reportFilePath, string recipients, CancellationToken cancellationToken)
        {
            var emailAccounts = EmailAccounts.Load();
            // The thrown exception surfaces through TrySend's outer catch, as do the other throws
            // in this method.
            if (emailAccounts.Accounts.Count == 0) { throw new Exception(SharedGlobalStrings.Report_KeinKontoZumSenden); }

            var account = ReportSender.ResolveReportAccount(emailAccounts, Options.Instance.ErrorReport.EmailAccountId, out var resolveWarning);
            // A warning is only logged, and sending continues with the returned account.
            if (resolveWarning != null) { ErrorLog.Instance.Add(new ErrorLogItem(new Exception(resolveWarning))); }

            var machineName = string.Empty;
            // If the machine name cannot be read, it stays empty, and TrimEnd then removes only
            // the trailing space, so the subject ends in a dash.
            try { machineName = Environment.MachineName; } catch { }

            var message = new EmailMessage
            {
                Subject = $"{AppData.AppNamePlusVersion} - {SharedGlobalStrings.Fehlerbericht} - {machineName}".TrimEnd(),
                TextBody = string.Format(SharedGlobalStrings.FehlerberichtMailText, machineName, DateTime.Now.ToString(ReportHelper.cSubjectDateFormat, AppData.OriginalCultureInfo))
            };
            account.ApplyOutgoingIdentity(message);

            // Both ';' and ',' separate entries, e.g. "first; ,second" yields "first", " " and
            // "second"; the blank entry trims to empty and is skipped.
            foreach (var recipientEntry in recipients.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var recipient = recipientEntry.Trim();
                if (!string.IsNullOrEmpty(recipient)) { message.To.Add(new EmailAddress(string.Empty, recipient)); }
            }
            if (message.To.Count == 0) { throw new Exception(SharedGlobalStrings.Report_KeineGueltigenEmpfaenger); }

            // The whole zip is read into memory; a missing file throws into TrySend's outer catch.
            var attachmentBytes = File.ReadAllBytes(reportFilePath);
            message.Attachments.Add(new EmailAttachment(Path.GetFileName(reportFilePath), attachmentBytes));

            // Disposal runs even when connect or send throws or is cancelled, in which case
            // DisconnectAsync is skipped.
            using var sender = EmailProviderFactory.CreateSender(account.ProviderType, false);
            // Only SMTP senders receive the encryption pass phrase, and they receive it before
            // ConnectAsync.
            if (sender is SmtpEmailSender smtpSender) { smtpSender.SetEncryptionPassPhrase(PasswordManager.GetEncryptionPassPhrase()); }
            await sender.ConnectAsync(account, cancellationToken).ConfigureAwait(false);
            await sender.SendAsync(message, cancellationToken).ConfigureAwait(false);
            await sender.DisconnectAsync(cancellationToken).ConfigureAwait(false);
        }
    }
}
