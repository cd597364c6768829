using Newtonsoft.Json;
using System;
using System.Security.Cryptography;
using System.Text;

namespace CysaVik
{
    /// <summary>
    /// Fehler der Eingabevalidierung (kein technischer Programmfehler).
    /// Die Exception trägt Kontext (Anzeigename + fehlendes Feld) für den
    /// gezielten Hinweis an der Stelle des Aufrufers.
    /// </summary>
    public class EmailAccountIncompleteException : Exception
    {
        private readonly string _accountDisplayName;
        private readonly string _missingField;

        public EmailAccountIncompleteException(string accountDisplayName, string missingField)
            : base(accountDisplayName + ": " + missingField)
        {
            _accountDisplayName = accountDisplayName;
            _missingField = missingField;
        }

        /// <summary>Anzeigename bzw. Mailbox des Kontos.</summary>
        public string AccountDisplayName => _accountDisplayName;
        /// <summary>Fehlendes/fehlerhaftes Pflichtfeld (z. B. Benutzername, Server, Port).</summary>
        public string MissingField => _missingField;
    }

    /// <summary>
    /// Repräsentiert ein einzelnes Postfach-Konto mit allen Einstellungen
    /// </summary>
    public class EmailAccountSettings
    {
        /// <summary>
        /// Platzhalter für Zugangsdaten, die im Windows Credential Manager gespeichert sind (nicht im Klartext ausgeben).
        /// </summary>
        public const string CredentialManagerPlaceholder = "[CREDENTIAL_MANAGER]";

        /// <summary>
        /// Eindeutige, stabile ID (GUID) für dieses Konto.
        /// Bei vorhandenen Instanzen (z.B. Zugangsdaten) darf diese niemals geändert werden.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();

        /// <summary>
        /// Anzeigename des Kontos
        /// </summary>
        public string DisplayName { get; set; } = string.Empty;

        // === IMAP/POP3 Einstellungen ===

        /// <summary>
        /// IMAP/POP3 Server Adresse
        /// </summary>
        public string IncomingServer { get; set; } = string.Empty;

        /// <summary>
        /// IMAP/POP3 Server Port
        /// </summary>
        public int IncomingPort { get; set; } = 993;

        /// <summary>
        /// Verschlüsselungsmethode für eingehende E-Mails
        /// </summary>
        public SecurityMode IncomingSecurity { get; set; } = SecurityMode.SSL;

        /// <summary>
        /// Benutzername für IMAP/POP3
        /// </summary>
        public string Username { get; set; } = string.Empty;

        /// <summary>
        /// Verschlüsseltes Passwort für IMAP/POP3 (AES-256)
        /// </summary>
        public string EncryptedPassword { get; set; } = string.Empty;

        // === SMTP (Outgoing) Einstellungen ===

        /// <summary>
        /// SMTP Server Adresse
        /// </summary>
        public string OutgoingServer { get; set; } = string.Empty;

        /// <summary>
        /// SMTP Server Port
        /// </summary>
        public int OutgoingPort { get; set; } = 465;

        /// <summary>
        /// Verschlüsselungsmethode für ausgehende E-Mails
        /// </summary>
        public SecurityMode OutgoingSecurity { get; set; } = SecurityMode.SSL;

        /// <summary>
        /// Benutzername für SMTP (falls abweichend)
        /// </summary>
        public string OutgoingUsername { get; set; } = string.Empty;

        /// <summary>
        /// Verschlüsseltes Passwort für SMTP (falls abweichend)
        /// </summary>
        public string OutgoingEncryptedPassword { get; set; } = string.Empty;

        /// <summary>
        /// Gibt an, ob die Zugangsdaten des eingehenden Servers auch für den ausgehenden Server verwendet werden sollen
        /// </summary>
        public bool UseIncomingCredentialsForOutgoing { get; set; } = true;

        /// <summary>
        /// Absenderadresse fuer erzeugte Nachrichten (leer = Postfach bzw. Benutzername des Kontos)
        /// </summary>
        public string OutgoingFromAddress { get; set; } = string.Empty;

        /// <summary>
        /// Absendername fuer erzeugte Nachrichten
        /// </summary>
        public string OutgoingFromName { get; set; } = string.Empty;

