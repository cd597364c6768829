/*
 * Reads messages from a Microsoft Graph mail folder, trying an incremental delta fetch first and
 * using a full fetch when delta is not allowed or fails. Also sends authenticated GET requests to
 * Graph and reads a folder's total item count from the returned JSON.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;

#pragma warning disable CA1416
namespace CysaVik
{
    public partial class GraphEmailProvider : IEmailProvider, IDisposable
    {
        public virtual async Task<List<EmailMessageInfo>> GetMessagesAsync(string encodedFolderPath, EmailFetchOptions? options = null, CancellationToken cancellationToken = default)
        {
            // Cleared on every call, so a value from an earlier call does not carry over.
            _usedIncrementalFetch = false;
            // Delta needs an account with a non-empty Id, no unread-only filter, no positive
            // message cap and no bypass; for example, MaxMessages = 50 forces the full fetch.
            bool useDelta = _account != null && _account.Id != Guid.Empty
                && options?.UnreadOnly != true
                && (options?.MaxMessages ?? 0) <= 0
                && options?.BypassIncrementalSync != true;
            if (useDelta)
            {
                try
                {
                    return await GetDeltaMessagesAsync(encodedFolderPath, options, cancellationToken);
                }
                catch (OperationCanceledException) { throw; }
                catch (Exception ex)
                {
                    // Cancellation was rethrown above, so only other failures are logged here and
                    // then retried as a full fetch.
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, "GraphEmailProvider.GetMessagesAsync: delta fetch failed, falling back to full fetch"));
                }
            }
            return await GetFullMessagesAsync(encodedFolderPath, options, cancellationToken);
        }

        private async Task<string> SendGraphGetAsync(string relativeUrl, CancellationToken cancellationToken)
        {
            // A token is requested on every call, and AllowInteractiveAuth is passed on to the
            // auth provider.
            string token = await _authProvider.GetAccessTokenAsync(cancellationToken, AllowInteractiveAuth);
            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, GraphBaseUrl + relativeUrl);
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            HttpResponseMessage response = await _httpClient.SendAsync(request, cancellationToken);
            // The status is checked before the body is read and returned as a raw string.
            await EnsureSuccessAsync(response, cancellationToken);
            return await response.Content.ReadAsStringAsync(cancellationToken);
        }

        #region SyncEngine intefraces
        public async Task<int> GetFolderTotalCountAsync(string encodedFolderPath, CancellationToken cancellationToken = default)
        {
            string folderId = DecodeFolderId(encodedFolderPath);
            using JsonDocument doc = JsonDocument.Parse(await SendGetAsync(GraphBaseUrl + "/me/mailFolders/" + folderId + "?$select=totalItemCount", cancellationToken));
            // A missing or non-numeric totalItemCount gives 0 instead of an error.
            if (doc.RootElement.TryGetProperty("totalItemCount", out JsonElement count) && count.ValueKind == JsonValueKind.Number)
                return count.GetInt32();
            return 0;
        }

        #endregion
    }
}
#pragma warning restore CA1416
