using System;
using System.Collections.Generic;

namespace CysaVik
{
    /// <summary>
    /// In-memory cache of folder lists per account. Used as a fallback when an
    /// immediate server round-trip fails, so the last-known folder list can be
    /// returned.
    ///
    /// Cache lifetime:
    ///   - Per-session: cleared on app restart.
    ///   - Entries older than <see cref="STALE_AFTER"/> are not returned.
    /// </summary>
    public static class AccountFolderCache
    {
        private static readonly object SyncRoot = new();
        /// <summary>
        /// The stored list is returned as-is, not copied, so a caller that mutates it changes the
        /// cached entry.
        /// </summary>
        private static readonly Dictionary<Guid, (DateTime FetchedUtc, List<EmailFolder> Folders)> Cache = new();
        /// <summary>
        /// Freshness is fixed at two minutes after Set; later reads past that miss but the entry is
        /// only removed by Invalidate or Clear.
        /// </summary>
        private static readonly TimeSpan STALE_AFTER = TimeSpan.FromSeconds(120);

        public static bool TryGet(Guid accountId, out List<EmailFolder> folders)
        {
            lock (SyncRoot)
            {
                if (Cache.TryGetValue(accountId, out var entry) &&
                    (DateTime.UtcNow - entry.FetchedUtc) < STALE_AFTER)
                {
                    folders = entry.Folders;
                    return true;
                }
            }
            folders = null;
            return false;
        }

        public static void Set(Guid accountId, List<EmailFolder> folders)
        {
            lock (SyncRoot)
            {
                // A null list is stored as empty so a later hit never yields null; Set also
                // restarts the freshness timer.
                Cache[accountId] = (DateTime.UtcNow, folders ?? new List<EmailFolder>());
            }
        }

        public static void Invalidate(Guid accountId)
        {
            lock (SyncRoot)
            {
                Cache.Remove(accountId);
            }
        }

        public static void Clear()
        {
            lock (SyncRoot)
            {
                Cache.Clear();
            }
        }
    }
}
