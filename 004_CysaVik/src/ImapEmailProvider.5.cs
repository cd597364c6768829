/*
 * Private IMAP helpers for the provider: replacing a stored message with a rebuilt copy, changing
 * flags, disconnecting quietly and creating a folder path level by level. Replacing resolves the
 * folder, maps the message flags to IMAP flags, serializes the message into memory and stores it,
 * then deletes and purges the original. If the store returns no unique ID, a Message-ID search
 * recovers it. Folder creation splits the name, adds the personal namespace prefix outside INBOX
 * and subscribes each folder it finds or creates.
 */
using Rebex.Mail;
using Rebex.Mime.Headers;
using Rebex.Net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Threading.Tasks;

namespace CysaVik
{
    public partial class ImapEmailProvider : IEmailProvider, IDisposable
    {
        #region Private Methods

        /// <summary>
        /// Returns the stored copy's unique ID, or an empty string when it cannot be found.
        /// </summary>
        private async Task<string> ReplaceMessageAsync(string folderName, EmailMessage message, string uniqueId)
        {
            folderName = await ResolveFolderNameAsync(folderName, false);

            ImapMessageFlags flags = ImapMessageFlags.None;
            if ((message.Flags & EmailMessageFlags.Read) == EmailMessageFlags.Read)
                flags |= ImapMessageFlags.Seen;
            if ((message.Flags & EmailMessageFlags.Flagged) == EmailMessageFlags.Flagged)
                flags |= ImapMessageFlags.Flagged;
            if ((message.Flags & EmailMessageFlags.Replied) == EmailMessageFlags.Replied)
                flags |= ImapMessageFlags.Answered;

            MailMessage rebexMessage = RebexMessageConverter.ToRebexMessage(message);
            // Dates on or before 1990-01-01 UTC, such as a default DateTime.MinValue, are replaced
            // by the current UTC time, and the same value becomes both the Date header and the
            // stored received date.
            MailDateTime receivedDate = new(
                message.ReceivedDate > new DateTime(1990, 1, 1, 0, 0, 0, DateTimeKind.Utc) ? message.ReceivedDate : DateTime.UtcNow,
                TimeSpan.Zero);
            rebexMessage.Date = receivedDate;

            string newUniqueId;
            using (MemoryStream stream = new())
            {
                rebexMessage.Save(stream);
                // The stream is rewound so the store reads the saved message from its start rather
                // than from its end.
                stream.Position = 0;

                newUniqueId = await _rebexClient.StoreRawMessageAsync(folderName, stream, flags, receivedDate);
            }

            // The original is deleted only after the store call returned, so a throwing store
            // leaves it in place.
            await _rebexClient.DeleteMessageAsync(uniqueId);
            await PurgeDeletedMessageAsync(uniqueId);

            // The fallback accepts exactly one match; zero or several matches leave the ID empty
            // instead of picking a possibly wrong copy.
            if (string.IsNullOrEmpty(newUniqueId))
            {
                string? messageId = rebexMessage.MessageId?.Id;
                if (!string.IsNullOrEmpty(messageId))
                {
                    try
                    {
                        ImapMessageCollection found = await _rebexClient.SearchAsync(
                            ImapListFields.UniqueId,
                            new[] { CreateMessageIdSearchParameter(messageId) });

                        if (found != null && found.Count == 1)
                            newUniqueId = found[0].UniqueId.ToString();
                    }
                    catch (Exception ex)
                    {
                        // Search errors are logged and swallowed, so the replace still completes
                        // with an empty ID.
                        ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    }
                }
            }

            return newUniqueId ?? string.Empty;
        }


        private async Task UpdateMessageFlagsAsync(string uniqueId, bool add, ImapMessageFlags flags)
        {
            // Only the given flags change; add selects Add, otherwise Remove.
            await _rebexClient.SetMessageFlagsAsync(uniqueId, add ? ImapFlagAction.Add : ImapFlagAction.Remove, flags);
        }


        // Verbindung nur dann wirklich trennen, wenn sie tatsächlich noch offen ist.
        private async Task DisconnectIfConnectedAsync()
        {
            try
            {
                if (_rebexClient == null)
                    return;

                // Falls dein ImapClient wirklich ein State-Property hat:
                if (_rebexClient.State == ImapState.Disconnected)
                    return;
                // Falls im Konstruktor möglicherweise bereits verbunden wurde,
                // fangen wir auch "schon offline" ohne harten Fehler ab.
                await _rebexClient.DisconnectAsync();
            }
            catch (Exception ex)
            {
                // nur loggen, nicht nach oben werfen
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }
        private async Task EnsureFolderExistsAsync(string folderName)
        {
            if (string.IsNullOrEmpty(folderName))
                return;

            string separator = GetHierarchyDelimiter();

            // An empty delimiter falls back to '.'.
            char normalizedSeparator = separator.Length >= 1 ? separator[0] : '.';
            // With delimiter '.', "Archive/Old" splits into ["Archive", "Old"]; Distinct drops '/'
            // when it is the delimiter.
            var separators = new[] { normalizedSeparator, '/', '\\' }.Distinct().ToArray();

            var parts = folderName
                .Split(separators, StringSplitOptions.RemoveEmptyEntries)
                .ToArray();

            if (parts.Length == 0)
                return;

            // Falls der Server Inbox liefert, statt INBOX
            if (parts[0].Equals("INBOX", StringComparison.OrdinalIgnoreCase))
                parts[0] = "INBOX";

            // Präfix berücksichtigen, wenn nötig
            string prefix = GetPersonalNamespacePrefix();
            // With prefix "INBOX." the parts ["Archive", "Old"] become ["INBOX", "Archive",
            // "Old"], joined as "INBOX.Archive.Old".
            if (prefix.Length > 0 &&
                !parts[0].Equals("INBOX", StringComparison.OrdinalIgnoreCase))
            {
                var prefixParts = prefix.Split(normalizedSeparator, StringSplitOptions.RemoveEmptyEntries);
                parts = prefixParts.Concat(parts).ToArray();
            }

            string current = string.Join(separator, parts);
            if (await _rebexClient.FolderExistsAsync(current))
            {
                await SubscribeFolderAsync(current);
                return;
            }

            // The name returned by FindExistingFolderName is subscribed as it stands.
            string? existingFolder = FindExistingFolderName(current);
            if (existingFolder != null)
            {
                await SubscribeFolderAsync(existingFolder);
                return;
            }

            string path = string.Empty;
            for (int i = 0; i < parts.Length; i++)
            {
                // Each pass extends the path by one level, such as "INBOX", then "INBOX.Archive".
                path = i == 0 ? parts[0] : path + separator + parts[i];

                // Levels that already exist are skipped without being subscribed.
                if (await _rebexClient.FolderExistsAsync(path))
                    continue;

                string? existingPart = FindExistingFolderName(path);
                if (existingPart != null)
                {
                    // The found name replaces the path, so deeper levels are built on it.
                    path = existingPart;
                    continue;
                }

                // Only errors whose message looks like an already-exists error are ignored; others
                // propagate, and after an ignored one the folder is still subscribed.
                try
                {
                    await _rebexClient.CreateFolderAsync(path);
                }
                catch (Exception ex) when (LooksLikeFolderAlreadyExistsError(ex.Message))
                {
                }

                await SubscribeFolderAsync(path);
            }
        }
        #endregion
    }
}
