/*
 * Decides per account when repeated connection drops warrant an advisory. RegisterDrop records
 * each drop in a sliding time window and returns true once the count within that window reaches
 * the threshold, at most once per renotify interval. The settings and the clock can be set, a
 * shared instance is offered through Instance, and all per-account state sits behind one lock.
 */
namespace CysaVik
{
    using System;
    using System.Collections.Generic;

    public class ConnectionDropAdvisor
    {
        #region private functions

        private static readonly Lazy<ConnectionDropAdvisor> instance = new Lazy<ConnectionDropAdvisor>(() => new ConnectionDropAdvisor());
        private readonly object syncRoot = new object();
        private readonly Dictionary<Guid, AccountDropWindow> accountWindows = new Dictionary<Guid, AccountDropWindow>();

        private int dropThreshold = 3;
        private TimeSpan dropWindow = TimeSpan.FromHours(24);
        private TimeSpan renotifyInterval = TimeSpan.FromHours(24);
        /// <summary>
        /// The clock can be replaced so tests control time.
        /// </summary>
        private Func<DateTime> nowUtcProvider = () => DateTime.UtcNow;

        #endregion

        public ConnectionDropAdvisor()
        {
        }

        #region public functions

        public static ConnectionDropAdvisor Instance => instance.Value;

        public int DropThreshold
        {
            get => dropThreshold;
            set => dropThreshold = value;
        }

        public TimeSpan DropWindow
        {
            get => dropWindow;
            set => dropWindow = value;
        }

        public TimeSpan RenotifyInterval
        {
            get => renotifyInterval;
            set => renotifyInterval = value;
        }

        public Func<DateTime> NowUtcProvider
        {
            get => nowUtcProvider;
            set => nowUtcProvider = value;
        }

        public bool RegisterDrop(Guid accountId)
        {
            // The time is read before taking the lock; entries are created lazily per account and
            // are removed only by ResetForTests.
            var now = NowUtcProvider();
            lock (syncRoot)
            {
                if (!accountWindows.TryGetValue(accountId, out var window))
                {
                    window = new AccountDropWindow();
                    accountWindows[accountId] = window;
                }

                // Drops older than DropWindow, measured from now, are pruned before counting.
                window.Drops.RemoveAll(drop => now - drop > DropWindow);
                window.Drops.Add(now);

                if (window.Drops.Count < DropThreshold)
                {
                    return false;
                }

                // The first advisory always passes because the last notification starts at
                // DateTime.MinValue. With the defaults, drops at 0h, 1h and 2h return false,
                // false, true; the list is then emptied, so the next advisory needs three fresh
                // drops and 24h since the last one.
                if (now - window.LastAdvisoryNotificationUtc < RenotifyInterval)
                {
                    // Drops are kept while suppressed, so the advisory fires on the first drop
                    // after the interval if the window still holds enough.
                    return false;
                }

                window.LastAdvisoryNotificationUtc = now;
                window.Drops.Clear();
                return true;
            }
        }

        public void ResetForTests()
        {
            lock (syncRoot)
            {
                accountWindows.Clear();
            }
        }

        #endregion

        #region private classes

        private sealed class AccountDropWindow
        {
            public List<DateTime> Drops { get; } = new List<DateTime>();

            public DateTime LastAdvisoryNotificationUtc { get; set; } = DateTime.MinValue;
        }

        #endregion
    }
}
