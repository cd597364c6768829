using System;
using System.Collections.Generic;
using Rebex.Net;

namespace CysaVik
{
    /// <summary>
    /// In-Memory-Cache für den Graph-Ordnerbaum eines Kontos.
    ///
    /// Mehrere Pfade koennen sich so eine einmalige Abfrage des Ordnerbaums teilen, 
    /// statt jeweils einen eigenen Graph-API-Request abzusetzen.
    ///
    /// Design-Punkte:
    /// - Key = AccountId
    /// - Cache enthaelt nur folders, folderIdsByPath, rawIdsByPath -- die ja den 
    ///   kompletten Graph-Ordnerbaum representieren
    /// - Kein Background-Refresh, wird erst beim naechsten Zugriff nach Ablauf neu fetchet
    /// - Manuelle Invalidation DURCH Mutierung (neuer Ordner angelegt, umbenannt) 
    ///   -- dafuer gibt es Invalidate(accountId)
    /// </summary>
    public static class GraphFolderTreeCache
    {
        /// <summary>
        /// Immutable after creation through init setters; TryGet hands out the shared instance, so
        /// callers must not change the lists or dictionaries inside it.
        /// </summary>
        public sealed class Snapshot
        {
            public List<EmailFolder> Folders { get; init; }
            public Dictionary<string, GraphFolderId> FolderIdsByPath { get; init; }
            public Dictionary<string, string> RawIdsByPath { get; init; }
            public DateTime FetchedUtc { get; init; }
            /// <summary>
            /// Set by the caller from Store; TryGet still returns an incomplete snapshot, so
            /// callers decide whether that is acceptable.
            /// </summary>
            public bool Incomplete { get; init; }
        }
        /// <summary>
        /// One lock guards the whole dictionary for all accounts; every read and write of entries
        /// goes through it.
        /// </summary>
        private static readonly object syncRoot = new object();
        private static readonly Dictionary<Guid, Snapshot> entries = new Dictionary<Guid, Snapshot>();
        /// <summary>
        /// Liefert die aktuelle UTC-Zeit; in Tests austauschbar.
        /// </summary>
        public static Func<DateTime> NowUtcProvider { get; set; } = () => DateTime.UtcNow;

        /// <summary>
        /// Holt einen Snapshot aus dem Cache. Wenn kein Eintrag vorhanden ist oder der 
        /// Eintrag aelter als maxAge ist, returned false und snapshot = null -- 
        /// der Caller soll dann einen frischen Fetch machen.
        /// </summary>
        /// <param name="accountId">GUID des Kontos.</param>
        /// <param name="maxAge">Maximales Alter des Eintrags.</param>
        /// <param name="snapshot">Ausgabeparameter: Snapshot wenn vorhanden, sonst null.</param>
        public static bool TryGet(Guid accountId, TimeSpan maxAge, out Snapshot snapshot)
        {
            snapshot = null;
            // An empty id or a zero or negative maxAge always misses, so passing TimeSpan.Zero
            // forces a new fetch.
            if (accountId == Guid.Empty || maxAge <= TimeSpan.Zero)
                return false;
            lock (syncRoot)
            {
                if (!(entries.TryGetValue(accountId, out var existing)))
                    return false;
                // Age is measured against the time Store ran, not the fetch start. Example: stored
                // at 10:00:00 with a 5-minute maxAge, it hits at 10:05:00 and misses from
                // 10:05:00.001 on.
                if (NowUtcProvider() - existing.FetchedUtc > maxAge)
                    return false;  // zu alt, caller soll fetchen
                snapshot = existing;
                return true;
            }
        }

        /// <summary>
        /// Schreibt einen frischen Snapshot in den Cache. 
        /// Bestehende Eintraege fuer dieselbe AccountId werden einfach ersetzt.
        /// </summary>
        /// <param name="accountId">GUID des Kontos, Folderbaum wird unter diesem Key geschrieben.</param>
        /// <param name="folders">Ordnerliste.</param>
        /// <param name="folderIdsByPath">FolderPath -> GraphFolderId-Mapping.</param>
        /// <param name="rawIdsByPath">FolderPath -> Raw-Id-Mapping.</param>
        /// <param name="incomplete">True wenn die Enumeration nicht komplett war.</param>
        public static void Store(Guid accountId, List<EmailFolder> folders, Dictionary<string, GraphFolderId> folderIdsByPath, Dictionary<string, string> rawIdsByPath, bool incomplete = false)
        {
            // An empty id or null folder list is ignored silently, and any older entry for that
            // account stays.
            if (accountId == Guid.Empty || folders == null) return;
            var snapshot = new Snapshot
            {
                Folders = folders,
                FolderIdsByPath = new Dictionary<string, GraphFolderId>(folderIdsByPath ?? new Dictionary<string, GraphFolderId>(), StringComparer.OrdinalIgnoreCase),
                RawIdsByPath = new Dictionary<string, string>(rawIdsByPath ?? new Dictionary<string, string>(), StringComparer.OrdinalIgnoreCase),
                FetchedUtc = NowUtcProvider(),
                Incomplete = incomplete
            };
            lock (syncRoot)
                entries[accountId] = snapshot;
        }

        /// <summary>
        /// Entfernt einen Eintrag explizit, sodass der naechste Zugriff einen 
        /// frischen Fetch erzwingt.
        /// </summary>
        public static void Invalidate(Guid accountId)
        {
            lock (syncRoot)
                entries.Remove(accountId);
        }

        /// <summary>
        /// Fuer Unit-Tests: Cache komplett leeren und Now-Provider resetten.
        /// </summary>
        public static void ResetForTests()
        {
            lock (syncRoot)
            {
                entries.Clear();
                // The clock is reset inside the lock, but TryGet reads the provider without
                // synchronisation, so this should only run when no other access is under way.
                NowUtcProvider = () => DateTime.UtcNow;
            }
        }
    }
}
