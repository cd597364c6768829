/*
 * Handles Outlook and Redemption mail attachments and plain file paths as archives. The static
 * GetIsValidArchive overloads decide from the options and the name suffix, or from a path stored
 * inside a small text attachment, whether an item qualifies. OpenArchive then records where the
 * archive lives, GetValidEntries reads the filtered entries from there into ZipItemInfo objects,
 * and CloseArchive releases it. An instance keeps that path and a temp-copy flag between these
 * calls, so OpenArchive must succeed before GetValidEntries and CloseArchive should follow.
 * GetDestinationPath turns an entry name into a target file path and refuses any that would
 * resolve outside the chosen folder.
 */
using Decryption;
using Rebex.IO.Compression;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace CysaVik
{
    /// <summary>
    /// Holds one extracted archive entry; Content carries the whole entry as a byte array, so
    /// memory use grows with entry size.
    /// </summary>
    public class ZipItemInfo
    {
        bool isFile = false;
        string fullPath = string.Empty;
        string name = string.Empty;
        byte[] content = null;

        public ZipItemInfo()
        { }

        public string FullPath
        {
            get
            {
                return (fullPath);
            }
            set
            {
                fullPath = value;
            }
        }

        public string Name
        {
            get
            {
                return (name);
            }
            set
            {
                name = value;
            }
        }

        public bool IsFile
        {
            get
            {
                return (isFile);
            }
            set
            {
                isFile = value;
            }
        }

        public byte[] Content
        {
            get
            {
                return (content);
            }
            set
            {
                content = value;
            }
        }
    }

    public class ZipManager
    {
        /// <summary>
        /// Location of the archive set by OpenArchive; empty when none is open, and read by
        /// GetValidEntries without a check.
        /// </summary>
        string compressedFilePath;
        /// <summary>
        /// True only when compressedFilePath points to a copy saved by OpenArchive, which
        /// CloseArchive then deletes; a linked archive leaves it false so the file behind the link
        /// is not removed here.
        /// </summary>
        bool isTempZipArchive;

        public ZipManager()
        {
            // Assigns the library's process-wide licence key on every construction; the value is a
            // hex string decrypted from the application source, turned into bytes and decrypted
            // again with a second application-specific value.
            Rebex.Licensing.Key = Cryptography.DecryptFromByteArray(Cryptography.GetBytesFromHexString(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049793067"))), CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049793352")));
        }

        /// <summary>
        /// Needs a prior successful OpenArchive; otherwise compressedFilePath is empty and opening
        /// the archive fails. Returns every entry that passes both name filters and can be
        /// extracted, with its content already read out.
        /// </summary>
        public List<ZipItemInfo> GetValidEntries(ZipOptions zipOptions)
        {
            var archiveItemInfoList = new List<ZipItemInfo>();

            using (var zipArchive = new ZipArchive(compressedFilePath))
            {
                // The stored option password is itself encrypted; an empty result leaves the
                // archive without a password, which suits unprotected archives.
                var password = EncryptionHelper.Decrypt(zipOptions.Password, CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049771445")));
                if (!string.IsNullOrEmpty(password))
                {
                    zipArchive.Password = password;
                }

                // Name filters run first (contains, then does-not-contain, both honouring the
                // leading/trailing-space option), then entries the library cannot extract are
                // dropped, and only the survivors are extracted into memory. Directory entries are
                // kept as well, with IsFile false.
                archiveItemInfoList = zipArchive.GetItems().Cast<ZipItem>()
                                                            .Where(zipEntry => { return Filter.IsValidProperty(zipOptions.FilterForFilename, zipEntry.Name, Filter.ComparisonOperators.Contains, zipOptions.EvaluateLeadingAndTrailingSpaces) && Filter.IsValidProperty(zipOptions.FilterForFilenameDNC, zipEntry.Name, Filter.ComparisonOperators.DoesNotContain, zipOptions.EvaluateLeadingAndTrailingSpaces); }).ToList()
                                                            .Where(zipEntry => zipEntry.CanExtract)
                                                            .Select(zipEntry => new ZipItemInfo { FullPath = zipEntry.Path, Name = zipEntry.Name, IsFile = zipEntry.IsFile, Content = zipEntry.ExtractToArray() }).ToList();
            }

            return archiveItemInfoList;
        }

        #region [ public methods ]

        /// <summary>
        /// Opens archive (if <paramref name="attachmentFileName"/> is a link), which wasn't zipped 
        /// </summary>
        /// <param name="attachmentO">Outlook attachment</param>
        /// <param name="attachmentRDO">Redemption attachment</param>
        /// <param name="attachmentFileName">Attachment name</param>
        /// <returns>true if the opening was successful, otherwise false</returns>
        public bool OpenArchive(Microsoft.Office.Interop.Outlook.Attachment attachmentO, Redemption.RDOAttachment attachmentRDO, string attachmentFileName)
        {
            bool isOpenArchive = false;
            try
            {
                // State is cleared first so an unmatched or failed call leaves no stale path from
                // an earlier archive.
                this.compressedFilePath = string.Empty;
                this.isTempZipArchive = false;

                // load zip archive
                if (attachmentFileName.EndsWith(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049792782")), StringComparison.CurrentCultureIgnoreCase))
                {
                    // Direct archive: saved to a temporary path built from the attachment name;
                    // the Redemption attachment is used only when the Outlook one is null.
                    this.compressedFilePath = AppData.GetTempPath(attachmentFileName);
                    if (attachmentO != null)
                    {
                        attachmentO.SaveAsFile(this.compressedFilePath);
                    }
                    else
                    {
                        attachmentRDO.SaveAsFile(this.compressedFilePath);
                    }
                    this.isTempZipArchive = true;
                }

                // load zip archive by following the link
                else if (attachmentFileName.EndsWith(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049769566"))))
                {
                    // Link case: the attachment is a text file whose UTF-8 content is taken as a
                    // path; the temporary copy is deleted right after reading.
                    var tempFilePath = AppData.GetTempFileName();
                    if (attachmentO != null)
                    {
                        attachmentO.SaveAsFile(tempFilePath);
                    }
                    else
                    {
                        attachmentRDO.SaveAsFile(tempFilePath);
                    }

                    var filePath = System.IO.File.ReadAllText(tempFilePath, Encoding.UTF8);
                    FileHelper.DeleteFile(tempFilePath);

                    // The linked path is accepted only if it ends with the archive suffix
                    // (case-insensitive) and exists; otherwise compressedFilePath stays empty and
                    // the method returns false.
                    if (filePath.EndsWith(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049792782")), StringComparison.CurrentCultureIgnoreCase) && System.IO.File.Exists(filePath))
                    {
                        this.compressedFilePath = filePath;
                        this.isTempZipArchive = false;
                    }
                }

                // Success means only that a path was set, not that the archive can be read; read
                // errors surface later in GetValidEntries.
                isOpenArchive = !string.IsNullOrWhiteSpace(this.compressedFilePath);
            }
            catch (Exception exc)
            {
                // Any failure, such as SaveAsFile throwing, is logged and reported as false rather
                // than thrown.
                ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            }

            return isOpenArchive;
        }

        /// <summary>
        /// Closes and deletes an archive, which wasn't zipped
        /// </summary>
        public void CloseArchive()
        {
            try
            {
                // Deletes only a copy this class saved, then resets both fields so the instance
                // can open another archive.
                if (this.isTempZipArchive)
                {
                    FileHelper.DeleteFile(this.compressedFilePath); // delete compressed file
                }
                this.compressedFilePath = string.Empty;
                this.isTempZipArchive = false;
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            }
        }

        /// <summary>
        /// Checks an outlook attachment, whether it is zipped, upzipped or a txt file, which contains a link to a zipped attachment
        /// </summary>
        /// <param name="zipOptions">Options for zip archive</param>
        /// <param name="attachment">Outlook attachment</param>
        /// <returns>true, if the attachment exists as zip archive or as file which contains a link to a zip archive, otherwise false</returns>
        public static bool GetIsValidArchive(ZipOptions zipOptions, Microsoft.Office.Interop.Outlook.Attachment attachment)
        {
            bool isValidArchive = false;
            try
            {
                // With both options off no attachment qualifies, whatever its name.
                if (zipOptions.UnpackZipArchives || zipOptions.PrintZipArchives)
                {
                    if (attachment.FileName.EndsWith(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049792782")), StringComparison.CurrentCultureIgnoreCase))
                    {
                        // A direct archive is judged by its name suffix alone; its content is not
                        // opened here.
                        isValidArchive = true;
                    }
                    else if (attachment.FileName.EndsWith(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049769566"))))
                    {
                        // Same link rule as OpenArchive: the attachment text must name an existing
                        // file ending with the archive suffix. The link suffix itself is matched
                        // with the default case-sensitive EndsWith, unlike the archive suffix.
                        var tempFilePath = AppData.GetTempFileName();
                        attachment.SaveAsFile(tempFilePath);

                        var filePath = File.ReadAllText(tempFilePath, Encoding.UTF8);

                        isValidArchive = filePath.EndsWith(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049792782")), StringComparison.CurrentCultureIgnoreCase) && File.Exists(filePath);

                        FileHelper.DeleteFile(tempFilePath);
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            }

            return isValidArchive;
        }

        /// <summary>
        /// Checks an oredmption attachment, whether it is zipped, upzipped or a txt file, which contains a link to a zipped attachment
        /// </summary>
        /// <param name="zipOptions">Options for zip archive</param>
        /// <param name="attachment">Redemption attachment</param>
        /// <returns>true, if the attachment exists as zip archive or as file which contains a link to a zip archive, otherwise false</returns>
        public static bool GetIsValidArchive(ZipOptions zipOptions, Redemption.RDOAttachment attachment)
        {
            // Same checks as the Outlook overload, applied to a Redemption attachment.
            bool isValidArchive = false;
            try
            {
                if (zipOptions.UnpackZipArchives || zipOptions.PrintZipArchives)
                {
                    if (attachment.FileName.EndsWith(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049792782")), StringComparison.CurrentCultureIgnoreCase))
                    {
                        isValidArchive = true;
                    }
                    else if (attachment.FileName.EndsWith(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049769566"))))
                    {
                        var tempFilePath = AppData.GetTempFileName();
                        attachment.SaveAsFile(tempFilePath);

                        var filePath = System.IO.File.ReadAllText(tempFilePath, Encoding.UTF8);

                        isValidArchive = filePath.EndsWith(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049792782")), StringComparison.CurrentCultureIgnoreCase) && System.IO.File.Exists(filePath);

                        FileHelper.DeleteFile(tempFilePath);
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            }

            return isValidArchive;
        }

        /// <summary>
        /// Checks current file path, whether it is zipped, upzipped or a txt file, which contains a link to a zipped attachment
        /// </summary>
        /// <param name="zipOptions">Options for zip archive</param>
        /// <param name="filePath">Path to a zip archive</param>
        /// <returns>true, if the attachment exists as zip archive or as file which contains a link to a zip archive, otherwise false</returns>
        public static bool GetIsValidArchive(ZipOptions zipOptions, string filePath)
        {
            bool isValidArchive = false;
            try
            {
                if (zipOptions.UnpackZipArchives || zipOptions.PrintZipArchives)
                {
                    // A plain path is matched by suffix only; link files are not followed and
                    // existence is not checked.
                    if (filePath.EndsWith(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049792782")), StringComparison.CurrentCultureIgnoreCase))
                    {
                        isValidArchive = true;
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            }

            return isValidArchive;
        }

        /// <summary>
        /// Builds the target file path for an entry. Example with ExtractFilesOnly and
        /// ExtractFilesToSubFolder on: folder "C:\Out", archive "a", entry "docs\x.txt" gives entry
        /// "x.txt", folder "C:\Out\a", result "C:\Out\a\x.txt".
        /// </summary>
        public static string GetDestinationPath(ZipOptions zipOptions, string zipArchiveName, string zipEntryName, string folderPath)
        {
            // The containment check uses the folder before any subfolder is appended, so the
            // archive-named subfolder still counts as inside.
            var baseFolderPath = folderPath;
            if (zipOptions.ExtractFilesOnly)
            {
                zipEntryName = Path.GetFileName(zipEntryName);
            }
            if (zipOptions.ExtractFilesToSubFolder)
            {
                folderPath = Path.Combine(folderPath, zipArchiveName);
            }
            if (zipOptions.IncludeNameOfZIPArchive)
            {
                // The prefix joins archive name and entry name with a decrypted separator string;
                // it is applied after the directory strip, so the archive name survives it.
                zipEntryName = zipArchiveName + CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049789267")) + zipEntryName;
            }
            // Aligns the entry name with the folder path: if the folder contains the first
            // decrypted string and the entry contains the second, every occurrence of the second
            // in the entry is swapped for the first, and the reverse pair likewise; at most one
            // branch runs.
            if (folderPath.Contains(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049793053"))) && zipEntryName.Contains(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049792645"))))
            {
                zipEntryName = zipEntryName.Replace(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049792645")), CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049793053")));
            }
            else if (folderPath.Contains(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049792645"))) && zipEntryName.Contains(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049793053"))))
            {
                zipEntryName = zipEntryName.Replace(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049793053")), CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049792645")));
            }

            var destinationPath = Path.Combine(folderPath, zipEntryName);
            // Example: folder "C:\Out", entry "..\x.txt" combines to "C:\Out\..\x.txt", which
            // resolves to "C:\x.txt" and fails the check, so an IOException is thrown instead of a
            // path. A rooted entry name replaces the folder in Path.Combine and is rejected the
            // same way unless it lies under the folder.
            if (!IsInsideFolder(baseFolderPath, destinationPath))
            {
                throw new IOException("The zip entry '" + zipEntryName + "' resolves to a path outside of the destination folder.");
            }

            return destinationPath;
        }

        private static bool IsInsideFolder(string folderPath, string path)
        {
            // A null or empty folder means the current directory.
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(folderPath) ? "." : folderPath);
            // Appending a separator stops a sibling such as "C:\Output" from matching base
            // "C:\Out"; as a result the base folder itself, resolved without a trailing separator,
            // does not count as inside.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            // Comparison is ordinal and case-insensitive, so paths differing only in letter case
            // are treated as the same location.
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
