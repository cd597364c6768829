using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace CysaVik
{
    // '''''''''''' 
    // This class implements a per-account circuit breaker for mail server connections
    // that fail with network-unreachable style errors. Once an account records a terminal
    // failure we suspend it for a cooldown window so subsequent check-mail cycles do not
    // hammer the endpoint with another connect attempt per account.
    //
    // The cooldown escalates each time a failure is registered after the previous cooldown
    // has run out:
    //   level 0: quarantine for 1 hour
    //   level 1: quarantine for 4 hours
    //   level 2: quarantine for 24 hours
    // Clear removes the entry.
    // '''''''''''' 
    public class AccountUnreachableBackoff
    {
        public const string cFileName = "AccountUnreachableBackoff.json";

        private static readonly Lazy<AccountUnreachableBackoff> _instance = new Lazy<AccountUnreachableBackoff>(() => new AccountUnreachableBackoff());

        private readonly object _lock = new object();
        private readonly Dictionary<Guid, AccountUnreachableState> _entries = new Dictionary<Guid, AccountUnreachableState>();
        private bool _loaded;
        private bool _firstLoadVerified;
        private DateTime _lastWriteUtc = DateTime.MinValue;
        private static string _directoryOverride;
        private Func<DateTime> _nowUtcProvider = () => DateTime.UtcNow;
        private Func<Guid, bool> _isAccountKnownForTestingOverride;

        private static readonly TimeSpan[] _escalationDelays = new TimeSpan[]
        {
            TimeSpan.FromHours(1),
            TimeSpan.FromHours(4),
            TimeSpan.FromHours(24)
        };

        public AccountUnreachableBackoff()
        {
        }

        public static AccountUnreachableBackoff Instance
        {
            get { return _instance.Value; }
        }

        // Allows a unit test to point the singleton at a throwaway directory so we never read or
        // write the real settings file during tests.
        public static string DirectoryOverrideForTesting
        {
            get { return _directoryOverride; }
            set { _directoryOverride = value; }
        }

        // Allows a unit test to drive the clock explicitly rather than waiting on DateTime.UtcNow.
        public Func<DateTime> NowUtcProvider
        {
            get { return _nowUtcProvider; }
            set { _nowUtcProvider = value; }
        }

        // Allows a unit test to bypass the live-configured-account lookup so a synthetic
        // account id is never pruned as if the real AEP instance were managing it.
        public Func<Guid, bool> IsAccountKnownForTesting
        {
            get { return _isAccountKnownForTestingOverride; }
            set { _isAccountKnownForTestingOverride = value; }
        }

        private DateTime NowUtc()
        {
            return NowUtcProvider();
        }

        private string GetFilePath()
        {
            if (string.IsNullOrEmpty(DirectoryOverrideForTesting))
            {
                return AppData.GetAppDataPath("AccountUnreachableBackoff.json");
            }

            return Path.Combine(DirectoryOverrideForTesting, "AccountUnreachableBackoff.json");
        }

        // '''''''''''' 
        // Registers a fresh terminal failure for the supplied account. Escalates the level
        // when the previous cooldown has already run out, or reuses the existing level when
        // the cooldown is still running.
        //
        // Preserves the original firstSeenUtc the first time the account is parked,
        // and refreshes lastSeenUtc / suspendUntilUtc on every subsequent call.
        // '''''''''''' 
        public void RegisterTerminal(Guid accountId, string mailboxErrorCode)
        {
            // Guid.Empty is never tracked, so it can neither be suspended nor saved to the file.
            if (accountId == Guid.Empty)
            {
                return;
            }

            lock (_lock)
            {
                EnsureLoaded();

                AccountUnreachableState state;
                // A new entry starts at level 0 with LastSeenUtc still default, so the escalation
                // test below skips it and the first cooldown is always the 1 hour one.
                if (!_entries.TryGetValue(accountId, out state))
                {
                    state = new AccountUnreachableState { FirstSeenUtc = NowUtc() };
                    _entries[accountId] = state;
                }

                // A failure seen after the previous cooldown has expired moves the account to
                // the next, longer cooldown, up to the last one.
                if (state.LastSeenUtc != default(DateTime) &&
                    state.SuspendUntilUtc <= NowUtc() &&
                    state.EscalationLevel < _escalationDelays.Length - 1)
                {
                    state.EscalationLevel++;
                }

                state.LastErrorCode = mailboxErrorCode ?? string.Empty;
                state.LastSeenUtc = NowUtc();
                // Every call restarts the window from now, even while a cooldown is still running.
                state.SuspendUntilUtc = NowUtc() + _escalationDelays[state.EscalationLevel];

                // Saving here also records the new write time, so the next EnsureLoaded does not
                // reread the file that was just written.
                Save();
            }
        }

        // '''''''''''' 
        // Returns true if the supplied account is currently within its cooldown window. Once
        // the deadline elapses this returns false.
        // '''''''''''' 
        public bool IsSuspended(Guid accountId, out TimeSpan remaining)
        {
            remaining = TimeSpan.Zero;

            if (accountId == Guid.Empty)
            {
                return false;
            }

            lock (_lock)
            {
                EnsureLoaded();

                AccountUnreachableState state;
                if (!_entries.TryGetValue(accountId, out state))
                {
                    return false;
                }

                // A deadline exactly equal to now counts as expired, which matches the expiry test
                // in RegisterTerminal.
                if (state.SuspendUntilUtc <= NowUtc())
                {
                    return false;
                }

                remaining = state.SuspendUntilUtc - NowUtc();
                return true;
            }
        }

        // '''''''''''' 
        // Returns a snapshot of the persisted state for diagnostic / status-dialog purposes.
        // Returns null if the account is not currently in the park list.
        // '''''''''''' 
        public AccountUnreachableState GetState(Guid accountId)
        {
            if (accountId == Guid.Empty)
            {
                return null;
            }

            lock (_lock)
            {
                EnsureLoaded();

                AccountUnreachableState state;
                // A copy is returned, so callers cannot change the stored entry without going
                // through the lock.
                return _entries.TryGetValue(accountId, out state) ? state.Clone() : null;
            }
        }

        // '''''''''''' 
        // Clears the suspension for the supplied account.
        // '''''''''''' 
        public void Clear(Guid accountId)
        {
            if (accountId == Guid.Empty)
            {
                return;
            }

            lock (_lock)
            {
                EnsureLoaded();

                // Only save when something was removed, so clearing an unknown account does not
                // touch the file.
                if (_entries.Remove(accountId))
                {
                    Save();
                }
            }
        }

        // '''''''''''' 
        // Drops every parked account from memory and restores the default clock and account
        // lookup so unit tests can run on a clean slate.
        // '''''''''''' 
        public void ResetForTests()
        {
            lock (_lock)
            {
                _entries.Clear();
                _loaded = false;
                // _loaded is reset but _firstLoadVerified is set, so the next load from disk
                // prunes again while a missing file still clears memory.
                _firstLoadVerified = true;
                _lastWriteUtc = DateTime.MinValue;
                _nowUtcProvider = () => DateTime.UtcNow;
                _isAccountKnownForTestingOverride = null;
            }
        }

        /// <summary>
        /// Must be called under _lock. The file can be changed by other processes, so this compares
        /// its write time with the last one seen and reloads only when the file is newer.
        /// </summary>
        private void EnsureLoaded()
        {
            string path = GetFilePath();

            if (!File.Exists(path))
            {
                // Once a load has been verified, a deleted file means every suspension was cleared
                // elsewhere, so memory is emptied to match. Before that, a missing file leaves
                // memory as it is.
                if (_firstLoadVerified && _entries.Count > 0)
                {
                    _entries.Clear();
                    _lastWriteUtc = DateTime.MinValue;
                }
                _firstLoadVerified = true;
                return;
            }

            DateTime lastWriteUtc = File.GetLastWriteTimeUtc(path);
            // The first call always reads the file. After that, only a newer write time forces a
            // reread.
            if (_firstLoadVerified && lastWriteUtc <= _lastWriteUtc)
            {
                return;
            }

            try
            {
                string content = File.ReadAllText(path, Encoding.UTF8);
                Dictionary<Guid, AccountUnreachableState> loaded = JsonConvert.DeserializeObject<Dictionary<Guid, AccountUnreachableState>>(content, Serializer.JsonSettings);

                // The file replaces memory completely rather than being merged into it.
                _entries.Clear();
                if (loaded != null)
                {
                    foreach (KeyValuePair<Guid, AccountUnreachableState> kvp in loaded)
                    {
                        _entries[kvp.Key] = kvp.Value;
                    }
                }

                // On a read or parse failure this line is skipped, so memory keeps its old entries
                // and the next call tries the file again.
                _lastWriteUtc = lastWriteUtc;

                // Pruning happens only after the first successful load. Later reloads keep entries
                // even for accounts that have since been removed.
                if (!_loaded)
                {
                    PruneMissingAccounts();
                    _loaded = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            _firstLoadVerified = true;
        }

        // '''''''''''' 
        // Drops any parked entry whose account id no longer exists in the account list.
        // Only runs the first time the in-memory state is populated from disk. If the
        // account list cannot be loaded the parks are left intact.
        // '''''''''''' 
        private void PruneMissingAccounts()
        {
            if (_entries.Count == 0)
            {
                return;
            }

            // The test hook, when set, takes the place of loading the real account list.
            Func<Guid, bool> isKnown = IsAccountKnownForTesting;
            if (isKnown == null)
            {
                try
                {
                    EmailAccounts accounts = EmailAccounts.Load();
                    isKnown = delegate(Guid id)
                    {
                        return accounts.GetById(id) != null;
                    };
                }
                catch
                {
                    // If the account list cannot be read, keep every entry rather than risk
                    // dropping live suspensions.
                    return;
                }
            }

            // Ids are collected first because removing from a Dictionary while enumerating it
            // throws.
            List<Guid> toRemove = new List<Guid>();
            foreach (KeyValuePair<Guid, AccountUnreachableState> kvp in _entries)
            {
                if (!isKnown(kvp.Key))
                {
                    toRemove.Add(kvp.Key);
                }
            }

            if (toRemove.Count == 0)
            {
                return;
            }

            foreach (Guid id in toRemove)
            {
                _entries.Remove(id);
            }

            Save();
        }

        private void Save()
        {
            string path = GetFilePath();

            try
            {
                // Throws for an unusable path, and the catch below only logs it. Failures are
                // never raised to callers of Register or Clear.
                Directory.CreateDirectory(Path.GetDirectoryName(path) ?? "");

                string json = JsonConvert.SerializeObject(_entries, Formatting.Indented, Serializer.JsonSettings);
                string tempPath = path + ".tmp";

                // The fully-written temp file is moved over the destination rather than
                // rewriting the destination in place
                FileHelper.WriteAllTextFlushed(tempPath, json, Encoding.UTF8);

                Exception moveEx;
                // The move result is not checked. The write time is taken from whatever file now
                // exists at the path.
                FileHelper.TryMoveFile(tempPath, path, true, out moveEx);

                if (File.Exists(path))
                {
                    // Remembering our own write time stops EnsureLoaded from treating this save as
                    // an outside change.
                    _lastWriteUtc = File.GetLastWriteTimeUtc(path);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }
    }

    // '''''''''''' 
    // Persisted per-account record.
    // '''''''''''' 
    public class AccountUnreachableState
    {
        /// <summary>
        /// Persisted record for one account. Times are UTC, and a default LastSeenUtc means no
        /// failure has been seen yet.
        /// </summary>
        private DateTime _firstSeenUtc;
        private DateTime _lastSeenUtc;
        private DateTime _suspendUntilUtc;
        private int _escalationLevel;
        private string _lastErrorCode = string.Empty;

        public AccountUnreachableState()
        {
        }

        public DateTime FirstSeenUtc
        {
            get { return _firstSeenUtc; }
            set { _firstSeenUtc = value; }
        }

        public DateTime LastSeenUtc
        {
            get { return _lastSeenUtc; }
            set { _lastSeenUtc = value; }
        }

        public DateTime SuspendUntilUtc
        {
            get { return _suspendUntilUtc; }
            set { _suspendUntilUtc = value; }
        }

        public int EscalationLevel
        {
            get { return _escalationLevel; }
            set { _escalationLevel = value; }
        }

        public string LastErrorCode
        {
            get { return _lastErrorCode; }
            set { _lastErrorCode = value; }
        }

        internal AccountUnreachableState Clone()
        {
            return new AccountUnreachableState
            {
                FirstSeenUtc = this.FirstSeenUtc,
                LastSeenUtc = this.LastSeenUtc,
                SuspendUntilUtc = this.SuspendUntilUtc,
                EscalationLevel = this.EscalationLevel,
                LastErrorCode = this.LastErrorCode
            };
        }
    }
}
