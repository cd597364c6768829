using System.Collections.Generic;

namespace CysaVik
{
    /// <summary>
    /// Node of a mailbox folder tree; SubFolders starts as an empty list so tree walks need no null
    /// check unless it is reassigned.
    /// </summary>
    public class EmailFolder
    {
        /// <summary>
        /// Name des Ordners (z.B. "Posteingang").
        /// </summary>
        private string _name      = string.Empty;

        /// <summary>
        /// Vollstaendiger Pfad des Ordners (z.B. "Eingang/Support").
        /// </summary>
        private string _fullPath  = string.Empty;

        private int _messageCount;
        private int _unreadCount;

        public EmailFolder() { }

        public EmailFolder(string name, string fullPath)
        {
            Name     = name;
            FullPath = fullPath;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string FullPath
        {
            get { return _fullPath; }
            set { _fullPath = value; }
        }

        /// <summary>
        /// Kanonischer Ordner-Pfad, wie ihn der Server liefert (optional).
        /// </summary>
        public string CanonicalFullPath { get; set; }

        /// <summary>
        /// Liefert den kanonischen Pfad, falls gesetzt, sonst FullPath.
        /// </summary>
        public string GetPathForPersistence()
        {
            // An empty canonical path counts as unset, so persistence falls back to FullPath.
            if (!string.IsNullOrEmpty(CanonicalFullPath))
            {
                return CanonicalFullPath;
            }
            return FullPath;
        }

        /// <summary>
        /// Hierarchie-Separator des Ordner-Pfades.
        /// </summary>
        public string Delimiter { get; set; } = "/";

        /// <summary>
        /// Anzahl Mails im Ordner.
        /// </summary>
        public int MessageCount
        {
            get { return _messageCount; }
            set { _messageCount = value; }
        }

        public int UnreadCount
        {
            get { return _unreadCount; }
            set { _unreadCount = value; }
        }

        public List<EmailFolder> SubFolders { get; set; } = new List<EmailFolder>();

        /// <summary>
        /// Wenn false darf der Knoten im UI nicht ausgewaehlt werden.
        /// </summary>
        private bool _isSelectable = true;

        public bool IsSelectable
        {
            get { return _isSelectable; }
            set { _isSelectable = value; }
        }

        public override string ToString() => FullPath;

        /// <summary>
        /// Leitet den Hierarchie-Separator vom ersten Ordner-Knoten ab (rekursiv inkl.
        /// Unterordner), der einen Delimiter hat. Gibt <c>null</c> zurueck wenn keiner
        /// gefunden wird.
        /// </summary>
        public static string ExtractDelimiter(IEnumerable<EmailFolder> folders)
        {
            // Search is depth-first: a folder's own delimiter beats any delimiter in its children
            // or later siblings.
            if (folders == null)
                return null;

            foreach (EmailFolder folder in folders)
            {
                // Null entries in the list are skipped instead of failing the search.
                if (folder == null) continue;

                if (!string.IsNullOrEmpty(folder.Delimiter))
                    return folder.Delimiter;

                string childDelimiter = ExtractDelimiter(folder.SubFolders);
                if (!string.IsNullOrEmpty(childDelimiter))
                    return childDelimiter;
            }
            return null;
        }
    }
}
