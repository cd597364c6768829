/*
 * Turns a flat list of mail folders, each with an id and an optional parent id, into a tree of
 * EmailFolder nodes with full paths, and fills two path-keyed caches with each folder's raw id.
 * Top-level folders whose raw id has a well-known name are then also registered under that name.
 * The top-level folder matching the inbox entry gets a canonical path written onto it and onto its
 * descendants, and the tree is sorted. GetFolderAsync fetches and rebuilds the whole tree on every
 * call, and the date-range helpers read the folder's full message list.
 */
using Rebex;
using Rebex.Mail;
using Rebex.Mime;
using Rebex.Net;
using System.Collections.Concurrent;
using System.Text.Json;

namespace CysaVik;

public partial class GraphEmailProvider : IEmailProvider, IDisposable
{
    /// <summary>
    /// Completes at once without doing any work.
    /// </summary>
    public async Task DisconnectAsync(CancellationToken ct = default)
    {
        await Task.CompletedTask;
    }

    public async Task<List<EmailFolder>> GetFoldersAsync(CancellationToken ct = default)
    {

        // The flat folder list and the map from raw id to well-known name both come from the fetch
        // helpers.
        var allFolders = await FetchAllFoldersFlatAsync(ct);
        var wellKnownIdMap = await FetchWellKnownFolderIdsAsync(ct);

        RegisterWellKnownAliases(wellKnownIdMap);
        var inboxRawId = FindInboxRawId(wellKnownIdMap);

        // Clears both caches and refills them from the new list, then runs the alias,
        // inbox-marking and sort steps itself.
        var tree = BuildFolderTreeFromFlatList(allFolders, wellKnownIdMap);
        MarkCanonicalInboxPaths(tree, inboxRawId, GetCachedFolderIdOrNull);
        SortFoldersRecursive(tree);

        return tree;

    }

    /// <summary>
    /// Has to run after the caches hold every path of the tree. Aliases are read from
    /// _folderPathCache, inbox marking resolves paths through GetCachedFolderIdOrNull, and sorting
    /// comes last.
    /// </summary>
    private void ApplyWellKnownFolderMapping(List<EmailFolder> topFolders, Dictionary<string, string> wellKnownIdMap)
    {
        RegisterWellKnownAliases(wellKnownIdMap);
        MarkCanonicalInboxPaths(topFolders, FindInboxRawId(wellKnownIdMap), GetCachedFolderIdOrNull);
        SortFoldersRecursive(topFolders);
    }

    /// <summary>
    /// ParentFolderId refers to another entry's Id, and both counts are copied as they are onto the
    /// built node.
    /// </summary>
    public sealed class GraphFlatFolder
    {
        public string Id { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string? ParentFolderId { get; set; }
        public int TotalItemCount { get; set; }
        public int UnreadItemCount { get; set; }
    }
    public List<EmailFolder> BuildFolderTreeFromFlatList(List<GraphFlatFolder> flat, Dictionary<string, string> wellKnownIdMap)
    {
        // Clearing first keeps paths from an earlier build out of the caches.
        _folderIdCache.Clear(); _folderPathCache.Clear();
        // Ordinal comparison keeps ids that differ only in case distinct, and entries with empty
        // ids are left out.
        var allIds = new HashSet<string>(
            flat.Where(f => !string.IsNullOrEmpty(f.Id)).Select(f => f.Id),
            StringComparer.Ordinal);

        // Children are grouped only under parents that are present in the list.
        var childLookup = flat
            .Where(f => !string.IsNullOrEmpty(f.ParentFolderId) && allIds.Contains(f.ParentFolderId!))
            .GroupBy(f => f.ParentFolderId!, StringComparer.Ordinal)
            .ToDictionary(g => g.Key, g => g.ToList(), StringComparer.Ordinal);

        // A folder with no parent id, or whose parent is absent, becomes a root. For example, A
        // (no parent), B (parent A) and C (parent X, absent) give roots A and C, with B under A.
        var roots = flat
            .Where(f => string.IsNullOrEmpty(f.ParentFolderId) || !allIds.Contains(f.ParentFolderId!))
            .ToList();

        var top = new List<EmailFolder>();
        foreach (var root in roots)
            top.Add(BuildFolderNode(root, string.Empty, childLookup, 0));

        ApplyWellKnownFolderMapping(top, wellKnownIdMap);
        return top;
    }

