using System.Collections.Concurrent;
using System.Linq;

namespace CysaVik;

/// <summary>
/// Heuristic detection to see if an M365 Mailbox is hosted in the Microsoft cloud (Exchange Online)
/// or sits behind a non-Microsoft security gateway (like Barracuda ESG or Mimecast).
/// </summary>
public static class SplitDeliveryAdvisor
{
    /// <summary>
    /// Test-only MX lookup injection. When set, <see cref="CheckDomainOfAddressAsync"/>
    /// calls this delegate INSTEAD of the real <c>DnsMxClient.QueryAsync</c>, letting unit tests
    /// exercise the full M365/gateway/unknown branch matrix without live DNS or a network.
    /// Always reset to <c>null</c> in the test's teardown.
    /// </summary>
    public static System.Func<string, System.Threading.CancellationToken, System.Threading.Tasks.Task<System.Collections.Generic.List<MxRecord>>>? MxQueryOverride { get; set; }

    /// <summary>
    /// Drops every cached MX verdict so the next check re-runs the DNS lookup (or, in tests,
    /// reflects the injected <see cref="MxQueryOverride"/>).
    /// </summary>
    public static void ClearCacheForTesting() => _cache.Clear();

    // Microsoft 365 / Exchange Online mail domains.
    private static readonly string[] _microsoftMailDomains = new[]
    {
        ".mail.protection.outlook.com",
        ".olc.protection.outlook.com",
        ".mail.protection.exchangelabs.com",
        ".mail.protection.partner.outlook.cn",
        ".mail.protection.outlook.de",
        ".mail.protection.partner.outlook.de"
    };

    // Known non-O365 secure email gateways that sit in front of Microsoft
    private static readonly string[] _gatewayMailDomains = new[]
    {
        ".antigena2.barracudanetworks.com",
        ".antigena1.barracudanetworks.com",
        ".antigena3.barracudanetworks.com",
        ".fortimail.net",
        ".messagelabs.com",
        ".emailsrvr.com",
        ".pphosted.com",
        ".ppe-hosted.com",
        ".ppsg-hosted.com",
        ".appriverlabs.net",
        ".mimecast.com",
        ".cisco-ironport.com",
        ".ironportanyc.com",
        ".proofpoint.com"
    };

    private static readonly ConcurrentDictionary<string, SplitDeliveryCheckResult> _cache = new();

    public static bool IsMicrosoftMxHost(string host)
    {
        return MatchesAnyDomain(host, _microsoftMailDomains);
    }

    public static bool IsSecurityGatewayMxHost(string host)
    {
        return MatchesAnyDomain(host, _gatewayMailDomains);
    }

