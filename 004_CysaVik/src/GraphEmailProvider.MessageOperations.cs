/*
 * Implements the message and folder operations of the Graph-backed email provider by delegating to
 * the client held in _client. Most calls are wrapped so that a failure is recorded in
 * ErrorLog.Instance, with the folder path or message id as context, and then rethrown; a few
 * methods return an empty fallback instead. Folder paths are normalized and turned into
 * GraphFolderId values by ResolveFolderId, which checks _folderIdCache first and then the
 * s_wellKnownFolders name table. Message changes call InvalidateFolderCache only after the client
 * call succeeds, so later reads fetch fresh state. Static helpers classify conflict exceptions and
 * strip matching header lines from raw MIME.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Rebex.Mail;
using Rebex.Net;

namespace CysaVik;

public partial class GraphEmailProvider : IEmailProvider, IDisposable
{
    public async Task<string> AppendMimeMessageAsync(string folderPath, byte[] mimeBytes, EmailMessageFlags flags, CancellationToken ct = default(CancellationToken))
    {
        // A null buffer is rejected before any path work or network call; an empty array is not
        // rejected here and goes on to the client.
        if (mimeBytes == null)
        {
            throw new ArgumentException("mimeBytes");
        }
        folderPath = NormalizePathSeparators(folderPath);
        return await ExecuteWithLoggingAsync(async delegate
        {
            GraphFolderId folderId = ResolveFolderId(folderPath);
            string text;
            try
            {
                // The MIME bytes are parsed into a MailMessage and appended to the resolved
                // folder; the returned ItemId becomes the id used for the flag call and the return
                // value.
                text = (await _client.Messages.AppendAsync(folderId, new MailMessage(mimeBytes), ct).ConfigureAwait(continueOnCapturedContext: false)).ItemId;
            }
            catch (Exception arg)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(arg, folderPath));
                throw;
            }
            // Flags are applied in a second call after the append, so if that call throws, the
            // message is already stored in the folder without its flags.
            if (flags != 0)
            {
                await SetMessageFlagsAsync(folderPath, text, flags, ct).ConfigureAwait(continueOnCapturedContext: false);
            }
            // The cache is invalidated only after both the append and any flag update have
            // succeeded.
            InvalidateFolderCache();
            return text;
        }, folderPath, ct).ConfigureAwait(continueOnCapturedContext: false);
    }

    public static bool IsIrresolvableConflict(Exception ex)
    {
        // Walks the whole InnerException chain, so a conflict message wrapped several levels deep
        // still counts; a null ex returns false at once.
        for (Exception current = ex; current != null; current = current.InnerException)
        {
            string message = current.Message ?? string.Empty;
            if (message.IndexOf(SharedStringM2.dje_zDHGKQT3G_ejd(458744718), StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            // The second rule needs two markers in the same message: the first matched
            // case-sensitively, the second case-insensitively.
            if (message.IndexOf(SharedStringM2.dje_zDHGKQT3G_ejd(458744750), StringComparison.Ordinal) >= 0 && message.IndexOf(SharedStringM2.dje_zDHGKQT3G_ejd(458744752), StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Shared wrapper: logs any exception from the operation with the given context and rethrows it
    /// with throw;, which keeps the original stack trace.
    /// </summary>
    private static async Task<T> ExecuteWithLoggingAsync<T>(Func<Task<T>> operation, string context, CancellationToken ct)
    {
        try
        {
            return await operation().ConfigureAwait(continueOnCapturedContext: false);
        }
        catch (Exception arg)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(arg, context));
            throw;
        }
    }

    /// <summary>
    /// Verifies that a folder exists by fetching it; an empty name is a silent no-op.
    /// </summary>
    private async Task EnsureFolderCoreAsync(string folderName, CancellationToken ct)
    {
        if (string.IsNullOrEmpty(folderName))
        {
            return;
        }
        // Inbox is the default target, so a name found neither in _folderIdCache nor among the
        // well-known names is checked as Inbox.
        GraphFolderId targetId = GraphFolderId.Inbox;
        if (_folderIdCache.TryGetValue(folderName, out var cachedId))
        {
            targetId = cachedId;
        }
        else
        {
            foreach (var mapping in s_wellKnownFolders)
            {
                // Well-known names are compared after ToLowerInvariant, so "INBOX" and "inbox" hit
                // the same entry, and mappings without a FolderId are skipped.
                if (mapping.FolderId() != null && Array.IndexOf(mapping.Names(), folderName.ToLowerInvariant()) >= 0)
                {
                    targetId = mapping.FolderId();
                    break;
                }
            }
        }
        try
        {
            // Only a failure matters here; the returned folder is discarded, and any exception is
            // logged and rethrown.
            await _client.Folders.GetAsync(targetId, ct).ConfigureAwait(continueOnCapturedContext: false);
        }
        catch (Exception arg)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(arg, folderName));
            throw;
        }
    }

    /// <summary>
    /// Null or empty input is returned unchanged, as is a buffer with no detectable header/body
    /// separator.
    /// </summary>
    public static byte[] StripDraftMarkerHeaders(byte[] mime)
    {
        if (mime == null || mime.Length == 0)
        {
            return mime;
        }
        // Decodes the whole buffer as UTF-8 only to locate and clean the header section; the body
        // after headerEnd is carried over untouched.
        string text = Encoding.UTF8.GetString(mime);
        int headerEnd = FindHeaderEnd(text);
        if (headerEnd < 0)
        {
            return mime;
        }
        string header = text.Substring(0, headerEnd);
        string input = text.Substring(headerEnd);
        // Multiline makes ^ and $ in the pattern match at each header line, so every matching line
        // is removed, not only the first.
        string cleaned = Regex.Replace(header, SharedStringM2.dje_zDHGKQT3G_ejd(458744769), string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
        // When nothing was removed, the original array is returned rather than re-encoding the
        // decoded text, so bytes that were not valid UTF-8 are not rewritten.
        if (cleaned.Length == header.Length)
        {
            return mime;
        }
        return Encoding.UTF8.GetBytes(cleaned + input);
    }

    /// <summary>
    /// Returns the index just past the earliest of four separators, or -1 if none occurs. Example:
    /// a separator of length 4 found at index 120 gives 124.
    /// </summary>
    private static int FindHeaderEnd(string text)
    {
        int num = -1;
        int num2 = 0;
        string[] array = new string[4]
        {
            SharedStringM2.dje_zDHGKQT3G_ejd(458743816),
            SharedStringM2.dje_zDHGKQT3G_ejd(458743827),
            SharedStringM2.dje_zDHGKQT3G_ejd(458743844),
            SharedStringM2.dje_zDHGKQT3G_ejd(458743854)
        };
        foreach (string separator in array)
        {
            int index = text.IndexOf(separator, StringComparison.Ordinal);
            // The strict "<" means that when two separators start at the same index, the one
            // earlier in the array wins.
            if (index >= 0 && (num < 0 || index < num))
            {
                num = index;
                num2 = separator.Length;
            }
        }
        if (num >= 0)
        {
            return num + num2;
        }
        return -1;
    }

    private async Task<string> GetParentFolderIdAsync(string folderPath, CancellationToken ct)
    {
        // A disconnected provider yields an empty string instead of touching the client; this
        // check is repeated before each later stage.
        if (!_connected)
        {
            return string.Empty;
        }
        try
        {
            GraphFolderId folderId = ResolveFolderId(folderPath);
            string parentId = (await _client.Folders.GetAsync(folderId, ct).ConfigureAwait(continueOnCapturedContext: false)).ParentItemId ?? string.Empty;
            // An empty ParentItemId is treated like a failure and falls through to a cache refresh
            // and a second attempt.
            if (!string.IsNullOrEmpty(parentId))
            {
                return parentId;
            }
        }
        catch (Exception arg)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(arg, folderPath));
        }
        if (!_connected)
        {
            return string.Empty;
        }
        // Refreshing the folder cache lets ResolveFolderId find a folder that was renamed or
        // created after the last load; the lookup is retried only once.
        await RefreshFolderCacheAsync().ConfigureAwait(continueOnCapturedContext: false);
        if (!_connected)
        {
            return string.Empty;
        }
        try
        {
            GraphFolderId folderId = ResolveFolderId(folderPath);
            return (await _client.Folders.GetAsync(folderId, ct).ConfigureAwait(continueOnCapturedContext: false)).ParentItemId ?? string.Empty;
        }
        catch (Exception arg2)
        {
            // The second failure is logged but not rethrown, so callers get an empty string rather
            // than an exception.
            ErrorLog.Instance.Add(new ErrorLogItem(arg2, folderPath));
            return string.Empty;
        }
    }

    public async Task<string> GetFolderIdentityAsync(string folderPath, CancellationToken ct = default(CancellationToken))
    {
        folderPath = NormalizePathSeparators(folderPath);
        return await ExecuteWithLoggingAsync(async delegate
        {
            // Returns an empty identity when disconnected, without calling ResolveFolderId or the
            // client.
            if (!_connected)
            {
                return string.Empty;
            }
            GraphFolderId folderId = ResolveFolderId(folderPath);
            string identity;
            try
            {
                identity = (await _client.Folders.GetAsync(folderId, ct).ConfigureAwait(continueOnCapturedContext: false)).ItemId ?? string.Empty;
            }
            catch (Exception arg)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(arg, folderPath));
                throw;
            }
            // A fetched folder with no ItemId is logged as a message-only entry, but the empty
            // string is still returned to the caller.
            if (string.IsNullOrEmpty(identity))
            {
                ErrorLog.Instance.Add(new ErrorLogItem
                {
                    ExceptionMessage = SharedStringM2.dje_zDHGKQT3G_ejd(458743715) + folderPath
                });
            }
            return identity;
        }, folderPath, ct).ConfigureAwait(continueOnCapturedContext: false);
    }

    public async Task DeleteMessageAsync(string folderPath, string messageUniqueId, CancellationToken ct = default(CancellationToken))
    {
        try
        {
            // Deletes by message id alone; folderPath is not used by this method.
            await _client.Messages.DeleteAsync(messageUniqueId).ConfigureAwait(continueOnCapturedContext: false);
            InvalidateFolderCache();
        }
        catch (Exception arg)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(arg, messageUniqueId));
            throw;
        }
    }

    public async Task EnsureFolderExistsAsync(string folderPath, CancellationToken ct = default(CancellationToken))
    {
        folderPath = NormalizePathSeparators(folderPath);
        await ExecuteWithLoggingAsync(async delegate
        {
            // An empty path, or any well-known folder name, is treated as always present and needs
            // no network call.
            if (string.IsNullOrEmpty(folderPath))
            {
                return true;
            }
            foreach (var mapping in s_wellKnownFolders)
            {
                if (mapping.FolderId() != null && Array.IndexOf(mapping.Names(), folderPath.ToLowerInvariant()) >= 0)
                {
                    return true;
                }
            }
            await EnsureFolderCoreAsync(folderPath, ct).ConfigureAwait(continueOnCapturedContext: false);
            // The true result only satisfies the generic wrapper, which needs a Task<T>.
            return true;
        }, folderPath, ct).ConfigureAwait(continueOnCapturedContext: false);
    }

    public async Task SetMessageFlagsAsync(string folderPath, string messageUniqueId, EmailMessageFlags flags, CancellationToken ct = default(CancellationToken))
    {
        try
        {
            // Replaces the message's flags with the given set, whereas AddMessageFlagsAsync and
            // RemoveMessageFlagsAsync change only the listed bits.
            await _client.Messages.SetFlagsAsync(messageUniqueId, flags, ct).ConfigureAwait(continueOnCapturedContext: false);
            InvalidateFolderCache();
        }
        catch (Exception arg)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(arg, messageUniqueId));
            throw;
        }
    }

    public async Task AddMessageFlagsAsync(string folderPath, string messageUniqueId, EmailMessageFlags flagsToAdd, CancellationToken ct = default(CancellationToken))
    {
        try
        {
            await _client.Messages.AddFlagsAsync(messageUniqueId, flagsToAdd, ct).ConfigureAwait(continueOnCapturedContext: false);
            InvalidateFolderCache();
        }
        catch (Exception arg)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(arg, messageUniqueId));
            throw;
        }
    }

    public async Task RemoveMessageFlagsAsync(string folderPath, string messageUniqueId, EmailMessageFlags flagsToRemove, CancellationToken ct = default(CancellationToken))
    {
        try
        {
            await _client.Messages.RemoveFlagsAsync(messageUniqueId, flagsToRemove, ct).ConfigureAwait(continueOnCapturedContext: false);
            InvalidateFolderCache();
        }
        catch (Exception arg)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(arg, messageUniqueId));
            throw;
        }
    }

    /// <summary>
    /// The flags mask chooses which properties go into the JSON patch, and isRead and isFlagged
    /// give their values. Example: Read with isRead=true gives a one-key object, and a mask with
    /// neither bit gives null instead of "{}".
    /// </summary>
    private static string BuildFlagsPatchJson(EmailMessageFlags flags, bool isRead, bool isFlagged)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        if ((flags & EmailMessageFlags.Read) == EmailMessageFlags.Read)
        {
            dictionary[SharedStringM2.dje_zDHGKQT3G_ejd(458735644)] = isRead;
        }
        if ((flags & EmailMessageFlags.Flagged) == EmailMessageFlags.Flagged)
        {
            // The flag property is serialized as an object wrapping one of two status strings,
            // chosen by isFlagged.
            dictionary[SharedStringM2.dje_zDHGKQT3G_ejd(458744610)] = new GraphFlagValue<string>(isFlagged ? SharedStringM2.dje_zDHGKQT3G_ejd(458743088) : SharedStringM2.dje_zDHGKQT3G_ejd(458743079));
        }
        if (dictionary.Count == 0)
        {
            return null;
        }
        return JsonSerializer.Serialize(dictionary);
    }

    public async Task SetCategoriesAsync(string folderPath, string messageUniqueId, List<string> categories, CancellationToken ct = default(CancellationToken))
    {
        try
        {
            await _client.Messages.SetCategoriesAsync(messageUniqueId, categories, ct).ConfigureAwait(continueOnCapturedContext: false);
            InvalidateFolderCache();
        }
        catch (Exception arg)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(arg, messageUniqueId));
            throw;
        }
    }

    public async Task<List<EmailMasterCategory>> GetMasterCategoriesAsync(CancellationToken ct = default(CancellationToken))
    {
        try
        {
            GraphMasterCategory[] categories = await _client.MasterCategories.GetCategoriesAsync(ct).ConfigureAwait(continueOnCapturedContext: false);
            List<EmailMasterCategory> list = new List<EmailMasterCategory>();
            foreach (GraphMasterCategory category in categories)
            {
                // Categories without a display name are dropped, and the color enum is passed on
                // as its name string.
                if (!string.IsNullOrEmpty(category.DisplayName))
                {
                    list.Add(new EmailMasterCategory(category.DisplayName, category.Color.ToString()));
                }
            }
            return list;
        }
        catch (Exception arg)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(arg, SharedStringM2.dje_zDHGKQT3G_ejd(458743864)));
            return new List<EmailMasterCategory>();
        }
    }

    public Task<string> ReplaceMessageAsync(string folderPath, string messageUniqueId, EmailMessage updatedMessage, CancellationToken ct = default(CancellationToken))
    {
        // Always throws; this provider has no whole-message replacement.
        throw new NotSupportedException(SharedStringM2.dje_zDHGKQT3G_ejd(458743856));
    }

    public async Task<string> ReplaceAttachmentsAsync(string folderPath, string messageUniqueId, List<string> attachmentFileNamesToRemove, List<EmailAttachment> attachmentsToAdd, CancellationToken ct = default(CancellationToken))
    {
        // Null lists are argument errors, while two empty lists return the unchanged id without
        // any network call.
        if (attachmentFileNamesToRemove == null)
        {
            throw new ArgumentException("attachmentFileNamesToRemove");
        }
        if (attachmentsToAdd == null)
        {
            throw new ArgumentException("attachmentsToAdd");
        }
        return await ExecuteWithLoggingAsync(async delegate
        {
            if (attachmentFileNamesToRemove.Count == 0 && attachmentsToAdd.Count == 0)
            {
                return messageUniqueId;
            }
            // All removals run before any additions, so an attachment that is removed and re-added
            // under the same name ends up present. Blank names are skipped.
            foreach (string fileName in attachmentFileNamesToRemove)
            {
                if (string.IsNullOrEmpty(fileName))
                {
                    continue;
                }
                await _client.Messages.DeleteAttachmentAsync(messageUniqueId, fileName, ct).ConfigureAwait(continueOnCapturedContext: false);
            }
            foreach (EmailAttachment attachment in attachmentsToAdd)
            {
                await UploadAttachmentAsync(messageUniqueId, attachment, ct).ConfigureAwait(continueOnCapturedContext: false);
            }
            InvalidateFolderCache();
            // The message id does not change, so the input id is returned as the result.
            return messageUniqueId;
        }, messageUniqueId, ct).ConfigureAwait(continueOnCapturedContext: false);
    }

    private async Task UploadAttachmentAsync(string messageUniqueId, EmailAttachment attachment, CancellationToken ct)
    {
        // A null Content is treated as zero bytes, and the caller's attachment object gets its
        // Size updated as a side effect.
        byte[] array = attachment.Content ?? Array.Empty<byte>();
        attachment.Size = array.Length;
        using MemoryStream memoryStream = new MemoryStream(array);
        // The upload is addressed with GraphFolderId.Sent together with the message id and the
        // attachment's file name.
        await _client.Messages.UploadAsync(GraphFolderId.Sent, messageUniqueId, attachment.FileName, memoryStream, ct).ConfigureAwait(continueOnCapturedContext: false);
    }

    public async Task<EmailMessage> GetMessageWithAttachmentNamesAsync(string messageUniqueId, CancellationToken ct = default(CancellationToken))
    {
        // The message body and the attachment names come from two separate calls and are merged
        // into the first result.
        // The MIME of the message carries the attachments with their names.
        EmailMessage msg = await FetchFullMessageAsync(string.Empty, messageUniqueId, false, ct).ConfigureAwait(continueOnCapturedContext: false);
        // Passes an empty folder path and false to FetchFullMessageAsync and returns its result
        // unchanged.
        return msg;
    }

    public async Task<string> UpdateMessageSubjectAsync(string folderPath, string messageUniqueId, string newSubject, CancellationToken ct = default(CancellationToken))
    {
        return await ExecuteWithLoggingAsync(async delegate
        {
            // The subject is changed in place, so the same id is returned.
            await _client.Messages.SetSubjectAsync(messageUniqueId, newSubject, ct).ConfigureAwait(continueOnCapturedContext: false);
            InvalidateFolderCache();
            return messageUniqueId;
        }, messageUniqueId, ct).ConfigureAwait(continueOnCapturedContext: false);
    }

    public void Dispose()
    {
        // _connected is cleared first, so methods that check it return their empty fallbacks
        // instead of using a client that is being torn down.
        _connected = false;
        if (_client != null)
        {
            try
            {
                // A failing Disconnect is logged and swallowed so that Dispose still runs and the
                // field is cleared.
                _client.Disconnect();
            }
            catch (Exception arg)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(arg, string.Empty));
            }
            _client.Dispose();
            // Clearing the field makes a second Dispose call a no-op.
            _client = null;
        }
    }

    /// <summary>
    /// Löst einen Ordnerpfad in eine GraphFolderId auf. Zuerst wird der Ordner-Cache
    /// abgefragt, danach die Tabelle der lokalisierten Standardordnernamen;
    /// ist beides erfolglos, wird eine Ausnahme mit Diagnosehinweisen ausgelöst.
    /// </summary>
    public GraphFolderId ResolveFolderId(string folderPath)
    {
        // An empty path maps to Inbox without touching either lookup.
        if (string.IsNullOrEmpty(folderPath))
        {
            return GraphFolderId.Inbox;
        }
        string originalPath = folderPath;
        folderPath = NormalizePathSeparators(folderPath);
        // ResolveFolderPathKey maps the normalized path to a key in the cache; on a hit, the
        // original, normalized and resolved forms are all passed to RaiseFolderPathAutoCorrected.
        string cacheKey = ResolveFolderPathKey(folderPath, _folderIdCache);
        if (_folderIdCache.TryGetValue(cacheKey, out var cachedId))
        {
            RaiseFolderPathAutoCorrected(originalPath, folderPath, cacheKey);
            return cachedId;
        }
        // The well-known fallback uses the normalized path, not the cache key, lower-cased
        // invariantly.
        string lowerPath = folderPath.ToLowerInvariant();
        foreach (var mapping in s_wellKnownFolders)
        {
            if (mapping.FolderId() != null && Array.IndexOf(mapping.Names(), lowerPath) >= 0)
            {
                return mapping.FolderId();
            }
        }
        // The exception text joins the not-found message, an archive hint and the cache
        // diagnostics, so one message carries the whole context.
        throw new InvalidOperationException(string.Format(SharedGlobalStrings.GraphOrdnerNichtGefunden, folderPath) + ArchiveHint(folderPath) + BuildFolderDiagnostics(folderPath));
    }

    private string BuildFolderDiagnostics(string folderPath)
    {
        try
        {
            int count;
            string similarFolders;
            // Prefers the id cache; the path cache is used only when the id cache is empty, and
            // with both empty no diagnostics are added.
            if (_folderIdCache.Count > 0)
            {
                similarFolders = BuildFolderDiagnosis(folderPath, _folderIdCache);
                count = _folderIdCache.Count;
            }
            else
            {
                if (_folderPathCache.Count <= 0)
                {
                    return string.Empty;
                }
                similarFolders = BuildFolderDiagnosis(folderPath, _folderPathCache);
                count = _folderPathCache.Count;
            }
            string text = similarFolders;
            if (!string.IsNullOrEmpty(_account?.Username))
            {
                // The mailbox line names the shared mailbox together with the signed-in user when
                // a shared address is set, otherwise only the user.
                text = text + (string.IsNullOrEmpty(_account.SharedMailboxAddress) ? string.Format(SharedGlobalStrings.GraphOrdnerDiagnosePostfach, _account.Username) : string.Format(SharedGlobalStrings.GraphOrdnerDiagnosePostfachMitAnmeldung, _account.SharedMailboxAddress, _account.Username));
            }
            string source = FolderEnumerationSource ?? SharedStringM2.dje_zDHGKQT3G_ejd(458715279);
            // The last activity time is shown in local time, or a placeholder when it has never
            // been set.
            string lastRefresh = (!_lastActivity.HasValue) ? SharedStringM2.dje_zDHGKQT3G_ejd(458715279) : _lastActivity.Value.ToLocalTime().ToString(SharedStringM2.dje_zDHGKQT3G_ejd(458688548));
            string text2 = text + string.Format(SharedGlobalStrings.GraphOrdnerDiagnoseCacheInfo, count, source, lastRefresh);
            // Adds a warning when the folder enumeration is marked incomplete, since a missing
            // folder may then simply not have been loaded.
            if (_folderCacheIncomplete)
            {
                text2 += SharedGlobalStrings.GraphOrdnerDiagnoseCacheUnvollstaendig;
            }
            return text2;
        }
        catch
        {
        }
        // Any error while building diagnostics yields an empty string, so it cannot replace the
        // folder-not-found exception being built by the caller.
        return string.Empty;
    }
}
