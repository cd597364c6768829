/*
 * Adapts a POP3 mailbox, through the Rebex Pop3 client, to the IEmailProvider interface, exposing
 * one virtual inbox. ConnectAsync validates the account, checks the unreachable backoff, replaces
 * any previous client and logs in; listing, fetching and deleting then use that client. Listing
 * builds a map from each message's unique ID to its sequence number, which later lookups by unique
 * ID reuse, and a per-account header cache spares repeated header downloads. Most modifying
 * operations throw NotSupportedException. The pass phrase from SetEncryptionPassPhrase is read at
 * login, so it has to be set before ConnectAsync.
 */
using Rebex.Net;
using Rebex.Mail;

namespace CysaVik
{
  /// <summary>
  /// POP3 provider implementation using Rebex Pop3 client.
  /// Note: POP3 is read-only - most modification operations are not supported.
  /// </summary>
  public class Pop3EmailProvider : IEmailProvider, IDisposable
  {
    #region Felder

    /// <summary>
    /// Live client, replaced on every ConnectAsync and set to null by Dispose; the listing, fetch
    /// and delete paths call it directly, so they need a prior successful connect.
    /// </summary>
    private Pop3? _pop3Client;
    /// <summary>
    /// Account of the last ConnectAsync; it is reused by the reconnect delegate in GetMessagesAsync
    /// and for the header cache key.
    /// </summary>
    private EmailAccountSettings? _account;
    /// <summary>
    /// Maps each unique ID to its 1-based POP3 sequence number; null means not yet built, and
    /// ResolveIndexAsync then fills it on demand.
    /// </summary>
    private Dictionary<string, int>? _uidToIndexCache;
    /// <summary>
    /// Passed to GetPassword at login; stays empty until SetEncryptionPassPhrase is called.
    /// </summary>
    private string _encryptionPassPhrase = string.Empty;

    #endregion

    #region Öffentliche Eigenschaften

    public EmailProviderType ProviderType => EmailProviderType.Pop3;

    /// <summary>
    /// A null client counts as not connected.
    /// </summary>
    public bool IsConnected => _pop3Client?.State == Pop3State.Connected;

    public EmailProviderCapabilities Capabilities => EmailProviderCapabilities.GetForProvider(EmailProviderType.Pop3);

    /// <inheritdoc />
    public bool LastFetchWasIncomplete => false;

    #endregion

    #region IEmailProvider – Verbindung

    public async Task ConnectAsync(EmailAccountSettings account, CancellationToken ct = default)
    {
      RebexLicenseHelper.EnsureLicenseSet();

      // Checks run in order: account, incoming server, username, stored password. The first gap
      // throws, naming the account by display name or a generic fallback.
      if (account == null)
        throw new EmailAccountIncompleteException(SharedGlobalStrings.KeinKontoZumVerbinden, SharedGlobalStrings.AccountDetailsUnvollstaendig);
      if (string.IsNullOrWhiteSpace(account.IncomingServer))
        throw new EmailAccountIncompleteException(account.DisplayName ?? SharedGlobalStrings.ThisEmailAccount, SharedGlobalStrings.NoIncomingServerConfigured);
      if (string.IsNullOrWhiteSpace(account.Username))
        throw new EmailAccountIncompleteException(account.DisplayName ?? SharedGlobalStrings.ThisEmailAccount, SharedGlobalStrings.NoUsernameConfigured);
      if (string.IsNullOrWhiteSpace(account.EncryptedPassword))
        throw new EmailAccountIncompleteException(account.DisplayName ?? SharedGlobalStrings.ThisEmailAccount, SharedGlobalStrings.NoPasswordConfiguredInfo);

      // A suspended account fails fast without any network traffic; the error code comes from the
      // last recorded state, or is empty if none exists.
      if (AccountUnreachableBackoff.Instance.IsSuspended(account.Id, out _))
        throw new AccountTerminalUnreachableException(account.DisplayName ?? account.Username ?? SharedGlobalStrings.This, AccountUnreachableBackoff.Instance.GetState(account.Id)?.LastErrorCode ?? string.Empty);

      // Stored before the connection attempt, so the reconnect delegate and the cache key see this
      // account even if login fails.
      _account = account;
      _uidToIndexCache = null;   // Neues Konto = neuer UID→Index-Cache.

      // Alte Verbindung verwerfen.
      try { _pop3Client?.Dispose(); } catch { }
      // A fresh client per connect, with the TLS policy applied before any connection is opened.
      _pop3Client = new Pop3();
      RebexSecurityConfigurator.ApplyTlsPolicy(_pop3Client.Settings);

      try
      {
        var securityMode = MapSecurityMode(account.IncomingSecurity);
        await _pop3Client.ConnectAsync(account.IncomingServer!, account.IncomingPort, securityMode, null);

        // The stored password is decrypted only after the transport is up, using the current pass
        // phrase.
        var password = account.GetPassword(_encryptionPassPhrase);
        await _pop3Client.LoginAsync(account.Username, password);

        AccountAuthBackoff.Instance.RegisterSuccess(account.Id);
      }
      catch (Exception terminalEx) when (RebexErrorClassifier.IsTerminalAccountError(terminalEx, out var errorCode))
      {
        // The filter lets only errors classified as terminal in here; they are registered with the
        // terminal handler and rethrown wrapped, with the original as inner exception.
        AccountTerminalHandler.Register(account, errorCode);
        throw new AccountTerminalUnreachableException(account.DisplayName ?? account.Username ?? SharedGlobalStrings.This, errorCode, terminalEx);
      }
      catch (Exception ex)
      {
        // Every other failure is recorded with the auth backoff and rethrown unchanged.
        AccountAuthBackoff.Instance.RegisterConnectFailure(account.Id, ex);
        throw;
      }
    }