        /// <summary>
        /// Antwortadresse fuer erzeugte Nachrichten (ggf. mehrere, mit Komma / Semikolon getrennt)
        /// </summary>
        public string OutgoingReplyToAddress { get; set; } = string.Empty;

        // === OAuth2 Einstellungen (für Graph API) ===

        /// <summary>
        /// Azure AD Client ID (für Graph API)
        /// </summary>
        public string ClientId { get; set; } = string.Empty;

        /// <summary>
        /// Azure AD Tenant ID (für Graph API)
        /// </summary>
        public string TenantId { get; set; } = string.Empty;

        /// <summary>
        /// E-Mail-Adresse des geteilten Postfachs (optional)
        /// </summary>
        public string SharedMailboxAddress { get; set; } = string.Empty;

        /// <summary>
        /// IMAP IDLE statt Polling verwenden
        /// </summary>
        public bool UseImapIdle { get; set; } = true;

        /// <summary>
        /// Parameterloser Konstruktor (erzeugt neue GUID)
        /// </summary>
        public EmailAccountSettings()
        {
            // Id wird im Feld-Initializer gesetzt
        }

        /// <summary>
        /// Erzeugt eine deterministische ID basierend auf Server und Benutzername.
        /// Wird nur noch zur Migration vorhandener Accounts genutzt.
        /// </summary>
        [Obsolete("IDs sind jetzt stabile GUIDs. Deterministische IDs werden nicht mehr verwendet.")]
        public static Guid GenerateDeterministicId(string server, string username)
        {
            // Blank or whitespace-only input yields a fresh random GUID, so the result is only
            // deterministic when both values are present.
            if (string.IsNullOrWhiteSpace(server) || string.IsNullOrWhiteSpace(username))
            {
                // Fallback auf zufällige GUID bei leeren Werten
                return Guid.NewGuid();
            }

            // Kombiniere Server + Username, normalisiert auf Kleinschreibung
            string combinedString = server.Trim().ToLowerInvariant() + "|" + username.Trim().ToLowerInvariant();

            // SHA256 Hash erzeugen und die ersten 16 Bytes als GUID verwenden
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(combinedString));
            // A SHA-256 hash has 32 bytes; only the first 16 fit a GUID, and the rest are dropped.
            return new Guid(hash.AsSpan(0, 16).ToArray());
        }

        /// <summary>
        /// Aktualisiert die ID anhand von Server und Benutzername.
        /// Nur noch für Migrationszwecke.
        /// </summary>
        [Obsolete("IDs sind jetzt stabile GUIDs. Deterministische IDs werden nicht mehr verwendet.")]
        public Guid UpdateDeterministicId()
        {
            // The previous ID is returned so the caller can map references from the old ID to the
            // new one.
            Guid oldId = Id;
            // With an empty server or user name this assigns a random GUID, not a reproducible
            // one.
            Id = GenerateDeterministicId(IncomingServer, Username);
            return oldId;
        }

        /// <summary>
        /// Typ des Mail-Providers (IMAP, POP3 oder Graph API)
        /// </summary>
        public EmailProviderType ProviderType { get; set; }

        /// <summary>
        /// Windows-Broker (WAM) für die MSAL-Anmeldung verwenden.
        /// Standard: <c>false</c>.
        /// </summary>
        public bool UseWindowsBroker { get; set; }

        /// <summary>
        /// Anzeigekennung für GUI, Benachrichtigungen und Mail-Protokoll.
        /// Shared Mailbox: freigegebene Adresse, sonst Benutzername, sonst Anzeigename.
        /// </summary>
        public string GetMailboxLabel()
        {
            // The order is shared mailbox, then user name, then display name. Only null and empty
            // are skipped here, so a whitespace-only value still wins.
            if (!string.IsNullOrEmpty(this.SharedMailboxAddress)) { return this.SharedMailboxAddress; }
            if (!string.IsNullOrEmpty(this.Username)) { return this.Username; }
            return this.DisplayName ?? string.Empty;
        }

        /// <summary>
        /// Credential Manager Target für IMAP/POP3-Passwort (ohne Passwortfelder in JSON)
        /// </summary>
        [JsonIgnore]
        public string IncomingCredentialTarget => CredentialManagerHelper.GetGenericTarget("ArchivIst.Email.Incoming." + Id);

