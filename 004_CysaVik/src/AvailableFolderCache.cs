namespace CysaVik
{
    /// <summary>
    /// Static, thread-safe cache of the folder paths currently known for each configured mail account,
    /// together with the path delimiter last reported for that account.
    /// </summary>
    public static class AvailableFolderCache
    {
        private static readonly Dictionary<Guid, List<string>> folderPathsByAccount = new Dictionary<Guid, List<string>>();
        private static readonly Dictionary<Guid, string> delimiterByAccount = new Dictionary<Guid, string>();
        private static readonly object syncRoot = new object();

        /// <summary>
        /// Null, empty or all-empty input leaves the cached entry as it is instead of clearing it.
        /// A null or empty delimiter keeps the delimiter cached before.
        /// </summary>
        public static void Update(Guid accountId, IEnumerable<string> folderPaths, string delimiter = null)
        {
            if (accountId == Guid.Empty || folderPaths == null)
                return;

            // The copy is built outside the lock, so later changes to the caller's sequence do not
            // reach the cache.
            List<string> copy = new List<string>();
            foreach (string path in folderPaths)
            {
                if (string.IsNullOrEmpty(path))
                    continue;
                copy.Add(path);
            }
            if (copy.Count == 0)
                return;

            lock (syncRoot)
            {
                folderPathsByAccount[accountId] = copy;
                if (!string.IsNullOrEmpty(delimiter))
                    delimiterByAccount[accountId] = delimiter;
            }
        }

        public static void Remove(Guid accountId)
        {
            if (accountId == Guid.Empty)
                return;
            lock (syncRoot)
            {
                folderPathsByAccount.Remove(accountId);
                delimiterByAccount.Remove(accountId);
            }
        }

        /// <summary>Drops every cached entry whose account ID is NOT in <paramref name="liveAccountIds" />.</summary>
        public static void RemoveAllExcept(IReadOnlyCollection<Guid> liveAccountIds)
        {
            // A null collection counts as no live accounts, so every entry is dropped.
            HashSet<Guid> live = liveAccountIds == null ? new HashSet<Guid>() : new HashSet<Guid>(liveAccountIds);
            lock (syncRoot)
            {
                // The stale keys are collected into a list first, because removing keys while
                // enumerating the dictionary would throw.
                List<Guid> stale = folderPathsByAccount.Keys.Where(accountId => !live.Contains(accountId)).ToList();
                foreach (Guid id in stale)
                {
                    folderPathsByAccount.Remove(id);
                    delimiterByAccount.Remove(id);
                }
            }
        }

        /// <summary>
        /// Merges rather than replaces: accounts missing from freshFolders keep their entries, and
        /// an empty input changes nothing.
        /// </summary>
        public static void ReplaceAll(IReadOnlyDictionary<Guid, IReadOnlyList<string>> freshFolders, IReadOnlyDictionary<Guid, string> delimiters = null)
        {
            if (freshFolders == null || freshFolders.Count == 0)
                return;

            lock (syncRoot)
            {
                foreach (KeyValuePair<Guid, IReadOnlyList<string>> kv in freshFolders)
                {
                    if (kv.Key == Guid.Empty || kv.Value == null)
                        continue;

                    List<string> copy = new List<string>(kv.Value.Count);
                    foreach (string path in kv.Value)
                    {
                        if (string.IsNullOrEmpty(path))
                            continue;
                        copy.Add(path);
                    }
                    if (copy.Count == 0)
                        continue;

                    folderPathsByAccount[kv.Key] = copy;
                    if (delimiters != null && delimiters.TryGetValue(kv.Key, out string? d) && !string.IsNullOrEmpty(d))
                        delimiterByAccount[kv.Key] = d;
                }
            }
        }

        /// <summary>
        /// Returns a copy, so callers can enumerate it outside the lock. Returns null, not an empty
        /// list, when the account is not cached.
        /// </summary>
        public static IReadOnlyCollection<string> Get(Guid accountId)
        {
            if (accountId == Guid.Empty)
                return null;

            lock (syncRoot)
            {
                return folderPathsByAccount.TryGetValue(accountId, out List<string> folders)
                    ? new List<string>(folders)
                    : null;
            }
        }

        /// <summary>Last path delimiter cached for this account, or null if none has been cached.</summary>
        public static string GetDelimiter(Guid accountId)
        {
            if (accountId == Guid.Empty)
                return null;

            lock (syncRoot)
            {
                return delimiterByAccount.TryGetValue(accountId, out string? value) ? value : null;
            }
        }

        /// <summary>Drops the whole cache.</summary>
        public static void Clear()
        {
            lock (syncRoot)
            {
                folderPathsByAccount.Clear();
                delimiterByAccount.Clear();
            }
        }

        /// <summary>Returns the cached spelling of <paramref name="folderPath" />, matched
        /// case-insensitively against the cached paths of the account.
        ///
        /// <para>When no cached path or more than one cached path matches, the input is
        /// returned unchanged.</para></summary>
        public static string NormalizeFolderPathCasing(Guid accountId, string folderPath)
        {
            if (accountId == Guid.Empty || string.IsNullOrEmpty(folderPath))
                return folderPath;

            IReadOnlyCollection<string> cached = Get(accountId);
            if (cached == null || cached.Count == 0)
                return folderPath;

            string match = null;
            int matchCount = 0;
            foreach (string candidate in cached)
            {
                if (!string.Equals(candidate, folderPath, StringComparison.OrdinalIgnoreCase))
                    continue;
                match = candidate;
                matchCount++;
                // Stopping at two is enough to know the match is ambiguous.
                if (matchCount > 1)
                    break;
            }

            // Zero matches: the folder isn't cached. Two or more matches: the cached paths differ
            // only in case, so the intended spelling is ambiguous.
            if (matchCount != 1 || match == null)
                return folderPath;

            return match;
        }
    }
}
