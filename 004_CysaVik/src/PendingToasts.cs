using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CysaVik
{
    /// <summary>
    /// Persistent list of pending (un-acknowledged) notifications. Stored in
    /// AppData\PendingToasts.json.
    /// </summary>
    public class PendingToasts
    {
        #region Constants

        public const string cFileName = "PendingToasts.json";

        /// <summary>
        /// Maximum number of entries to retain. Older entries are evicted on Save
        /// so the file cannot grow unbounded.
        /// </summary>
        public const int MaxItems = 200;

        #endregion

        #region Properties

        public List<PendingToast> Items { get; set; } = new List<PendingToast>();

        /// <summary>
        /// Maximum age of an entry before it is silently evicted on the next
        /// <see cref="Load"/>.
        /// </summary>
        public static readonly TimeSpan MaxAge = TimeSpan.FromDays(7);

        #endregion

        #region Methods

        /// <summary>
        /// Process-wide lock guarding the read-modify-write cycle.
        /// </summary>
        private static readonly object _fileLock = new object();

        public static PendingToasts Load()
        {
            lock (_fileLock)
            {
                // The path is resolved inside the lock so that Load and Save always use the same
                // file and never interleave.
                string cPath = AppData.GetAppDataPath(cFileName);

                if (!File.Exists(cPath))
                {
                    return new PendingToasts();
                }

                PendingToasts oResult;

                // Both a failed parse and a JSON null body end up on the reset path below.
                if (new Serializer(cPath).Load<PendingToasts>(out oResult) && oResult != null)
                {
                    // Expired entries are dropped from memory only. The file keeps them until the
                    // next Save.
                    oResult.EvictExpired();
                    return oResult;
                }

                // Corrupt JSON — back it up so the next launch starts clean and report it.
                try
                {
                    // Keeps only one backup. An older .bad file is deleted so that File.Move does
                    // not throw because the target already exists.
                    string cBackupPath = cPath + ".bad";
                    if (File.Exists(cBackupPath))
                    {
                        File.Delete(cBackupPath);
                    }
                    File.Move(cPath, cBackupPath);
                    ErrorLog.Instance.Add(new ErrorLogItem(new IOException("PendingToasts.json was corrupt and has been reset to " + cBackupPath + ".")));
                }
                catch (Exception oEx)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(oEx, "PendingToasts.json was corrupt and could not be reset."));
                }

                // After a reset, or if the reset fails, the caller gets an empty list rather than
                // an exception.
                return new PendingToasts();
            }
        }

        public void Save()
        {
            lock (_fileLock)
            {
                // Trimming happens before writing, so the file never holds more than MaxItems
                // entries. The result of TrySave is ignored, so a failed write is silent.
                EnforceMaxItems();
                string cError;
                new Serializer(AppData.GetAppDataPath(cFileName)).TrySave(this, out cError);
            }
        }

        /// <summary>
        /// Drop oldest entries from Items until count &lt;= <see cref="MaxItems"/>.
        /// Entries are appended in arrival order so the head of the list is the oldest.
        /// </summary>
        private void EnforceMaxItems()
        {
            // Items is a settable property and may be null after deserialization.
            if (Items == null)
            {
                return;
            }
            if (Items.Count <= MaxItems)
            {
                return;
            }
            int iOverflow = Items.Count - MaxItems;
            // Example: with 205 items, removing the range from 0 to 5 drops the five oldest and
            // leaves 200.
            Items.RemoveRange(0, iOverflow);
        }

        /// <summary>
        /// Drop any entries whose CreatedUtc is older than <see cref="MaxAge"/>.
        /// </summary>
        public void EvictExpired()
        {
            if (Items == null || Items.Count == 0)
            {
                return;
            }
            DateTime dCutoff = DateTime.UtcNow - MaxAge;
            // Null entries are kept instead of removed. An entry exactly at the cutoff survives
            // because the comparison is strict.
            Items.RemoveAll(oItem => oItem != null && oItem.CreatedUtc < dCutoff);
        }

        /// <summary>
        /// Add only if an equal Id is not already present. Returns true when a new entry was added.
        /// </summary>
        public bool AddIfNew(PendingToast toast)
        {
            if (toast == null)
            {
                return false;
            }

            // An id is computed only if missing, so two toasts with the same kind, source and
            // message get the same id and count as duplicates.
            if (string.IsNullOrEmpty(toast.Id))
            {
                toast.Id = ComputeId(toast.Kind, toast.Source, toast.Message);
            }

            // The comparison is exact and case-sensitive. A null entry in Items would throw here.
            if (Items.Any(oItem => string.Equals(oItem.Id, toast.Id, StringComparison.Ordinal)))
            {
                return false;
            }

            Items.Add(toast);
            return true;
        }

        public void Clear()
        {
            // Clearing also writes the file at once, so the empty list survives a restart.
            Items.Clear();
            Save();
        }

        public static string ComputeId(UINotification.Severity kind, string source, string message)
        {
            // Null source or message is treated the same as empty. Because of the separator,
            // Source "a|b" with Message "c" hashes the same as "a" with "b|c".
            string cRaw = kind.ToString() + "|" + (source ?? string.Empty) + "|" + (message ?? string.Empty);

            using (System.Security.Cryptography.SHA1 oSha1 = System.Security.Cryptography.SHA1.Create())
            {
                byte[] aHash = oSha1.ComputeHash(System.Text.Encoding.UTF8.GetBytes(cRaw));
                var oSb = new System.Text.StringBuilder(aHash.Length * 2);

                for (int i = 0; i < aHash.Length; i++)
                {
                    // Lowercase hex with two characters per byte gives 40 characters for SHA-1's
                    // 20 bytes.
                    oSb.Append(aHash[i].ToString("x2"));
                }
                return oSb.ToString();
            }
        }

        #endregion
    }
}
