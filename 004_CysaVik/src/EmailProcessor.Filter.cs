using System.Collections.Concurrent;

namespace CysaVik;

/// <summary>
/// Email filter matching: per-profile, embedded-message and monitored-folder matching logic.
/// </summary>
public partial class EmailProcessor
{
    /// <summary>
    /// At this size the cache is pruned before adding a new entry.
    /// </summary>
    private const int FilterCacheMaxEntries = 500;
    /// <summary>
    /// Shared across all processor instances; keyed per email, profile and evaluation mode because
    /// pending and regular evaluation can differ.
    /// </summary>
    private static readonly ConcurrentDictionary<(string CacheIdentifier, int ProfileId, bool EvaluateForPending), (DateTime RecordedUtc, bool Matched)> ProfileFilterCache = new();
    private static readonly TimeSpan FilterCacheTtl = TimeSpan.FromMinutes(1);

    private bool MatchesProfileFilter(string filterCacheIdentifier, Profile profile, EmailMessage currentEmail, bool evaluateForPending = false)
    {
        // Emails without a message ID are always evaluated and never cached.
        var emailIdentifier = !string.IsNullOrEmpty(filterCacheIdentifier);
        if (emailIdentifier &&
            ProfileFilterCache.TryGetValue((filterCacheIdentifier, profile.General.Id, evaluateForPending), out var cached) &&
            DateTime.UtcNow - cached.RecordedUtc < FilterCacheTtl)
        {
            return cached.Matched;
        }

        var result = evaluateForPending
            ? _filterEvaluator.EvaluateForPendingDecision(profile.Filter, currentEmail)
            : _filterEvaluator.Evaluate(profile.Filter, currentEmail);

        if (emailIdentifier)
        {
            if (ProfileFilterCache.Count >= FilterCacheMaxEntries)
            {
                PruneFilterCache();
            }

            ProfileFilterCache[(filterCacheIdentifier, profile.General.Id, evaluateForPending)] = (DateTime.UtcNow, result);
        }

        return result;
    }

    /// <summary>
    /// Clears the cached filter-matching results, e.g. after profiles were changed,
    /// so changed filter conditions are evaluated again.
    /// </summary>
    public static void ClearFilterCache()
    {
        ProfileFilterCache.Clear();
    }

    private static void PruneFilterCache()
    {
        // Drop expired entries first, then trim to capacity if still too large
        var expiryThreshold = DateTime.UtcNow - FilterCacheTtl;
        foreach (var entry in ProfileFilterCache.ToArray())
        {
            if (entry.Value.RecordedUtc < expiryThreshold)
            {
                ProfileFilterCache.TryRemove(entry.Key, out _);
            }
        }

        if (ProfileFilterCache.Count >= FilterCacheMaxEntries)
        {
            // Removes one more than the overflow so the following insert stays within the limit;
            // e.g. 500 entries remove 1.
            var excess = ProfileFilterCache.Count - FilterCacheMaxEntries + 1;
            foreach (var key in ProfileFilterCache
                         .OrderBy(p => p.Value.RecordedUtc)
                         .Take(excess)
                         .Select(p => p.Key)
                         .ToList())
            {
                ProfileFilterCache.TryRemove(key, out _);
            }
        }
    }

    /// <summary>
    /// Returns the profiles that monitor the email's account and folder and take part in this run.
    /// </summary>
    private List<Profile> GetProfilesWithMatchingMonitoredFolder(
        DiscoveredEmail discovered,
        List<Profile> profiles,
        bool isCatchUp,
        HashSet<int>? profilesDeactivatedDuringRun)
    {
        var discoveredAt = discovered.DetectedDate.AsUtc();
        return profiles
            .Where(p =>
            {
                // Catch-up runs also include inactive profiles and profiles created after the email was detected.
                if (!isCatchUp && !p.General.Active)
                    return false;

                if (!isCatchUp &&
                    profilesDeactivatedDuringRun != null &&
                    profilesDeactivatedDuringRun.Contains(p.General.Id))
                {
                    return false;
                }

                // Profiles created at or after the email was detected are excluded from regular
                // runs, so new profiles do not process older mail.
                if (!isCatchUp && p.General.CreationTime.AsUtc() >= discoveredAt)
                    return false;

                return p.MonitoredAccounts.Any(m =>
                    m.EmailAccountId == discovered.EmailAccountId && FolderMatchesMonitoredAccount(discovered, m));
            })
            .ToList();
    }

    /// <summary>
    /// Checks the profile's filter against the email and, for profiles that treat embedded
    /// messages as messages, against its embedded messages, which are extracted only when needed.
    /// </summary>
    private bool MatchesProfileIncludingEmbedded(
        Profile profile,
        EmailMessage currentEmail,
        Func<List<EmailMessage>> getEmbeddedMessages,
        bool evaluateForPending)
    {
        // The cache is keyed by the message ID, so an embedded-message check never reuses this
        // outer email's cached result.
        if (MatchesProfileFilter(currentEmail.MessageId, profile, currentEmail, evaluateForPending))
        {
            return true;
        }

        if (!IsEmbeddedMessageContext(profile))
        {
            return false;
        }

        // Embedded messages bypass the cache and always use regular evaluation, even when deciding
        // about pending.
        return getEmbeddedMessages().Any(em => _filterEvaluator.Evaluate(profile.Filter, em));
    }

    /// <summary>
    /// Determines whether one of the monitored account's folders covers the folder path, either
    /// exactly or as a subfolder when the monitored folder includes subfolders.
    /// </summary>
    private static bool FolderPathMatchesMonitoringCoverage(
        string folderPath,
        MonitoredAccount monitoredAccount,
        string? folderDelimiter)
    {
        foreach (var monitoredFolder in monitoredAccount.Folders)
        {
            // Empty or null monitored folders cover nothing.
            if (monitoredFolder == null || string.IsNullOrEmpty(monitoredFolder.Path))
                continue;

            if (MonitoredFolder.PathCovers(
                    monitoredFolder.Path,
                    monitoredFolder.IncludingSubFolders,
                    folderPath,
                    folderDelimiter))
            {
                return true;
            }
        }

        return false;
    }
}
