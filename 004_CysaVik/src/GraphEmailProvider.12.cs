/*
 * Connects to Microsoft Graph through a cached auth session, reads one message as JSON and maps
 * selected fields into an EmailMessage, resolves folder names to Graph folder IDs, and turns
 * not-found errors into MessageNotFoundException. ConnectAsync sets the _settings and _session
 * fields, and folder resolution tries the folder cache first, loading folders only while
 * _foldersLoaded is false.
 */
#nullable disable
using System;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik
{
    /// <summary>
    /// IEmailProvider implementation that bridges our existing IEmailProvider contract
    /// to Microsoft Graph API.
    /// </summary>
    public partial class GraphEmailProvider : IEmailProvider, IDisposable
    {
        #region Connection Management

        public async Task ConnectAsync(EmailAccountSettings settings, CancellationToken cancellationToken = default, bool disableAutoReconnect = false)
        {
            _settings = settings;

            // A session already held is reused, so later calls do not go back to GraphAuthHelper
            // even if the settings passed in differ.
            if (_session == null)
            {
                _session = GraphAuthHelper.GetOrCreate(
                    settings.ClientId,
                    settings.TenantId,
                    settings.Username,
                    settings.UseWindowsBroker);
            }

            // Initialization runs before silent token acquisition, and any exception from either
            // step reaches the caller; there is no interactive fallback here.
            await _session.InitializeAsync(cancellationToken);

            await _session.AcquireTokenSilentAsync(cancellationToken);
        }

        #endregion

        #region Message Operations

        /// <summary>
        /// Only the listed header fields, sender, read state and attachment metadata are mapped;
        /// FolderPath stays empty and attachment Content stays null.
        /// </summary>
        public async Task<EmailMessage> GetMessageByIdAsync(
            string uniqueId,
            CancellationToken cancellationToken = default)
        {
            string messageJson;
            try
            {
                messageJson = await GetJsonAsync(GetMailboxUrl() + "" + uniqueId + "", cancellationToken);
            }
            catch (Exception ex) when (IsItemNotFoundException(ex))
            {
                // Only errors that IsItemNotFoundException recognizes are rewrapped, with the
                // original kept as the inner exception; any other failure propagates unchanged.
                throw new MessageNotFoundException(ex.Message, ex);
            }

            // The JsonDocument is disposed at the end of this block, so every value is copied into
            // the EmailMessage before it is returned.
            using (JsonDocument json = JsonDocument.Parse(messageJson))
            {
                JsonElement root = json.RootElement;

                var email = new EmailMessage
                {
                    UniqueId = uniqueId,
                    MessageId = NormalizeMessageId(GetString(root, "internetMessageId")),
                    Subject = GetString(root, "subject"),
                    ReceivedDate = GetDateTimeOffset(root, "receivedDateTime"),
                    SentDate = GetDateTimeOffset(root, "sentDateTime"),
                    FolderPath = string.Empty
                };

                // from.emailAddress
                if (root.TryGetProperty("from", out var fromEl) && fromEl.ValueKind == JsonValueKind.Object &&
                    fromEl.TryGetProperty("emailAddress", out var fromAddrEl) && fromAddrEl.ValueKind == JsonValueKind.Object)
                {
                    // Sender is set only when both "from" and "from.emailAddress" are JSON
                    // objects; otherwise it keeps its default value.
                    email.Sender = new EmailAddress(
                        GetString(fromAddrEl, "name"),
                        GetString(fromAddrEl, "address"));
                }

                // isRead
                if (root.TryGetProperty("isRead", out var isReadEl) && isReadEl.ValueKind == JsonValueKind.True)
                {
                    // Only a literal JSON true sets the flag, so false, null or a missing property
                    // leave Flags as they are; |= keeps any other bits.
                    email.Flags |= EmailMessageFlags.Read;
                }

                // attachments
                if (root.TryGetProperty("attachments", out var attachmentsEl) && attachmentsEl.ValueKind == JsonValueKind.Array)
                {
                    foreach (var attEl in attachmentsEl.EnumerateArray())
                    {
                        // Size falls back to 0 when "size" is missing or not a number; GetInt64
                        // throws for a number that is fractional or outside the long range.
                        email.Attachments.Add(new EmailAttachment
                        {
                            FileName = GetString(attEl, "name"),
                            ContentType = GetString(attEl, "contentType"),
                            IsInline = attEl.TryGetProperty("isInline", out var inlineEl) && inlineEl.ValueKind == JsonValueKind.True,
                            Size = attEl.TryGetProperty("size", out var sizeEl) && sizeEl.ValueKind == JsonValueKind.Number
                                ? sizeEl.GetInt64()
                                : 0L,
                            Content = null
                        });
                    }
                }

                return email;
            }
        }

        #endregion

        #region ID Resolution Helpers

        /// <summary>
        /// Resolves a display name or well-known name to the Graph folder ID.
        /// </summary>
        public async Task<string> ResolveFolderIdAsync(string folderName, CancellationToken cancellationToken)
        {
            // A cache hit returns without any network call.
            if (TryGetCachedFolderId(folderName, out string cachedId))
            {
                return cachedId;
            }

            if (!_foldersLoaded)
            {
                // The folder list is fetched only while _foldersLoaded is false, so a name still
                // unresolved after that load goes straight to ResolveRawFolderId.
                await GetFoldersAsync(cancellationToken);
            }

            return ResolveRawFolderId(folderName);
        }

        #endregion

        #region Error Helpers

        private static async Task ThrowIfMessageNotFoundAsync(HttpResponseMessage response, CancellationToken cancellationToken)
        {
            // Any status other than 404 returns without throwing, so the caller must handle other
            // failures itself.
            if (response.StatusCode != HttpStatusCode.NotFound)
            {
                return;
            }

            // Starting from an empty string and swallowing read errors means a body that cannot be
            // read still leaves a non-null string for the check below.
            string body = string.Empty;
            try
            {
                body = await response.Content.ReadAsStringAsync(cancellationToken);
            }
            catch
            {
            }

            if (body.IndexOf("", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                throw new MessageNotFoundException(body);
            }
        }

        #endregion
    }
}
