using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik
{
    /// <summary>
    /// Cache für cross-account Target-Provider.
    ///
    /// Cross-Account-Transfers öffnen den Target-Account separat zum aktuell offenen Account;
    /// der Cache spart wiederholte Verbindungsaufbauten.
    ///
    /// Lebenszyklus: idle-Provider werden mit einem 5-Min-Inaktiv-Timeout verworfen.
    /// Falls der Provider nicht mehr verbunden ist, wird er neu aufgebaut.
    /// </summary>
    public static class CrossAccountProviderPool
    {
        /// <summary>
        /// Provider ohne Aktivitaet laenger als dieser Wert werden beim naechsten Cleanup
        /// verworfen.
        /// </summary>
        public static readonly TimeSpan IdleTtl = TimeSpan.FromMinutes(5);

        private static readonly ConcurrentDictionary<Guid, ProviderEntry> _providers =
            new ConcurrentDictionary<Guid, ProviderEntry>();
        private static Timer _cleanupTimer;
        private static readonly object _timerLock = new object();

        /// <summary>
        /// Liefert einen verbundenen Provider, falls im Pool verfügbar. Sonst wird
        /// über das Factory-Delegate je nach ProviderType ein neuer
        /// <see cref="IEmailProvider"/> erzeugt und verbunden.
        /// </summary>
        public static async Task<IEmailProvider> GetOrCreateAsync(
            EmailAccountSettings account,
            Func<EmailProviderType, IEmailProvider> factory,
            string passPhrase,
            CancellationToken ct = default)
        {
            if (account == null)
                throw new ArgumentNullException(nameof(account));
            if (factory == null)
                throw new ArgumentNullException(nameof(factory));

            // The cleanup timer starts lazily on first use and, once started, is never stopped by
            // this class.
            EnsureCleanupTimer();

            // The lookup and the later store are not atomic. Two concurrent calls for the same
            // account can both create and connect a provider, and the last one stored wins in the
            // pool.
            if (_providers.TryGetValue(account.Id, out var cached))
            {
                // A cached provider is reused only while it reports IsConnected. Otherwise it is
                // removed and disposed, and a fresh one is built.
                if (cached.GetProvider().IsConnected)
                {
                    cached.Touch(DateTime.UtcNow);
                    return cached.GetProvider();
                }

                // Verbindung weg — aus Pool entfernen + neuen aufbauen
                _providers.TryRemove(account.Id, out _);
                try { cached.GetProvider().Dispose(); } catch { /* best-effort */ }
            }

            var provider = factory(account.ProviderType);
            // If applying the pass phrase or connecting fails, the new provider is disposed and
            // the exception is rethrown. Nothing is added to the pool.
            try
            {
                EmailProviderFactory.ApplyPassPhrase(provider, passPhrase);
                await provider.ConnectAsync(account, ct);
            }
            catch
            {
                try { provider.Dispose(); } catch { /* best-effort */ }
                throw;
            }

            // The indexer overwrites any entry stored meanwhile by a concurrent call without
            // disposing it.
            _providers[account.Id] = new ProviderEntry(provider);
            return provider;
        }

        /// <summary>
        /// Manuelle Pool-Invalidierung für einen Account.
        /// </summary>
        public static void Invalidate(Guid accountId)
        {
            if (_providers.TryRemove(accountId, out var entry))
            {
                try { entry.GetProvider().Dispose(); } catch { /* best-effort */ }
            }
        }

        /// <summary>
        /// Komplett-Reset — z.B. beim App-Shutdown.
        /// </summary>
        public static void Reset()
        {
            // The entries are disposed first and the dictionary cleared afterwards. Entries added
            // between these steps are cleared without being disposed.
            foreach (var entry in _providers.Values)
            {
                try { entry.GetProvider().Dispose(); } catch { /* best-effort */ }
            }
            _providers.Clear();
        }

        /// <summary>
        /// Anzahl der im Pool gehaltenen Provider.
        /// </summary>
        public static int Count => _providers.Count;

        private static void EnsureCleanupTimer()
        {
            if (_cleanupTimer != null) return;
            lock (_timerLock)
            {
                if (_cleanupTimer == null)
                {
                    // Cleanup runs every minute, so with a 5-minute IdleTtl a provider is
                    // discarded between 5 and about 6 minutes after its last use.
                    _cleanupTimer = new Timer(_ => CleanupIdleProviders(), null,
                                          TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(1));
                }
            }
        }

        private static void CleanupIdleProviders()
        {
            var deadline = DateTime.UtcNow - IdleTtl;
            foreach (var kv in _providers.ToArray())
            {
                // The TryRemove check makes sure that only the thread that actually removes an
                // entry disposes it. An entry touched after the snapshot can still be removed if
                // its old timestamp was read.
                if (kv.Value.GetLastUsed() < deadline &&
                    _providers.TryRemove(kv.Key, out var removed))
                {
                    try { removed.GetProvider().Dispose(); } catch { /* best-effort */ }
                }
            }
        }

        /// <summary>
        /// The last-used time is updated on each cache hit and read by the timer thread without
        /// locking.
        /// </summary>
        private sealed class ProviderEntry
        {
            private readonly IEmailProvider _provider;
            private DateTime _lastUsed;

            public ProviderEntry(IEmailProvider provider)
            {
                _provider = provider;
                Touch(DateTime.UtcNow);
            }

            public IEmailProvider GetProvider() => _provider;
            public DateTime GetLastUsed() => _lastUsed;
            public void Touch(DateTime t) => _lastUsed = t;
        }
    }
}
