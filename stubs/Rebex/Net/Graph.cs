// Stand-in for the Rebex Graph client (GraphClient and its types), written from its callers (GraphEmailProvider, GraphEmailSender);
// talks to the Microsoft Graph REST API over HttpClient and fails plainly (NetworkSessionException) when no server answers.
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using Rebex.Mail;

namespace Rebex.Net
{
    public enum GraphFlagStatus
    {
        NotFlagged,
        Flagged,
        Complete
    }

    public enum GraphImportance
    {
        Low,
        Normal,
        High
    }

    /// <summary>A Graph mail folder: a well-known name (inbox, sentitems...) or a folder's id.</summary>
    public class GraphFolderId
    {
        private readonly string _id;

        public GraphFolderId(string id)
        {
            _id = id ?? throw new ArgumentNullException(nameof(id));
        }

        public static GraphFolderId Inbox { get; } = new GraphFolderId("inbox");
        public static GraphFolderId SentItems { get; } = new GraphFolderId("sentitems");
        public static GraphFolderId Sent => SentItems;
        public static GraphFolderId Drafts { get; } = new GraphFolderId("drafts");
        public static GraphFolderId DeletedItems { get; } = new GraphFolderId("deleteditems");
        public static GraphFolderId JunkEmail { get; } = new GraphFolderId("junkemail");
        public static GraphFolderId Archive { get; } = new GraphFolderId("archive");
        public static GraphFolderId Outbox { get; } = new GraphFolderId("outbox");
        public static GraphFolderId Scheduled { get; } = new GraphFolderId("scheduled");

        public static implicit operator string(GraphFolderId id) => id._id;

        public override string ToString() => _id;
        public override bool Equals(object? obj) => obj is GraphFolderId other && string.Equals(_id, other._id, StringComparison.OrdinalIgnoreCase);
        public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(_id);
    }

    /// <summary>A mail folder as Graph reports it; the provider's table of well-known folders also uses it for its names.</summary>
    public class GraphFolderInfo
    {
        public GraphFolderId? Id { get; set; }
        public string? ItemId => Id;
        public string? ParentItemId { get; set; }
        public string Name { get; set; } = string.Empty;
        public long TotalItemCount { get; set; }
        public long UnreadItemCount { get; set; }

        public string CanonicalName { get; set; } = string.Empty;
        public string DisplayName { get; set; } = string.Empty;
        public string[] MatchPatterns { get; set; } = Array.Empty<string>();
        public string[] ExactNames { get; set; } = Array.Empty<string>();
        public GraphFolderId? WellKnownId { get; set; }
    }

    public class GraphMasterCategory
    {
        public string DisplayName { get; set; } = string.Empty;
        public string Color { get; set; } = string.Empty;
    }

    public class GraphMessageId
    {
        internal GraphMessageId(string itemId)
        {
            ItemId = itemId;
        }

        public string ItemId { get; }
    }

    /// <summary>The mailbox of another user that the client works on (shared mailboxes).</summary>
    public class GraphImpersonation
    {
        public GraphImpersonation(string userPrincipalName)
        {
            UserPrincipalName = userPrincipalName;
        }

        public string UserPrincipalName { get; }
    }

    public class GraphSettings
    {
        public GraphImpersonation? Impersonation { get; set; }
        public bool MarkDownloadedMessageAsRead { get; set; } = true;
    }

    public class GraphClient : IDisposable
    {
        private const string ServiceRoot = "https://graph.microsoft.com/v1.0/";

        private HttpClient? _http;

        public GraphClient()
        {
            Folders = new GraphFolderOperations(this);
            Messages = new GraphMessageOperations(this);
            MasterCategories = new GraphCategoryOperations(this);
        }

        public GraphSettings Settings { get; set; } = new GraphSettings();
        public GraphFolderOperations Folders { get; }
        public GraphMessageOperations Messages { get; }
        public GraphCategoryOperations MasterCategories { get; }

        private string MailboxRoot =>
            Settings.Impersonation != null ? "users/" + Uri.EscapeDataString(Settings.Impersonation.UserPrincipalName) + "/" : "me/";

