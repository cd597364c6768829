using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    /// <summary>
    /// Container class for Email folders.
    /// </summary>
    public class MonitoredFolders
    {
        private bool includingSubFolders;
        private List<string> folders = new List<string>();

        /// <summary>Gets or sets the list of folder paths.</summary>
        public List<string> Folders
        {
            get { return folders; }
            set { folders = value; }
        }

        /// <summary>Gets or sets whether sub folders are included.</summary>
        public bool IncludingSubFolders
        {
            get { return includingSubFolders; }
            set { includingSubFolders = value; }
        }

        /// <summary>
        /// Gets all the folders as a string.
        /// </summary>
        /// <returns>Returns the folderpaths as string.</returns>
        public string GetEmailFoldersAsString()
        {
            // Builds a summary line from the folder count and the optional subfolder text, then
            // appends every folder path after a fixed part is removed and entities are replaced
            // with slashes. An empty list still yields the summary with count 0.
            return string.Format(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049789108), Folders.Count, GetSubFoldersText()) + string.Join(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049789092), Folders.Select(folder => SubFolderHelper.ReplaceEntitiesWithSlashes(folder.Replace(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049789071), string.Empty))));
        }

        private string GetSubFoldersText()
        {
            // Returns an empty string when subfolders are excluded, so nothing is added to the
            // summary.
            if (!IncludingSubFolders)
            {
                return string.Empty;
            }

            return dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049793029) + dje_z2E3CB29CSVZG6RVPS6D93ETB9MPA_ejd.dje_zYLS3VNR5KLFKTXEQVEK2A_ejd();
        }
    }
}