    private static SslMode MapSecurityMode(SecurityMode security)
    {
      // SSL becomes implicit TLS from the first byte and StartTLS an explicit upgrade on the plain
      // connection; any other value, including unknown ones, connects unencrypted.
      return security switch
      {
        SecurityMode.SSL => SslMode.Implicit,
        SecurityMode.StartTLS => SslMode.Explicit,
        _ => SslMode.None
      };
    }

    public void SetEncryptionPassPhrase(string passPhrase)
    {
      // A null pass phrase is stored as empty.
      _encryptionPassPhrase = passPhrase ?? string.Empty;
    }

    public async Task DisconnectAsync(CancellationToken ct = default)
    {
      if (_pop3Client != null)
      {
        try
        {
          // Disconnects only when not already disconnected; errors are logged and swallowed so
          // this never throws. The client is not disposed here, which leaves that to ConnectAsync
          // or Dispose.
          if (_pop3Client.State != Pop3State.Disconnected)
            await _pop3Client.DisconnectAsync(false);
        }
        catch (Exception ex)
        {
          ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
          // Ignore errors during disconnect
        }
      }
    }

    #endregion

    #region IEmailProvider – Ordner

    /// <summary>
    /// POP3 only has INBOX - return a virtual INBOX folder.
    /// </summary>
    public Task<List<EmailFolder>> GetFoldersAsync(CancellationToken ct = default)
    {
      // One fixed inbox entry, whatever the server holds.
      var folders = new List<EmailFolder>
      {
        new EmailFolder(SharedGlobalStrings.Inbox, SharedGlobalStrings.Inbox)
      };
      return Task.FromResult(folders);
    }

    /// <summary>
    /// POP3 only has INBOX - return INBOX folder info.
    /// </summary>
    public Task<EmailFolder> GetFolderAsync(string folderPath, CancellationToken ct = default)
    {
      // folderPath is ignored; the count comes from the server, or is 0 without a client.
      return Task.FromResult(new EmailFolder(SharedGlobalStrings.Inbox, SharedGlobalStrings.Inbox)
      {
        MessageCount = _pop3Client?.GetMessageCount() ?? 0
      });
    }

    /// <summary>
    /// Returns the path unchanged, with null turned into empty.
    /// </summary>
    public Task<string> GetFolderIdentityAsync(string folderPath, CancellationToken ct = default)
    {
      // POP3 kennt nur einen Ordner.
      return Task.FromResult(folderPath ?? string.Empty);
    }

    #endregion

    #region IEmailProvider – Nachrichten auflisten
    