        /// <summary>Opens the connection to Microsoft Graph; throws when the service does not answer.</summary>
        public void Connect()
        {
            _http?.Dispose();
            _http = new HttpClient { BaseAddress = new Uri(ServiceRoot), Timeout = TimeSpan.FromSeconds(100) };
            try
            {
                using (var response = _http.GetAsync(string.Empty).GetAwaiter().GetResult())
                {
                    // any HTTP answer means the service is reachable
                }
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
            {
                _http.Dispose();
                _http = null;
                throw new NetworkSessionException("Microsoft Graph (" + ServiceRoot + ") did not answer: " + (ex.InnerException ?? ex).Message, ex);
            }
        }

        public void Login(string accessToken)
        {
            Http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
        }

        public void Disconnect()
        {
            _http?.Dispose();
            _http = null;
        }

        public void Dispose()
        {
            Disconnect();
        }

        public void SendMessage(MailMessage message)
        {
            using (var mime = new MemoryStream())
            {
                message.Save(mime, MailFormat.Mime);
                var content = new StringContent(Convert.ToBase64String(mime.ToArray()), Encoding.ASCII, "text/plain");
                SendAsync(HttpMethod.Post, MailboxRoot + "sendMail", content, CancellationToken.None).GetAwaiter().GetResult();
            }
        }

        private HttpClient Http => _http ?? throw new InvalidOperationException("Not connected to Microsoft Graph; call Connect first.");

        internal string Mailbox(string path) => MailboxRoot + path;

        internal async Task<JsonDocument?> SendAsync(HttpMethod method, string path, HttpContent? content, CancellationToken ct)
        {
            using (var request = new HttpRequestMessage(method, path) { Content = content })
            using (var response = await Http.SendAsync(request, ct).ConfigureAwait(false))
            {
                string body = response.Content == null ? string.Empty : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    string message = body;
                    try
                    {
                        using (var error = JsonDocument.Parse(body))
                            message = error.RootElement.GetProperty("error").GetProperty("message").GetString() ?? body;
                    }
                    catch (Exception)
                    {
                        // not a Graph error document: the raw body is the message
                    }
                    var ex = new NetworkSessionException("Graph request failed (" + (int)response.StatusCode + " " + response.ReasonPhrase + "): " + message,
                        (int)response.StatusCode, message, null);
                    ex.Data["HttpStatusCode"] = (int)response.StatusCode;
                    throw ex;
                }
                return string.IsNullOrWhiteSpace(body) ? null : JsonDocument.Parse(body);
            }
        }

        internal static StringContent Json(object value) =>
            new StringContent(JsonSerializer.Serialize(value), Encoding.UTF8, "application/json");
    }

    public class GraphFolderOperations
    {
        private readonly GraphClient _client;

        internal GraphFolderOperations(GraphClient client)
        {
            _client = client;
        }

        public async Task<GraphFolderInfo> GetAsync(GraphFolderId folderId, CancellationToken ct = default)
        {
            using (var doc = await _client.SendAsync(HttpMethod.Get, _client.Mailbox("mailFolders/" + Uri.EscapeDataString(folderId)), null, ct).ConfigureAwait(false))
            {
                var root = doc!.RootElement;
                return new GraphFolderInfo
                {
                    Id = new GraphFolderId(root.GetProperty("id").GetString()!),
                    ParentItemId = root.TryGetProperty("parentFolderId", out var parent) ? parent.GetString() : null,
                    Name = root.TryGetProperty("displayName", out var name) ? name.GetString() ?? string.Empty : string.Empty,
                    TotalItemCount = root.TryGetProperty("totalItemCount", out var total) ? total.GetInt64() : 0,
                    UnreadItemCount = root.TryGetProperty("unreadItemCount", out var unread) ? unread.GetInt64() : 0
                };
            }
        }
    }

    public class GraphMessageOperations
    {
        private readonly GraphClient _client;

        internal GraphMessageOperations(GraphClient client)
        {
            _client = client;
        }

        private string Message(string id) => _client.Mailbox("messages/" + Uri.EscapeDataString(id));

        /// <summary>Stores a MIME message in the folder (created as a draft from MIME, then moved there).</summary>
        public async Task<GraphMessageId> AppendAsync(GraphFolderId folderId, MailMessage message, CancellationToken ct = default)
        {
            using (var mime = new MemoryStream())
            {
                message.Save(mime, MailFormat.Mime);
                var content = new StringContent(Convert.ToBase64String(mime.ToArray()), Encoding.ASCII, "text/plain");
                string draftId;
                using (var created = await _client.SendAsync(HttpMethod.Post, _client.Mailbox("messages"), content, ct).ConfigureAwait(false))
                    draftId = created!.RootElement.GetProperty("id").GetString()!;
                using (var moved = await _client.SendAsync(HttpMethod.Post, Message(draftId) + "/move", GraphClient.Json(new { destinationId = (string)folderId }), ct).ConfigureAwait(false))
                    return new GraphMessageId(moved!.RootElement.GetProperty("id").GetString()!);
            }
        }

