// Stand-in for Rebex.Net.Pop3, written from its callers (Pop3EmailProvider); hands on to MailKit's Pop3Client.
using System.Net.Security;
using MailKit.Net.Pop3;
using Rebex.Mail;

namespace Rebex.Net
{
    public enum Pop3State
    {
        Disconnected,
        Connected
    }

    [Flags]
    public enum Pop3ListFields
    {
        SequenceNumber = 0,
        UniqueId = 1,
        Length = 2
    }

    public class Pop3MessageInfo
    {
        public int SequenceNumber { get; internal set; }
        public string? UniqueId { get; internal set; }
        public long Length { get; internal set; }
    }

    public class Pop3MessageCollection : List<Pop3MessageInfo>
    {
    }

    public class Pop3 : IDisposable
    {
        private readonly Pop3Client _client = new Pop3Client();

        public NetworkSessionSettings Settings { get; } = new NetworkSessionSettings();

        public Pop3State State => _client.IsConnected ? Pop3State.Connected : Pop3State.Disconnected;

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

        public int GetMessageCount() => _client.Count;

        public Task<Pop3MessageCollection> GetMessageListAsync(Pop3ListFields fields, object? state = null)
        {
            return Session.RunAsync(async () =>
            {
                var list = new Pop3MessageCollection();
                int count = _client.Count;
                IList<string>? uids = (fields & Pop3ListFields.UniqueId) != 0 && count > 0 && _client.SupportsUids
                    ? await _client.GetMessageUidsAsync().ConfigureAwait(false) : null;
                IList<int>? sizes = (fields & Pop3ListFields.Length) != 0 && count > 0
                    ? await _client.GetMessageSizesAsync().ConfigureAwait(false) : null;
                for (int i = 0; i < count; i++)
                {
                    list.Add(new Pop3MessageInfo
                    {
                        SequenceNumber = i + 1,
                        UniqueId = uids?[i],
                        Length = sizes?[i] ?? 0
                    });
                }
                return list;
            }, Wrap);
        }

        /// <summary>Writes the headers of the message with the given 1-based sequence number to the stream.</summary>
        public Task GetMessageHeadersAsync(int sequenceNumber, Stream output)
        {
            return Session.RunAsync(async () =>
            {
                var headers = await _client.GetMessageHeadersAsync(sequenceNumber - 1).ConfigureAwait(false);
                headers.WriteTo(output);
                output.WriteByte((byte)'\r');
                output.WriteByte((byte)'\n');
            }, Wrap);
        }

        public Task<MailMessage> GetMailMessageAsync(int sequenceNumber)
        {
            return Session.RunAsync(async () =>
                new MailMessage(await _client.GetMessageAsync(sequenceNumber - 1).ConfigureAwait(false)), Wrap);
        }

        /// <summary>Marks the message for deletion; it is removed when the session ends with Disconnect.</summary>
        public void Delete(int sequenceNumber)
        {
            Session.Run(() => _client.DeleteMessageAsync(sequenceNumber - 1), Wrap);
        }

        public Task DisconnectAsync(bool rollback)
        {
            return Session.RunAsync(async () =>
            {
                if (rollback)
                    await _client.ResetAsync().ConfigureAwait(false);
                await _client.DisconnectAsync(true).ConfigureAwait(false);
            }, Wrap);
        }

        public void Disconnect()
        {
            Session.Run(() => _client.DisconnectAsync(true), Wrap);
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
