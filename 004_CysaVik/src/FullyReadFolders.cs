/*
 * Keeps a case-insensitive set of "accountId|folderPath" keys for folders recorded as fully read.
 * Lookups and additions build the same key form, and removals prune the set by account or by the
 * folders still being monitored. Load and Save persist the set as a JSON file in the application
 * data folder. Save reports a failed write through the UI notification list.
 */
namespace CysaVik {

    /// <summary>Ordner, in denen zuletzt kein Mail ungelesen war (in diesem Zustand wird nichts nachgeholt)<br/>
    /// ein Ordner im Items kann unterordner abdecken, wenn 'includeSubFolders' aktiv ist</summary>
    public class FullyReadFolders {
        public const string cFileName = "FullyReadFolders.json";

        // The two folder delimiters (IMAP "/" and ".") with which a stored key can be written.
        private const string cNoMtom2 = "/";
        private const string cNoMtom2Deleted = ".";
        public HashSet<string> Items { get; set; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public FullyReadFolders() {
        }
        public bool Contains(Guid accountId, string folderPath) {
            return this.Items.Contains(BuildKey(accountId, folderPath));
        }
        public void Add(Guid accountId, string folderPath) {
            this.Items.Add(BuildKey(accountId, folderPath));
        }
        public int RemoveAccount(Guid accountId) {
            // This matches keys written by BuildKey, which formats the Guid the same way, so every
            // folder of that account is removed. The return value is how many keys were removed.
            var prefix = accountId.ToString() + @"|";
            return this.Items.RemoveWhere(item => item.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
        }
        public int RemoveOrphaned(List<(Guid accountId, string folderPath, bool includeSubFolders)> activeMonitored) {
            // A null list counts as empty, so every key with a readable account id is then
            // removed.
            var monitored = activeMonitored ?? new List<(Guid accountId, string folderPath, bool includeSubFolders)>();
            return this.Items.RemoveWhere(key => {
                var separatorIndex = key.IndexOf('|');
                // Keys without a "|" or with an unparsable account id are kept. The path is
                // everything after the first "|", so a path that itself contains "|" stays whole.
                if (separatorIndex < 0 || !Guid.TryParse(key.Substring(0, separatorIndex), out var keyAccountId)) { return false; }
                var keyFolderPath = key.Substring(separatorIndex + 1);
                var covered = false;
                // A key survives when at least one monitored entry of the same account covers its
                // path. The loop stops at the first such entry.
                foreach (var (mAccountId, mFolderPath, mIncludeSubFolders) in monitored) {
                    if (mAccountId == keyAccountId && IsFolderCovered(mFolderPath, mIncludeSubFolders, keyFolderPath)) {
                        covered = true;
                        break;
                    }
                }
                return !covered;
            });
        }
        /// <summary>
        /// Both delimiters are tried because a stored path may be written with either one, and
        /// coverage under one of them is enough.
        /// </summary>
        private static bool IsFolderCovered(string monitoredPath, bool includeSubFolders, string candidatePath) {
            return MonitoredFolder.PathCovers(monitoredPath, includeSubFolders, candidatePath, cNoMtom2) ||
                   MonitoredFolder.PathCovers(monitoredPath, includeSubFolders, candidatePath, cNoMtom2Deleted);
        }
        private static string BuildKey(Guid accountId, string folderPath) {
            return $"{accountId}|{folderPath}";
        }
        public static FullyReadFolders Load() {
            new Serializer(AppData.GetAppDataPath(cFileName)).Load<FullyReadFolders>(out var loaded);
            // When the serializer hands back null, an empty instance is returned, so callers never
            // get null.
            return loaded ?? new FullyReadFolders();
        }
        public void Save() {
            var path = AppData.GetAppDataPath(cFileName);
            if (!new Serializer(path).TrySave(this, out var errorPath)) {
                UINotificationItems.Instance.AddError(string.Format(SharedGlobalStrings.DateiKonnteNichtGespeichertWerden, string.IsNullOrEmpty(errorPath) ? path : errorPath), string.Empty, @"EmailActivities");
            }
        }
    }
}