        public async Task DeleteAsync(string messageId)
        {
            (await _client.SendAsync(HttpMethod.Delete, Message(messageId), null, CancellationToken.None).ConfigureAwait(false))?.Dispose();
        }

        private async Task PatchAsync(string messageId, object changes, CancellationToken ct)
        {
            (await _client.SendAsync(new HttpMethod("PATCH"), Message(messageId), GraphClient.Json(changes), ct).ConfigureAwait(false))?.Dispose();
        }

        /// <summary>Sets read and flag state; the flags are the caller's flag enum, read by their names (Read, Flagged).</summary>
        public Task SetFlagsAsync(string messageId, Enum flags, CancellationToken ct = default)
        {
            var names = FlagNames(flags);
            return PatchAsync(messageId, new Dictionary<string, object>
            {
                ["isRead"] = names.Contains("Read"),
                ["flag"] = new { flagStatus = names.Contains("Flagged") ? "flagged" : "notFlagged" }
            }, ct);
        }

        public Task AddFlagsAsync(string messageId, Enum flags, CancellationToken ct = default) => ChangeFlagsAsync(messageId, flags, true, ct);

        public Task RemoveFlagsAsync(string messageId, Enum flags, CancellationToken ct = default) => ChangeFlagsAsync(messageId, flags, false, ct);

        private Task ChangeFlagsAsync(string messageId, Enum flags, bool value, CancellationToken ct)
        {
            var names = FlagNames(flags);
            var changes = new Dictionary<string, object>();
            if (names.Contains("Read"))
                changes["isRead"] = value;
            if (names.Contains("Flagged"))
                changes["flag"] = new { flagStatus = value ? "flagged" : "notFlagged" };
            return changes.Count == 0 ? Task.CompletedTask : PatchAsync(messageId, changes, ct);
        }

        private static HashSet<string> FlagNames(Enum flags) =>
            new HashSet<string>(flags.ToString().Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries), StringComparer.OrdinalIgnoreCase);

        public Task SetCategoriesAsync(string messageId, List<string> categories, CancellationToken ct = default) =>
            PatchAsync(messageId, new { categories }, ct);

        public Task SetSubjectAsync(string messageId, string subject, CancellationToken ct = default) =>
            PatchAsync(messageId, new { subject }, ct);

        public async Task DeleteAttachmentAsync(string messageId, string fileName, CancellationToken ct = default)
        {
            using (var list = await _client.SendAsync(HttpMethod.Get, Message(messageId) + "/attachments?$select=id,name", null, ct).ConfigureAwait(false))
            {
                foreach (var attachment in list!.RootElement.GetProperty("value").EnumerateArray())
                {
                    if (string.Equals(attachment.GetProperty("name").GetString(), fileName, StringComparison.OrdinalIgnoreCase))
                    {
                        string id = attachment.GetProperty("id").GetString()!;
                        (await _client.SendAsync(HttpMethod.Delete, Message(messageId) + "/attachments/" + Uri.EscapeDataString(id), null, ct).ConfigureAwait(false))?.Dispose();
                    }
                }
            }
        }

        /// <summary>Adds a file attachment to the message.</summary>
        public async Task UploadAsync(GraphFolderId folderId, string messageId, string fileName, Stream content, CancellationToken ct = default)
        {
            var buffer = new MemoryStream();
            content.CopyTo(buffer);
            var attachment = new Dictionary<string, object>
            {
                ["@odata.type"] = "#microsoft.graph.fileAttachment",
                ["name"] = fileName,
                ["contentBytes"] = Convert.ToBase64String(buffer.ToArray())
            };
            (await _client.SendAsync(HttpMethod.Post, Message(messageId) + "/attachments", GraphClient.Json(attachment), ct).ConfigureAwait(false))?.Dispose();
        }
    }

    public class GraphCategoryOperations
    {
        private readonly GraphClient _client;

        internal GraphCategoryOperations(GraphClient client)
        {
            _client = client;
        }

        public async Task<GraphMasterCategory[]> GetCategoriesAsync(CancellationToken ct = default)
        {
            using (var doc = await _client.SendAsync(HttpMethod.Get, _client.Mailbox("outlook/masterCategories"), null, ct).ConfigureAwait(false))
            {
                return doc!.RootElement.GetProperty("value").EnumerateArray()
                    .Select(c => new GraphMasterCategory
                    {
                        DisplayName = c.TryGetProperty("displayName", out var name) ? name.GetString() ?? string.Empty : string.Empty,
                        Color = c.TryGetProperty("color", out var color) ? color.GetString() ?? string.Empty : string.Empty
                    })
                    .ToArray();
            }
        }
    }
}
