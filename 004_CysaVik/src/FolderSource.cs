/*
 * Holds a folder selection: Source says whether all folders or some are meant, Folders lists the
 * chosen folder strings, and IncludeSubFolders is a flag stored with them.
 */
using System.Collections.Generic;

namespace CysaVik
{
    public class FolderSource
    {
        public enum Sources
        {
            All,
            Some
        }

        private Sources source;
        private bool includeSubFolders;

        /// <summary>
        /// Starts as an empty list. The setter replaces it as a whole and performs no check, so it
        /// can be set to null.
        /// </summary>
        private List<string> folders = new List<string>();

        public FolderSource()
        {
        }

        public Sources Source
        {
            get { return this.source; }
            set { this.source = value; }
        }

        public List<string> Folders
        {
            get { return this.folders; }
            set { this.folders = value; }
        }

        public bool IncludeSubFolders
        {
            get { return this.includeSubFolders; }
            set { this.includeSubFolders = value; }
        }
    }
}
