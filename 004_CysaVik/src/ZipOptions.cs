namespace CysaVik;


    /// <summary>
    /// Archive-handling settings for one rule. The password lives either as an encrypted value or
    /// as a plain value, and the encrypted one takes precedence.
    /// </summary>
    public class ZipOptions
    {
        public enum ZipArchiveNames
        {
            OriginalName = 0, // => extract the zip file's stored name unchanged (e.g. Invoice.pdf)
            DynamicName = 1   // => rename extracted files to the generated import folder name (e.g. 2025-05-19 VendorName.pdf)
        }

        private bool unpackZipArchives = false;
        public bool UnpackZipArchives
        {
            get => unpackZipArchives;
            set => unpackZipArchives = value;
        }

        private bool printZipArchives = false;
        public bool PrintZipArchives
        {
            get => printZipArchives;
            set => printZipArchives = value;
        }

        /// <summary>
        /// Kept readable for existing plain values; SetPassword always empties it.
        /// </summary>
        private string password = string.Empty;
        /// <summary>
        /// Zip-Kennwort im Klartext (alter Wert).
        /// </summary>
        public string Password
        {
            get => password;
            set => password = value;
        }

        private string encryptedPassword = string.Empty;
        /// <summary>
        /// Zip-Kennwort — per PasswordManager-Passphrase verschluesselt
        /// persistiert (aus abgelegten Regeln sind Passwoerter so nicht mehr
        /// im Klartext lesbar).
        /// </summary>
        public string EncryptedPassword
        {
            get => encryptedPassword;
            set => encryptedPassword = value;
        }

        /// <summary>
        /// Das Zip-Kennwort im Klartext (entschluesselt bzw. der alte
        /// Klartext-Wert). Wird bei der Entpackung benutzt.
        /// </summary>
        public string GetPassword() => GetPassword(PasswordManager.GetEncryptionPassPhrase());

        /// <summary>
        /// Wie <see cref="GetPassword()"/>, aber mit eigener Passphrase.
        /// </summary>
        public string GetPassword(string passPhrase)
        {
            // With no encrypted value, the plain value is the password; null becomes empty.
            if (string.IsNullOrEmpty(EncryptedPassword))
            {
                return Password ?? string.Empty;
            }
            try
            {
                string plain = AESEncryption.Decrypt(EncryptedPassword, passPhrase, out bool legacyKey);
                // A value decrypted with the legacy key is encrypted again with the current
                // scheme, so reading the password can change EncryptedPassword and the settings
                // become dirty.
                if (legacyKey && !string.IsNullOrEmpty(plain))
                {
                    EncryptedPassword = AESEncryption.Encrypt(plain, passPhrase);
                }
                return plain;
            }
            catch
            {
                // Any decryption failure, such as a wrong passphrase or a corrupt value, yields an
                // empty password, which then reaches the extractor as "no password" instead of an
                // error.
                return string.Empty;
            }
        }

        /// <summary>
        /// Zip-Kennwort verschluesselt ablegen; der alte Klartext-Wert wird geleert.
        /// </summary>
        public void SetPassword(string plain) => SetPassword(plain, PasswordManager.GetEncryptionPassPhrase());

        /// <summary>
        /// Eigene Passphrase — siehe <see cref="GetPassword(string)"/>.
        /// </summary>
        public void SetPassword(string plain, string passPhrase)
        {
            // An empty or null input clears the encrypted value instead of encrypting an empty
            // string.
            EncryptedPassword = string.IsNullOrEmpty(plain) ? string.Empty : AESEncryption.Encrypt(plain, passPhrase);
            // The plain value is cleared afterwards, so GetPassword can no longer fall back to an
            // old plain password.
            Password = string.Empty;
        }

        private string filterForFilename = string.Empty;
        public string FilterForFilename
        {
            get => filterForFilename;
            set => filterForFilename = value;
        }

        private string filterForFilenameDNC = string.Empty;
        public string FilterForFilenameDNC
        {
            get => filterForFilenameDNC;
            set => filterForFilenameDNC = value;
        }

        private bool evaluateLeadingAndTrailingSpaces = false;
        public bool EvaluateLeadingAndTrailingSpaces
        {
            get => evaluateLeadingAndTrailingSpaces;
            set => evaluateLeadingAndTrailingSpaces = value;
        }

        private bool storeZipArchive = false;
        public bool StoreZipArchive
        {
            get => storeZipArchive;
            set => storeZipArchive = value;
        }

        private bool includeNameOfZipArchive = false;
        public bool IncludeNameOfZipArchive
        {
            get => includeNameOfZipArchive;
            set => includeNameOfZipArchive = value;
        }

        private bool extractFilesToSubFolder = false;
        public bool ExtractFilesToSubFolder
        {
            get => extractFilesToSubFolder;
            set => extractFilesToSubFolder = value;
        }

        private bool extractFilesOnly = false;
        public bool ExtractFilesOnly  // soll durch das umpacken des Zip-Archives keine SHA-Datei erzeugt werden -> z.B. wenn CollectionExe in die Reihe von Aktionen aufgenommen wurde
        {
            get => extractFilesOnly;
            set => extractFilesOnly = value;
        }

        private ZipArchiveNames zipArchiveNameToUse = ZipArchiveNames.OriginalName;
        public ZipArchiveNames ZipArchiveNameToUse
        {
            get => zipArchiveNameToUse;
            set => zipArchiveNameToUse = value;
        }
}
