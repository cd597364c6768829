using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CysaVik
{
    /// <summary>
    /// Container für alle E-Mail-Konten
    /// </summary>
    public class EmailAccounts
    {
        /// <summary>
        /// Folder path of the inbox in every account (IMAP name; the providers match it
        /// case-insensitively).
        /// </summary>
        public const string InboxFolderId = "INBOX";

        /// <summary>
        /// Dateiname für die JSON-Konfiguration
        /// </summary>
        const string cFileName = "EmailAccounts.json";

        /// <summary>
        /// Cache für LoadCached() — zuletzt von der Platte geladene Instanz.
        /// </summary>
        private static EmailAccounts? _cachedInstance;

        /// <summary>
        /// Liste aller konfigurierten E-Mail-Konten
        /// </summary>
        public List<EmailAccountSettings> Accounts { get; set; } = new List<EmailAccountSettings>();

        /// <summary>
        /// Sentinel-GUID für das Default-E-Mail-Konto.
        /// Wird auf das jeweils aktuelle DefaultAccountId-Konto aufgelöst.
        /// </summary>
        public static readonly Guid LocalDefaultAccountId = new Guid("00000000-0000-0000-0000-000000000001");

        /// <summary>
        /// Standard-Konto ID (Fallback)
        /// </summary>
        public Guid DefaultAccountId { get; set; } = Guid.Empty;

        /// <summary>
        /// Zeitpunkt des letzten echten Ladens (LoadCached-Cache).
        /// </summary>
        private static DateTime _cachedAtUtc = DateTime.MinValue;

        /// <summary>
        /// Letzter Schreibzeitpunkt der Datei beim letzten echten Laden (externe Änderungen erkennen).
        /// </summary>
        private static DateTime _cachedFileLastWriteUtc = DateTime.MinValue;

        private static readonly object _cacheLock = new object();

        /// <summary>
        /// Gültigkeitsdauer des In-Memory-Caches von LoadCached().
        /// </summary>
        public static TimeSpan CacheLifetime { get; set; } = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Konto hinzufügen
        /// </summary>
        public void Add(EmailAccountSettings account)
        {
            // No duplicate check: an account with an existing ID is added a second time.
            this.Accounts.Add(account);
        }

        /// <summary>
        /// Konto nach ID entfernen, inkl. seiner Zugangsdaten im Credential Manager.
        /// </summary>
        public bool Remove(Guid accountId)
        {
            // Only the first match has its vault entries removed, though RemoveAll below drops
            // every account with that ID.
            var match = this.Accounts.FirstOrDefault(a => a.Id == accountId);

            match?.DeleteFromCredentialManager();

            // Reset default account ID if we're removing it.

            if (this.DefaultAccountId == accountId)
            {
                // A cleared default makes the sentinel resolve to no account.
                this.DefaultAccountId = Guid.Empty;
            }

            // Returns false when no account had this ID; the default is still cleared if it
            // matched.
            return this.Accounts.RemoveAll(account => account.Id == accountId) > 0;
        }

        /// <summary>
        /// Migriert alle Konten vom verschlüsselten JSON-Format in den Windows Credential Manager.
        /// Fehlgeschlagene Hinzufügungen lassen die verschlüsselten JSON-Werte unberührt.
        /// Gibt die Anzahl der migrierten Felder zurück.
        /// </summary>
        public int MigrateAllToCredentialManager(string passPhrase)
        {
            int count = 0;
            foreach (var a in this.Accounts)
            {
                // Incoming
                if (TryMigrateField(a.EncryptedPassword, a.IncomingCredentialTarget, passPhrase, out string newIncoming))
                {
                    a.EncryptedPassword = newIncoming;
                    count++;
                }
                // Outgoing
                if (TryMigrateField(a.OutgoingEncryptedPassword, a.OutgoingCredentialTarget, passPhrase, out string newOutgoing))
                {
                    a.OutgoingEncryptedPassword = newOutgoing;
                    count++;
                }
            }
            // The count is of fields, not accounts: one account can add 0, 1 or 2.
            return count;
        }

        /// <summary>
        /// Migriert alle Konten vom Windows Credential Manager zurück ins verschlüsselte JSON-Format.
        /// Wird beim Wechsel vom CredentialManager-Modus zurück in den Encrypted-Modus verwendet.
        /// Gibt die Anzahl der zurückmigrierten Felder zurück.
        /// </summary>
        public int MigrateAllToEncryptedInConfig(string passPhrase)
        {
            int count = 0;
            foreach (var a in this.Accounts)
            {
                if (TryReverseMigrateField(a.EncryptedPassword, a.IncomingCredentialTarget, passPhrase, out string newIncoming))
                {
                    a.EncryptedPassword = newIncoming;
                    count++;
                }
                if (TryReverseMigrateField(a.OutgoingEncryptedPassword, a.OutgoingCredentialTarget, passPhrase, out string newOutgoing))
                {
                    a.OutgoingEncryptedPassword = newOutgoing;
                    count++;
                }
            }
            return count;
        }

        private static bool TryMigrateField(string current, string credTarget, string passPhrase, out string newValue)
        {
            newValue = current;
            if (string.IsNullOrEmpty(current)) return false;
            // An empty field or one already in the vault is left as it is and not counted.
            if (current == EmailAccountSettings.CredentialManagerPlaceholder) return false;

            // Verschlüsselten Wert entschlüsseln und in den Tresor übernehmen
            try
            {
                string plain = AESEncryption.Decrypt(current, passPhrase, out _);
                // The placeholder replaces the AES value only after the vault save succeeds, so a
                // failure keeps the encrypted JSON value.
                if (!string.IsNullOrEmpty(plain) && CredentialManagerHelper.SaveCredential(credTarget, plain))
                {
                    newValue = EmailAccountSettings.CredentialManagerPlaceholder;
                    return true;
                }
            }
            catch { /* Entschlüsselung fehlgeschlagen – kein gültiger Wert */ }
            return false;
        }

        private static bool TryReverseMigrateField(string current, string credTarget, string passPhrase, out string newValue)
        {
            newValue = current;
            // Only placeholder fields are reverse-migrated; AES values are already in the config
            // format.
            if (current != EmailAccountSettings.CredentialManagerPlaceholder) return false;

            // If the vault entry is missing or empty, the placeholder stays, and that password
            // then reads as empty.
            if (CredentialManagerHelper.TryGetPassword(credTarget, out string? plain) && !string.IsNullOrEmpty(plain))
            {
                newValue = AESEncryption.Encrypt(plain, passPhrase);
                // The vault entry is deleted only after the new AES value exists. The JSON must
                // still be saved, or the password is lost from both stores.
                CredentialManagerHelper.DeleteCredential(credTarget);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Konto nach ID suchen. Ohne ID-Match: null — kein Konto-Fallback.
        /// </summary>
        public EmailAccountSettings GetById(Guid accountId)
        {
            // The sentinel is resolved through DefaultAccountId. Its check against the sentinel
            // itself stops the default from pointing at the sentinel.
            if (accountId == LocalDefaultAccountId)
            {
                if (this.DefaultAccountId == Guid.Empty || this.DefaultAccountId == LocalDefaultAccountId)
                {
                    // An unset default gives null, not the first account.
                    return null;
                }
                return this.Accounts.FirstOrDefault(account => account.Id == this.DefaultAccountId);
            }
            return this.Accounts.FirstOrDefault(account => account.Id == accountId);
        }
        /// <summary>
        /// Löst den LocalDefaultAccountId-Sentinel auf das aktuelle Default-E-Mail-Konto auf.
        /// Bei anderen IDs (bzw. ungelöstem Sentinel) unverändert.
        /// </summary>
        /// <param name="accountId">Ursprüngliche Account-Referenz (ggf. Sentinel).</param>
        /// <returns>Effektive (bei Sentinel aufgelöste) oder unveränderte Account-ID.</returns>
        public Guid ResolveAccountId(Guid accountId)
        {
            if (accountId != LocalDefaultAccountId)
            {
                return accountId;
            }

            // If the sentinel cannot be resolved, it is returned unchanged, so callers must handle
            // it as an unknown ID.
            return this.GetById(LocalDefaultAccountId)?.Id ?? accountId;
        }

        /// <summary>
        /// Prüft, ob der LocalDefaultAccountId-Sentinel derzeit tatsächlich auf ein
        /// existierendes E-Mail-Konto aufgelöst wird (gültige DefaultAccountId).
        /// </summary>
        /// <returns>True, wenn der Sentinel auf ein gültiges Konto zeigt.</returns>
        public bool HasResolvableDefaultAccount()
        {
            return this.GetById(LocalDefaultAccountId) != null;
        }

        /// <summary>
        /// Account-IDs für die Orphan-Token-Prüfung (GraphDeltaTokens.CleanupOrphans):
        /// alle gespeicherten Konto-IDs, zuzüglich der Sentinel-ID, sobald
        /// der Sentinel auf ein gültiges Konto aufgelöst wird.
        /// </summary>
        /// <returns>ID-Sammlung für CleanupOrphans.</returns>
        public IEnumerable<Guid> GetIdsForOrphanCheck()
        {
            // Evaluation is deferred: the sequence reflects the Accounts list at enumeration time,
            // not at this call.
            IEnumerable<Guid> result = this.Accounts.Select(account => account.Id);

            if (this.HasResolvableDefaultAccount())
            {
                // The sentinel is added only while it resolves to an existing account.
                result = result.Concat(new[] { LocalDefaultAccountId });
            }

            return result;
        }

        /// <summary>
        /// Lädt die E-Mail-Konten aus der JSON-Datei im AppData-Ordner
        /// </summary>
        /// <returns>EmailAccounts-Instanz oder neue leere Instanz bei Fehler</returns>
        public static EmailAccounts Load()
        {
            Serializer serializer = new Serializer(GetFilePath());
            var ok = serializer.Load<EmailAccounts>(out EmailAccounts tmp);

            if (ok)
            {
                // A successful load is returned as is, without upgrading legacy encryption or
                // migrating to the vault.
                return tmp;
            }

            // Any load failure, including a missing file, yields an empty account list.
            return new EmailAccounts();
        }

        /// <summary>
        /// True wenn am Pfad eine parsebare Datei mit mindestens einem Konto liegt.
        /// </summary>
        private static bool ExistingFileHasContent(string path)
        {
            var serializer = new Serializer(path);
            // An unreadable file counts as empty, so no backup is made for it.
            if (!serializer.Load<EmailAccounts>(out var existing) || existing == null) return false;
            return existing.Accounts != null && existing.Accounts.Count > 0;
        }

        /// <summary>
        /// Upgrades legacy encrypted passwords to the current format for all accounts.
        /// Returns true if any accounts were modified (requiring a save).
        /// </summary>
        /// <param name="passPhrase">Encryption/decryption key.</param>
        /// <returns>True if any accounts were upgraded.</returns>
        public bool UpgradeLegacyEncryption(string passPhrase)
        {
            bool anyUpgraded = false;

            foreach (var account in this.Accounts)
            {
                if (account.UpgradeLegacyEncryption(passPhrase))
                {
                    anyUpgraded = true;
                }
            }

            return anyUpgraded;
        }

        /// <summary>
        /// Ausgelöst nach erfolgreichem Speichern der Konten.
        /// </summary>
        public static event System.Action? AccountsSaved;

        /// <summary>
        /// Speichert die E-Mail-Konten in die JSON-Datei
        /// </summary>
        /// <returns>True bei Erfolg, False bei Fehler</returns>
        public bool Save()
        {
            // The backup check must run before the write, because it inspects the file's current
            // contents.
            string filePath = GetFilePath();

            // Sicherung, wenn die Kontenliste leer wird, die bestehende Datei aber noch Konten enthält.
            EmptyOverwriteBackupGuard.TryBackup(filePath, this.Accounts.Count == 0, ExistingFileHasContent);

            var serializer = new Serializer(filePath);

            // On failure, nothing after this runs: the cache stays, tokens are not cleaned up, and
            // AccountsSaved does not fire.
            if (!serializer.TrySave(this, out string? errorMessage))
            {
                UINotificationItems.Instance.AddError(
                    string.Format(SharedGlobalStrings.EinstellungenKonntenNichtGespeichertWerden, string.IsNullOrEmpty(errorMessage) ? filePath : errorMessage),
                    string.Empty,
                    "Immediate");
                return false;
            }

            // The cache is cleared before notifying listeners, so a handler calling LoadCached
            // reads the new file.
            InvalidateCache();

            // Delta-Tokens an die aktuelle Kontenliste anpassen: erhalten bleiben alle gespeicherten
            // Konto-IDs zuzüglich des Sentinels LocalDefaultAccountId.
            try
            {
                // Unlike GetIdsForOrphanCheck, the sentinel is always kept here, whether or not it
                // currently resolves.
                IEnumerable<Guid> validIds = this.Accounts.Select(account => account.Id).Concat(new[] { LocalDefaultAccountId });
                GraphDeltaTokens.Instance.CleanupOrphans(validIds);
            }
            catch (Exception ex)
            {
                // Errors in token cleanup are logged but do not turn a completed save into a
                // failure.
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            // Beobachter der geänderten Einstellungen informieren.
            try { AccountsSaved?.Invoke(); }
            catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex)); }

            // Exceptions from event handlers are logged, and the save still reports success.
            return true;
        }

        /// <summary>
        /// Gibt den vollständigen Dateipfad für die JSON-Konfigurationsdatei zurück
        /// </summary>
        /// <returns>Vollständiger Pfad</returns>
        private static string GetFilePath()
        {
            return AppData.GetAppDataPath(cFileName);
        }

        /// <summary>
        /// Lädt die E-Mail-Konten mit Caching, um wiederholtes Laden zu vermeiden.
        /// Verwendet einen statischen Cache der für CacheLifetime gültig bleibt.
        /// </summary>
        /// <returns>Zwischengespeicherte EmailAccounts-Instanz</returns>
        public static EmailAccounts? LoadCached()
        {
            // A cache hit requires three things: an instance exists, it is younger than
            // CacheLifetime, and the file is not newer. Loaded at 10:00:00 with 5 s, a call at
            // 10:00:04 hits and one at 10:00:05 reloads.
            lock (_cacheLock)
            {
                if (_cachedInstance != null && (DateTime.UtcNow - _cachedAtUtc) < CacheLifetime && !FileWasModifiedSinceCache())
                {
                    return _cachedInstance;
                }
            }

            // Loading runs outside the lock, so parallel callers may each read the file; the last
            // one to finish fills the cache.
            var loaded = Load();

            lock (_cacheLock)
            {
                // The returned instance is shared; changes made by one caller are seen by all
                // others until the cache is refreshed.
                _cachedInstance = loaded;
                _cachedAtUtc = DateTime.UtcNow;
                // The write time is read after loading, so a change written during the load can be
                // missed until the lifetime ends.
                _cachedFileLastWriteUtc = TryGetFileLastWriteUtc();
                return _cachedInstance;
            }
        }

        /// <summary>
        /// Invalidiert den Cache. Wird nach Save() aufgerufen,
        /// damit die nächste Abfrage frische Daten von der Festplatte lädt.
        /// </summary>
        public static void InvalidateCache()
        {
            lock (_cacheLock)
            {
                // Resetting the times as well makes the next LoadCached read the file.
                _cachedInstance = null;
                _cachedAtUtc = DateTime.MinValue;
                _cachedFileLastWriteUtc = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Prüft ob die Datei auf der Festplatte seit dem letzten Cache-Zugriff modifiziert wurde.
        /// </summary>
        private static bool FileWasModifiedSinceCache()
        {
            DateTime current = TryGetFileLastWriteUtc();

            // A missing or unreadable file does not count as a change, so the cached list is kept
            // until it expires.
            if (current == DateTime.MinValue)
            {
                return false;
            }

            // Only a newer write time counts as a change; an older one, for example from a
            // restored file, is ignored.
            return current > _cachedFileLastWriteUtc;
        }

        /// <summary>
        /// Ermittelt den letzten Schreibzeitpunkt der Konfigurationsdatei.
        /// </summary>
        private static DateTime TryGetFileLastWriteUtc()
        {
            try
            {
                string path = GetFilePath();
                // MinValue stands for "no timestamp", both for a missing file and for an access
                // error.
                return File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
            }
            catch
            {
                return DateTime.MinValue;
            }
        }
    }
}