        /// <summary>
        /// Credential Manager Target für SMTP-Passwort (WindowsCredentialManager-Modus)
        /// </summary>
        [JsonIgnore]
        public string OutgoingCredentialTarget => CredentialManagerHelper.GetGenericTarget("ArchivIst.Email.Outgoing." + Id);

        /// <summary>
        /// Setzt das IMAP/POP3-Passwort.
        /// Im WindowsCredentialManager-Modus wird es im Windows Credential Manager abgelegt (im JSON steht dann nur der Platzhalter);
        /// schlägt das Speichern dort fehl oder ist der Modus nicht aktiv, wird es AES-verschlüsselt gespeichert.
        /// </summary>
        public void SetPassword(string password, string passPhrase)
        {
            // The storage mode is read at call time, so the same account can end up with a
            // placeholder or an AES value depending on the current options.
            if (UseCredentialManagerStorage())
            {
                // In vault mode, an empty password also removes any stored vault entry, so no
                // stale secret outlives the cleared field.
                if (string.IsNullOrEmpty(password))
                {
                    CredentialManagerHelper.DeleteCredential(IncomingCredentialTarget);
                    EncryptedPassword = string.Empty;
                    return;
                }

                // The placeholder is written only after the vault confirms the save; otherwise the
                // field would point to an entry that does not exist.
                if (CredentialManagerHelper.SaveCredential(IncomingCredentialTarget, password))
                {
                    EncryptedPassword = CredentialManagerPlaceholder;
                    return;
                }

                // Speichern im Tresor fehlgeschlagen → AES
                EncryptedPassword = AESEncryption.Encrypt(password, passPhrase);
                // If the vault rejects the value, the password is still persisted, but
                // AES-encrypted in the JSON.
                return;
            }

            // Outside vault mode, an existing vault entry is left untouched; only the JSON field
            // changes.
            EncryptedPassword = string.IsNullOrEmpty(password) ? string.Empty : AESEncryption.Encrypt(password, passPhrase);
        }

        /// <summary>
        /// Entschlüsselt das IMAP/POP3-Passwort.
        /// Legacy-AES-Werte werden bei Erfolg neu verschlüsselt.
        /// </summary>
        /// <param name="passPhrase">Entschlüsselungsschlüssel</param>
        /// <returns>Entschlüsseltes Passwort</returns>
        public string GetPassword(string passPhrase)
        {
            // An empty field means no password, and no vault lookup or decryption is tried.
            if (string.IsNullOrEmpty(this.EncryptedPassword))
            {
                return string.Empty;
            }

            // The placeholder is matched exactly, so a value that merely contains it is treated as
            // AES text.
            if (EncryptedPassword == CredentialManagerPlaceholder)
            {
                // A missing vault entry gives an empty password, not an exception.
                return CredentialManagerHelper.TryGetPassword(IncomingCredentialTarget, out string credPassword)
                    ? (credPassword ?? string.Empty)
                    : string.Empty;
            }

            try
            {
                // wasLegacy reports whether the stored text used the older encryption format.
                string password = AESEncryption.Decrypt(this.EncryptedPassword, passPhrase, out bool wasLegacy);

                // Re-encryption changes the field in memory only; it lasts only if the caller
                // saves the accounts afterwards.
                if (wasLegacy && !string.IsNullOrEmpty(password))
                {
                    // The vault step below runs after this, so in vault mode the value may be
                    // replaced again by the placeholder.
                    this.EncryptedPassword = AESEncryption.Encrypt(password, passPhrase);
                }

                // WindowsCredentialManager-Modus: AES-Werte beim Lesen in den Tresor übernehmen
                if (UseCredentialManagerStorage() && !string.IsNullOrEmpty(password)
                    && CredentialManagerHelper.SaveCredential(IncomingCredentialTarget, password))
                {
                    // Reading in vault mode moves an AES value into the vault. A later save then
                    // writes only the placeholder to the JSON.
                    EncryptedPassword = CredentialManagerPlaceholder;
                }

                return password;
            }
            catch
            {
                // Any decryption failure, such as a wrong passphrase or damaged text, is reported
                // as an empty password rather than thrown.
                return string.Empty;
            }
        }

