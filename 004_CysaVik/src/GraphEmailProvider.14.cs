using System.Net.Http.Headers;
using System.Text.Json;

namespace CysaVik
{
    public partial class GraphEmailProvider : IEmailProvider, IDisposable
    {
        // ── DELETE BY INTERNET MESSAGE ID ──────────────────────────────

        /// <summary>
        /// Deletes every message carrying the given Internet message ID, skipping copies
        /// that already belong to the excluded folder. Returns the number of messages deleted.
        /// Returns 0 when the ID is empty or the excluded folder cannot be looked up.
        /// </summary>
        public async Task<int> DeleteByInternetMessageIdAsync(string internetMessageId, CancellationToken token)
        {
            // Null, empty or whitespace-only IDs match nothing, so no request is sent.
            if (string.IsNullOrWhiteSpace(internetMessageId))
                return 0;

            string trimmed = internetMessageId.Trim();
            // Stored IDs carry angle brackets, so a bare ID such as abc@host becomes <abc@host>; a
            // value already starting with < is left as is, even without a closing >.
            string normalized = trimmed.StartsWith("<") ? trimmed : "<" + trimmed + ">";
            // Single quotes are doubled because that is how OData escapes a quote inside a string
            // literal; the whole filter is then URL-escaped once more when the request is built.
            string filter = "internetMessageId eq '" + normalized.Replace("'", "''") + "'";
            string excludedFolderId = null;

            try
            {
                string folderJson = await SendGetAsStringAsync(GraphBaseUrl + "me/mailFolders/deleteditems?$select=id", token);
                using var folderDoc = JsonDocument.Parse(folderJson);
                if (folderDoc.RootElement.TryGetProperty("id", out var folderIdElem))
                    excludedFolderId = folderIdElem.GetString();
            }
            catch
            {
                // Any failure while finding the excluded folder, including cancellation, ends the
                // call with 0 before any message is deleted.
                return 0;
            }

            // Only the first page of results is read here; any paging link in the response is not
            // followed.
            string responseJson = await SendGetAsStringAsync(GraphBaseUrl + "me/messages?$filter=" + Uri.EscapeDataString(filter), token);
            var messageIds = new List<string>();

            using (var doc = JsonDocument.Parse(responseJson))
            {
                if (doc.RootElement.TryGetProperty("value", out var arr) && arr.ValueKind == JsonValueKind.Array)
                {
                    foreach (var item in arr.EnumerateArray())
                    {
                        if (item.TryGetProperty("id", out var idElem))
                        {
                            string messageFolder = item.TryGetProperty("parentFolderId", out var inl) ? inl.GetString() : null;
                            // When the excluded folder ID could not be read, nothing is skipped
                            // and every match is deleted.
                            if (string.IsNullOrEmpty(excludedFolderId) || !string.Equals(messageFolder, excludedFolderId, StringComparison.Ordinal))
                                messageIds.Add(idElem.GetString());
                        }
                    }
                }
            }

            int count = 0;
            foreach (var id in messageIds)
            {
                if (string.IsNullOrEmpty(id)) continue;
                try
                {
                    // Each message ID is escaped on its own so reserved characters in it stay
                    // inside a single path segment.
                    await SendDeleteAsync(GraphBaseUrl + "me/messages/" + Uri.EscapeDataString(id), token);
                    count++;
                }
                catch (MessageNotFoundException)
                {
                    // Message already gone
                }
            }

            return count;
        }

        // ── HTTP HELPERS (via raw HttpClient) ───────────────────────────────

        /// <summary>
        /// Sends an authenticated GET request for the given Graph path and returns the raw response bytes.
        /// Throws <see cref="HttpRequestException"/> on non-2xx responses.
        /// </summary>
        private async Task<byte[]> SendGetAsByteArrayAsync(string path, CancellationToken token)
        {
            string accessToken = await _oauthService.GetAccessTokenAsync(token, AllowInteractiveAuth);

            using var request = new HttpRequestMessage(HttpMethod.Get, "https://graph.microsoft.com/v1.0/" + path);
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

            var response = await _httpClient.SendAsync(request, token);
            await EnsureSuccessOrThrowAsync(response, token);

            return await response.Content.ReadAsByteArrayAsync(token);
        }

        /// <summary>Ensures the HTTP response has a success status code, throwing <see cref="HttpRequestException"/> with details otherwise.</summary>
        private static async Task EnsureSuccessOrThrowAsync(HttpResponseMessage response, CancellationToken token)
        {
            if (!response.IsSuccessStatusCode)
            {
                string body = null;
                try
                {
                    // Body read failures are swallowed so the status code still reaches the caller
                    // in the thrown exception.
                    body = await response.Content.ReadAsStringAsync(token).ConfigureAwait(false);
                }
                catch { }

                // The status code is passed through so callers can branch on it instead of parsing
                // the message.
                throw new HttpRequestException($"Graph API returned {(int)response.StatusCode} ({response.ReasonPhrase}): {ShortReason(body)}", null, response.StatusCode);
            }
        }
    }
}
