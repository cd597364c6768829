/*
 * Implements the message-level operations of the IMAP provider on top of the Rebex session held in
 * _session: appending raw MIME data, deleting, changing flags and replacing whole messages. Most
 * operations that take a folder path first select that folder through EnsureFolderSelectedAsync
 * and then confirm the unique ID with EnsureMessageExistsAsync, so later session calls act on the
 * selected folder. Folder paths written with '/' or '.' are rewritten to the server's hierarchy
 * delimiter, which GetHierarchyDelimiter reads from the folder list once and caches. Subject and
 * attachment edits load the full message, change it and pass it to ReplaceMessageAsync, which
 * deletes, purges and re-stores it under a new unique ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Rebex.Net;
using Rebex.Mail;

namespace CysaVik
{
    /// <summary>
    /// Email provider using the Rebex IMAP client.
    /// </summary>
    public partial class ImapEmailProvider : IEmailProvider, IDisposable
    {
        /// <summary>
        /// Converts the flags with ToImapFlags and stores the MIME bytes unchanged as a new
        /// message, returning the server's unique ID for it.
        /// </summary>
        public async Task<string> AppendMimeMessageAsync(string folderPath, byte[] mimeBytes, EmailMessageFlags flags, CancellationToken ct = default)
        {
            var imapFlags = ToImapFlags(flags);
            using var stream = new MemoryStream(mimeBytes);
            // Storing names the target folder explicitly, so no folder selection is needed here.
            // The path gets the normalization of EnsureFolderExistsAsync, so it names the folder
            // created there. The stored date is local time.
            var uniqueId = await _session!.StoreMessageAsync(ToServerFolderPath(folderPath), stream, imapFlags, null, DateTime.Now).ConfigureAwait(false);
            // When the server reports no unique ID, a fallback string from the lookup call is
            // returned instead of null.
            return uniqueId ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458828021);
        }

        /// <summary>
        /// Selection must come before the ID check, because a unique ID only has meaning inside the
        /// selected folder. PurgeAsync expunges, which in IMAP removes every deleted-marked message
        /// in the selected folder, so the deletion takes effect at once.
        /// </summary>
        public async Task DeleteMessageAsync(string folderPath, string messageUniqueId, CancellationToken ct = default)
        {
            // An empty folder path skips selection, so whatever folder is already selected stays
            // in effect.
            await EnsureFolderSelectedAsync(folderPath).ConfigureAwait(false);
            await EnsureMessageExistsAsync(messageUniqueId).ConfigureAwait(false);
            await _session!.DeleteMessageAsync(messageUniqueId).ConfigureAwait(false);
            await _session!.PurgeAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// An empty path does nothing. The folder is created under its server-form path. An IMAP
        /// error whose text LooksLikeFolderAlreadyExistsError matches is swallowed, so calling this
        /// on an existing folder succeeds, while any other IMAP error propagates.
        /// </summary>
        public async Task EnsureFolderExistsAsync(string folderPath, CancellationToken ct = default)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                return;
            }
            var client = _session!;
            var normalized = ToServerFolderPath(folderPath);
            try
            {
                await client.CreateFolderAsync(normalized).ConfigureAwait(false);
            }
            catch (ImapException ex) when (LooksLikeFolderAlreadyExistsError(ex.Message))
            {
            }
        }

        /// <summary>
        /// Tests the error text, lowercased, against two substrings from the lookup call; null or
        /// empty text gives false.
        /// </summary>
        public static bool LooksLikeFolderAlreadyExistsError(string? message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return false;
            }
            var lowered = message.ToLowerInvariant();
            return lowered.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719824)) || lowered.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719853));
        }

        private async Task EnsureFolderSelectedAsync(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                return;
            }
            var serverPath = ToServerFolderPath(folderPath);
            await _session!.SelectFolderAsync(serverPath).ConfigureAwait(false);
        }

        /// <summary>
        /// Each '/' and each '.' becomes the server delimiter. Example: with delimiter '/',
        /// "Work.Clients/Old" becomes "Work/Clients/Old"; with delimiter '.', "A/B" becomes "A.B".
        /// A dot inside a single folder name is therefore also treated as a level separator.
        /// </summary>
        private string ToServerFolderPath(string folderPath)
        {
            var delimiter = GetHierarchyDelimiter();
            return folderPath.Replace("/", delimiter).Replace(".", delimiter);
        }

        /// <summary>
        /// Returns the delimiter of the first listed folder whose name matches a looked-up name,
        /// compared case-insensitively. When no folder matches, the match has no delimiter, or
        /// listing throws, a fallback string from the lookup is used. Either result is cached in
        /// _cachedFolderSeparator, so the folder list is read only on the first call.
        /// </summary>
        private string GetHierarchyDelimiter()
        {
            if (_cachedFolderSeparator != null)
            {
                return _cachedFolderSeparator;
            }
            try
            {
                ImapFolder? inbox = null;
                // GetFolderList is a blocking call on the session, even though the callers are
                // async.
                foreach (ImapFolder folder in _session!.GetFolderList())
                {
                    if (folder.Name.Equals(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458690098), StringComparison.OrdinalIgnoreCase))
                    {
                        inbox = folder;
                        break;
                    }
                }
                _cachedFolderSeparator = !string.IsNullOrEmpty(inbox?.Delimiter) ? inbox.Delimiter! : dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458712080);
            }
            catch
            {
                _cachedFolderSeparator = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458712080);
            }

            return _cachedFolderSeparator;
        }

        /// <summary>
        /// Computes a prefix for folder names and caches it in _cachedInboxPrefix. The prefix is
        /// non-empty only when the server lists exactly one folder, that folder matches the
        /// looked-up name, and it has at least one child. In that case the prefix is that name
        /// followed by its delimiter; in every other case, including a listing failure, it is
        /// empty.
        /// </summary>
        private string GetPersonalNamespacePrefix()
        {
            if (_cachedInboxPrefix != null)
            {
                return _cachedInboxPrefix;
            }
            try
            {
                ImapFolder? inbox = null;
                var folderCount = 0;
                foreach (ImapFolder folder in _session!.GetFolderList())
                {
                    ++folderCount;
                    if (folder.Name.Equals(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458690098), StringComparison.OrdinalIgnoreCase))
                    {
                        inbox = folder;
                    }
                }
                if (inbox != null && folderCount == 1)
                {
                    // Falls back to the cached hierarchy delimiter when the folder reports none.
                    var delimiter = !string.IsNullOrEmpty(inbox.Delimiter) ? inbox.Delimiter! : GetHierarchyDelimiter();
                    var hasSubFolders = false;
                    // Only the existence of a child matters, so the loop stops at the first entry.
                    foreach (ImapFolder subFolder in _session.GetFolderList(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458690098)))
                    {
                        hasSubFolders = true;
                        break;
                    }
                    _cachedInboxPrefix = hasSubFolders ? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458690098) + delimiter : string.Empty;
                }
                else
                {
                    _cachedInboxPrefix = string.Empty;
                }
            }
            catch
            {
                _cachedInboxPrefix = string.Empty;
            }
            return _cachedInboxPrefix;
        }

        /// <summary>
        /// Replace sets the message's flags to exactly the mapped set, so flags outside it are
        /// cleared. Example: passing Read alone leaves only Seen.
        /// </summary>
        public async Task SetMessageFlagsAsync(string folderPath, string messageUniqueId, EmailMessageFlags flags, CancellationToken ct = default)
        {
            await EnsureFolderSelectedAsync(folderPath).ConfigureAwait(false);
            await EnsureMessageExistsAsync(messageUniqueId).ConfigureAwait(false);
            var imapFlags = ToImapFlags(flags);
            await _session!.SetMessageFlagsAsync(messageUniqueId, ImapFlagAction.Replace, imapFlags).ConfigureAwait(false);
        }

        /// <summary>
        /// Add sets only the mapped flags and leaves any other flags on the message as they are;
        /// RemoveMessageFlagsAsync below does the same with Remove.
        /// </summary>
        public async Task AddMessageFlagsAsync(string folderPath, string messageUniqueId, EmailMessageFlags flagsToAdd, CancellationToken ct = default)
        {
            await EnsureFolderSelectedAsync(folderPath).ConfigureAwait(false);
            await EnsureMessageExistsAsync(messageUniqueId).ConfigureAwait(false);
            var imapFlags = ToImapFlags(flagsToAdd);
            await _session!.SetMessageFlagsAsync(messageUniqueId, ImapFlagAction.Add, imapFlags).ConfigureAwait(false);
        }

        public async Task RemoveMessageFlagsAsync(string folderPath, string messageUniqueId, EmailMessageFlags flagsToRemove, CancellationToken ct = default)
        {
            await EnsureFolderSelectedAsync(folderPath).ConfigureAwait(false);
            await EnsureMessageExistsAsync(messageUniqueId).ConfigureAwait(false);
            var imapFlags = ToImapFlags(flagsToRemove);
            await _session!.SetMessageFlagsAsync(messageUniqueId, ImapFlagAction.Remove, imapFlags).ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike the public flag methods, this selects no folder, so it acts on whatever folder
        /// the session already has selected. The add argument chooses between the Add and Remove
        /// actions.
        /// </summary>
        private async Task UpdateMessageFlagsAsync(string uniqueId, ImapMessageFlags flags, bool add)
        {
            await EnsureMessageExistsAsync(uniqueId).ConfigureAwait(false);
            if (add)
            {
                await _session!.SetMessageFlagsAsync(uniqueId, ImapFlagAction.Add, flags).ConfigureAwait(false);
            }
            else
            {
                await _session!.SetMessageFlagsAsync(uniqueId, ImapFlagAction.Remove, flags).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Maps four EmailMessageFlags bits to IMAP system flags (Read to Seen, Replied to
        /// Answered, Flagged and Deleted by name); any other bits are dropped. Example: Read |
        /// Flagged gives Seen | Flagged.
        /// </summary>
        private static ImapMessageFlags ToImapFlags(EmailMessageFlags flags)
        {
            var result = ImapMessageFlags.None;
            if ((flags & EmailMessageFlags.Read) == EmailMessageFlags.Read)
            {
                result |= ImapMessageFlags.Seen;
            }
            if ((flags & EmailMessageFlags.Flagged) == EmailMessageFlags.Flagged)
            {
                result |= ImapMessageFlags.Flagged;
            }
            if ((flags & EmailMessageFlags.Replied) == EmailMessageFlags.Replied)
            {
                result |= ImapMessageFlags.Answered;
            }
            if ((flags & EmailMessageFlags.Deleted) == EmailMessageFlags.Deleted)
            {
                result |= ImapMessageFlags.Deleted;
            }
            return result;
        }

        /// <summary>
        /// Matches messages whose header, named by a looked-up string, contains the given value and
        /// that arrived on or after the start of the previous UTC day. Example: at 10:00 UTC, the
        /// window starts at 00:00 UTC of the day before.
        /// </summary>
        private static ImapSearchParameter BuildRecentHeaderSearch(string headerValue)
        {
            return ImapSearchParameter.And(ImapSearchParameter.Header(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458720658), headerValue), ImapSearchParameter.Arrived(DateTime.UtcNow.Date.AddDays(-1d), DateTime.MaxValue));
        }

        /// <summary>
        /// Replaces a message by deleting the old one and appending the updated one.
        /// Preserves message flags (read/unread status).
        /// </summary>
        public async Task<string> ReplaceMessageAsync(string folderPath, string messageUniqueId, EmailMessage updatedMessage, CancellationToken ct = default)
        {
            await EnsureFolderSelectedAsync(folderPath).ConfigureAwait(false);
            await EnsureMessageExistsAsync(messageUniqueId).ConfigureAwait(false);
            // Only the fast fields are fetched, because just the current flags are needed before
            // the message is removed.
            var originalInfo = await _session!.GetMessageInfoAsync(messageUniqueId, ImapListFields.Fast).ConfigureAwait(false);
            var originalFlags = originalInfo.Flags;
            var mimeMessage = RebexMessageConverter.ToRebexMessage(updatedMessage);
            using var memoryStream = new MemoryStream();
            // Serializing before the delete means a conversion or save error leaves the original
            // message in place.
            mimeMessage.Save(memoryStream, MailFormat.Mime);
            // The stream is rewound so the store call reads the saved message from its start.
            memoryStream.Position = 0;
            await _session!.DeleteMessageAsync(messageUniqueId).ConfigureAwait(false);
            // The purge expunges every deleted-marked message in the selected folder before the
            // new copy is stored.
            await _session.PurgeAsync().ConfigureAwait(false);
            // The message is stored again with the original flags, so read, answered and flagged
            // state carry over, into the folder selected above under its server name. The server
            // assigns a new unique ID, and the caller must use the returned value from now on.
            var newUniqueId = await _session!.StoreMessageAsync(_session.Folder, memoryStream, originalFlags, null, DateTime.Now).ConfigureAwait(false);
            // A missing ID from the server gives an empty string rather than null.
            return newUniqueId ?? string.Empty;
        }

        /// <summary>
        /// Updates the subject of an existing message by fetching it, modifying it, and replacing it.
        /// </summary>
        public async Task<string> UpdateMessageSubjectAsync(string folderPath, string messageUniqueId, string newSubject, CancellationToken ct = default)
        {
            // A null result from GetFullMessageAsync is turned into an InvalidOperationException.
            var loadedMessage = await GetFullMessageAsync(folderPath, messageUniqueId, ct).ConfigureAwait(false);
            if (loadedMessage == null)
            {
                throw new InvalidOperationException(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458828038));
            }
            var message = loadedMessage;
            // When the subject is unchanged, the same message is still replaced, so the unique ID
            // changes anyway.
            // The fetched message is a fresh copy, so it is changed in place.
            var updatedMessage = message;
            updatedMessage.Subject = newSubject;
            return await ReplaceMessageAsync(folderPath, messageUniqueId, updatedMessage, ct).ConfigureAwait(false);
        }

        /// <summary>
        /// Replaces attachments of an existing message by fetching it, modifying attachments, and replacing it.
        /// </summary>
        public async Task<string> ReplaceAttachmentsAsync(string folderPath, string messageUniqueId, List<string> attachmentFileNamesToRemove, List<EmailAttachment>? attachmentsToAdd, CancellationToken ct = default)
        {
            var loadedMessage = await GetFullMessageAsync(folderPath, messageUniqueId, ct).ConfigureAwait(false);
            if (loadedMessage == null)
            {
                throw new InvalidOperationException(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458828038));
            }
            var message = loadedMessage;
            // Drops attachments whose file name is in the removal list, compared
            // case-insensitively; a null list keeps every attachment.
            var remainingAttachments = message.Attachments
                .Where(a => attachmentFileNamesToRemove == null || !attachmentFileNamesToRemove.Contains(a.FileName, StringComparer.OrdinalIgnoreCase))
                .ToList();
            // When nothing was removed and nothing is to be added, the server copy is left alone
            // and the input unique ID is returned, avoiding a delete and re-store. Example:
            // removing "a.pdf" from a message that lacks it, with no additions, returns the same
            // ID.
            if (remainingAttachments.Count == message.Attachments.Count && (attachmentsToAdd == null || attachmentsToAdd.Count == 0))
            {
                return messageUniqueId;
            }
            // The fetched message is a fresh copy, so it is changed in place.
            var updatedMessage = message;
            // Kept attachments come first in their original order, followed by the added ones.
            updatedMessage.Attachments = remainingAttachments.Concat(attachmentsToAdd ?? Enumerable.Empty<EmailAttachment>()).ToList();
            return await ReplaceMessageAsync(folderPath, messageUniqueId, updatedMessage, ct).ConfigureAwait(false);
        }

        /// <summary>
        /// Disposes the IMAP client and releases all resources.
        /// </summary>
        public void Dispose()
        {
            // Disconnect errors are logged rather than thrown, so the session is still disposed.
            // Setting _session to null makes a second Dispose call do nothing.
            if (_session != null)
            {
                try
                {
                    if (_session.State != ImapState.Disconnected)
                    {
                        _session.Disconnect();
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }

                _session.Dispose();
                _session = null;
            }
        }

        /// <summary>
        /// Converts SecurityMode to SslMode for Rebex.
        /// </summary>
        private static SslMode ToSslMode(SecurityMode securityMode)
        {
            // SSL maps to implicit TLS from connect and StartTLS to an explicit upgrade of a plain
            // connection; None and any unlisted value give no encryption.
            switch (securityMode)
            {
                case SecurityMode.SSL:
                    return SslMode.Implicit;
                case SecurityMode.StartTLS:
                    return SslMode.Explicit;
                case SecurityMode.None:
                default:
                    return SslMode.None;
            }
        }

        /// <summary>
        /// Converts ImapMessageFlags to EmailMessageFlags.
        /// </summary>
        private static EmailMessageFlags ToEmailFlags(ImapMessageInfo info)
        {
            // Reverses ToImapFlags over the same four flags; any other IMAP flags are ignored.
            EmailMessageFlags flags = EmailMessageFlags.None;
            if ((info.Flags & ImapMessageFlags.Seen) == ImapMessageFlags.Seen) flags |= EmailMessageFlags.Read;
            if ((info.Flags & ImapMessageFlags.Answered) == ImapMessageFlags.Answered) flags |= EmailMessageFlags.Replied;
            if ((info.Flags & ImapMessageFlags.Flagged) == ImapMessageFlags.Flagged) flags |= EmailMessageFlags.Flagged;
            if ((info.Flags & ImapMessageFlags.Deleted) == ImapMessageFlags.Deleted) flags |= EmailMessageFlags.Deleted;
            return flags;
        }

        /// <summary>
        /// Returns the last segment of a folder path.
        /// </summary>
        private static string GetFolderLeafName(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
                return string.Empty;

            // Splits on the last '/' or '.', whatever the server delimiter is. Example:
            // "Work/Clients.Old" gives "Old", a path with neither character is returned whole, and
            // a trailing separator gives an empty string.
            var lastDelimiterIndex = folderPath.LastIndexOfAny(['/', '.']);
            return lastDelimiterIndex < 0 ? folderPath : folderPath.Substring(lastDelimiterIndex + 1);
        }

        /// <summary>
        /// Aborts the IMAP connection, ignoring any error.
        /// </summary>
        private void AbortConnection()
        {
            try
            {
                // Errors are swallowed so this can run on a broken connection without raising a
                // second exception.
                _session!.Abort();
            }
            catch
            {
            }
        }

        private async Task EnsureMessageExistsAsync(string uniqueId)
        {
            // Looks the ID up in the currently selected folder, asking only for the unique ID
            // field, and throws InvalidOperationException when no info comes back.
            var info = await _session!.GetMessageInfoAsync(uniqueId, ImapListFields.UniqueId).ConfigureAwait(false);
            if (info == null)
            {
                throw new InvalidOperationException(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458828038));
            }
        }

        /// <summary>
        /// Discovers all folders on the IMAP server.
        /// </summary>
        /// <returns>List of all folders with their hierarchy.</returns>
        private List<EmailFolder> DiscoverFolders()
        {
            // Get the list of folders from the IMAP server
            var rebexFolders = _session!.GetFolderList(null, ImapFolderListMode.All, true);
            var rebexItems = new List<ImapFolderListEntry>();

            // Convert Rebex folders to our format
            foreach (ImapFolder rebexFolder in rebexFolders)
            {
                var delimiter = rebexFolder.Delimiter;

                // Each entry keeps the server's full name and that folder's own delimiter, which
                // can differ from the cached one.
                rebexItems.Add(new ImapFolderListEntry
                {
                    FullPath = rebexFolder.Name,
                    Delimiter = delimiter,
                    IsSelectable = rebexFolder.IsSelectable
                });
            }

            // Build returns the root EmailFolder nodes, with nested folders under SubFolders.
            var nodes = ImapFolderTreeBuilder.Build(rebexItems);
            // If the only root is INBOX and it has children, lift its children to the root level.
            if (nodes.Count == 1 && nodes[0].FullPath.Equals(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458690098), StringComparison.OrdinalIgnoreCase) && nodes[0].SubFolders.Count > 0)
            {
                // The children are copied before Clear empties the same list. The root then stays
                // as a leaf, its former children become its siblings, and their FullPath values
                // are kept. Example: roots [N] with children [A, B] become [N, A, B].
                var inboxNode = nodes[0];
                var children = new List<EmailFolder>(inboxNode.SubFolders);
                inboxNode.SubFolders.Clear();
                nodes.AddRange(children);
            }
            // SortFoldersRecursive runs after the lift, so it works on the final root list.
            SortFoldersRecursive(nodes);

            return nodes;
        }
    }
}
