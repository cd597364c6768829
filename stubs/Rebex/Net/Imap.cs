// Stand-in for Rebex.Net.Imap and its types, written from its callers (ImapEmailProvider, ImapIdleCoordinator); hands on to MailKit's ImapClient.
using System.Net.Security;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;
using Rebex.Mail;

namespace Rebex.Net
{
    public enum ImapState
    {
        Disconnected,
        Connected,
        Authenticated,
        Opened
    }

    [Flags]
    public enum ImapExtensions
    {
        None = 0,
        Idle = 1
    }

    public enum ImapFolderListMode
    {
        All,
        AllFolders
    }

    [Flags]
    public enum ImapFolderFlags
    {
        None = 0,
        NoSelect = 1,
        NoInferiors = 2,
        NonExistent = 4
    }

    [Flags]
    public enum ImapMessageFlags
    {
        None = 0,
        Seen = 1,
        Answered = 2,
        Flagged = 4,
        Deleted = 8,
        Draft = 16
    }

    public enum ImapFlagAction
    {
        Add,
        Remove,
        Replace
    }

    [Flags]
    public enum ImapListFields
    {
        UniqueId = 1,
        Fast = 3,
        Envelope = 7
    }

    [Flags]
    public enum ImapListMessageFields
    {
        InternalDate = 1
    }

    public enum ImapSequenceType
    {
        SequenceNumbers,
        UniqueIds
    }

    public enum ImapGetMessageListRequestTemplate
    {
        BracketedEnvelopeNoBody
    }

    public enum ImapListMessagesMode
    {
        CompleteEntriesOnly
    }

    public class ImapException : NetworkSessionException
    {
        public ImapException(string message, object? protocolCode, string? protocolMessage, Exception? innerException)
            : base(message, protocolCode, protocolMessage, innerException)
        {
        }
    }

    public class ImapFolder
    {
        internal ImapFolder(IMailFolder folder)
        {
            Name = folder.FullName;
            Delimiter = folder.DirectorySeparator == '\0' ? null : folder.DirectorySeparator.ToString();
            if ((folder.Attributes & FolderAttributes.NoSelect) != 0) Flags |= ImapFolderFlags.NoSelect;
            if ((folder.Attributes & FolderAttributes.NoInferiors) != 0) Flags |= ImapFolderFlags.NoInferiors;
            if ((folder.Attributes & FolderAttributes.NonExistent) != 0) Flags |= ImapFolderFlags.NonExistent;
        }

        /// <summary>The full path of the folder.</summary>
        public string Name { get; }
        public string? Delimiter { get; }
        public ImapFolderFlags Flags { get; }
        public bool IsSelectable => (Flags & (ImapFolderFlags.NoSelect | ImapFolderFlags.NonExistent)) == 0;
    }

    public class ImapFolderCollection : List<ImapFolder>
    {
    }

    /// <summary>A range of sequence numbers or unique ids, both ends included.</summary>
    public class ImapMessageSequence
    {
        public ImapMessageSequence(int first, int last)
        {
            First = first;
            Last = last;
        }

        internal int First { get; }
        internal int Last { get; }
    }

    public class ImapMessageInfo
    {
        internal ImapMessageInfo(IMessageSummary summary)
        {
            UniqueId = summary.UniqueId.IsValid ? summary.UniqueId.Id.ToString() : null;
            SequenceNumber = summary.Index + 1;
            Flags = summary.Flags.HasValue ? (ImapMessageFlags)((int)summary.Flags.Value & 31) : ImapMessageFlags.None;
            InternalDate = summary.InternalDate?.UtcDateTime ?? DateTime.MinValue;
            Subject = summary.Envelope?.Subject;
            MessageId = summary.Envelope?.MessageId;
            From = new Rebex.Mime.Headers.MailAddressCollection(summary.Envelope?.From ?? new MimeKit.InternetAddressList());
            ReceivedDate = summary.InternalDate?.LocalDateTime;
            Length = summary.Size ?? 0;
            HasAttachment = summary.Body != null && summary.Attachments.Any();
        }