    private static bool MatchesAnyDomain(string host, string[] domains)
    {
        if (string.IsNullOrWhiteSpace(host))
        {
            return false;
        }

        // MX hosts often arrive fully qualified with a trailing dot, which would otherwise defeat
        // the EndsWith check.
        string normalized = host.Trim().TrimEnd('.');

        foreach (string label in domains)
        {
            if (normalized.EndsWith(label, System.StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            // Also matches the bare suffix without its leading dot, e.g. "mimecast.com" itself,
            // while "notmimecast.com" still fails because EndsWith requires the dot.
            if (normalized.Equals(label.Substring(1), System.StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Extracts the bare domain from an email address (the text after the trailing <c>@</c>).
    /// Trailing dots are trimmed because MX records may be published as <c>example.com.</c>.
    /// Returns an empty string if the address has no host or no <c>@</c>.
    /// </summary>
    public static string GetDomain(string emailAddress)
    {
        if (string.IsNullOrWhiteSpace(emailAddress))
        {
            return string.Empty;
        }

        int atIndex = emailAddress.LastIndexOf('@');

        if (atIndex < 0 || atIndex == emailAddress.Length - 1)
        {
            return string.Empty;
        }

        return emailAddress.Substring(atIndex + 1).Trim().TrimEnd('.');
    }

    /// <summary>
    /// Checks whether the email domain of <paramref name="account"/> is hosted in the Microsoft cloud
    /// or sits behind a known gateway.
    /// </summary>
    public static async System.Threading.Tasks.Task<SplitDeliveryCheckResult> CheckAccountAsync(EmailAccountSettings account, System.Threading.CancellationToken ct = default)
    {
        if (account != null && account.ProviderType == EmailProviderType.Graph)
        {
            // A shared mailbox address takes precedence because its domain, not the signed-in
            // user's, receives the mail.
            string address = !string.IsNullOrWhiteSpace(account.SharedMailboxAddress) ? account.SharedMailboxAddress : account.Username;
            return await CheckDomainOfAddressAsync(address, ct).ConfigureAwait(false);
        }

        // Non-Graph or null accounts get a default result without any DNS lookup.
        return new SplitDeliveryCheckResult();
    }

    /// <summary>
    /// Performs a DNS MX lookup for the domain part of <paramref name="emailAddress"/>
    /// and classifies the result as hosted by Microsoft, behind a known security gateway,
    /// hosted elsewhere, or unknown.
    /// </summary>
    public static async System.Threading.Tasks.Task<SplitDeliveryCheckResult> CheckDomainOfAddressAsync(string emailAddress, System.Threading.CancellationToken ct = default)
    {
        string domain = GetDomain(emailAddress);

        // Single-label hosts such as "localhost" are not queried and yield the default result.
        if (domain.Length == 0 || domain.Contains('.') == false)
        {
            return new SplitDeliveryCheckResult();
        }

        // Keys are lower-cased so Example.COM and example.com share one cache entry.
        string cacheKey = domain.ToLowerInvariant();

        if (_cache.TryGetValue(cacheKey, out SplitDeliveryCheckResult? cached))
        {
            return cached;
        }

        System.Collections.Generic.List<MxRecord>? records = null;

        try
        {
            using System.Threading.CancellationTokenSource cts = System.Threading.CancellationTokenSource.CreateLinkedTokenSource(ct);
            // Caps each lookup at 5000 ms on top of whatever deadline the caller's token carries.
            cts.CancelAfter(5000);

            records = (MxQueryOverride != null)
                ? await MxQueryOverride(domain, cts.Token).ConfigureAwait(false)
                : await DnsMxClient.QueryAsync(domain, cts.Token).ConfigureAwait(false);
        }
        catch (System.OperationCanceledException) when (ct.IsCancellationRequested)
        {
            throw;
        }
        catch
        {
            // DNS failure / timeout - treat as unknown
        }

        // Failed, timed-out and empty lookups return Unknown without being cached, so a transient
        // DNS problem is retried on the next check instead of sticking for the life of the
        // process.
        if (records == null || records.Count == 0)
        {
            return new SplitDeliveryCheckResult { Verdict = SplitDeliveryVerdict.Unknown, Domain = domain };
        }

        SplitDeliveryCheckResult result;

        // Any Microsoft MX wins over gateways, even if a gateway record has a better preference,
        // so mixed records classify as MicrosoftHosted and leave PrimaryMxHost empty.
        if (records.Any(record => IsMicrosoftMxHost(record.Host)))
        {
            result = new SplitDeliveryCheckResult { Verdict = SplitDeliveryVerdict.MicrosoftHosted, Domain = domain };
        }
        else
        {
            bool isGateway = records.Any(record => IsSecurityGatewayMxHost(record.Host));

            result = new SplitDeliveryCheckResult
            {
                Verdict = isGateway ? SplitDeliveryVerdict.SecurityGatewayMx : SplitDeliveryVerdict.ForeignMx,
                Domain = domain,
                PrimaryMxHost = records.OrderBy(record => record.Preference).First().Host
            };
        }

        // TryAdd keeps whichever verdict was stored first when two lookups for the same domain
        // race, so concurrent callers may briefly return different instances for one domain.
        _cache.TryAdd(cacheKey, result);
        return result;
    }
}

/// <summary>
/// Result of an M365 split delivery check against a single email domain.
/// </summary>
public sealed class SplitDeliveryCheckResult
{
    /// <summary>Classification of the MX records.</summary>
    public SplitDeliveryVerdict Verdict { get; set; }

    /// <summary>The bare domain that was checked (e.g. <c>example.com</c>), or empty if unknown.</summary>
    public string Domain { get; set; } = string.Empty;

    /// <summary>Hostname of the highest-priority MX record (lowest preference value), if any were found.</summary>
    public string PrimaryMxHost { get; set; } = string.Empty;
}
