namespace CysaVik;

/// <summary>
/// Provider-agnostic contract for reading/manipulating email folders and
/// messages. Operations a provider cannot support are reported through
/// <see cref="EmailProviderCapabilities"/>.
/// </summary>
public interface IEmailProvider : IDisposable
{
    /// <summary>
    /// Identifies which mail protocol backs this provider, so callers can tell IMAP from POP3
    /// behaviour.
    /// </summary>
    EmailProviderType ProviderType { get; }

    /// <summary>
    /// Must complete before any folder or message call; account carries host, credentials and
    /// security mode.
    /// </summary>
    Task ConnectAsync(EmailAccountSettings account, CancellationToken ct = default);
    Task DisconnectAsync(CancellationToken ct = default);
    bool IsConnected { get; }

    Task<List<EmailFolder>> GetFoldersAsync(CancellationToken ct = default);
    Task<EmailFolder> GetFolderAsync(string folderPath, CancellationToken ct = default);

    /// <summary>
    /// Best-effort folder identity — e.g. IMAP UIDVALIDITY.
    /// </summary>
    Task<string?> GetFolderIdentityAsync(string folderPath, CancellationToken ct = default);

    Task EnsureFolderExistsAsync(string folderPath, CancellationToken ct = default);

    /// <summary>
    /// The returned list may be partial; check LastFetchWasIncomplete afterwards before treating it
    /// as the full folder contents.
    /// </summary>
    Task<List<EmailMessageInfo>> GetMessagesAsync(string folderPath, EmailFetchOptions options, CancellationToken ct = default);
    /// <summary>
    /// Returns null when the message cannot be found under that unique id in the folder.
    /// </summary>
    Task<EmailMessage?> GetFullMessageAsync(string folderPath, string messageUniqueId, CancellationToken ct = default);

    /// <summary>
    /// Find a message on the account by its RFC-822 Message-ID.
    /// </summary>
    Task<EmailMessage?> FindMessageByMessageIdAsync(string messageId, CancellationToken ct = default);

    /// <summary>
    /// True when the most recent <see cref="GetMessagesAsync"/> call returned a
    /// list that was known to be incomplete. Callers that treat the returned
    /// list as authoritative must check this flag after the fetch completes.
    /// </summary>
    bool LastFetchWasIncomplete { get; }

    /// <summary>
    /// The returned string is a nullable id for the moved message in the destination; messageId
    /// lets the provider locate it there when no id is returned directly.
    /// </summary>
    Task<string?> MoveMessageAsync(string sourceFolder, string messageUniqueId, string destFolder, string messageId, CancellationToken ct = default);
    /// <summary>
    /// Same contract as MoveMessageAsync, but the source message stays where it is.
    /// </summary>
    Task<string?> CopyMessageAsync(string sourceFolder, string messageUniqueId, string destFolder, string messageId, CancellationToken ct = default);
    Task DeleteMessageAsync(string folderPath, string messageUniqueId, CancellationToken ct = default);

    /// <summary>
    /// Returns the raw MIME bytes of a message.
    /// </summary>
    Task<byte[]?> GetMessageMimeAsync(string folderPath, string messageUniqueId, CancellationToken ct = default);

    /// <summary>
    /// Appends a raw MIME message to a folder.
    /// </summary>
    Task<string?> AppendMimeMessageAsync(string folderPath, byte[] mimeBytes, EmailMessageFlags flags, CancellationToken ct = default);

    /// <summary>
    /// Set replaces the whole flag set, while Add and Remove change only the given flags.
    /// </summary>
    Task SetMessageFlagsAsync(string folderPath, string messageUniqueId, EmailMessageFlags flags, CancellationToken ct = default);
    Task AddMessageFlagsAsync(string folderPath, string messageUniqueId, EmailMessageFlags flagsToAdd, CancellationToken ct = default);
    Task RemoveMessageFlagsAsync(string folderPath, string messageUniqueId, EmailMessageFlags flagsToRemove, CancellationToken ct = default);

    /// <summary>
    /// Rewriting can give the message a new unique id, so callers should use the returned value
    /// from then on.
    /// </summary>
    Task<string?> ReplaceMessageAsync(string folderPath, string messageUniqueId, EmailMessage updatedMessage, CancellationToken ct = default);

    /// <summary>
    /// Attachments are removed by file name before the new ones are added; the result may be a new
    /// unique id.
    /// </summary>
    Task<string?> ReplaceAttachmentsAsync(string folderPath, string messageUniqueId, List<string> attachmentFileNamesToRemove, List<EmailAttachment> attachmentsToAdd, CancellationToken ct = default);

    /// <summary>
    /// Replace the Subject header of a message.
    /// </summary>
    Task<string?> UpdateMessageSubjectAsync(string folderPath, string messageUniqueId, string newSubject, CancellationToken ct = default);

    /// <summary>
    /// Check these capabilities before calling operations a provider may not support.
    /// </summary>
    EmailProviderCapabilities Capabilities { get; }
}
