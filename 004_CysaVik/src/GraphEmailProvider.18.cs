using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik
{
    /// <summary>
    /// Microsoft Graph API implementation of IEmailProvider.
    /// </summary>
    public partial class GraphEmailProvider : IEmailProvider, IDisposable
    {
        // -- Warmup -----------------------------------------------------------

        /// <summary>
        /// Gets the lastModifiedDateTime of the most recently modified message in a folder,
        /// optionally restricted to unread messages. Returns DateTime.MinValue when the
        /// response holds no message.
        /// </summary>
        private async Task<DateTime> GetFolderLastModifiedAsync(string folder, bool unreadOnly, CancellationToken ct)
        {
            // With unreadOnly the filter is appended, so the result is the newest unread message
            // rather than the newest message.
            string url = $"{GetGraphBaseUrl()}me/mailFolders/{folder}/messages?$top=1&$select=lastModifiedDateTime&$orderby=lastModifiedDateTime desc"
                + (unreadOnly ? "&$filter=isRead eq false" : string.Empty);

            string json = await GetAsync(url, ct);
            using var doc = JsonDocument.Parse(json);

            if (doc.RootElement.TryGetProperty("value", out var value) && value.ValueKind == JsonValueKind.Array)
            {
                // The query asks for one message in descending order, so the first array item is
                // the newest; an empty array falls through to MinValue.
                foreach (var item in value.EnumerateArray())
                    return GetDateTimeOrDefault(item, "lastModifiedDateTime");
            }
            return DateTime.MinValue;
        }

        // -- Folder names -----------------------------------------------------

        /// <summary>
        /// Yields the well-known name and the display names of the folder whose aliases
        /// contain the given name (case-insensitive).
        /// </summary>
        private static IEnumerable<string> GetFolderNameCandidates(string folder)
        {
            // Aliases are matched against the lower-cased name, so the alias lists must hold
            // lower-case entries to be found.
            string key = folder.ToLowerInvariant();
            foreach (var alias in FolderAliases)
            {
                if (Array.IndexOf(alias.GetAliases(), key) < 0)
                    continue;

                yield return alias.GetWellKnownName();
                foreach (string name in alias.GetDisplayNames())
                    yield return name;
                // Only the first matching alias yields names; an unknown folder yields nothing.
                yield break;
            }
        }

        /// <summary>
        /// Uploads an attachment to an existing Graph draft via a chunked upload session
        /// (createUploadSession + PUT chunks).
        /// </summary>
        private async Task UploadDraftAttachmentAsync(string messageId, EmailAttachment att, CancellationToken ct)
        {
            byte[] bytes = att.Content ?? Array.Empty<byte>();

            // 1. Create upload session
            var attachmentItem = new Dictionary<string, object>
            {
                ["attachmentType"] = "file",
                ["name"] = att.FileName ?? string.Empty,
                ["size"] = bytes.Length
            };
            if (att.IsInline)
            {
                attachmentItem["isInline"] = true;
                // A content id is sent only for inline attachments, and only when it is non-empty.
                if (!string.IsNullOrEmpty(att.ContentId))
                    attachmentItem["contentId"] = att.ContentId;
            }

            string sessionJson = JsonSerializer.Serialize(new Dictionary<string, object>
            {
                ["attachmentItem"] = attachmentItem
            });
            string sessionUrl = $"{GetGraphBaseUrl()}me/messages/{messageId}/attachments/createUploadSession";

            string sessionRespJson = await PostAsync(sessionUrl, sessionJson, ct);

            // Response is the upload session object: { "uploadUrl": "...", "expirationDateTime": "..." }
            string? uploadUrl;
            using (var sessionDoc = JsonDocument.Parse(sessionRespJson))
            {
                uploadUrl = sessionDoc.RootElement.TryGetProperty("uploadUrl", out var urlEl) && urlEl.ValueKind == JsonValueKind.String
                    ? urlEl.GetString() : null;
            }

            // Without an upload URL no chunk can be sent, so a missing or non-string field fails
            // the whole upload here.
            if (string.IsNullOrEmpty(uploadUrl))
                throw new HttpRequestException($"Graph upload session returned no uploadUrl for attachment '{att.FileName}'");

            // 2. PUT chunks — last chunk completes the session automatically.
            //    No auth header — the uploadUrl contains a pre-authenticated token.
            int offset = 0;
            // Empty or null content sends no PUT at all; only the session is created, with size 0.
            while (offset < bytes.Length)
            {
                ct.ThrowIfCancellationRequested();
                // Each chunk is at most cGraphUploadChunkBytes and never runs past the end; e.g.
                // with a 10-byte chunk size and 25 bytes, the chunks are 10, 10 and 5 bytes.
                int chunkSize = (int)Math.Min(cGraphUploadChunkBytes, bytes.Length - offset);
                var chunk = new ByteArrayContent(bytes, offset, chunkSize);
                chunk.Headers.ContentType = new MediaTypeHeaderValue("application/octect-stream");
                chunk.Headers.ContentLength = chunkSize;
                // Content-Range end is inclusive, so the first 10-byte chunk of 25 bytes is sent
                // as bytes 0-9/25.
                chunk.Headers.ContentRange = new ContentRangeHeaderValue(offset, offset + chunkSize - 1, bytes.Length);

                // The request is disposed at the end of each pass, so every chunk gets its own
                // message.
                using var putReq = new HttpRequestMessage(HttpMethod.Put, uploadUrl);
                putReq.Content = chunk;
                await EnsureSuccessAsync(await _httpClient.SendAsync(putReq, ct), ct);
                // Adding the full chunk size is exact for every chunk but the last, and after the
                // last the offset passes the length, which ends the loop.
                offset += cGraphUploadChunkBytes;
            }
        }
    }
}
