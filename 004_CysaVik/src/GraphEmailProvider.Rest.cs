using Rebex.Mail;
using Rebex.Net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik
{
    /// <summary>
    /// The REST helpers of the Graph provider that no part declared: sending a request with retry,
    /// the folder listings, fetching, finding, moving and copying single messages, and the
    /// well-known folder table.
    /// </summary>
    public partial class GraphEmailProvider
    {
        private const string GraphBaseUrl = "https://graph.microsoft.com/v1.0";

        /// <summary>
        /// Graph's well-known folders with the names (lower case) under which users know them.
        /// </summary>
        private static readonly GraphWellKnownFolder[] s_wellKnownFolders =
        {
            new GraphWellKnownFolder(GraphFolderId.Inbox, "Inbox", "inbox", "posteingang"),
            new GraphWellKnownFolder(GraphFolderId.SentItems, "Sent Items", "sent items", "sentitems", "gesendete elemente", "gesendet"),
            new GraphWellKnownFolder(GraphFolderId.Drafts, "Drafts", "drafts", "entwürfe", "entwurfe"),
            new GraphWellKnownFolder(GraphFolderId.DeletedItems, "Deleted Items", "deleted items", "deleteditems", "gelöschte elemente"),
            new GraphWellKnownFolder(GraphFolderId.JunkEmail, "Junk Email", "junk email", "junkemail", "junk-e-mail"),
            new GraphWellKnownFolder(GraphFolderId.Archive, "Archive", "archive", "archiv"),
            new GraphWellKnownFolder(GraphFolderId.Outbox, "Outbox", "outbox", "postausgang")
        };

        private string GetAccessToken()
        {
            return _authHelper.GetAccessTokenAsync(CancellationToken.None, _allowInteractiveAuth).GetAwaiter().GetResult();
        }

        private Task<string> GetAccessTokenAsync(CancellationToken ct)
        {
            return _authHelper.GetAccessTokenAsync(ct, _allowInteractiveAuth);
        }

        private static string GetAppVersion()
        {
            return UpdateManager.GetCurrentVersion().ToString();
        }

        /// <summary>
        /// Sends the request the callback builds (a new one per attempt) and returns the response.
        /// Throttling (429) and server errors (5xx) are retried after the delays in
        /// s_retryDelaysMs; any other answer is returned as it is.
        /// </summary>
        private async Task<HttpResponseMessage> SendGraphRequestAsync(Func<HttpClient, HttpRequestMessage> buildRequest, CancellationToken ct)
        {
            for (int attempt = 0; ; attempt++)
            {
                HttpResponseMessage response = await _httpClient.SendAsync(buildRequest(_httpClient), ct).ConfigureAwait(false);
                int status = (int)response.StatusCode;
                bool transient = status == 429 || status >= 500;
                if (!transient || !_retryEnabled || attempt >= s_retryDelaysMs.Length)
                    return response;
                response.Dispose();
                await Task.Delay(s_retryDelaysMs[attempt], ct).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Sends the request and returns the body; an unsuccessful answer throws with Graph's
        /// error text.
        /// </summary>
        private async Task<byte[]> SendGraphRequestAsync(Func<HttpClient, Task<HttpRequestMessage>> buildRequest, CancellationToken ct)
        {
            for (int attempt = 0; ; attempt++)
            {
                using HttpResponseMessage response = await _httpClient.SendAsync(await buildRequest(_httpClient).ConfigureAwait(false), ct).ConfigureAwait(false);
                int status = (int)response.StatusCode;
                if ((status == 429 || status >= 500) && _retryEnabled && attempt < s_retryDelaysMs.Length)
                {
                    await Task.Delay(s_retryDelaysMs[attempt], ct).ConfigureAwait(false);
                    continue;
                }
                byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                    throw new InvalidOperationException($"Graph request failed ({status}): {Encoding.UTF8.GetString(body)}");
                return body;
            }
        }

        /// <summary>
        /// A JSON request to the mailbox (GET without body, POST/PATCH with body) and its parsed
        /// answer.
        /// </summary>
        private async Task<JsonDocument> SendGraphJsonAsync(HttpMethod method, string relativeUrl, string? jsonBody, CancellationToken ct)
        {
            byte[] body = await SendGraphRequestAsync(async httpClient =>
            {
                var request = new HttpRequestMessage(method, GraphBaseUrl + GetMailboxRequestUrlPrefix() + relativeUrl);
                request.Headers.Add("Authorization", "Bearer " + await GetAccessTokenAsync(ct).ConfigureAwait(false));
                if (jsonBody != null)
                    request.Content = new StringContent(jsonBody, Encoding.UTF8, "application/json");
                return request;
            }, ct).ConfigureAwait(false);
            return JsonDocument.Parse(body.Length == 0 ? Encoding.UTF8.GetBytes("{}") : body);
        }

        /// <summary>
        /// All mail folders of the mailbox, flat, each with its parent id.
        /// </summary>
        private async Task<List<GraphFlatFolder>> FetchAllFoldersFlatAsync(CancellationToken ct)
        {
            var result = new List<GraphFlatFolder>();
            var pending = new Queue<string>();
            pending.Enqueue("/mailFolders?$top=250&includeHiddenFolders=true");
            while (pending.Count > 0)
            {
                string url = pending.Dequeue();
                while (!string.IsNullOrEmpty(url))
                {
                    using JsonDocument page = await SendGraphJsonAsync(HttpMethod.Get, url, null, ct).ConfigureAwait(false);
                    if (page.RootElement.TryGetProperty("value", out JsonElement folders))
                    {
                        foreach (JsonElement folder in folders.EnumerateArray())
                        {
                            var flat = new GraphFlatFolder
                            {
                                Id = GetStringPropertyOrEmpty(folder, "id"),
                                Name = GetStringPropertyOrEmpty(folder, "displayName"),
                                ParentFolderId = GetStringPropertyOrEmpty(folder, "parentFolderId"),
                                TotalItemCount = folder.TryGetProperty("totalItemCount", out var total) && total.ValueKind == JsonValueKind.Number ? total.GetInt32() : 0,
                                UnreadItemCount = folder.TryGetProperty("unreadItemCount", out var unread) && unread.ValueKind == JsonValueKind.Number ? unread.GetInt32() : 0
                            };
                            result.Add(flat);
                            if (folder.TryGetProperty("childFolderCount", out var children) && children.ValueKind == JsonValueKind.Number && children.GetInt32() > 0)
                                pending.Enqueue("/mailFolders/" + Uri.EscapeDataString(flat.Id) + "/childFolders?$top=250&includeHiddenFolders=true");
                        }
                    }
                    // Following pages come as absolute links; they are turned back into a path below
                    // the mailbox root.
                    string next = GetStringPropertyOrEmpty(page.RootElement, "@odata.nextLink");
                    url = string.IsNullOrEmpty(next) ? string.Empty : next.Substring(next.IndexOf("/mailFolders", StringComparison.OrdinalIgnoreCase));
                }
            }
            SetFolderEnumerationSource("flat");
            _lastActivity = DateTime.UtcNow;
            return result;
        }

        /// <summary>
        /// Raw ids of the well-known folders, keyed by their well-known name.
        /// </summary>
        private async Task<Dictionary<string, string>> FetchWellKnownFolderIdsAsync(CancellationToken ct)
        {
            var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (GraphWellKnownFolder wellKnown in s_wellKnownFolders)
            {
                try
                {
                    using JsonDocument folder = await SendGraphJsonAsync(HttpMethod.Get, "/mailFolders/" + (string)wellKnown.FolderId() + "?$select=id", null, ct).ConfigureAwait(false);
                    string id = GetStringPropertyOrEmpty(folder.RootElement, "id");
                    if (!string.IsNullOrEmpty(id))
                        map[wellKnown.FolderId()] = id;
                }
                catch (Exception ex) when (!AccountAuthBackoff.LooksLikeRateLimit(ex))
                {
                    // A mailbox without that folder (e.g. no archive) simply has no entry.
                }
            }
            return map;
        }

        /// <summary>
        /// The child folders of a folder.
        /// </summary>
        private List<GraphFolderInfo> GetChildFolders(GraphFolderId folderId)
        {
            using JsonDocument page = SendGraphJsonAsync(HttpMethod.Get, "/mailFolders/" + Uri.EscapeDataString(folderId) + "/childFolders?$top=250", null, CancellationToken.None).GetAwaiter().GetResult();
            var children = new List<GraphFolderInfo>();
            if (page.RootElement.TryGetProperty("value", out JsonElement folders))
            {
                foreach (JsonElement folder in folders.EnumerateArray())
                {
                    children.Add(new GraphFolderInfo
                    {
                        Id = new GraphFolderId(GetStringPropertyOrEmpty(folder, "id")),
                        ParentItemId = GetStringPropertyOrEmpty(folder, "parentFolderId"),
                        Name = GetStringPropertyOrEmpty(folder, "displayName"),
                        DisplayName = GetStringPropertyOrEmpty(folder, "displayName"),
                        TotalItemCount = folder.TryGetProperty("totalItemCount", out var total) && total.ValueKind == JsonValueKind.Number ? total.GetInt64() : 0,
                        UnreadItemCount = folder.TryGetProperty("unreadItemCount", out var unread) && unread.ValueKind == JsonValueKind.Number ? unread.GetInt64() : 0
                    });
                }
            }
            return children;
        }

        /// <summary>
        /// The whole message (MIME) with its attachments, converted to an EmailMessage.
        /// </summary>
        private async Task<EmailMessage?> FetchFullMessageAsync(string folderRawId, string messageUniqueId, bool includeAttachments, CancellationToken ct)
        {
            byte[] mime = await GetMessageMimeAsync(folderRawId, messageUniqueId, ct).ConfigureAwait(false);
            if (mime == null || mime.Length == 0)
                return null;
            EmailMessage message = RebexMessageConverter.ToEmailMessage(new MailMessage(mime), messageUniqueId, folderRawId);
            if (!includeAttachments)
            {
                foreach (EmailAttachment attachment in message.Attachments)
                    attachment.Content = Array.Empty<byte>();
            }
            return message;
        }

        /// <summary>
        /// Ids of every message in the mailbox with that Internet message id.
        /// </summary>
        private async Task<List<(string Id, string ParentFolderId)>> FindIdsByInternetMessageIdAsync(string messageId, CancellationToken ct)
        {
            string bracketed = "<" + StripAngleBrackets(messageId) + ">";
            string filter = Uri.EscapeDataString("internetMessageId eq '" + bracketed.Replace("'", "''") + "'");
            using JsonDocument page = await SendGraphJsonAsync(HttpMethod.Get, "/messages?$select=id,parentFolderId&$filter=" + filter, null, ct).ConfigureAwait(false);
            var ids = new List<(string Id, string ParentFolderId)>();
            if (page.RootElement.TryGetProperty("value", out JsonElement messages))
            {
                foreach (JsonElement message in messages.EnumerateArray())
                    ids.Add((GetStringPropertyOrEmpty(message, "id"), GetStringPropertyOrEmpty(message, "parentFolderId")));
            }
            return ids;
        }

        /// <summary>
        /// The newest message of the folder with exactly that subject, or null.
        /// </summary>
        public async Task<EmailMessageInfo?> FindMessageBySubjectAsync(string folderPath, string subject, CancellationToken ct = default)
        {
            string rawId;
            try
            {
                rawId = ResolveRawFolderId(folderPath);
            }
            catch (InvalidOperationException)
            {
                // A well-known name that is not cached yet is passed to Graph as it is.
                rawId = folderPath;
            }
            string filter = Uri.EscapeDataString("subject eq '" + (subject ?? string.Empty).Replace("'", "''") + "'");
            using JsonDocument page = await SendGraphJsonAsync(HttpMethod.Get,
                "/mailFolders/" + Uri.EscapeDataString(rawId) + "/messages?$top=1&$orderby=receivedDateTime desc&$filter=" + filter, null, ct).ConfigureAwait(false);
            if (page.RootElement.TryGetProperty("value", out JsonElement messages))
            {
                foreach (JsonElement message in messages.EnumerateArray())
                    return ParseMessageInfo(message);
            }
            return null;
        }

        private async Task<EmailMessage?> FindByInternetMessageIdAsync(string messageId, CancellationToken ct)
        {
            if (string.IsNullOrEmpty(messageId))
                return null;
            var found = (await FindIdsByInternetMessageIdAsync(messageId, ct).ConfigureAwait(false)).FirstOrDefault();
            if (string.IsNullOrEmpty(found.Id))
                return null;
            return await FetchFullMessageAsync(found.ParentFolderId, found.Id, true, ct).ConfigureAwait(false);
        }

        /// <summary>
        /// Moves every copy with that Internet message id to the destination folder and returns how
        /// many were moved; copies already there are not moved. Without a usable destination only
        /// the number of copies is returned.
        /// </summary>
        private async Task<int> MoveCopiesByMessageIdAsync(string messageId, string destinationRawId, CancellationToken ct)
        {
            var ids = await FindIdsByInternetMessageIdAsync(messageId, ct).ConfigureAwait(false);
            if (string.IsNullOrEmpty(destinationRawId) || destinationRawId.StartsWith("#", StringComparison.Ordinal))
                return ids.Count;
            int moved = 0;
            foreach (var (id, parentFolderId) in ids)
            {
                if (string.Equals(parentFolderId, destinationRawId, StringComparison.OrdinalIgnoreCase))
                    continue;
                await MoveMessageByIdAsync(id, destinationRawId, ct).ConfigureAwait(false);
                moved++;
            }
            return moved;
        }

        private async Task<string?> GetDeletedItemsRawIdAsync()
        {
            using JsonDocument folder = await SendGraphJsonAsync(HttpMethod.Get, "/mailFolders/deleteditems?$select=id", null, CancellationToken.None).ConfigureAwait(false);
            string id = GetStringPropertyOrEmpty(folder.RootElement, "id");
            return string.IsNullOrEmpty(id) ? null : id;
        }

        /// <summary>
        /// Moves the message and returns its new id.
        /// </summary>
        private async Task<string> MoveMessageByIdAsync(string messageUniqueId, string destinationRawId, CancellationToken ct)
        {
            string body = JsonSerializer.Serialize(new Dictionary<string, string> { ["destinationId"] = destinationRawId });
            using JsonDocument moved = await SendGraphJsonAsync(HttpMethod.Post, "/messages/" + Uri.EscapeDataString(messageUniqueId) + "/move", body, ct).ConfigureAwait(false);
            return GetStringPropertyOrEmpty(moved.RootElement, "id");
        }

        /// <summary>
        /// Copies the message and returns the id of the copy.
        /// </summary>
        private async Task<string> CopyMessageByIdAsync(string messageUniqueId, string destinationRawId, CancellationToken ct)
        {
            string body = JsonSerializer.Serialize(new Dictionary<string, string> { ["destinationId"] = destinationRawId });
            using JsonDocument copied = await SendGraphJsonAsync(HttpMethod.Post, "/messages/" + Uri.EscapeDataString(messageUniqueId) + "/copy", body, ct).ConfigureAwait(false);
            return GetStringPropertyOrEmpty(copied.RootElement, "id");
        }

        /// <summary>
        /// Forgets the folder ids, so the next lookup reads the folder tree again.
        /// </summary>
        private void InvalidateFolderCache()
        {
            lock (s_syncRoot)
            {
                _folderIdCache.Clear();
                _folderPathCache.Clear();
                _folderCacheLoaded = false;
                _folderCacheIncomplete = false;
            }
        }

        private async Task RefreshFolderCacheAsync()
        {
            InvalidateFolderCache();
            await GetFoldersAsync(CancellationToken.None).ConfigureAwait(false);
            _folderCacheLoaded = true;
        }

        /// <summary>
        /// The inbox first, then the other folders by name.
        /// </summary>
        private static int CompareFoldersByPriority(EmailFolder a, EmailFolder b)
        {
            bool aInbox = string.Equals(a.Name, "Inbox", StringComparison.OrdinalIgnoreCase) || string.Equals(a.FullPath, "Inbox", StringComparison.OrdinalIgnoreCase);
            bool bInbox = string.Equals(b.Name, "Inbox", StringComparison.OrdinalIgnoreCase) || string.Equals(b.FullPath, "Inbox", StringComparison.OrdinalIgnoreCase);
            if (aInbox != bInbox)
                return aInbox ? -1 : 1;
            return string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// A folder name quoted for the folder diagnostics.
        /// </summary>
        private static string QuoteFolderName(string name)
        {
            return "'" + name + "'";
        }
    }

    /// <summary>
    /// A Graph well-known folder: its well-known id, its English display name and the lower-case
    /// names users know it by.
    /// </summary>
    public sealed class GraphWellKnownFolder
    {
        private readonly GraphFolderId _folderId;
        private readonly string _defaultName;
        private readonly string[] _names;

        public GraphWellKnownFolder(GraphFolderId folderId, string defaultName, params string[] names)
        {
            _folderId = folderId;
            _defaultName = defaultName;
            _names = names;
        }

        public GraphFolderId FolderId() => _folderId;

        public string GetDefaultName() => _defaultName;

        public string[] Names() => _names;
    }

    /// <summary>
    /// The flag value of a Graph message patch: { "flagStatus": ... }.
    /// </summary>
    public sealed class GraphFlagValue<T>
    {
        public GraphFlagValue(T flagStatus)
        {
            this.flagStatus = flagStatus;
        }

        public T flagStatus { get; }
    }

    /// <summary>
    /// Reads the error code of a Graph error answer ({"error":{"code":...}}).
    /// </summary>
    public static class ErrorCodeMatchingHelper
    {
        public static bool IsGraphErrorCode(string responseBody, string errorCode)
        {
            if (string.IsNullOrEmpty(responseBody) || string.IsNullOrEmpty(errorCode))
                return false;
            try
            {
                using JsonDocument document = JsonDocument.Parse(responseBody);
                if (document.RootElement.TryGetProperty("error", out JsonElement error) &&
                    error.TryGetProperty("code", out JsonElement code) && code.ValueKind == JsonValueKind.String)
                {
                    return string.Equals(code.GetString(), errorCode, StringComparison.OrdinalIgnoreCase);
                }
            }
            catch (JsonException)
            {
            }
            return responseBody.IndexOf(errorCode, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }

    /// <summary>
    /// Adjusts a message listed from the delta feed to what Graph reported about it.
    /// </summary>
    public static class DeltaPromotionHelper
    {
        /// <summary>
        /// A message whose last action was a reply is marked as replied.
        /// </summary>
        public static void ApplyInPlace(EmailMessageInfo info, bool isReply)
        {
            if (info != null && isReply)
                info.Flags |= EmailMessageFlags.Replied;
        }
    }

    /// <summary>
    /// Cached Deleted Items listings, keyed by account ("…&lt;account id&gt;").
    /// </summary>
    public static class DeletedItemsCache
    {
        private static readonly Dictionary<string, List<EmailMessageInfo>> s_entries = new Dictionary<string, List<EmailMessageInfo>>(StringComparer.OrdinalIgnoreCase);

        public static void DropEntriesForGuid(string accountKey)
        {
            lock (s_entries)
            {
                foreach (string key in s_entries.Keys.Where(k => k.EndsWith(accountKey, StringComparison.OrdinalIgnoreCase) || k.StartsWith(accountKey, StringComparison.OrdinalIgnoreCase)).ToList())
                    s_entries.Remove(key);
            }
        }
    }
}