    public async Task<List<EmailMessageInfo>> GetMessagesAsync(string folderPath, EmailFetchOptions options, CancellationToken ct = default)
    {
      // Runs the listing through the interruption helper, whose reconnect delegate calls
      // ConnectAsync again with the stored account.
      return await EmailResponseInterruption.RunWithReconnectAsync(() => FetchMessagesCoreAsync(options), reconnectCt => ConnectAsync(_account, reconnectCt), SharedGlobalStrings.FailedToRetrieveMessages, _account?.DisplayName, ct);
    }

    private async Task<List<EmailMessageInfo>> FetchMessagesCoreAsync(EmailFetchOptions options)
    {
      var result = new List<EmailMessageInfo>();
      // One listing call supplies the sequence number, unique ID and size of every message.
      var messageList = await _pop3Client.GetMessageListAsync(Pop3ListFields.SequenceNumber | Pop3ListFields.UniqueId | Pop3ListFields.Length, null);
      var messageCount = messageList.Count;

      // Ordinal comparison, so unique IDs only match exactly, including case.
      var uidToIndex = new Dictionary<string, int>(StringComparer.Ordinal);
      var currentUids = new HashSet<string>(StringComparer.Ordinal);
      for (int listIndex = 0; listIndex < messageList.Count; listIndex++)
      {
        var listInfo = messageList[listIndex];
        if (!string.IsNullOrEmpty(listInfo.UniqueId))
        {
          // If a unique ID repeats, the later sequence number wins.
          uidToIndex[listInfo.UniqueId] = listInfo.SequenceNumber; // POP3 uses 1-based index
          currentUids.Add(listInfo.UniqueId);
        }
      }
      // Replacing the cache here makes ResolveIndexAsync use the numbers from this listing.
      _uidToIndexCache = uidToIndex;

      string accountKey = GetAccountCacheKey();
      // Drops cached headers of messages no longer on the server.
      Pop3HeaderCache.TrimToCurrentUids(accountKey, currentUids);

      // Apply MaxMessages limit for POP3 - take the most recent messages from the end of list.
      // `startIndex` ist der 1-basierte Index, ab dem abgerufen wird; Abruf und
      // Fortschrittszählung beginnen an dieser Position.
      var startIndex = 1;
      // Example: 120 messages and MaxMessages 50 give startIndex 71 and totalToFetch 50, so
      // messages 71 to 120 are read. A missing or non-positive limit, or one of at least the
      // count, keeps startIndex 1. An empty mailbox gives totalToFetch 0 and skips the loop.
      if (options?.MaxMessages > 0 && messageCount > options.MaxMessages)
        startIndex = messageCount - options.MaxMessages.Value + 1;
      var totalToFetch = messageCount - startIndex + 1;
      var processed = 0;

      for (int i = startIndex; i <= messageCount; i++)
      {
        // Relies on the list being in sequence order.
        var messageInfo = messageList[i - 1]; // messageList ist 0-basiert, i 1-basiert.

        // Progress and the heartbeat fire on the 1st, 51st, 101st and so on processed message.
        if (++processed % 50 == 1)
        {
          IPCData.ResetLastHeartbeat();
          options?.ListingProgress?.Invoke(processed, totalToFetch);
        }

        // Without a unique ID the sequence number stands in as the key. That key is positional, so
        // it can point to a different message in a later session after earlier ones are removed.
        var uniqueId = messageInfo.UniqueId ?? i.ToString();

        // A cache hit needs the same unique ID and the same size; it skips the download entirely.
        if (Pop3HeaderCache.TryGet(accountKey, uniqueId, messageInfo.Length, out var cachedInfo))
        {
          result.Add(cachedInfo);
          continue;
        }

        MailMessage mailMessage;
        // Headers are fetched first; on any failure the whole message is downloaded instead and
        // read the same way.
        try
        {
          using var headerStream = new MemoryStream();
          await _pop3Client.GetMessageHeadersAsync(messageInfo.SequenceNumber, headerStream);
          // Rewinds the stream so Load parses from the start.
          headerStream.Position = 0;
          mailMessage = new MailMessage();
          mailMessage.Load(headerStream);
        }
        catch
        {
          mailMessage = await _pop3Client.GetMailMessageAsync(messageInfo.SequenceNumber);
        }

        // The Date header fills both dates, with DateTime.MinValue when absent; importance is
        // always Normal.
        var emailInfo = new EmailMessageInfo
        {
          UniqueId = uniqueId,
          MessageId = mailMessage.MessageId?.Id ?? string.Empty,
          Subject = mailMessage.Subject ?? string.Empty,
          ReceivedDate = mailMessage.Date?.UniversalTime ?? DateTime.MinValue,
          SentDate = mailMessage.Date?.UniversalTime ?? DateTime.MinValue,
          HasAttachments = HasAttachmentsInHeaders(mailMessage),
          Size = messageInfo.Length,
          Importance = EmailImportance.Normal
        };

        // Only the first From address becomes the sender.
        if (mailMessage.From.Count > 0)
        {
          var from = mailMessage.From[0];
          emailInfo.Sender = new EmailAddress(from.DisplayName ?? string.Empty, from.Address ?? string.Empty);
        }

        // Stored so the next listing with the same unique ID and size takes the cache path.
        Pop3HeaderCache.Store(accountKey, uniqueId, emailInfo);
        result.Add(emailInfo);
      }

      return result;
    }