    private EmailFolder BuildFolderNode(
        GraphFlatFolder flatFolder, string parentPath,
        Dictionary<string, List<GraphFlatFolder>> childLookup, int depth)
    {
        string fullPath;
        // Top-level nodes use the bare name, and deeper nodes join the parent path, the delimiter
        // string and the name.
        if (String.IsNullOrEmpty(parentPath))
            fullPath = flatFolder.Name;
        else
            fullPath = parentPath + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458712080) + flatFolder.Name;
        var folder = new EmailFolder
        {
            Name = flatFolder.Name,
            FullPath = fullPath,
            Delimiter = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458712080),
            IsSelectable = true,
            MessageCount = flatFolder.TotalItemCount,
            UnreadCount = flatFolder.UnreadItemCount
        };
        // Both caches are keyed by full path, so a later sibling with the same name overwrites the
        // earlier entry.
        _folderIdCache[fullPath] = new GraphFolderId(flatFolder.Id);
        _folderPathCache[fullPath] = flatFolder.Id;

        // Roots are depth 0 and a node at depth 64 gets no subfolders, so at most 65 levels are
        // built.
        if (depth < 64
            && childLookup.TryGetValue(flatFolder.Id, out var children))
            foreach (var child in children)
                folder.SubFolders.Add(BuildFolderNode(child, fullPath, childLookup, depth + 1));

