using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace CysaVik
{
    public class DatabaseConnection
    {
        /// <summary>
        /// Platzhalter in <see cref="EncryptedPassword"/>, wenn das Kennwort im Credential-Manager liegt.
        /// </summary>
        internal const string CredentialManagerPlaceholder = "<CredentialManager>";

        /// <summary>
        /// Eindeutige ID dieser Verbindung.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();

        /// <summary>
        /// Selbst vergebener, gut lesbarer Name der Verbindung.
        /// </summary>
        public string DisplayName { get; set; } = string.Empty;

        public SQLServerInfo ServerInfo { get; set; } = new SQLServerInfo();

        public string UserName { get; set; } = string.Empty;

        /// <summary>
        /// Normalerweise ein AES-verschlüsseltes Passwort. Liegt das Kennwort im Credential-Manager
        /// unter <see cref="CredentialTarget"/>, steht hier stattdessen <see cref="CredentialManagerPlaceholder"/>
        /// (siehe <see cref="SetPassword(string)"/>/<see cref="GetPassword()"/>).
        /// </summary>
        public string EncryptedPassword { get; set; } = string.Empty;

        public SQLServerSettings.Authentifications Authentication { get; set; } = default;

        /// <summary>
        /// Credential-Manager-Ziel-Name dieser Verbindung (siehe <see cref="CredentialManagerHelper.GetGenericTarget"/>).
        /// </summary>
        [JsonIgnore]
        public string CredentialTarget
        {
            // The target is derived from Id, so changing Id after a password was stored in the
            // credential store loses the link to that entry.
            get => CredentialManagerHelper.GetGenericTarget("perrypwd-" + Id);
        }

        /// <summary>
        /// Speichert das Passwort. Im Credential-Manager-Modus landet es im Credential
        /// Manager, im Konfig-Datei-Modus wird es AES-verschlüsselt
        /// in <see cref="EncryptedPassword"/> abgelegt.
        /// </summary>
        public void SetPassword(string plainPassword)
            => SetPassword(plainPassword, PasswordManager.GetEncryptionPassPhrase());

        public void SetPassword(string plainPassword, string passPhrase)
        {
            if (UseCredentialManagerStorage())
            {
                // An empty or null password removes the stored credential as well, so no stale
                // entry outlives the cleared field.
                if (string.IsNullOrEmpty(plainPassword))
                {
                    CredentialManagerHelper.DeleteCredential(CredentialTarget);
                    EncryptedPassword = string.Empty;
                }
                else if (CredentialManagerHelper.SaveCredential(CredentialTarget, plainPassword))
                {
                    EncryptedPassword = CredentialManagerPlaceholder;
                }
                else
                {
                    // Credential-Manager nicht verfügbar → Fallback auf Konfig-Datei (AES), damit das
                    // Passwort nicht verloren geht.
                    EncryptedPassword = AESEncryption.Encrypt(plainPassword, passPhrase);
                }
            }
            else
            {
                // In file mode an empty or null password is stored as an empty string, never as an
                // encrypted empty value, which GetPassword then reads back as empty.
                EncryptedPassword = string.IsNullOrEmpty(plainPassword) ? string.Empty : AESEncryption.Encrypt(plainPassword, passPhrase);
            }
        }

        public string GetPassword()
            => GetPassword(PasswordManager.GetEncryptionPassPhrase());

        public string GetPassword(string passPhrase)
        {
            if (string.IsNullOrEmpty(EncryptedPassword))
                return string.Empty;

            // The placeholder is compared before decryption, so it is never passed to
            // AESEncryption.Decrypt; the real password is fetched from the credential store on
            // each call, and a missing entry yields an empty string.
            if (EncryptedPassword == CredentialManagerPlaceholder)
            {
                // Im Credential-Manager-Modus: Passwort wird erst bei Bedarf hier geholt.
                return CredentialManagerHelper.TryGetPassword(CredentialTarget, out var pwd) ? (pwd ?? string.Empty) : string.Empty;
            }

            try
            {
                var decrypted = AESEncryption.Decrypt(EncryptedPassword, passPhrase, out bool wasLegacyFormat);
                // An empty decryption result is not re-encrypted, so a legacy value that decrypts
                // to nothing keeps its old form.
                if (wasLegacyFormat && !string.IsNullOrEmpty(decrypted))
                {
                    // Altformat beim Lesen transparent in das neue Format befördern.
                    EncryptedPassword = AESEncryption.Encrypt(decrypted, passPhrase);
                }

                // This runs after the legacy upgrade, so a password read from the file in
                // credential-store mode is moved there and EncryptedPassword becomes the
                // placeholder; the change only persists if the caller saves afterwards.
                if (UseCredentialManagerStorage() && !string.IsNullOrEmpty(decrypted) && CredentialManagerHelper.SaveCredential(CredentialTarget, decrypted))
                {
                    // Im Credential-Manager-Modus beim nächsten Speichern dorthin migrieren.
                    EncryptedPassword = CredentialManagerPlaceholder;
                }

                return decrypted;
            }
            catch
            {
                // Any decryption failure, such as a wrong pass phrase or a damaged value, is
                // reported as an empty password rather than thrown, and EncryptedPassword stays
                // unchanged.
                return string.Empty;
            }
        }

        /// <summary>
        /// Löscht den Credential-Manager-Eintrag dieser Verbindung (z. B. beim Löschen der Verbindung).
        /// </summary>
        public void DeleteFromCredentialManager()
        {
            try { CredentialManagerHelper.DeleteCredential(CredentialTarget); } catch { }
        }

        private static bool UseCredentialManagerStorage()
        {
            try
            {
                // Any failure while reading the options counts as file mode, so passwords fall
                // back to AES in the settings file.
                return Options.Instance?.General?.PasswordStorageMode == PasswordStorageMode.WindowsCredentialManager;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Erkennt, ob dieses Passwort noch im Altformat verschlüsselt ist, und verschlüsselt es
        /// in diesem Fall im neuen Format. Gibt <c>true</c> zurück, wenn das Passwort geändert wurde
        /// (ein aufrufender Code sollte dann persistieren). Ist es bereits im neuen Format oder leer,
        /// passiert nichts.
        /// </summary>
        public bool UpgradeLegacyEncryption()
            => UpgradeLegacyEncryption(PasswordManager.GetEncryptionPassPhrase());

        public bool UpgradeLegacyEncryption(string passPhrase)
        {
            if (string.IsNullOrEmpty(EncryptedPassword))
                return false;

            // Values in the new format and the placeholder are left alone here; only legacy values
            // are decrypted and re-encrypted.
            if (!AESEncryption.IsLegacyFormat(EncryptedPassword))
                return false;

            try
            {
                var plainText = AESEncryption.Decrypt(EncryptedPassword, passPhrase);
                if (string.IsNullOrEmpty(plainText))
                    return false;

                EncryptedPassword = AESEncryption.Encrypt(plainText, passPhrase);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    public class DatabaseConnections
    {
        internal const string cFileName = "DatabaseConnections.json";

        private static DatabaseConnections? _cached;
        private static DateTime _cachedFileWriteTimeUtc = DateTime.MinValue;
        private static readonly object _cacheLock = new object();

        public List<DatabaseConnection> Connections { get; set; } = new List<DatabaseConnection>();

        public DatabaseConnections()
        {
        }

        public void Add(DatabaseConnection connection) => Connections.Add(connection);

        public bool Remove(Guid connectionId)
        {
            // The credential entry is deleted before the connection leaves the list, because
            // CredentialTarget is only reachable through the connection object.
            Connections.FirstOrDefault(x => x.Id == connectionId)?.DeleteFromCredentialManager();
            return Connections.RemoveAll(x => x.Id == connectionId) > 0;
        }

        /// <summary>
        /// Lagert alle verschlüsselten Passwörter in den Windows Credential-Manager aus (beim Wechsel
        /// dorthin); in <see cref="DatabaseConnection.EncryptedPassword"/> bleibt nur der Platzhalter.
        /// Gibt die Anzahl migrierter Passwörter zurück. Danach muss <see cref="Save"/> aufgerufen werden.
        /// </summary>
        public int MigrateAllToCredentialManager(string passPhrase)
        {
            var migrated = 0;
            foreach (var connection in Connections)
            {
                // Empty values and values already in the credential store are skipped, so running
                // this twice migrates nothing the second time.
                if (string.IsNullOrEmpty(connection.EncryptedPassword) || connection.EncryptedPassword == DatabaseConnection.CredentialManagerPlaceholder)
                    continue;

                try
                {
                    var plain = AESEncryption.Decrypt(connection.EncryptedPassword, passPhrase, out _);
                    if (string.IsNullOrEmpty(plain))
                        continue;

                    // If saving the credential fails, the AES value stays in place and the
                    // connection is not counted, so no password is lost.
                    if (CredentialManagerHelper.SaveCredential(connection.CredentialTarget, plain))
                    {
                        connection.EncryptedPassword = DatabaseConnection.CredentialManagerPlaceholder;
                        migrated++;
                    }
                }
                catch
                {
                    // einzelne Verbindung überspringen
                }
            }

            return migrated;
        }

        /// <summary>
        /// Gegenrichtung zu <see cref="MigrateAllToCredentialManager"/> — beim Zurückwechsel von
        /// <see cref="PasswordStorageMode.WindowsCredentialManager"/> auf den alten Modus.
        /// </summary>
        public int MigrateAllToEncryptedInConfig(string passPhrase)
        {
            var migrated = 0;
            foreach (var connection in Connections)
            {
                if (connection.EncryptedPassword != DatabaseConnection.CredentialManagerPlaceholder)
                    continue;

                // The credential entry is deleted only after the password has been re-encrypted
                // into the file; when it cannot be read, the placeholder remains and the
                // connection is not counted.
                if (CredentialManagerHelper.TryGetPassword(connection.CredentialTarget, out var plain) && !string.IsNullOrEmpty(plain))
                {
                    connection.EncryptedPassword = AESEncryption.Encrypt(plain, passPhrase);
                    CredentialManagerHelper.DeleteCredential(connection.CredentialTarget);
                    migrated++;
                }
            }

            return migrated;
        }

        public DatabaseConnection? GetById(Guid connectionId)
            => Connections.FirstOrDefault(x => x.Id == connectionId);

        /// <summary>
        /// Sucht eine bestehende Verbindung mit denselben Server-, Benutzer- und Authentifizierungsdaten.
        /// </summary>
        public DatabaseConnection? FindMatching(SQLServerInfo? serverInfo, string? userName, SQLServerSettings.Authentifications auth)
        {
            if (serverInfo == null) return null;
            // User names match case-insensitively, and a null name counts the same as an empty
            // one; connections without ServerInfo never match.
            return Connections.FirstOrDefault(x =>
                x.Authentication == auth &&
                string.Equals(x.UserName ?? string.Empty, userName ?? string.Empty, StringComparison.OrdinalIgnoreCase) &&
                x.ServerInfo != null &&
                x.ServerInfo.GetIsEqualTo(serverInfo));
        }

        public static DatabaseConnections Load()
        {
            var path = AppData.GetAppDataPath(cFileName);

            lock (_cacheLock)
            {
                // A missing file gives DateTime.MinValue, which matches the reset state from
                // InvalidateCache; a cached empty list is then reused until the file appears.
                var writeTimeUtc = File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
                // The cache is reused only while the file's last write time is unchanged, so edits
                // made by another process force a reload.
                if (_cached != null && writeTimeUtc == _cachedFileWriteTimeUtc)
                {
                    return _cached;
                }

                var serializer = new Serializer(path);
                // When the file cannot be read, an empty list is cached under the current write
                // time and is not retried until the file changes or the cache is invalidated.
                _cached = serializer.Load<DatabaseConnections>(out var connections) ? connections! : new DatabaseConnections();
                _cachedFileWriteTimeUtc = writeTimeUtc;
                return _cached;
            }
        }

        /// <summary>
        /// Erzwingt beim nächsten <see cref="Load"/>(), die Datei neu einzulesen.
        /// </summary>
        public static void InvalidateCache()
        {
            lock (_cacheLock)
            {
                _cached = null;
                _cachedFileWriteTimeUtc = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Befördert alle Passwörter, die noch im Altformat verschlüsselt sind, in das neue Format.
        /// Gibt <c>true</c> zurück, wenn sich etwas geändert hat und mit Save persistiert werden
        /// muss, sonst <c>false</c>.
        /// </summary>
        public bool UpgradeLegacyEncryption()
        {
            bool changed = false;
            // Every connection is visited, even after one has changed, so all legacy values are
            // upgraded in a single pass.
            foreach (var connection in Connections)
            {
                if (connection.UpgradeLegacyEncryption())
                    changed = true;
            }

            return changed;
        }

        public bool Save()
        {
            var path = AppData.GetAppDataPath(cFileName);

            // Saving an empty list over a file that still holds connections triggers a backup
            // first; the callback reports whether the existing file contains any connections.
            EmptyOverwriteBackupGuard.TryBackup(
                path,
                Connections.Count == 0,
                p =>
                {
                    var existing = new Serializer(p).Load<DatabaseConnections>(out var loaded);
                    return existing && loaded != null && loaded.Connections != null && loaded.Connections.Count > 0;
                });

            var serializer = new Serializer(path);
            // On failure the cache is left untouched, so the next Load reflects the file as it
            // still is on disk.
            if (!serializer.TrySave(this, out var lastError))
            {
                UINotificationItems.Instance.AddError(
                    string.Format(SharedGlobalStrings.EinstellungenKonntenNichtGespeichertWerden, string.IsNullOrEmpty(lastError) ? path : lastError),
                    String.Empty, cFileName);
                return false;
            }

            lock (_cacheLock)
            {
                _cached = this;
                // The cache stores the new write time, so the next Load returns this instance
                // instead of reading the file again.
                _cachedFileWriteTimeUtc = File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.UtcNow;
            }

            TaskExecutorSaveToDatabase.ResetSchemaSyncCache();

            return true;
        }
    }
}