    private string GetAccountCacheKey()
    {
      // Without an account the key is empty.
      if (_account == null) return string.Empty;
      // The account ID is preferred; an empty Guid falls back to "server|username".
      return _account.Id != Guid.Empty
        ? _account.Id.ToString()
        : _account.IncomingServer + "|" + _account.Username;
    }

    private static bool HasAttachmentsInHeaders(MailMessage message)
    {
      // A parsed attachment decides first. Otherwise only the first Content-Disposition header is
      // examined: "inline; filename=a.png" counts because it contains "filename".
      if (message.Attachments?.Count > 0)
        return true;

      foreach (var h in message.Headers)
      {
        if (!string.Equals(h.Name, "Content-Disposition", StringComparison.OrdinalIgnoreCase)) continue;
        var raw = h.Raw ?? string.Empty;
        return raw.IndexOf("attachment", StringComparison.OrdinalIgnoreCase) >= 0 ||
               raw.IndexOf("filename", StringComparison.OrdinalIgnoreCase) >= 0;
      }
      return false;
    }

    #endregion

    #region IEmailProvider – Einzelne E-Mail

    public async Task<EmailMessage> GetFullMessageAsync(string folderPath, string messageUniqueId, CancellationToken ct = default)
    {
      // Unknown unique IDs resolve to -1 and fail the index < 1 check.
      var index = await ResolveIndexAsync(messageUniqueId);
      if (index < 1)
        throw new InvalidOperationException(string.Format(SharedGlobalStrings.Pop3NachrichtNichtGefunden, messageUniqueId));

      // Downloads the full message and converts it with the caller's unique ID and the inbox as
      // folder.
      var message = await _pop3Client.GetMailMessageAsync(index);
      return RebexMessageConverter.ToEmailMessage(message, messageUniqueId, SharedGlobalStrings.Inbox);
    }

    public Task<EmailMessage?> FindMessageByMessageIdAsync(string messageId, CancellationToken ct = default)
    {
      // POP3 not suitable for searching by Message-ID
      return Task.FromResult<EmailMessage?>(null);
    }

    #endregion

    #region IEmailProvider – Nachrichtenvorgänge (POP3 weitgehend nicht unterstützt)

    public Task<string?> MoveMessageAsync(string sourceFolder, string messageUniqueId, string destFolder, string? messageId, CancellationToken ct = default)
    {
      throw new NotSupportedException(SharedGlobalStrings.Pop3KeineVerschiebungUnterstuetzt);
    }

    public Task<string?> CopyMessageAsync(string sourceFolder, string messageUniqueId, string destFolder, string? messageId, CancellationToken ct = default)
    {
      throw new NotSupportedException(SharedGlobalStrings.Pop3KeineKopieUnterstuetzt);
    }

    public Task<byte[]?> GetMessageMimeAsync(string folderPath, string messageUniqueId, CancellationToken ct = default)
    {
      throw new NotSupportedException(SharedGlobalStrings.Pop3KeineMimeRoundtripUnterstuetzt);
    }

    public Task<string?> AppendMimeMessageAsync(string folderPath, byte[] mimeBytes, EmailMessageFlags flags, CancellationToken ct = default)
    {
      throw new NotSupportedException(SharedGlobalStrings.Pop3KeineMimeRoundtripUnterstuetzt);
    }