        return folder;
    }
    /// <summary>
    /// Returns false for an empty list and true when no inbox id is known. Otherwise it returns
    /// true only if a top-level folder's cached raw id matches that id exactly.
    /// </summary>
    private bool TopLevelContainsInbox(
        List<EmailFolder> topFolders, Dictionary<string, string> wellKnownIdMap)
    {

        if (topFolders == null || topFolders.Count == 0) return false;
        var inboxRawId = FindInboxRawId(wellKnownIdMap);
        if (String.IsNullOrEmpty(inboxRawId)) return true;

        foreach (var folder in topFolders)
            if (_folderPathCache.TryGetValue(folder.FullPath, out var rawId)
                && String.Equals(rawId, inboxRawId, StringComparison.Ordinal))
                return true;

        return false;
    }
    /// <summary>
    /// The map is keyed by raw id. For example, with top-level "Saved" cached as id X and the map
    /// holding X → "archive", "archive" is added for X and "Saved/Old" also gains "archive/Old".
    /// </summary>
    private void RegisterWellKnownAliases(Dictionary<string, string> wellKnownIdMap)
    {
        if (wellKnownIdMap == null || wellKnownIdMap.Count == 0) return;

        var aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var entry in _folderPathCache.ToList())
        {
            // Only top-level paths, those without '/', can become aliases.
            if (entry.Key.IndexOf('/') >= 0) continue;
            if (!wellKnownIdMap.TryGetValue(entry.Value, out var wellKnownName)) continue;
            // No alias is added when the path already equals the well-known name, ignoring case.
            if (String.Equals(entry.Key, wellKnownName, StringComparison.OrdinalIgnoreCase)) continue;
            aliases[entry.Key] = wellKnownName;
        }
        if (aliases.Count == 0) return;

        foreach (var alias in aliases)
        {
            if (!_folderPathCache.TryGetValue(alias.Key, out var folderId)) continue;
            _folderPathCache[alias.Value] = folderId;
            _folderIdCache[alias.Value] = new GraphFolderId(folderId);
        }
        // Works on a snapshot, so entries added by this loop are not revisited.
        foreach (var entry in _folderPathCache.ToList())
        {
            var separatorIndex = entry.Key.IndexOf('/');
            // Skips top-level paths and any path that starts with '/'.
            if (separatorIndex <= 0) continue;
            var topName = entry.Key.Substring(0, separatorIndex);
            if (!aliases.TryGetValue(topName, out var aliasName)) continue;
            var aliasPath = aliasName + entry.Key.Substring(separatorIndex);
            _folderPathCache[aliasPath] = entry.Value;
            _folderIdCache[aliasPath] = new GraphFolderId(entry.Value);
        }
    }
    /// <summary>
    /// Returns the key of the first entry whose name matches ignoring case, or null. With several
    /// matches, dictionary enumeration order decides.
    /// </summary>
    private static string? FindInboxRawId(Dictionary<string, string> wellKnownIdMap)
    {
        if (wellKnownIdMap == null) return null;
        foreach (var entry in wellKnownIdMap)
            if (String.Equals(entry.Value, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458718383), StringComparison.OrdinalIgnoreCase))
                return entry.Key;
        return null;
    }
    /// <summary>
    /// Only top-level folders are checked, and the first whose resolved raw id matches exactly ends
    /// the search. Nothing is written when that folder's path already equals the canonical name.
    /// </summary>
    public static void MarkCanonicalInboxPaths(List<EmailFolder> topFolders, string? inboxRawId, Func<string, string?> resolveRawIdOrNull)
    {
        if (topFolders == null || String.IsNullOrEmpty(inboxRawId) || resolveRawIdOrNull == null) return;

        foreach (var folder in topFolders)
        {
            if (folder == null || String.IsNullOrEmpty(folder.FullPath)) continue;
            var rawId = resolveRawIdOrNull(folder.FullPath);
            if (!String.Equals(rawId, inboxRawId, StringComparison.Ordinal)) continue;

            if (!String.Equals(folder.FullPath, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458690098), StringComparison.OrdinalIgnoreCase))
                ApplyCanonicalPrefix(folder, folder.FullPath, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458690098));
            return;
        }
    }
    /// <summary>
    /// With delimiter d, the folder named originalPrefix gets canonicalPrefix, and "originalPrefix"
    /// + d + "Sub" becomes canonicalPrefix + d + "Sub". Recursion continues into every subfolder
    /// whether or not it matched.
    /// </summary>
    private static void ApplyCanonicalPrefix(EmailFolder folder, string originalPrefix, string canonicalPrefix)
    {
        if (folder == null || String.IsNullOrEmpty(folder.FullPath)) return;

        if (String.Equals(folder.FullPath, originalPrefix, StringComparison.OrdinalIgnoreCase))
            folder.CanonicalFullPath = canonicalPrefix;
        else if (folder.FullPath.StartsWith(originalPrefix + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458712080), StringComparison.OrdinalIgnoreCase))
            folder.CanonicalFullPath = canonicalPrefix + folder.FullPath.Substring(originalPrefix.Length);

        if (folder.SubFolders == null) return;
        foreach (var subFolder in folder.SubFolders)
            ApplyCanonicalPrefix(subFolder, originalPrefix, canonicalPrefix);
    }
    public async Task<EmailFolder?> GetFolderAsync(string folderPath, CancellationToken ct = default)
    {
        var folders = await GetFoldersAsync(ct);

        // Depth-first search with an exact, case-sensitive FullPath match. Alias paths and
        // CanonicalFullPath are not searched.
        EmailFolder? FindRecursive(List<EmailFolder> flat)
        {
            foreach (var f in flat)
            {
                if (f.FullPath == folderPath) return f;
                var found = FindRecursive(f.SubFolders);
                if (found != null) return found;
            }
            return null;
        }

        return FindRecursive(folders);
    }
    public async Task<int> GetFolderTotalItemCountAsync(string folderPath, CancellationToken ct = default)
    {

        var folder = await GetFolderAsync(folderPath, ct);
        // An unknown path gives 0, the same as an empty folder.
        return folder?.MessageCount ?? 0;
    }

    /// <summary>
    /// Returns the actual ReceivedDate range of messages in the folder.
    /// </summary>
    public async Task<(DateTime Oldest, DateTime Newest)?> GetFolderReceivedDateRangeAsync(string folderPath, CancellationToken ct = default)
    {
        // DateTime.MinValue marks an empty or missing list, so either lookup failing gives null.
        // Each lookup fetches the list again.
        var newest = await GetEdgeReceivedDateAsync(folderPath, false, ct);
        if (newest == DateTime.MinValue) return null;

        var oldest = await GetEdgeReceivedDateAsync(folderPath, true, ct);
        if (oldest == DateTime.MinValue) return null;

        return (oldest, newest);
    }

    private async Task<DateTime> GetEdgeReceivedDateAsync(string folderPath, bool ascending, CancellationToken ct)
    {
        // The folder's message feed is not sorted, so the edge is taken from the whole list.
        EmailFetchOptions options = new EmailFetchOptions();
        var list = await GetMessagesAsync(folderPath, options, ct);
        if (list == null || list.Count == 0)
        {
            return DateTime.MinValue;
        }
        // Min and Max scan every message rather than relying on any order.
        return ascending ? list.Min(m => m.ReceivedDate) : list.Max(m => m.ReceivedDate);
    }
    public async Task<List<EmailMessageInfo>> GetMessagesAsync(string folderPath, EmailFetchOptions options, CancellationToken ct = default)
    {
        var list = await FetchChangedMessagesAsync(folderPath, options, ct);
        // A null result from the fetch becomes an empty list, so callers never receive null.
        return list ?? [];
    }

}
