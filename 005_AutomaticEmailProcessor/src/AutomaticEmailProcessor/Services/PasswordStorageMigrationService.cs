/*
 * Moves every stored password of the email profiles and database connections into the requested
 * storage mode. One passphrase from PasswordManager is fetched first and passed to both
 * migrations. Profiles are loaded, migrated and saved before connections are loaded. Each
 * collection is written back only if its migration reported at least one changed entry, and one
 * info notification reports the combined count. Any exception is logged and shown as an error
 * notification instead of reaching the caller.
 */
using System;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Services
{
    /// <summary>
    /// Migriert ALLE gespeicherten Profil- UND Datenbank-Passwörter zwischen den
    /// beiden Speicher-Modi.
    /// </summary>
    public static class PasswordStorageMigrationService
    {
        /// <summary>
        /// Migriert alle Passwörter vom jeweils anderen Modus in <paramref name="targetMode"/>.
        /// Speichert anschließend Profile und Datenbank-Verbindungen persistent.
        /// </summary>
        public static void MigrateTo(PasswordStorageMode targetMode)
        {
            try
            {
                // The same passphrase goes to both profile and connection migrations, so both sets
                // are en- or decrypted with one key.
                string passphrase = PasswordManager.GetEncryptionPassPhrase();
                int migratedProfiles = 0;
                int migratedConnections = 0;

                // ---- Profile ----
                EmailAccounts accounts = EmailAccounts.Load();
                // Any mode other than WindowsCredentialManager takes the encrypted-in-config
                // branch.
                if (targetMode == PasswordStorageMode.WindowsCredentialManager)
                {
                    migratedProfiles = accounts.MigrateAllToCredentialManager(passphrase);
                }
                else
                {
                    migratedProfiles = accounts.MigrateAllToEncryptedInConfig(passphrase);
                }
                // The return value counts migrated entries, so with zero the stored file is not
                // rewritten.
                if (migratedProfiles > 0)
                {
                    accounts.Save();
                }

                // ---- Datenbank-Verbindungen ----
                DatabaseConnections connections = DatabaseConnections.Load();
                if (targetMode == PasswordStorageMode.WindowsCredentialManager)
                {
                    migratedConnections = connections.MigrateAllToCredentialManager(passphrase);
                }
                else
                {
                    migratedConnections = connections.MigrateAllToEncryptedInConfig(passphrase);
                }
                if (migratedConnections > 0)
                {
                    connections.Save();
                }

                // Example: 2 migrated profiles and 1 migrated connection give one notification
                // with the total 3. With nothing migrated, no notification is shown.
                if (migratedProfiles > 0 || migratedConnections > 0)
                {
                    string detail = targetMode == PasswordStorageMode.WindowsCredentialManager
                        ? string.Format(UIStrings.OPT_PasswortMigrationZuTresor, migratedProfiles + migratedConnections)
                        : string.Format(UIStrings.OPT_PasswortMigrationZuDatei, migratedProfiles + migratedConnections);
                    UINotificationItems.Instance.AddInfo(detail, string.Empty, "PasswordStorageMigrationService.MigrateTo");
                }
            }
            catch (Exception ex)
            {
                // If the connections fail after accounts.Save(), the profiles stay migrated while
                // the connections remain in their previous mode.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
                UINotificationItems.Instance.AddError(
                    string.Format(UIStrings.OPT_PasswortMigrationFehlgeschlagen, ex.Message),
                    string.Empty,
                    "PasswordStorageMigrationService.MigrateTo");
            }
        }
    }
}