        /// <summary>
        /// Setzt das SMTP-Passwort (Credential Manager oder AES-256)
        /// </summary>
        /// <param name="password">Klartext-Passwort</param>
        /// <param name="passPhrase">Verschlüsselungsschlüssel</param>
        public void SetOutgoingPassword(string password, string passPhrase)
        {
            // This mirrors SetPassword, but uses the outgoing vault target and field.
            if (UseCredentialManagerStorage())
            {
                if (string.IsNullOrEmpty(password))
                {
                    CredentialManagerHelper.DeleteCredential(OutgoingCredentialTarget);
                    OutgoingEncryptedPassword = string.Empty;
                    return;
                }

                // The placeholder is set only when the vault accepted the value.
                if (CredentialManagerHelper.SaveCredential(OutgoingCredentialTarget, password))
                {
                    OutgoingEncryptedPassword = CredentialManagerPlaceholder;
                    return;
                }

                // When the vault fails, the value falls back to AES in the JSON.
                OutgoingEncryptedPassword = AESEncryption.Encrypt(password, passPhrase);
                return;
            }

            OutgoingEncryptedPassword = string.IsNullOrEmpty(password) ? string.Empty : AESEncryption.Encrypt(password, passPhrase);
        }

        /// <summary>
        /// Entschlüsselt das SMTP-Passwort
        /// </summary>
        /// <param name="passPhrase">Entschlüsselungsschlüssel</param>
        /// <returns>Entschlüsseltes Passwort</returns>
        public string GetOutgoingPassword(string passPhrase)
        {
            // Even when incoming credentials are reused, this reads only the outgoing field;
            // GetEffectiveOutgoingPassword picks the source.
            if (string.IsNullOrEmpty(this.OutgoingEncryptedPassword))
            {
                return string.Empty;
            }

            if (OutgoingEncryptedPassword == CredentialManagerPlaceholder)
            {
                return CredentialManagerHelper.TryGetPassword(OutgoingCredentialTarget, out var credPassword)
                    ? (credPassword ?? string.Empty)
                    : string.Empty;
            }

            try
            {
                // Same rules as GetPassword: a legacy value is re-encrypted, and in vault mode it
                // is moved to the vault.
                string password = AESEncryption.Decrypt(this.OutgoingEncryptedPassword, passPhrase, out bool wasLegacy);

                if (wasLegacy && !string.IsNullOrEmpty(password))
                {
                    this.OutgoingEncryptedPassword = AESEncryption.Encrypt(password, passPhrase);
                }

                // WindowsCredentialManager-Modus: AES-Werte beim Lesen in den Tresor übernehmen
                if (UseCredentialManagerStorage() && !string.IsNullOrEmpty(password)
                    && CredentialManagerHelper.SaveCredential(OutgoingCredentialTarget, password))
                {
                    OutgoingEncryptedPassword = CredentialManagerPlaceholder;
                }

                return password;
            }
            catch
            {
                // A failure yields an empty string, so callers cannot tell a missing password from
                // an unreadable one.
                return string.Empty;
            }
        }

        /// <summary>
        /// Entfernt gespeicherte Postfach-Zugangsdaten aus dem Windows Credential Manager.
        /// Wird beim Löschen des Kontos aufgerufen.
        /// </summary>
        public void DeleteFromCredentialManager()
        {
            // Each delete has its own try block, so a failure on the incoming target still lets
            // the outgoing target be removed.
            try { CredentialManagerHelper.DeleteCredential(IncomingCredentialTarget); } catch { /* keine Zugangsdaten angelegt */ }
            try { CredentialManagerHelper.DeleteCredential(OutgoingCredentialTarget); } catch { /* keine Zugangsdaten angelegt */ }
        }

        /// <summary>
        /// Ist der Credential-Modus WindowsCredentialManager aktiv? Liest die Laufzeit-Optionen
        /// (Options.Instance) direkt.
        /// </summary>
        private static bool UseCredentialManagerStorage()
        {
            // Options that are null or throw count as "not vault mode", so password handling falls
            // back to AES.
            try { return Options.Instance?.General?.PasswordStorageMode == PasswordStorageMode.WindowsCredentialManager; }
            catch { return false; }
        }

