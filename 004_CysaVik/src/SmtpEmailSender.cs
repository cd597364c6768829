/*
 * Wraps a single Rebex Smtp client used for outgoing mail. ConnectAsync builds a new client,
 * applies the TLS policy and a sanitized client domain, maps the account's security mode,
 * connects, and logs in when a username is present. SendAsync converts the application's message
 * and sends it over that same client, so ConnectAsync must run first. The pass phrase from
 * SetEncryptionPassPhrase is read during ConnectAsync to obtain the password, so it has to be set
 * before connecting. DisconnectAsync and Dispose log disconnect errors rather than throwing, and
 * Dispose also releases and clears the client.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Rebex.Mail;
using Rebex.Net;

namespace CysaVik
{
    /// <summary>
    /// Sends email via SMTP using Rebex.Net library.
    /// Supports Implicit TLS (SSL), STARTTLS, and no encryption.
    /// </summary>
    public class SmtpEmailSender : IEmailSender, IDisposable
    {
        /// <summary>
        /// Created anew by each ConnectAsync and shared by sending, disconnecting and disposing;
        /// null before the first connect and after Dispose.
        /// </summary>
        private Smtp? _smtp;
        /// <summary>
        /// Read only in ConnectAsync to get the outgoing password; empty until
        /// SetEncryptionPassPhrase is called.
        /// </summary>
        private string _encryptionPassPhrase = string.Empty;
        
        /// <inheritdoc/>
        public bool IsConnected => _smtp?.State == SmtpState.Connected;

        /// <inheritdoc/>
        public async Task ConnectAsync(EmailAccountSettings account, CancellationToken ct = default)
        {
            RebexLicenseHelper.EnsureLicenseSet();
            ct.ThrowIfCancellationRequested();
            
            _smtp = new Smtp();
            
            // Configure TLS security
            RebexSecurityConfigurator.ApplyTlsPolicy(_smtp.Settings);

            // Sanitize ClientDomain to RFC 1035 to prevent Rebex parser exceptions
            _smtp.ClientDomain = GetSanitizedClientDomain(Environment.MachineName);

            var sslMode = MapSecurityMode(account.OutgoingSecurity);

            // While registered, cancelling the token aborts the client, which makes a pending
            // connect or login fail; disposing the registration when the method ends keeps a later
            // cancellation from aborting a live session.
            using var registration = ct.Register(AbortSmtpOnCancel);

            try
            {
                await _smtp.ConnectAsync(
                    account.OutgoingServer,
                    account.OutgoingPort,
                    sslMode);

                var username = account.GetEffectiveOutgoingUsername();
                var password = account.GetEffectiveOutgoingPassword(_encryptionPassPhrase);
                // When the effective username is null or empty, login is skipped and the session
                // stays unauthenticated.
                if (!string.IsNullOrEmpty(username))
                {
                    await _smtp.LoginAsync(username, password);
                }
            }
            catch when (ct.IsCancellationRequested)
            {
                // Any failure while the token is cancelled, including the one caused by Abort, is
                // reported as cancellation rather than as the client's own error.
                throw new OperationCanceledException(ct);
            }
        }

        /// <summary>
        /// Generates a compliant ClientDomain from a machine name.
        /// </summary>
        public static string GetSanitizedClientDomain(string machineName)
        {
            // Null, empty or whitespace-only names fall back to localhost.
            if (string.IsNullOrWhiteSpace(machineName))
                return "localhost";

            var sb = new System.Text.StringBuilder(machineName.Length);
            
            foreach (char c in machineName)
            {
                // Only ASCII letters, digits and hyphens are kept, and everything else becomes a
                // hyphen; for example "My PC_01" becomes "My-PC-01".
                bool isValid = (c >= 'a' && c <= 'z') || 
                               (c >= 'A' && c <= 'Z') || 
                               (c >= '0' && c <= '9') || 
                               c == '-';
                               
                // Replace illegal characters (spaces, underscores) with a hyphen
                sb.Append(isValid ? c : '-');
            }
            
            // Truncation happens before trimming, so a hyphen exposed at the cut is still removed;
            // for example "_srv_" becomes "-srv-" and then "srv".
            var domain = sb.ToString();

            // RFC 1035: Labels must be 63 characters or less
            if (domain.Length > 63)
                domain = domain.Substring(0, 63);
                
            // Trim leading/trailing hyphens
            domain = domain.Trim('-');
            
            // A name made only of illegal characters, such as "__", trims to empty and falls back
            // to localhost.
            return string.IsNullOrEmpty(domain) ? "localhost" : domain;
        }

        /// <inheritdoc/>
        public void SetEncryptionPassPhrase(string passPhrase)
        {
            // Null is stored as empty.
            _encryptionPassPhrase = passPhrase ?? string.Empty;
        }

        /// <inheritdoc/>
        public async Task SendAsync(EmailMessage message, CancellationToken ct = default)
        {
            ct.ThrowIfCancellationRequested();
            
            // Conversion runs before the cancellation registration, so the token can abort only
            // the network send.
            var rebexMessage = RebexMessageConverter.ToRebexMessage(message);

            using var registration = ct.Register(AbortOnCancel);

            try
            {
                // Relies on a prior ConnectAsync having created the client.
                await _smtp!.SendAsync(rebexMessage);
            }
            catch when (ct.IsCancellationRequested)
            {
                throw new OperationCanceledException(ct);
            }
        }

        /// <summary>
        /// Sends a pre-built Rebex MailMessage directly.
        /// </summary>
        public async Task SendRebexMessageAsync(MailMessage rebexMessage)
        {
            // Takes no token, so this send cannot be cancelled through this method.
            await _smtp!.SendAsync(rebexMessage);
        }

        /// <inheritdoc/>
        public async Task DisconnectAsync(CancellationToken ct = default)
        {
            if (_smtp != null)
            {
                try
                {
                    // Disconnect is attempted only when the client is not already disconnected;
                    // the client object stays in place for Dispose.
                    if (_smtp.State != SmtpState.Disconnected)
                    {
                        await _smtp.DisconnectAsync();
                    }
                }
                catch (Exception ex)
                {
                    // Disconnect errors are logged, not rethrown
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }
            }
        }

        private void AbortSmtpOnCancel()
        {
            // Abort errors are swallowed because this runs as a token callback, where an exception
            // would surface from the caller of Cancel.
            try { _smtp?.Abort(); } catch { }
        }

        private void AbortOnCancel()
        {
            try { _smtp?.Abort(); } catch { }
        }

        /// <summary>
        /// SSL means TLS from the first byte, StartTLS upgrades a plain connection, and any other
        /// value means no encryption.
        /// </summary>
        private static Rebex.Net.SslMode MapSecurityMode(SecurityMode mode)
        {
            return mode switch
            {
                SecurityMode.SSL => Rebex.Net.SslMode.Implicit,
                SecurityMode.StartTLS => Rebex.Net.SslMode.Explicit,
                _ => Rebex.Net.SslMode.None
            };
        }

        /// <summary>
        /// Disposes of the SMTP connection.
        /// </summary>
        public void Dispose()
        {
            if (_smtp != null)
            {
                try
                {
                    if (_smtp.State != SmtpState.Disconnected)
                    {
                        _smtp.Disconnect();
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }
                // Dispose runs even when Disconnect threw, and clearing the field makes a second
                // Dispose do nothing and IsConnected return false.
                _smtp.Dispose();
                _smtp = null;
            }
        }
    }
}
