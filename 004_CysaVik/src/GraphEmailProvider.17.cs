/*
 * Creates nested mail folders, requests a single message and finds a message by exact subject
 * through Microsoft Graph. CreateFolder walks a path one segment at a time. It reuses IDs it
 * already knows and posts each missing folder under the last resolved parent. Each new ID is
 * stored in both _pathTokens and _folderIdCache. GetMessageInfo maps English and German folder
 * names to Graph's well-known folder names, resolves any other name through TryGetFolderId, and
 * otherwise sends the name as given.
 */
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using Rebex.Net;

namespace CysaVik;

/// <summary>
/// Email-Provider-Implementierung auf Microsoft Graph API-Basis.
/// </summary>
public partial class GraphEmailProvider : IEmailProvider, IDisposable
{
    public async Task CreateFolder(string pathOrName, CancellationToken ct = default)
    {
        if (string.IsNullOrEmpty(pathOrName)) return;
        // Loads the folder list once, when _pathTokens is empty, before any existence check runs.
        if (_pathTokens.Count == 0) await GetFoldersAsync(ct);

        if (TryGetFolderId(pathOrName, out _)) return;

        // Both separators are accepted and empty segments are dropped, so "Inbox//Sub/" becomes
        // ["Inbox", "Sub"].
        var parts = pathOrName.Split(['/', '\\'], StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return;

        string prefix = string.Empty; // cumulative key in _folderIdCache
        string? currentFolderId = null;

        foreach (var part in parts)
        {
            // The cache key always joins with '/', so "A\B" is looked up and stored as "A/B".
            prefix = prefix.Length == 0 ? part : prefix + "/" + part;
            if (TryGetFolderId(prefix, out var existingId))
            {
                currentFolderId = existingId;
                continue; // folder already known
            }

            // With no resolved parent the folder is created at top level. Otherwise it becomes a
            // child of the last known or newly created folder.
            var graphPath = currentFolderId == null
                ? $"{GraphBaseUrl()}/me/mailFolders"
                : $"{GraphBaseUrl()}/me/mailFolders/{currentFolderId}/childFolders";

            var body = JsonSerializer.Serialize(new { displayName = part });
            var responseJson = await GraphPostRawAsync(graphPath, body, ct);

            using var doc = JsonDocument.Parse(responseJson);
            // A reply without a string id throws, but folders created for earlier segments stay
            // cached.
            if (!doc.RootElement.TryGetProperty("id", out var idEl) ||
                idEl.ValueKind != JsonValueKind.String)
                throw new InvalidOperationException(
                    $"Graph API: unerwartete Antwort beim Anlegen des Ordners '{prefix}'.");

            var newId = idEl.GetString() ?? string.Empty;
            _pathTokens[prefix] = newId;
            _folderIdCache[prefix] = new GraphFolderId(newId);
            currentFolderId = newId;
        }
    }

    public async Task ShowMessageInOriginalApplication(string uniqueId, CancellationToken ct = default)
    {
        if (string.IsNullOrEmpty(uniqueId)) return;
        // Failures are only logged, never rethrown, and the response content is not used.
        try
        {
            await SendGraphRequestAsync($"{GraphBaseUrl()}/me/messages/{Uri.EscapeDataString(uniqueId)}", ct);
            DiagnosticsLog.WriteLine("Graph API: Anfrage für Nachricht ausgeführt.");
        }
        catch (Exception ex)
        {
            DiagnosticsLog.WriteLine("Graph API: Anfrage für Nachricht fehlgeschlagen: " + ex.Message);
        }
    }

    public async Task<EmailMessageInfo?> GetMessageInfo(
        string folder,
        string subject,
        CancellationToken ct = default)
    {
        // For example, "Posteingang" becomes "inbox", while "Projekte/Alt" becomes its cached ID
        // if known, else stays the raw name.
        var folderKey = folder.ToLowerInvariant() switch
        {
            "inbox" or "posteingang" => "inbox",
            "sentitems" or "sent items" or "gesendete elemente" => "sentitems",
            "drafts" or "entwürfe" or "entwuerfe" => "drafts",
            "deleteditems" or "deleted items" or "gelöschte elemente" or "geloeschte elemente" => "deleteditems",
            "junkemail" or "junk email" or "junk-e-mail" => "junkemail",
            _ => TryGetFolderId(folder, out var folderId) ? folderId : folder,
        };

        // Only the 50 newest messages by receive date are searched, so an older match yields null.
        var uri = $"{GraphBaseUrl()}/me/mailFolders/{Uri.EscapeDataString(folderKey)}/messages" +
                  "?$select=id,subject,receivedDateTime,hasAttachments" +
                  "&$orderby=receivedDateTime desc" +
                  "&$top=50";

        var json = await MakeRequest(uri, ct);
        using var doc = JsonDocument.Parse(json);
        var root = doc.RootElement;

        if (root.TryGetProperty("value", out var valueEl))
        {
            foreach (var item in valueEl.EnumerateArray())
            {
                var itemSubject = item.TryGetProperty("subject", out var subEl)
                    ? subEl.GetString() ?? string.Empty : string.Empty;
                // The comparison is exact and case-sensitive, and the first match in newest-first
                // order wins.
                if (itemSubject != subject) continue;

                // A missing receivedDateTime gives DateTime.MinValue, and a missing hasAttachments
                // gives false.
                return new EmailMessageInfo
                {
                    UniqueId      = item.GetProperty("id").GetString() ?? string.Empty,
                    Subject       = itemSubject,
                    ReceivedDate  = item.TryGetProperty("receivedDateTime", out var rdEl)
                        ? DateTime.Parse(rdEl.GetString()!).ToUniversalTime() : DateTime.MinValue,
                    HasAttachments = item.TryGetProperty("hasAttachments", out var haEl) && haEl.GetBoolean(),
                };
            }
        }

        return null;
    }
}
