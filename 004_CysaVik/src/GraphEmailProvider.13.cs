/*
 * Fetches one mail message by ID through the Rebex Graph client, converts it to the application's
 * EmailMessage, then adds read/reply flags and categories from a separate Graph REST GET. That
 * second step is best-effort: any failure is logged and the converted message is still returned. A
 * POST helper sends a bearer-authenticated JSON request to the Graph v1.0 endpoint, runs the
 * response checks and returns the body text.
 */
using System.Text.Json;
using Rebex;
using Rebex.Mail;
using Rebex.Net;
using Encoding = System.Text.Encoding;

namespace CysaVik;

public partial class GraphEmailProvider : IEmailProvider, IDisposable
{
    public async Task<EmailMessage> GetMessageById(string messageId, string folderPath, CancellationToken cancellationToken = default)
    {
        var graphMessageId = new GraphMessageId(messageId, null);
        MailMessage rebexMessage;
        try
        {
            // Only not-found errors become MessageNotFoundException, with the original kept as the
            // inner exception; other exceptions propagate unchanged.
            rebexMessage = WithReconnect(() => _client.GetMailMessage(graphMessageId));
        }
        catch (Exception ex) when (IsItemNotFoundException(ex))
        {
            throw new MessageNotFoundException(ex.Message, ex);
        }

        var message = RebexMessageConverter.ToEmailMessage(rebexMessage, messageId, folderPath);

        try
        {
            // The $select narrows the reply to three properties, and messageId is concatenated
            // into the URL as given.
            var odataJson = await SendGraphGetAsync(
                GraphServiceUrl() + "/me/messages/" + messageId + "?$select=isRead,lastVerbExecuted,categories",
                cancellationToken);

            using var odataDoc = System.Text.Json.JsonDocument.Parse(odataJson);
            var root = odataDoc.RootElement;

            // A missing, null or false isRead all count as unread.
            bool isRead = root.TryGetProperty("isRead", out var isReadProp) && isReadProp.ValueKind == System.Text.Json.JsonValueKind.True;
            var lastVerb = ParseLastVerbExecuted(root);
            message.Flags = ConvertFlags(isRead, lastVerb);
            // Replied is ORed onto whatever ConvertFlags produced.
            if (ParseLastVerbExecutedIsReply(root))
            {
                message.Flags |= EmailMessageFlags.Replied;
            }

            // Without a categories array, Categories keeps the converter's value.
            if (root.TryGetProperty("categories", out var catsProp) && catsProp.ValueKind == System.Text.Json.JsonValueKind.Array)
            {
                // Only non-empty strings survive, so ["Red", "", 5] becomes ["Red"].
                message.Categories = catsProp.EnumerateArray()
                    .Where(x => x.ValueKind == System.Text.Json.JsonValueKind.String)
                    .Select(x => x.GetString() ?? string.Empty)
                    .Where(x => x.Length > 0)
                    .ToList();
            }
        }
        catch (Exception flagEx)
        {
            // This catch also swallows cancellation.
            ErrorLog.Instance.Add(new ErrorLogItem(flagEx, string.Empty));
        }

        return message;
    }

    private async Task<string> SendGraphPostAsync(string relativeUrl, string jsonPayload, CancellationToken cancellationToken)
    {
        var tokenJson = await _oAuth2Client.GetAccessTokenAsync(cancellationToken, AllowInteractiveAuth);
        using var request = new HttpRequestMessage(HttpMethod.Post, "https://graph.microsoft.com/v1.0" + relativeUrl);
        request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", tokenJson);
        request.Content = new StringContent(jsonPayload, Encoding.UTF8, "application/json");

        var response = await _httpClient.SendAsync(request, cancellationToken);
        // Both checks run before the body is read.
        await CheckGraphResponseAsync(response, cancellationToken);
        await EnsureGraphSuccessAsync(response, cancellationToken);
        return await response.Content.ReadAsStringAsync(cancellationToken);
    }
}