    public async Task DeleteMessageAsync(string folderPath, string messageUniqueId, CancellationToken ct = default)
    {
      var index = await ResolveIndexAsync(messageUniqueId);
      if (index < 1)
        throw new InvalidOperationException(string.Format(SharedGlobalStrings.Pop3NachrichtNichtGefunden, messageUniqueId));

      // Under POP3 a deleted message is removed only when the session ends normally; the unique-ID
      // map still holds the entry afterwards.
      _pop3Client.Delete(index);
    }

    public Task EnsureFolderExistsAsync(string folderPath, CancellationToken ct = default)
    {
      throw new NotSupportedException(SharedGlobalStrings.Pop3KeineOrdnerErstellungUnterstuetzt);
    }

    public Task SetMessageFlagsAsync(string folderPath, string messageUniqueId, EmailMessageFlags flags, CancellationToken ct = default)
    {
      throw new NotSupportedException(SharedGlobalStrings.Pop3KeineNachrichtenFlagsUnterstuetzt);
    }

    public Task AddMessageFlagsAsync(string folderPath, string messageUniqueId, EmailMessageFlags flagsToAdd, CancellationToken ct = default)
    {
      throw new NotSupportedException(SharedGlobalStrings.Pop3KeineNachrichtenFlagsUnterstuetzt);
    }

    public Task RemoveMessageFlagsAsync(string folderPath, string messageUniqueId, EmailMessageFlags flagsToRemove, CancellationToken ct = default)
    {
      throw new NotSupportedException(SharedGlobalStrings.Pop3KeineNachrichtenFlagsUnterstuetzt);
    }

    public Task<string> ReplaceMessageAsync(string folderPath, string messageUniqueId, EmailMessage updatedMessage, CancellationToken ct = default)
    {
      throw new NotSupportedException(SharedGlobalStrings.Pop3KeineAnhangErsetzungUnterstuetzt);
    }

    public Task<string?> UpdateMessageSubjectAsync(string folderPath, string messageUniqueId, string newSubject, CancellationToken ct = default)
    {
      throw new NotSupportedException(SharedGlobalStrings.Pop3KeineBetreffAenderungUnterstuetzt);
    }

    public Task<string> ReplaceAttachmentsAsync(string folderPath, string messageUniqueId, List<string>? attachmentFileNamesToRemove, List<EmailAttachment>? attachmentsToAdd, CancellationToken ct = default)
    {
      throw new NotSupportedException(SharedGlobalStrings.Pop3KeineAnhangErsetzungUnterstuetzt);
    }

    #endregion

    #region IDisposable

    public void Dispose()
    {
      if (_pop3Client != null)
      {
        try
        {
          // Disconnect errors are logged and swallowed so that disposal still happens. Setting the
          // field to null then makes IsConnected false and a second Dispose a no-op.
          if (_pop3Client.State != Pop3State.Disconnected)
            _pop3Client.Disconnect();
        }
        catch (Exception ex)
        {
          ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
          // Ignore errors during dispose
        }
        _pop3Client.Dispose();
        _pop3Client = null;
      }
    }

    #endregion

    #region Private Helfer-Methoden

    /// <summary>
    /// Resolves a UniqueId to a POP3 message index.
    /// </summary>
    private async Task<int> ResolveIndexAsync(string uniqueId)
    {
      // Built here only when no listing has run since connect, so full fetches and deletes work
      // without a prior GetMessagesAsync.
      if (_uidToIndexCache == null)
      {
        var list = await _pop3Client.GetMessageListAsync(Pop3ListFields.SequenceNumber | Pop3ListFields.UniqueId);
        _uidToIndexCache = new Dictionary<string, int>(StringComparer.Ordinal);
        for (int listIndex = 0; listIndex < list.Count; listIndex++)
        {
          if (!string.IsNullOrEmpty(list[listIndex].UniqueId))
            _uidToIndexCache[list[listIndex].UniqueId!] = list[listIndex].SequenceNumber;
        }
      }

      // A null unique ID is looked up as empty; a miss returns -1, which callers treat as not
      // found.
      return _uidToIndexCache.TryGetValue(uniqueId ?? string.Empty, out var index) ? index : -1;
    }

    #endregion
  }
}