        /// <summary>
        /// Verschlüsselt Passwörter, die noch im Legacy-Format vorliegen, im aktuellen Format neu.
        /// </summary>
        /// <param name="passPhrase">Entschlüsselungsschlüssel</param>
        /// <returns>True wenn mindestens eines der Passwörter aktualisiert wurde</returns>
        public bool UpgradeLegacyEncryption(string passPhrase)
        {
            // Unlike GetPassword, this never moves values into the vault; it only rewrites legacy
            // AES text as current AES text.
            bool anyUpgraded = false;

            // A placeholder value is not expected to pass the legacy-format check, so vault-stored
            // passwords are skipped.
            if (!string.IsNullOrEmpty(this.EncryptedPassword) && AESEncryption.IsLegacyFormat(this.EncryptedPassword))
            {
                try
                {
                    string password = AESEncryption.Decrypt(this.EncryptedPassword, passPhrase);

                    // An empty decryption result leaves the field unchanged and does not count as
                    // an upgrade.
                    if (!string.IsNullOrEmpty(password))
                    {
                        this.EncryptedPassword = AESEncryption.Encrypt(password, passPhrase);
                        anyUpgraded = true;
                    }
                }
                catch
                {
                    // Entschlüsselung fehlgeschlagen - Passwort ist ungültig
                }
            }

            // The outgoing field is upgraded on its own, so one field failing does not block the
            // other.
            if (!string.IsNullOrEmpty(this.OutgoingEncryptedPassword) && AESEncryption.IsLegacyFormat(this.OutgoingEncryptedPassword))
            {
                try
                {
                    string password = AESEncryption.Decrypt(this.OutgoingEncryptedPassword, passPhrase);

                    if (!string.IsNullOrEmpty(password))
                    {
                        this.OutgoingEncryptedPassword = AESEncryption.Encrypt(password, passPhrase);
                        anyUpgraded = true;
                    }
                }
                catch
                {
                    // Entschlüsselung fehlgeschlagen - Passwort ist ungültig
                }
            }

            // True means at least one field changed in memory and the accounts should be saved.
            return anyUpgraded;
        }

        // === EFFECTIVE VALUES: Hilfsmethoden für Zugriff auf effektive Werte ===

        /// <summary>
        /// Gibt den effektiven Benutzernamen für ausgehende E-Mails zurück
        /// </summary>
        /// <returns>Benutzername aus IMAP/POP3 oder SMTP-Einstellungen</returns>
        public string GetEffectiveOutgoingUsername()
        {
            // No fallback here: with the flag off, an empty OutgoingUsername is returned as is.
            return this.UseIncomingCredentialsForOutgoing ? this.Username : this.OutgoingUsername;
        }

        /// <summary>
        /// Absenderadresse für versendete Nachrichten.
        /// </summary>
        public string GetEffectiveOutgoingFromAddress()
        {
            // Priority is explicit sender, then shared mailbox, then the effective outgoing user
            // name. The first two are trimmed; the last is not.
            if (!string.IsNullOrWhiteSpace(this.OutgoingFromAddress))
            {
                return this.OutgoingFromAddress.Trim();
            }

            if (!string.IsNullOrWhiteSpace(this.SharedMailboxAddress))
            {
                return this.SharedMailboxAddress.Trim();
            }

            return GetEffectiveOutgoingUsername();
        }

        public string GetEffectiveOutgoingFromName()
        {
            // A whitespace-only name counts as no name, so the sender gets an empty display name.
            return string.IsNullOrWhiteSpace(this.OutgoingFromName) ? string.Empty : this.OutgoingFromName.Trim();
        }

        public string GetEffectiveOutgoingReplyToAddress()
        {
            // Returns the raw list with the ends trimmed; ApplyOutgoingIdentity splits it.
            return string.IsNullOrWhiteSpace(this.OutgoingReplyToAddress) ? string.Empty : this.OutgoingReplyToAddress.Trim();
        }

