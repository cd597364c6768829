/*
 * Lists a folder's messages through the Graph client page by page and converts each result into an
 * EmailMessageInfo. The fetch options become a single search filter, and paging stops on an empty
 * page or when the message limit is reached. A mailbox move always stops paging, and other errors
 * do so when a partial batch is allowed; both cases set _pagingInterrupted and return what was
 * fetched so far. A separate helper posts a body over HTTP with the current access token and
 * returns the response text.
 */
using System.Net.Http.Headers;
using System.Text;
using Rebex.Mime.Headers;
using Rebex.Net;

namespace CysaVik;

public partial class GraphEmailProvider : IEmailProvider, IDisposable
{
    /// <summary>
    /// Lists the messages of a folder, applying the fetch options and paging through the results.
    /// </summary>
    private async Task<List<EmailMessageInfo>> GetMessageListCoreAsync(string folderName, EmailFetchOptions? options, CancellationToken cancellationToken)
    {
        string folderId;
        try
        {
            // ResolveFolderId throws InvalidOperationException for an unknown name. The catch
            // retries the lookup once, after refreshing the folder list unless _skipFolderRefresh
            // is set. If the second lookup fails, its exception reaches the caller.
            folderId = ResolveFolderId(folderName);
        }
        catch (InvalidOperationException)
        {
            if (!_skipFolderRefresh)
            {
                await GetFoldersAsync(cancellationToken);
            }
            folderId = ResolveFolderId(folderName);
        }
        List<GraphMessageSearchParameter> searchParameters = new();
        if (options?.UnreadOnly == true)
        {
            searchParameters.Add(GraphMessageSearchParameter.IsRead(false));
        }
        if (options?.SinceDate != null || options?.BeforeDate != null)
        {
            // A missing bound is widened to DateTime.MinValue or MaxValue, so giving only
            // SinceDate yields a range from that date with no upper end.
            DateTime since = options?.SinceDate ?? DateTime.MinValue;
            DateTime before = options?.BeforeDate ?? DateTime.MaxValue;
            searchParameters.Add(GraphMessageSearchParameter.Arrived(since, before));
        }
        int pageSize = PagingPageSize;
        // Zero means no limit, including when options is null, because the check in the item loop
        // only applies to positive values.
        int maxMessages = options?.MaxMessages ?? 0;
        GraphMessageSearchParameter? searchParameter = null;
        // No conditions leave the filter null, one condition is used as it is, and two are joined
        // with And.
        if (searchParameters.Count == 1)
        {
            searchParameter = searchParameters[0];
        }
        else if (searchParameters.Count > 1)
        {
            searchParameter = GraphMessageSearchParameter.And(searchParameters.ToArray());
        }
        List<EmailMessageInfo> messages = new();
        int offset = 0;
        bool limitReached = false;
        while (true)
        {
            IPCData.ResetLastHeartbeat();
            GraphPageView pageView = new(offset, pageSize);
            GraphMessageFields fields = GraphMessageFields.Id | GraphMessageFields.Envelope | GraphMessageFields.IsRead | GraphMessageFields.Importance | GraphMessageFields.Flag;
            GraphMessageCollection page;
            try
            {
                string description = $"GetMessagesAsync(offset={offset})";
                // The lambda captures folderId, fields, the filter and this page's view, so each
                // retry requests the same offset.
                page = await ExecuteWithRetryAsync(() => _graphClient.GetMessagesAsync(folderId, fields, searchParameter, pageView), description, cancellationToken);
            }
            catch (Exception ex) when (IsMailboxMoveInProgressException(ex))
            {
                // Mailbox move in progress: stop and return what was fetched so far.
                _pagingInterrupted = true;
                break;
            }
            // Paging failed after some messages were fetched: return the partial batch.
            catch (Exception ex) when
                (options?.BypassIncrementalSync == true && messages.Count > 0 && !(ex is OperationCanceledException) && !(ex is AccountTerminalUnreachableException))
            {
                // Cancellation and AccountTerminalUnreachableException are excluded by the filter
                // and always propagate. A failure on the first page also propagates, because
                // messages is still empty.
                string? accountName = _account?.DisplayName;
                if (string.IsNullOrWhiteSpace(accountName)) accountName = "?";
                DiagnosticsLog.WriteLine($"GraphEmailProvider: GetMessageListAsync paging aborted after {messages.Count} messages ({ex.GetType().Name}: {ShortReason(ex.Message)}); returning partial batch for the next sync cycle. account={accountName}");
                _pagingInterrupted = true;
                break;
            }
            // An empty page is the normal end when no limit is set or the limit has not yet been
            // reached.
            if (page.Count == 0)
            {
                break;
            }
            foreach (GraphMessageInfo item in page)
            {
                // With maxMessages = 50, the item that would be the 51st sets limitReached, so
                // exactly 50 messages are returned and no further page is requested.
                if (maxMessages > 0 && messages.Count >= maxMessages)
                {
                    limitReached = true;
                    break;
                }
                EmailMessageInfo info = new()
                {
                    UniqueId = (string)item.Id,
                    MessageId = item.MessageId?.Id ?? string.Empty,
                    Subject = item.Subject ?? string.Empty,
                    ReceivedDate = item.ReceivedDate.ToUniversalTime(),
                    SentDate = item.SentDate.ToUniversalTime(),
                    HasAttachments = item.HasAttachments,
                    Importance = ConvertImportance(item.Importance),
                    Flags = ConvertFlags(item.IsRead, item.Flag?.Status),
                    Size = 0
                };
                // Only the first From address is kept. Without one, Sender keeps its default.
                if (item.From != null && item.From.Count > 0)
                {
                    MailAddress sender = item.From[0];
                    info.Sender = new EmailAddress(sender.DisplayName ?? string.Empty, sender.Address ?? string.Empty);
                }
                messages.Add(info);
            }
            // The offset advances by the number of items the server returned, not by pageSize, so
            // a short page does not skip messages.
            offset += page.Count;
            if (limitReached)
            {
                break;
            }
        }
        return messages;
    }

    /// <summary>
    /// Posts the given content with the current access token and returns the response body.
    /// </summary>
    private async Task<string> PostAsync(string requestPath, string body, string contentType, CancellationToken cancellationToken)
    {
        // Whether fetching the token may prompt the user depends on AllowInteractiveAuth.
        string accessToken = await _authentication.GetAccessTokenAsync(cancellationToken, AllowInteractiveAuth);
        using HttpRequestMessage request = new(HttpMethod.Post, "<unreadable>" + requestPath);
        request.Headers.Authorization = new AuthenticationHeaderValue("<unreadable>", accessToken);
        // The body is encoded as UTF-8, so characters outside ASCII are sent as written.
        request.Content = new StringContent(body, Encoding.UTF8, contentType);
        HttpResponseMessage response = await _httpClient.SendAsync(request, cancellationToken);
        // The status is checked before the body is read, so a failed request ends here instead of
        // returning error text.
        await EnsureSuccessResponseAsync(response, cancellationToken);
        return await response.Content.ReadAsStringAsync(cancellationToken);
    }
}