        public string? UniqueId { get; }
        public int SequenceNumber { get; }
        public ImapMessageFlags Flags { get; }
        public DateTime InternalDate { get; }
        public string? Subject { get; }
        public string? MessageId { get; }
        public Rebex.Mime.Headers.MailAddressCollection From { get; }
        /// <summary>The server's arrival time (local), when it was fetched.</summary>
        public DateTime? ReceivedDate { get; }
        public long Length { get; }
        public bool HasAttachment { get; }
    }

    public class ImapMessageCollection : List<ImapMessageInfo>
    {
    }

    public class ImapCopyResult
    {
        public bool Success { get; internal set; }
        /// <summary>0 on success; 9 destination missing, 11 read-only, 12 quota exceeded, 13 no permission.</summary>
        public int Status { get; internal set; }
        public int RecentStatus { get; internal set; }
        public string? DestinationPath { get; set; }
    }

    public class ImapIdleResult
    {
        public bool StatusUpdated { get; internal set; }
        public bool MessageReceived { get; internal set; }
        public bool MessageRemoved { get; internal set; }
    }

    public class ImapSearchParameter
    {
        private ImapSearchParameter(SearchQuery query)
        {
            Query = query;
        }

        internal SearchQuery Query { get; }

        public static ImapSearchParameter And(params ImapSearchParameter[] parameters) =>
            new ImapSearchParameter(parameters.Select(p => p.Query).Aggregate(SearchQuery.And));

        public static ImapSearchParameter Header(string name, string value) =>
            new ImapSearchParameter(SearchQuery.HeaderContains(name, value));

        public static ImapSearchParameter Arrived(DateTime from, DateTime to) =>
            new ImapSearchParameter(to.Date >= DateTime.MaxValue.Date
                ? SearchQuery.DeliveredAfter(from.Date)
                : SearchQuery.DeliveredAfter(from.Date).And(SearchQuery.DeliveredBefore(to.Date.AddDays(1))));
    }

    public class Imap : IDisposable
    {
        private readonly ImapClient _client = new ImapClient();
        private IMailFolder? _folder;

        public NetworkSessionSettings Settings { get; } = new NetworkSessionSettings();

        public ImapState State =>
            !_client.IsConnected ? ImapState.Disconnected
            : !_client.IsAuthenticated ? ImapState.Connected
            : _folder != null && _folder.IsOpen ? ImapState.Opened
            : ImapState.Authenticated;

        public bool IsAuthenticated => _client.IsAuthenticated;

        public ImapExtensions SupportedExtensions =>
            (_client.Capabilities & ImapCapabilities.Idle) != 0 ? ImapExtensions.Idle : ImapExtensions.None;

        /// <summary>The full path of the selected folder, or null.</summary>
        public string? Folder => _folder != null && _folder.IsOpen ? _folder.FullName : null;

        private static NetworkSessionException Wrap(string message, object? code, string? text, Exception inner) =>
            new ImapException(message, code, text, inner);

        // ---- session ----

        public Task ConnectAsync(string serverName, int serverPort, SslMode security, RemoteCertificateValidationCallback? certificateValidation = null)
        {
            Session.Apply(_client, Settings, certificateValidation);
            return Session.RunAsync(() => _client.ConnectAsync(serverName, serverPort, Session.ToOptions(security)), Wrap);
        }

        public void Connect(string serverName, int serverPort, SslMode security)
        {
            Session.Run(() => ConnectAsync(serverName, serverPort, security), Wrap);
        }

        public Task LoginAsync(string userName, string password)
        {
            return Session.RunAsync(() => _client.AuthenticateAsync(userName, password), Wrap);
        }

        public void Login(string userName, string password)
        {
            Session.Run(() => LoginAsync(userName, password), Wrap);
        }

