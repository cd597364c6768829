using System;
using System.Collections.Concurrent;
using System.Globalization;

namespace Decryption.Version4
{
    /// <summary>
    /// Process-wide tracker for the last time an online activation attempt was made
    /// for each license hash. Lets callers avoid re-contacting the server for a hash
    /// that was just tried, while allowing retries once the cooldown window has passed.
    /// </summary>
    public static class LicenseServerState
    {
        // Wall-clock cooldown for online activation attempts.
        private static TimeSpan _minimumRetryInterval = TimeSpan.FromMinutes(10);

        // Defaults to DateTime.UtcNow.
        private static Func<DateTime> _utcNowProvider = () => DateTime.UtcNow;

        /// <summary>
        /// Keys compare case-insensitively, so hashes that differ only in letter case share one
        /// cooldown entry.
        /// </summary>
        private static readonly ConcurrentDictionary<string, DateTime> _lastAttempts
            = new ConcurrentDictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);

        public static TimeSpan MinimumRetryInterval
        {
            get { return _minimumRetryInterval; }
            set { _minimumRetryInterval = value; }
        }

        public static Func<DateTime> UtcNowProvider
        {
            get { return _utcNowProvider; }
            set { _utcNowProvider = value; }
        }

        /// <summary>
        /// Returns true when the caller is allowed to fire a new online activation for
        /// this hash: always when <paramref name="force"/> is set or the hash is empty,
        /// otherwise only when no attempt was recorded within the cooldown window.
        /// </summary>
        public static bool CanAttempt(string hash, bool force)
        {
            if (force || string.IsNullOrEmpty(hash))
            {
                return true;
            }

            DateTime lastAttempt;
            if (!_lastAttempts.TryGetValue(hash, out lastAttempt))
            {
                return true;
            }

            // A recorded time later than now gives a negative span and blocks the attempt.
            // Example: a last attempt at 12:00 with a 10-minute interval blocks at 12:09 and
            // allows at 12:10.
            return (UtcNowProvider() - lastAttempt) >= MinimumRetryInterval;
        }

        public static void MarkAttempt(string hash)
        {
            if (string.IsNullOrEmpty(hash))
            {
                return;
            }

            // Overwrites any earlier entry, restarting the cooldown from now.
            _lastAttempts[hash] = UtcNowProvider();
        }

        /// <summary>
        /// Serialize the cooldown map for cross-process sharing.
        ///
        /// One entry per line, "kind|hash|utc-ticks". Entries older than
        /// MinimumRetryInterval are dropped at export so the snapshot stays small.
        /// </summary>
        public static string Export()
        {
            DateTime now = UtcNowProvider();
            var lines = new System.Collections.Generic.List<string>();
            foreach (var kvp in _lastAttempts)
            {
                // Uses the same >= boundary as CanAttempt, so only entries that would still block
                // are written.
                if ((now - kvp.Value) >= MinimumRetryInterval)
                {
                    continue;
                }
                // Ticks use the invariant culture so that Import parses them regardless of locale.
                lines.Add("busauth|" + kvp.Key + "|" + kvp.Value.Ticks.ToString(CultureInfo.InvariantCulture));
            }
            return string.Join("\n", lines);
        }

        /// <summary>
        /// Inverse of <see cref="Export"/>. Skips malformed lines and entries
        /// with a timestamp in the future. Safe to call multiple times — later
        /// merges prefer the most recent timestamp.
        /// </summary>
        public static void Import(string state)
        {
            if (string.IsNullOrEmpty(state))
            {
                return;
            }

            DateTime now = UtcNowProvider();
            // Splitting on both characters and dropping empties accepts both "\n" and "\r\n" line
            // endings.
            foreach (string line in state.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = line.Split('|');
                if (parts.Length != 3 || string.IsNullOrEmpty(parts[1]))
                {
                    continue;
                }

                long ticks;
                // NumberStyles.None rejects signs, whitespace and separators, so only plain digits
                // pass.
                if (!long.TryParse(parts[2], NumberStyles.None, CultureInfo.InvariantCulture, out ticks))
                {
                    continue;
                }
                // Out-of-range ticks would make the DateTime constructor throw, so they are
                // skipped instead.
                if (ticks < DateTime.MinValue.Ticks || ticks > DateTime.MaxValue.Ticks)
                {
                    continue;
                }
                var ts = new DateTime(ticks, DateTimeKind.Utc);
                if (ts > now)
                {
                    continue;
                }

                string hash = parts[1];
                if (parts[0] != "busauth")
                {
                    continue;
                }

                // When the hash is already present, the later timestamp wins, so repeated imports
                // never shorten a cooldown.
                _lastAttempts.AddOrUpdate(hash, ts, (k, prev) => prev > ts ? prev : ts);
            }
        }

        /// <summary>
        /// Wipes the per-hash cooldown map.
        /// </summary>
        public static void Reset()
        {
            _lastAttempts.Clear();
        }
    }
}
