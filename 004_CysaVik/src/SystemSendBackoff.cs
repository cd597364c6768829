/*
 * Tracks, per account, a suspension window after persistent send failures, with waits of 15
 * minutes, then 1 hour, then 4 hours for the third and every later failure. Callers report
 * failures and successes and ask IsSuspended before sending. All access to the shared state
 * dictionary happens under one lock. Time comes from a replaceable UTC provider.
 */
using System;
using System.Collections.Generic;

namespace CysaVik
{
    /// <summary>
    /// Thread-sicheres Backoff pro Konto, wenn der Versand
    /// persistent scheitert.
    /// </summary>
    public class SystemSendBackoff
    {
        /// <summary>
        /// Globale Singleton-Instanz.
        /// </summary>
        private static readonly Lazy<SystemSendBackoff> s_instance = new Lazy<SystemSendBackoff>(() => new SystemSendBackoff());
        public static SystemSendBackoff Instance
        {
            get { return s_instance.Value; }
        }

        private readonly object _syncRoot = new object();
        private readonly Dictionary<Guid, BackoffState> _states
            = new Dictionary<Guid, BackoffState>();

        // Wartezeiten nach aufeinanderfolgenden persistenten Fehlern
        private static readonly TimeSpan[] s_backoffSteps = new[]
        {
            TimeSpan.FromMinutes(15),
            TimeSpan.FromHours(1),
            TimeSpan.FromHours(4)
        };

        // Zeitquelle (UTC), in Tests austauschbar.
        private Func<DateTime> _nowUtcProvider = () => DateTime.UtcNow;
        /// <summary>
        /// Replacing the provider changes both the expiry check in IsSuspended and the expiry
        /// computed for new failures.
        /// </summary>
        public Func<DateTime> NowUtcProvider
        {
            get { return _nowUtcProvider; }
            set { _nowUtcProvider = value; }
        }

        private DateTime GetNowUtc()
        {
            return NowUtcProvider();
        }

        public SystemSendBackoff() {}

        public bool IsSuspended(Guid accountId, out string lastErrorCode)
        {
            lastErrorCode = string.Empty;
            // The empty Guid is never tracked, so it is never reported as suspended.
            if (accountId == Guid.Empty) return false;
            lock (_syncRoot)
            {
                BackoffState state;
                if (!_states.TryGetValue(accountId, out state)) return false;
                // An expired entry stays in the dictionary, so its failure count keeps escalating
                // on the next failure.
                if (state.ExpiresAt <= GetNowUtc()) return false;
                lastErrorCode = state.LastErrorCode;
                return true;
            }
        }

        public void RegisterPersistentFailure(Guid accountId, string errorCode)
        {
            if (accountId == Guid.Empty) return;
            lock (_syncRoot)
            {
                BackoffState state;
                if (!_states.TryGetValue(accountId, out state))
                {
                    state = new BackoffState();
                    _states[accountId] = state;
                }
                // The index uses the count before incrementing: the first failure gets step 0 (15
                // min) and the second gets step 1 (1 h). From the third failure on, Math.Min caps
                // it at step 2 (4 h).
                int idx = Math.Min(state.FailureCount, s_backoffSteps.Length - 1);
                state.FailureCount++;
                state.ExpiresAt = GetNowUtc() + s_backoffSteps[idx];
                state.LastErrorCode = errorCode ?? string.Empty;
            }
        }

        public void RegisterSuccess(Guid accountId)
        {
            if (accountId == Guid.Empty) return;
            lock (_syncRoot)
            {
                // Removing the entry resets escalation, so the next failure starts again at 15
                // minutes.
                _states.Remove(accountId);
            }
        }

        public void ResetForTests()
        {
            lock (_syncRoot)
            {
                _states.Clear();
                // Restores the real clock in case a test replaced the provider.
                NowUtcProvider = () => DateTime.UtcNow;
            }
        }

        private sealed class BackoffState
        {
            public int FailureCount;
            public DateTime ExpiresAt;
            public string LastErrorCode = string.Empty;
        }
    }
}
