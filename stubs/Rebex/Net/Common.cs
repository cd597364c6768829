// Stand-in for the shared parts of Rebex.Net (SslMode, session settings, NetworkSessionException), written from the callers of the IMAP, POP3 and SMTP clients; hands on to MailKit.
using System.Net.Security;
using System.Security.Authentication;
using MailKit.Security;

namespace Rebex.Net
{
    public enum SslMode
    {
        None,
        Implicit,
        Explicit
    }

    /// <summary>TLS settings of a session (Imap.Settings, Pop3.Settings, Smtp.Settings).</summary>
    public class NetworkSessionSettings
    {
        public SslProtocols SslAllowedVersions { get; set; } = SslProtocols.None;
        public bool SslAcceptAllCertificates { get; set; }
    }

    public class NetworkSessionException : Exception
    {
        public NetworkSessionException(string message, Exception? innerException = null)
            : base(message, innerException)
        {
        }

        public NetworkSessionException(string message, object? protocolCode, string? protocolMessage, Exception? innerException)
            : base(message, innerException)
        {
            ProtocolCode = protocolCode;
            ProtocolMessage = protocolMessage;
        }

        public object? ProtocolCode { get; }
        public string? ProtocolMessage { get; }
    }

    internal static class Session
    {
        internal static SecureSocketOptions ToOptions(SslMode mode) => mode switch
        {
            SslMode.Implicit => SecureSocketOptions.SslOnConnect,
            SslMode.Explicit => SecureSocketOptions.StartTls,
            _ => SecureSocketOptions.None
        };

        internal static void Apply(MailKit.MailService client, NetworkSessionSettings settings, RemoteCertificateValidationCallback? certificateValidation)
        {
            if (settings.SslAllowedVersions != SslProtocols.None)
                client.SslProtocols = settings.SslAllowedVersions;
            if (certificateValidation != null)
                client.ServerCertificateValidationCallback = certificateValidation;
            else if (settings.SslAcceptAllCertificates)
                client.ServerCertificateValidationCallback = (s, c, h, e) => true;
        }

        /// <summary>Runs a MailKit call and reports its protocol errors as the session exception the callers catch.</summary>
        internal static async Task<T> RunAsync<T>(Func<Task<T>> call, Func<string, object?, string?, Exception, NetworkSessionException> wrap)
        {
            try
            {
                return await call().ConfigureAwait(false);
            }
            catch (Exception ex) when (Wrap(ex, wrap) is NetworkSessionException wrapped)
            {
                throw wrapped;
            }
        }

        internal static async Task RunAsync(Func<Task> call, Func<string, object?, string?, Exception, NetworkSessionException> wrap)
        {
            await RunAsync(async () => { await call().ConfigureAwait(false); return true; }, wrap).ConfigureAwait(false);
        }

        internal static T Run<T>(Func<Task<T>> call, Func<string, object?, string?, Exception, NetworkSessionException> wrap)
        {
            return Task.Run(() => RunAsync(call, wrap)).GetAwaiter().GetResult();
        }

        internal static void Run(Func<Task> call, Func<string, object?, string?, Exception, NetworkSessionException> wrap)
        {
            Task.Run(() => RunAsync(call, wrap)).GetAwaiter().GetResult();
        }

        private static NetworkSessionException? Wrap(Exception ex, Func<string, object?, string?, Exception, NetworkSessionException> wrap)
        {
            switch (ex)
            {
                case MailKit.Net.Imap.ImapCommandException imap:
                    return wrap(imap.Message, imap.Response.ToString(), imap.ResponseText, ex);
                case MailKit.Net.Pop3.Pop3CommandException pop3:
                    return wrap(pop3.Message, pop3.StatusText, pop3.StatusText, ex);
                case MailKit.Net.Smtp.SmtpCommandException smtp:
                    return wrap(smtp.Message, (int)smtp.StatusCode, smtp.Message, ex);
                case MailKit.Security.AuthenticationException:
                case MailKit.ProtocolException:
                case MailKit.ServiceNotConnectedException:
                case MailKit.ServiceNotAuthenticatedException:
                case MailKit.CommandException:
                case SslHandshakeException:
                case System.Net.Sockets.SocketException:
                case IOException:
                    return wrap(ex.Message, null, null, ex);
                default:
                    return null;
            }
        }
    }
}
