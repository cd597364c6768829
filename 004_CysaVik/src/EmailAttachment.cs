using System;
using System.IO;

namespace CysaVik
{
    /// <summary>
    /// File attachment held in memory; a name ending in ".attlnk" marks a link whose Content is a
    /// UTF-8 path to the real file.
    /// </summary>
    public class EmailAttachment
    {
        private string _fileName    = string.Empty;
        private string _contentType = string.Empty;
        private string _contentId   = string.Empty;
        private bool   _isInline;
        private long   _size;
        private byte[] _content;

        /// <summary>
        /// Wird gesetzt wenn der Anhang wegen seiner Groesse uebersprungen wurde.
        /// </summary>
        private bool _skippedDueToSize;

        public EmailAttachment() { }

        public EmailAttachment(string fileName, byte[] content)
        {
            FileName = fileName ?? string.Empty;
            Content  = content;
            // Size follows the byte count passed in; later assignments to Content do not update it
            // automatically.
            Size     = content != null ? content.Length : 0;
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string ContentType
        {
            get { return _contentType; }
            set { _contentType = value; }
        }

        public string ContentId
        {
            get { return _contentId; }
            set { _contentId = value; }
        }

        public bool IsInline
        {
            get { return _isInline; }
            set { _isInline = value; }
        }

        public long Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public byte[] Content
        {
            get { return _content; }
            set { _content = value; }
        }

        public bool SkippedDueToSize
        {
            get { return _skippedDueToSize; }
            set { _skippedDueToSize = value; }
        }

        /// <summary>
        /// True wenn diese Anlage eine Verknuepfungs-Anlage ist (erkannt an der Dateiendung).
        /// In dem Fall enthaelt Content den Dateipfad der eigentlichen Anlage als UTF-8-Text.
        /// </summary>
        public bool IsAttachmentLink
        {
            get
            {
                // The suffix test ignores case, so ".ATTLNK" also counts as a link.
                return FileName != null
                    && FileName.EndsWith(AttachmentReplacementManager.cAttachmentLinkExtension, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Ermittelt den realen Zielpfad der Verknuepfungs-Anlage ohne Inhalt nachzuladen.
        /// Pfad wird aus Content gelesen, per PathSafetyValidator geprueft und ueber
        /// DriveMappingResolver aufgeloest. Liefert null wenn keine Verknuepfungs-Anlage
        /// vorliegt bzw. der Pfad abgewiesen wird.
        /// </summary>
        public string GetAttachmentLinkTargetPath()
        {
            if (!IsAttachmentLink || Content == null || Content.Length == 0)
            {
                return null;
            }

            // A leading UTF-8 byte order mark and surrounding whitespace are stripped so the path
            // validates and resolves as typed.
            string rawPath = System.Text.Encoding.UTF8.GetString(Content).TrimStart('\uFEFF').Trim();
            // The path is checked before drive mapping is applied; a rejection is logged and
            // reported as null rather than thrown.
            string safetyError = PathSafetyValidator.Validate(rawPath);
            if (safetyError != null)
            {
                ErrorLog.Instance.Add(new ErrorLogItem
                {
                    ExceptionMessage = "Attachment-Link abgewiesen: " + safetyError,
                });
                return null;
            }

            return DriveMappingResolver.Instance.Resolve(rawPath);
        }

        /// <summary>
        /// Laedt den eigentlichen Anhang, falls diese Datei eine Verknuepfungs-Anlage ist.
        /// Content wird mit den Bytes des referenzierten, existierenden Dateipfades
        /// ersetzt; Size wird entsprechend aktualisiert; die Verknuepfungs-Endung wird aus
        /// FileName entfernt. Liefert true bei erfolgreicher Aufloesung, sonst false.
        /// </summary>
        public bool ResolveAttachmentLink()
        {
            if (!IsAttachmentLink)
            {
                return false;
            }

            string resolvedPath = GetAttachmentLinkTargetPath();
            // A missing target leaves Content, Size and FileName untouched, so the attachment
            // stays a link.
            if (string.IsNullOrEmpty(resolvedPath) || !File.Exists(resolvedPath))
            {
                return false;
            }

            Content  = File.ReadAllBytes(resolvedPath);
            Size     = Content.Length;
            // Removes the 7 characters of the link extension ".attlnk".
            FileName = FileName.Substring(0, FileName.Length - 7);
            return true;
        }

        public string GetFileExtension()
        {
            if (string.IsNullOrEmpty(FileName))
            {
                return string.Empty;
            }
            return Path.GetExtension(FileName).ToLowerInvariant();
        }

        public string GetFileNameWithoutExtension()
        {
            if (string.IsNullOrEmpty(FileName))
            {
                return string.Empty;
            }
            return Path.GetFileNameWithoutExtension(FileName);
        }

        /// <summary>
        /// Schreibt den Anhang auf Platte und liefert nur true/false.
        /// </summary>
        public bool SaveToFile(string filePath)
        {
            string _;
            return SaveToFile(filePath, out _);
        }

        /// <summary>
        /// Schreibt den Anhang auf Platte. <paramref name="errorMessage"/> wird im Fehlerfall
        /// mit einem Hinweistext gefuellt.
        /// </summary>
        public bool SaveToFile(string filePath, out string errorMessage)
        {
            errorMessage = string.Empty;
            // Empty or missing content is refused before any directory is created.
            if (Content == null || Content.Length == 0)
            {
                errorMessage = SharedGlobalStrings.AnhangOhneInhalt;
                return false;
            }

            // The mapped path is what is created, written and verified below.
            filePath = DriveMappingResolver.Instance.Resolve(filePath);

            try
            {
                // Zielverzeichnis anlegen, falls es noch nicht existiert.
                string dirName = Path.GetDirectoryName(filePath);
                if (!string.IsNullOrEmpty(dirName) && !Directory.Exists(dirName))
                {
                    Directory.CreateDirectory(dirName);
                }
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(SharedGlobalStrings.ZielverzeichnisKonnteNichtErstelltWerden,
                                             (ex.InnerException ?? ex).Message);
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                return false;
            }

            try
            {
                FileHelper.WriteAllBytesFlushed(filePath, Content);
            }
            catch (Exception ex)
            {
                // Write failures are logged and turned into a false result; nothing is rethrown.
                errorMessage = (ex.InnerException != null ? ex.InnerException : ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                return false;
            }

            // Verifikation nach dem Schreiben: Datei existiert und hat erwartete Laenge.
            if (!FileHelper.VerifySavedFile(filePath, Content.Length, 0))
            {
                // Verification failure is not logged here, only reported through errorMessage.
                errorMessage = string.Format(SharedGlobalStrings.DateiNichtGespeichertVerifikation, filePath);
                return false;
            }

            return true;
        }

        public override string ToString()
        {
            return $"{FileName} ({Size} bytes)";
        }
    }
}
