// Stand-in for Rebex.Net.Smtp, written from its callers (SmtpEmailSender); hands on to MailKit's SmtpClient.
using System.Net.Security;
using MailKit.Net.Smtp;
using Rebex.Mail;

namespace Rebex.Net
{
    public enum SmtpState
    {
        Disconnected,
        Connected
    }

    public class Smtp : IDisposable
    {
        private readonly SmtpClient _client = new SmtpClient();

        public NetworkSessionSettings Settings { get; } = new NetworkSessionSettings();

        public SmtpState State => _client.IsConnected ? SmtpState.Connected : SmtpState.Disconnected;

        public string? ClientDomain
        {
            get => _client.LocalDomain;
            set => _client.LocalDomain = value;
        }

        private static NetworkSessionException Wrap(string message, object? code, string? text, Exception inner) =>
            new NetworkSessionException(message, code, text, inner);

        public Task ConnectAsync(string serverName, int serverPort, SslMode security, RemoteCertificateValidationCallback? certificateValidation = null)
        {
            Session.Apply(_client, Settings, certificateValidation);
            return Session.RunAsync(() => _client.ConnectAsync(serverName, serverPort, Session.ToOptions(security)), Wrap);
        }

        public Task LoginAsync(string userName, string password)
        {
            return Session.RunAsync(() => _client.AuthenticateAsync(userName, password), Wrap);
        }

        public Task SendAsync(MailMessage message)
        {
            return Session.RunAsync(() => _client.SendAsync(message.Message), Wrap);
        }

        public Task DisconnectAsync()
        {
            return Session.RunAsync(() => _client.DisconnectAsync(true), Wrap);
        }

        public void Disconnect()
        {
            Session.Run(() => _client.DisconnectAsync(true), Wrap);
        }

        /// <summary>Drops the connection at once, ending any call in progress.</summary>
        public void Abort()
        {
            _client.Dispose();
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
