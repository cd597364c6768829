using System.Net.Http;
using System.Text.Json;

namespace CysaVik;

/// <summary>
/// Fills in the Entra ID tenant of a Microsoft 365 account that has none, from the domain of its
/// user name (the tenant's OpenID configuration names the tenant id in its issuer).
/// </summary>
public static class TenantAutoDiscovery
{
    private static readonly object s_lock = new object();

    public static void EnsureTenantIdIfMissing(EmailAccountSettings account, Func<HttpClient> createHttpClient, bool allowConcurrent)
    {
        if (account == null || !string.IsNullOrWhiteSpace(account.TenantId)) return;
        string username = account.Username ?? string.Empty;
        int at = username.LastIndexOf('@');
        if (at < 0 || at == username.Length - 1) return;
        string domain = username.Substring(at + 1).Trim();

        if (allowConcurrent)
        {
            Discover(account, domain, createHttpClient);
            return;
        }
        lock (s_lock)
        {
            Discover(account, domain, createHttpClient);
        }
    }

    private static void Discover(EmailAccountSettings account, string domain, Func<HttpClient> createHttpClient)
    {
        using HttpClient client = createHttpClient();
        string url = "https://login.microsoftonline.com/" + Uri.EscapeDataString(domain) + "/v2.0/.well-known/openid-configuration";
        string json = client.GetStringAsync(url).GetAwaiter().GetResult();
        using JsonDocument document = JsonDocument.Parse(json);
        if (!document.RootElement.TryGetProperty("issuer", out JsonElement issuer)) return;
        // The issuer reads https://login.microsoftonline.com/<tenant id>/v2.0.
        var segments = new Uri(issuer.GetString() ?? string.Empty).AbsolutePath.Trim('/').Split('/');
        if (segments.Length > 0 && Guid.TryParse(segments[0], out Guid tenantId))
        {
            account.TenantId = tenantId.ToString();
        }
    }
}
