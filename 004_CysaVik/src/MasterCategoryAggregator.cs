/*
 * Collects master categories from the Graph-type email accounts a profile monitors and merges them
 * into one list with no duplicate names. GetForProfileAsync picks the accounts and passes them to
 * GetForAccountsAsync, which awaits the replaceable Loader once per account, one account at a
 * time. Names are compared case-insensitively, and the first account that supplies a name keeps
 * its entry. A failing account is logged and skipped, but cancellation reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik
{
    public class MasterCategoryAggregator
    {
        // The default connects a GraphEmailProvider silently and reads its master categories.
        public Func<EmailAccountSettings, CancellationToken, Task<List<EmailMasterCategory>>> Loader { get; set; }
            = async (settings, ct) =>
            {
                using GraphEmailProvider provider = new GraphEmailProvider();
                await provider.ConnectRestSilentAsync(settings, ct);
                return await provider.GetMasterCategoriesAsync(ct);
            };

        public Task<List<EmailMasterCategory>> GetForProfileAsync(Profile profile, EmailAccounts emailAccounts, CancellationToken ct = default)
        {
            // A null profile, null monitored list or null account list yields an empty list
            // instead of an error.
            if (profile?.MonitoredAccounts == null || emailAccounts?.Accounts == null)
            {
                return Task.FromResult(new List<EmailMasterCategory>());
            }

            // Monitored ids with no matching account in emailAccounts are dropped without notice.
            HashSet<Guid> ids = profile.MonitoredAccounts.Select(m => m.EmailAccountId).Distinct().ToHashSet();
            IEnumerable<EmailAccountSettings> accounts = emailAccounts.Accounts.Where(a => ids.Contains(a.Id) && a.ProviderType == EmailProviderType.Graph);
            return GetForAccountsAsync(accounts, ct);
        }

        public async Task<List<EmailMasterCategory>> GetForAccountsAsync(IEnumerable<EmailAccountSettings> accounts, CancellationToken ct = default)
        {
            // Example: "Red" from the first account and "red" from the second become one entry,
            // the first account's object.
            Dictionary<string, EmailMasterCategory> merged = new Dictionary<string, EmailMasterCategory>(StringComparer.OrdinalIgnoreCase);
            if (accounts != null)
            {
                foreach (EmailAccountSettings s in accounts)
                {
                    // Repeats the Graph filter so that direct callers of this method get the same
                    // rule.
                    if (s == null || s.ProviderType != EmailProviderType.Graph) continue;
                    try
                    {
                        List<EmailMasterCategory> list = await Loader(s, ct);
                        if (list == null) continue;
                        foreach (EmailMasterCategory mc in list)
                        {
                            if (mc == null || string.IsNullOrWhiteSpace(mc.Name)) continue;
                            if (!merged.ContainsKey(mc.Name)) merged[mc.Name] = mc;   // first wins
                        }
                    }
                    catch (OperationCanceledException) { throw; }
                    catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty)); }
                }
            }
            return merged.Values.ToList();
        }
    }
}
