using System.Net;
using System.Net.Http;
using System.Text.Json;

namespace CysaVik;

/// <summary>
/// Microsoft Graph API email provider for Microsoft 365 / Outlook.com accounts.
/// </summary>
public partial class GraphEmailProvider : IEmailProvider, IDisposable
{
    #region Methods

    /// <summary>
    /// Gets the mailbox's master categories.
    /// Cached for the session.
    /// </summary>
    public async Task<List<EmailMasterCategory>> GetCategoriesAsync(CancellationToken ct = default)
    {
        // The cache holds the first successful result for the lifetime of this instance, including
        // an empty list, so categories added to the mailbox afterwards are not seen until a new
        // provider is created.
        if (categoryCache != null)
        {
            return categoryCache;
        }

        string rawData = await GetStringAsync(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458735666), ct);
        List<EmailMasterCategory> result = new();

        using JsonDocument doc = JsonDocument.Parse(rawData);
        if (doc.RootElement.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458737212), out JsonElement categories))
        {
            foreach (JsonElement category in categories.EnumerateArray())
            {
                string categoryName = category.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736728), out JsonElement nameElement) ? (nameElement.GetString() ?? string.Empty) : string.Empty;
                // Entries with a missing or blank name are dropped; a missing colour is kept as an
                // empty string.
                if (!string.IsNullOrWhiteSpace(categoryName))
                {
                    string categoryColor = category.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458735709), out JsonElement colorElement) ? (colorElement.GetString() ?? string.Empty) : string.Empty;
                    result.Add(new(categoryName, categoryColor));
                }
            }
        }

        categoryCache = result;
        return result;
    }

    /// <summary>
    /// Fetches the changes of a folder through its delta endpoint, resuming from the stored delta link.
    /// A stored link that belongs to another mailbox root, or one the server reports as gone, is discarded
    /// and the folder is fetched from scratch.
    /// </summary>
    private async Task<List<EmailMessageInfo>> DownloadFolderDeltaAsync(string folderName, EmailFetchOptions options, CancellationToken ct)
    {
        string cursorKey = await ResolveFolderIdAsync(folderName, ct);
        // Normalising the folder id keeps the stored cursor key stable, so a later fetch of the
        // same folder finds the link saved by this one.
        cursorKey = NormalizeDeltaCursorKey(cursorKey);
        string? deltaLink = GraphDeltaTokens.Instance.Get(account.Id, cursorKey);
        // A link saved under a different mailbox root would read another mailbox's changes, so it
        // is removed and the fetch starts from scratch rather than resuming.
        if (deltaLink != null && !DeltaLinkMatchesMailboxRoot(deltaLink, GetMailboxRoot()))
        {
            GraphDeltaTokens.Instance.Remove(account.Id, cursorKey);
            // The null-conditional only affects the log text; the token lookup above already
            // dereferences the account directly.
            string? accountName = account?.DisplayName;
            if (string.IsNullOrWhiteSpace(accountName))
            {
                accountName = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458709121);
            }
            DiagnosticsLog.WriteLine(
                dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736026)
                + folderName
                + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736074)
                + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736108)
                + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458743419)
                + accountName
                + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458708626));
            deltaLink = null;
        }

        try
        {
            return await DrainDeltaWithPageSizeFallbackAsync(cursorKey, deltaLink, options, ct);
        }
        catch (HttpRequestException ex) when (ex.StatusCode == HttpStatusCode.Gone)
        {
            // A Gone status means the server no longer accepts the stored link; dropping it before
            // retrying with a null link forces a full resync instead of failing the same way
            // again.
            GraphDeltaTokens.Instance.Remove(account.Id, cursorKey);
            return await DrainDeltaWithPageSizeFallbackAsync(cursorKey, null, options, ct);
        }
    }

    /// <summary>
    /// Moves a message into the given folder and returns the message's new id, or an empty string on failure.
    /// </summary>
    private async Task<string> MoveMessageAsync(string folderName, string messageId, CancellationToken ct)
    {
        string folderId = await ResolveFolderIdAsync(folderName, ct);
        string body = JsonSerializer.Serialize(new DestinationIdBody<string>(folderId));
        string rawData = await PostJsonAsync(GetMailboxRoot() + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458737715) + messageId + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458738064), body, ct);
        try
        {
            using JsonDocument doc = JsonDocument.Parse(rawData);
            // Only a string id counts as success; any other shape falls through to the
            // empty-string result.
            if (doc.RootElement.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458737936), out JsonElement idElement) && idElement.ValueKind == JsonValueKind.String)
            {
                return idElement.GetString() ?? string.Empty;
            }
        }
        catch (Exception ex)
        {
            // Parse failures are logged and reported as an empty id rather than thrown, so callers
            // must check for an empty result.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
        return string.Empty;
    }

    /// <summary>
    /// Downloads the raw content of a message.
    /// </summary>
    private async Task<byte[]> GetMessageMimeAsync(string messageId, CancellationToken ct)
    {
        return await GetBytesAsync(GetMailboxRoot() + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458737715) + messageId + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458735713), ct);
    }

    /// <summary>
    /// Resolves the well-known folders of the mailbox and maps each name to its id.
    /// </summary>
    private async Task<Dictionary<string, string>> ResolveWellKnownFoldersAsync(CancellationToken ct)
    {
        // Acquire the token once up front so the parallel lookups don't each trigger authentication.
        await authAdapter.GetAccessTokenAsync(ct, AllowInteractiveAuth);
        // Shared by every parallel lookup below; disposed when the method returns, after all
        // lookups have finished.
        using var gate = new SemaphoreSlim(1, 1);

        (string, string)[] resolved = await Task.WhenAll(WellKnownFolders.Select(folder => ResolveWellKnownFolderAsync(folder, gate, ct)).ToArray());
        Dictionary<string, string> result = new(StringComparer.OrdinalIgnoreCase);
        foreach ((string name, string id) in resolved)
        {
            // Lookups that return an empty name are skipped, so a folder the mailbox cannot
            // resolve is simply absent from the map.
            if (!string.IsNullOrEmpty(name))
            {
                // Indexer assignment lets a later duplicate name overwrite an earlier one instead
                // of throwing, and the comparer makes names match regardless of case.
                result[name] = id;
            }
        }
        return result;
    }
    #endregion
}