        public void Disconnect()
        {
            Session.Run(() => _client.DisconnectAsync(true), Wrap);
            _folder = null;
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

        // ---- folders ----

        public void SelectFolder(string folderName)
        {
            Session.Run(() => SelectFolderAsync(folderName), Wrap);
        }

        public Task SelectFolderAsync(string folderName)
        {
            return Session.RunAsync(async () =>
            {
                var folder = await _client.GetFolderAsync(folderName).ConfigureAwait(false);
                await folder.OpenAsync(FolderAccess.ReadWrite).ConfigureAwait(false);
                _folder = folder;
            }, Wrap);
        }

        /// <summary>Closes the selected folder without expunging.</summary>
        public void Close()
        {
            var folder = _folder;
            _folder = null;
            if (folder != null && folder.IsOpen)
                Session.Run(() => folder.CloseAsync(false), Wrap);
        }

        public ImapFolderCollection GetFolderList()
        {
            return GetFolderList(null, ImapFolderListMode.All, false);
        }

        public ImapFolderCollection GetFolderList(string? parentFolder)
        {
            return GetFolderList(parentFolder, ImapFolderListMode.All, false);
        }

        /// <summary>Lists all folders below the parent (all folders of the account when the parent is null).</summary>
        public ImapFolderCollection GetFolderList(string? parentFolder, ImapFolderListMode mode, bool automaticStatusUpdate)
        {
            return Session.Run(async () =>
            {
                var result = new ImapFolderCollection();
                if (parentFolder == null)
                {
                    foreach (var ns in _client.PersonalNamespaces)
                    {
                        foreach (var folder in await _client.GetFoldersAsync(ns).ConfigureAwait(false))
                            result.Add(new ImapFolder(folder));
                    }
                    if (!result.Any(f => string.Equals(f.Name, "INBOX", StringComparison.OrdinalIgnoreCase)))
                        result.Insert(0, new ImapFolder(_client.Inbox));
                }
                else
                {
                    var parent = await _client.GetFolderAsync(parentFolder).ConfigureAwait(false);
                    foreach (var folder in await parent.GetSubfoldersAsync().ConfigureAwait(false))
                        result.Add(new ImapFolder(folder));
                }
                return result;
            }, Wrap);
        }

        public Task CreateFolderAsync(string folderPath)
        {
            return Session.RunAsync(async () =>
            {
                var root = _client.GetFolder(_client.PersonalNamespaces[0]);
                char separator = root.DirectorySeparator == '\0' ? '/' : root.DirectorySeparator;
                int split = folderPath.LastIndexOf(separator);
                var parent = split < 0 ? root : await _client.GetFolderAsync(folderPath.Substring(0, split)).ConfigureAwait(false);
                await parent.CreateAsync(folderPath.Substring(split + 1), true).ConfigureAwait(false);
            }, Wrap);
        }

        public int GetMessageCount(string folderName)
        {
            return Session.Run(async () =>
            {
                var folder = await _client.GetFolderAsync(folderName).ConfigureAwait(false);
                if (folder == _folder && folder.IsOpen)
                    return folder.Count;
                await folder.StatusAsync(StatusItems.Count).ConfigureAwait(false);
                return folder.Count;
            }, Wrap);
        }

        // ---- messages of the selected folder ----

        private IMailFolder Selected =>
            _folder != null && _folder.IsOpen ? _folder : throw new InvalidOperationException("No folder is selected.");

        private static UniqueId ToUid(string uniqueId) => new UniqueId(uint.Parse(uniqueId));

        public ImapMessageCollection GetMessageList(ImapMessageSequence sequence, ImapListMessageFields fields,
            ImapSequenceType sequenceType, ImapGetMessageListRequestTemplate template, ImapListMessagesMode mode)
        {
            return Session.Run(async () =>
            {
                var request = MessageSummaryItems.UniqueId | MessageSummaryItems.Flags | MessageSummaryItems.InternalDate;
                IList<IMessageSummary> summaries;
                if (sequenceType == ImapSequenceType.UniqueIds)
                {
                    var range = new UniqueIdRange(new UniqueId((uint)sequence.First), new UniqueId((uint)sequence.Last));
                    summaries = await Selected.FetchAsync(range, request).ConfigureAwait(false);
                }
                else
                {
                    summaries = await Selected.FetchAsync(sequence.First - 1, sequence.Last - 1, request).ConfigureAwait(false);
                }
                var list = new ImapMessageCollection();
                list.AddRange(summaries.Select(s => new ImapMessageInfo(s)));
                return list;
            }, Wrap);
        }

        /// <summary>All messages of the selected folder with their envelope, size and attachment presence.</summary>
        public Task<ImapMessageCollection> GetMessageListAsync(ImapListFields fields)
        {
            return Session.RunAsync(async () =>
            {
                var list = new ImapMessageCollection();
                if (Selected.Count == 0)
                    return list;
                var summaries = await Selected.FetchAsync(0, -1,
                    MessageSummaryItems.UniqueId | MessageSummaryItems.Flags | MessageSummaryItems.InternalDate |
                    MessageSummaryItems.Envelope | MessageSummaryItems.Size | MessageSummaryItems.BodyStructure).ConfigureAwait(false);
                list.AddRange(summaries.Select(s => new ImapMessageInfo(s)));
                return list;
            }, Wrap);
        }

        /// <summary>The message's info, or null when the selected folder has no message with that unique id.</summary>
        public Task<ImapMessageInfo?> GetMessageInfoAsync(string uniqueId, ImapListFields fields)
        {
            return Session.RunAsync(async () =>
            {
                var summaries = await Selected.FetchAsync(new[] { ToUid(uniqueId) },
                    MessageSummaryItems.UniqueId | MessageSummaryItems.Flags | MessageSummaryItems.InternalDate).ConfigureAwait(false);
                return summaries.Count == 0 ? null : new ImapMessageInfo(summaries[0]);
            }, Wrap);
        }

        public MailMessage GetMessageByUid(long uniqueId)
        {
            return Session.Run(async () =>
                new MailMessage(await Selected.GetMessageAsync(new UniqueId((uint)uniqueId)).ConfigureAwait(false)), Wrap);
        }

        public Task SetMessageFlagsAsync(string uniqueId, ImapFlagAction action, ImapMessageFlags flags)
        {
            var uid = ToUid(uniqueId);
            var mailKitFlags = (MessageFlags)(int)flags;
            return Session.RunAsync(() => action switch
            {
                ImapFlagAction.Add => Selected.AddFlagsAsync(uid, mailKitFlags, true),
                ImapFlagAction.Remove => Selected.RemoveFlagsAsync(uid, mailKitFlags, true),
                _ => Selected.SetFlagsAsync(uid, mailKitFlags, true)
            }, Wrap);
        }

        /// <summary>Marks the message as deleted; PurgeAsync removes it.</summary>
        public Task DeleteMessageAsync(string uniqueId)
        {
            return Session.RunAsync(() => Selected.AddFlagsAsync(ToUid(uniqueId), MessageFlags.Deleted, true), Wrap);
        }

        public Task PurgeAsync()
        {
            return Session.RunAsync(() => Selected.ExpungeAsync(), Wrap);
        }

        /// <summary>Uploads a message to the folder; returns its new unique id when the server reports one.</summary>
        public Task<string?> StoreMessageAsync(string folderName, Stream content, ImapMessageFlags flags, IEnumerable<string>? keywords, DateTime arrival)
        {
            return Session.RunAsync(async () =>
            {
                var folder = await _client.GetFolderAsync(folderName).ConfigureAwait(false);
                var message = await MimeKit.MimeMessage.LoadAsync(content).ConfigureAwait(false);
                var request = new AppendRequest(message, (MessageFlags)(int)flags, keywords ?? Enumerable.Empty<string>(), new DateTimeOffset(arrival));
                UniqueId? uid = await folder.AppendAsync(request).ConfigureAwait(false);
                return uid?.ToString();
            }, Wrap);
        }

        /// <summary>Moves messages between folders; failures the server reports come back in the result.</summary>
        public Task<ImapCopyResult> MoveMessageAsync(string sourceFolder, string destinationFolder, string[] uniqueIds, CancellationToken cancellationToken)
            => TransferMessagesAsync(sourceFolder, destinationFolder, uniqueIds, move: true, cancellationToken);

        public Task<ImapCopyResult> CopyMessageAsync(string sourceFolder, string destinationFolder, string[] uniqueIds, CancellationToken cancellationToken)
            => TransferMessagesAsync(sourceFolder, destinationFolder, uniqueIds, move: false, cancellationToken);

        private async Task<ImapCopyResult> TransferMessagesAsync(string sourceFolder, string destinationFolder, string[] uniqueIds, bool move, CancellationToken cancellationToken)
        {
            var result = new ImapCopyResult { DestinationPath = destinationFolder };
            try
            {
                if (Folder != sourceFolder)
                    await SelectFolderAsync(sourceFolder).ConfigureAwait(false);
                var destination = await _client.GetFolderAsync(destinationFolder, cancellationToken).ConfigureAwait(false);
                result.DestinationPath = destination.FullName;
                var uids = uniqueIds.Select(ToUid).ToList();
                if (move)
                    await Selected.MoveToAsync(uids, destination, cancellationToken).ConfigureAwait(false);
                else
                    await Selected.CopyToAsync(uids, destination, cancellationToken).ConfigureAwait(false);
                result.Success = true;
            }
            catch (FolderNotFoundException)
            {
                result.Status = 9;
            }
            catch (Exception ex) when (ex is ImapCommandException || ex.InnerException is ImapCommandException)
            {
                string text = (ex as ImapCommandException ?? (ImapCommandException)ex.InnerException!).ResponseText ?? ex.Message;
                string upper = text.ToUpperInvariant();
                result.Status = upper.Contains("NONEXISTENT") || upper.Contains("TRYCREATE") ? 9
                    : upper.Contains("READ-ONLY") ? 11
                    : upper.Contains("OVERQUOTA") || upper.Contains("QUOTA") ? 12
                    : upper.Contains("NOPERM") ? 13
                    : 0;
            }
            result.RecentStatus = result.Status;
            return result;
        }

        /// <summary>Waits in IDLE on the folder until the server reports a change or the token ends the wait.</summary>
        public async Task<ImapIdleResult> IdleUntilNextChangeAsync(string folderName, CancellationToken cancellationToken)
        {
            if (Folder != folderName)
                await SelectFolderAsync(folderName).ConfigureAwait(false);
            var folder = Selected;
            var result = new ImapIdleResult();
            using (var done = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                EventHandler<EventArgs> countChanged = (s, e) => { result.MessageReceived = true; done.Cancel(); };
                EventHandler<MessageEventArgs> expunged = (s, e) => { result.MessageRemoved = true; done.Cancel(); };
                EventHandler<MessageFlagsChangedEventArgs> flagsChanged = (s, e) => { result.StatusUpdated = true; done.Cancel(); };
                folder.CountChanged += countChanged;
                folder.MessageExpunged += expunged;
                folder.MessageFlagsChanged += flagsChanged;
                try
                {
                    await Session.RunAsync(() => _client.IdleAsync(done.Token), Wrap).ConfigureAwait(false);
                }
                finally
                {
                    folder.CountChanged -= countChanged;
                    folder.MessageExpunged -= expunged;
                    folder.MessageFlagsChanged -= flagsChanged;
                }
            }
            return result;
        }
    }
}