        /// <summary>
        /// Setzt Absender- und Reply-To auf einer vorbereiteten Nachricht.
        /// </summary>
        public void ApplyOutgoingIdentity(EmailMessage message)
        {
            // A null message is ignored rather than rejected.
            if (message == null)
            {
                return;
            }

            // The sender is always overwritten. Reply-to addresses below are only appended to what
            // the message already holds.
            message.Sender = new EmailAddress(this.GetEffectiveOutgoingFromName(), this.GetEffectiveOutgoingFromAddress() ?? string.Empty);

            string replyTo = this.GetEffectiveOutgoingReplyToAddress();

            if (!string.IsNullOrEmpty(replyTo))
            {
                // Both ';' and ',' separate addresses. For example, "a@x; b@x,,c@x" adds three
                // reply-to addresses.
                foreach (string address in replyTo.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string trimmed = address.Trim();

                    // Pieces that are only spaces, such as "a@x; ;b@x", are skipped after
                    // trimming.
                    if (!string.IsNullOrEmpty(trimmed))
                    {
                        message.ReplyTo.Add(new EmailAddress(string.Empty, trimmed));
                    }
                }
            }
        }

        /// <summary>
        /// Kontozeile für Mail-Logs bzw. Fehlermeldungen ausgehender Mails (Anzeigename + effektive Absenderadresse bzw. Server).
        /// </summary>
        public string GetOutgoingDisplayLabel()
        {
            // Falls back from the sender address to the outgoing server, then to the incoming
            // server, so the label shows at least a host.
            string address = this.GetEffectiveOutgoingFromAddress();

            if (string.IsNullOrWhiteSpace(address))
            {
                address = this.OutgoingServer;
            }

            if (string.IsNullOrWhiteSpace(address))
            {
                address = this.IncomingServer;
            }

            if (string.IsNullOrWhiteSpace(this.DisplayName))
            {
                return address ?? string.Empty;
            }

            // When the display name equals the address, ignoring case, it is shown once instead of
            // "name <name>".
            if (string.Equals(this.DisplayName, address, StringComparison.OrdinalIgnoreCase))
            {
                return this.DisplayName;
            }

            // For example, "Office" with "office@x" gives "Office <office@x>".
            return this.DisplayName + " <" + address + ">";
        }

        /// <summary>
        /// Gibt das effektive SMTP-Passwort zurück (bestimmt Quelle basierend auf UseIncomingCredentialsForOutgoing)
        /// </summary>
        /// <param name="passPhrase">Entschlüsselungsschlüssel</param>
        /// <returns>Entschlüsseltes SMTP-Passwort (aus Incoming oder Outgoing-Speicher)</returns>
        public string GetEffectiveOutgoingPassword(string passPhrase)
        {
            // The flag picks which stored password is read; both getters may migrate their field
            // to the vault as a side effect.
            return this.UseIncomingCredentialsForOutgoing ? this.GetPassword(passPhrase) : this.GetOutgoingPassword(passPhrase);
        }

        /// <summary>
        /// Gibt den Standard-Port für das konfigurierte Protokoll zurück
        /// </summary>
        public int GetDefaultPort()
        {
            // Graph, Gmail and any other type fall back to 993. StartTLS or no encryption on IMAP
            // gives 143.
            return this.ProviderType switch
            {
                EmailProviderType.Imap => this.IncomingSecurity == SecurityMode.SSL ? 993 : 143,
                EmailProviderType.Pop3 => this.IncomingSecurity == SecurityMode.SSL ? 995 : 110,
                _ => 993
            };
        }

        /// <summary>
        /// Gibt den Standard-Port für ausgehende E-Mails zurück
        /// </summary>
        public int GetDefaultSmtpPort()
        {
            // Any mode other than SSL or StartTLS maps to 25.
            return this.OutgoingSecurity switch
            {
                SecurityMode.SSL => 465,
                SecurityMode.StartTLS => 587,
                _ => 25
            };
        }

        /// <summary>
        /// Kontostatus anzeigen
        /// </summary>
        public override string ToString()
        {
            // The user name and server are shown as stored, even when they are empty.
            return $"{this.DisplayName} [{this.ProviderType}: {this.Username}@{this.IncomingServer}]";
        }

        /// <summary>
        /// Prüft ob die Einstellungen vollständig konfiguriert sind
        /// </summary>
        [JsonIgnore]
        public bool IsConfigured => !string.IsNullOrWhiteSpace(this.Username) && this.ProviderType switch
        {
            EmailProviderType.Graph => !string.IsNullOrWhiteSpace(this.ClientId),
            EmailProviderType.Gmail => !string.IsNullOrWhiteSpace(this.ClientId),
            _ => !string.IsNullOrWhiteSpace(this.IncomingServer)
        };
    }
}
