/*
 * Lists a folder's messages with optional unread, date-range and count filters, and rewrites a
 * stored message's subject. FetchMessageListAsync runs its work through ExecuteWithReconnectAsync,
 * passing a delegate that calls ConnectAsync with _settings. It selects the folder, builds IMAP
 * search criteria, fetches envelope and structure data through PulseHeartbeatWhileAsync, and maps
 * each result to an EmailMessageInfo. UpdateMessageSubjectAsync loads the full message, changes
 * its subject and hands it to ReplaceMessageAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Rebex.Net;

namespace CysaVik;

/// <summary>
/// IMAP email provider
/// </summary>
public partial class ImapEmailProvider : IEmailProvider, IDisposable
{
    /// <summary>
    /// Fetch message list from the given folder
    /// </summary>
    public Task<List<EmailMessageInfo>> FetchMessageListAsync(string folderName, EmailFetchOptions options = null)
    {
        return ExecuteWithReconnectAsync(async () =>
        {
            // The folder is selected first because both search and listing act on the currently
            // selected folder.
            await SelectFolderAsync(folderName, false);
            var messages = new List<EmailMessageInfo>();
            List<ImapSearchParameter> searchParams = new List<ImapSearchParameter>();
            if (options?.UnreadOnly ?? false)
            {
                // Unread means the message lacks the Seen flag.
                searchParams.Add(ImapSearchParameter.HasFlagsNoneOf(ImapMessageFlags.Seen));
            }

            if (options?.SinceDate != null || options?.BeforeDate != null)
            {
                // A missing bound widens to MinValue or MaxValue, so a one-sided range still forms
                // a single Arrived criterion. For example, SinceDate alone searches from that date
                // up to MaxValue.
                DateTime since = options.SinceDate ?? DateTime.MinValue;
                DateTime before = options.BeforeDate ?? DateTime.MaxValue;
                searchParams.Add(ImapSearchParameter.Arrived(since, before));
            }

            ImapMessageCollection allMessages;
            if (searchParams.Count > 0)
            {
                // A single criterion is used as is. Two criteria are joined with And, so a message
                // must be unread and within the date range.
                ImapSearchParameter searchParam = searchParams.Count == 1 ? searchParams[0] : ImapSearchParameter.And(searchParams.ToArray());
                allMessages = await EmailResponseInterruption.PulseHeartbeatWhileAsync<ImapMessageCollection>(
                    () => _client.SearchAsync(ImapListFields.Envelope | ImapListFields.MessageStructure, searchParam),
                    5000);
            }
            else
            {
                // Without filters, the full list asks for the envelope and message structure, as
                // the search branch does. HasAttachments is taken from
                // msgInfo.HasAttachment in both cases.
                allMessages = await EmailResponseInterruption.PulseHeartbeatWhileAsync<ImapMessageCollection>(
                    () => _client.GetMessageListAsync(ImapListFields.Envelope | ImapListFields.MessageStructure, null),
                    5000);
            }

            // Apply MaxMessages limit
            int skipLimit = 0;
            // Keeps the last MaxMessages entries in collection order. With 120 messages and
            // MaxMessages 50, skipLimit is 70, so the first 70 are passed over. A null or
            // non-positive MaxMessages applies no limit.
            if (options?.MaxMessages > 0 && allMessages.Count > options.MaxMessages.Value)
            {
                skipLimit = allMessages.Count - options.MaxMessages.Value;
            }

            foreach (var msgInfo in allMessages)
            {
                // Skip messages based on MaxMessages limit
                if (skipLimit > 0)
                {
                    skipLimit--;
                    continue;
                }

                // Missing header values become empty strings or DateTime.MinValue, never null.
                // Importance is always Normal here.
                var info = new EmailMessageInfo
                {
                    UniqueId = msgInfo.UniqueId,
                    MessageId = msgInfo.MessageId?.Id ?? string.Empty,
                    Subject = msgInfo.Subject ?? string.Empty,
                    ReceivedDate = msgInfo.ReceivedDate?.UniversalTime ?? DateTime.MinValue,
                    SentDate = msgInfo.Date?.UniversalTime ?? DateTime.MinValue,
                    HasAttachments = msgInfo.HasAttachment,
                    Importance = EmailImportance.Normal,
                    Flags = ConvertImapFlags(msgInfo),
                    Size = msgInfo.Length
                };
                // Populate sender if available
                if (msgInfo.From.Count > 0)
                {
                    // Only the first From address becomes the sender.
                    Rebex.Mime.Headers.MailAddress sender = msgInfo.From[0];
                    info.Sender = new EmailAddress(sender.DisplayName ?? string.Empty, sender.Address ?? string.Empty);
                }

                messages.Add(info);
            }

            return messages;
        }, async cancellationToken => await ConnectAsync(_settings, cancellationToken));
    }

    /// <summary>
    /// Replace the subject of a stored message.
    /// </summary>
    public async Task<string> UpdateMessageSubjectAsync(string folderName, string messageUid, string newSubject, CancellationToken cancellationToken = default)
    {
        var message = await GetFullMessageAsync(folderName, messageUid, cancellationToken);
        if (message == null)
        {
            // When no message is found, nothing is changed and the original identifier is
            // returned.
            return messageUid;
        }

        // A null subject is stored as an empty string.
        message.Subject = newSubject ?? string.Empty;
        return await ReplaceMessageAsync(folderName, messageUid, message, cancellationToken);
    }
}
