/*
 * Edits link attachments in mail through Redemption. For each message, attachments whose file name
 * ends in .ridialinkobject are either replaced by the linked file (delinking) or rewritten to
 * point to a new path. ProcessFolder narrows each folder with the same Restrict filters as
 * GetFolderEmailCount, sorts it, and sends each item that passes the mail filter and date check to
 * EditAttachments by EntryID. EditAttachments is public and static, and LinkEditorO calls it as
 * well. For each message that had link attachments, it adds one status entry to
 * editingInfo.StatusInfos. Errors are logged and swallowed at folder, item and message level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mime;
using System.Text;
using Redemption;

namespace CysaVik
{
    public class LinkEditorRDO : LinkEditor
    {
        public LinkEditorRDO(IPCData ipcData) : base(ipcData)
        {
            // The folder list is built once, after the base constructor has run, from
            // _editingInfo.
            _folderPaths = GetFolderPathsIncludingSubFolders();
        }

        protected override void ProcessFolder(string folderPath)
        {
            try
            {
                var       folder               = OutlookProvider.GetOutlookInstance().Session.GetFolderFromPath(folderPath);

                if (folder is null)
                {
                    return;
                }

                var items = folder.Items;

                if (items is null)
                {
                    return;
                }

                // Keeps only items whose class is IPM.Note or one of its two S/MIME variants.
                var filter1 = "@SQL=" +
                              "(\"http://schemas.microsoft.com/mapi/proptag/0x001A001E\" = 'IPM.Note' OR " +
                              "\"http://schemas.microsoft.com/mapi/proptag/0x001A001E\" = 'IPM.Note.SMIME' OR " +
                              "\"http://schemas.microsoft.com/mapi/proptag/0x001A001E\" = 'IPM.Note.SMIME.MultipartSigned')";
                items = items.Restrict(filter1);

                // A failure in the date restriction is logged, and processing continues with only
                // the class filter applied.
                try
                {
                    if (_editingInfo.Period.LimitPeriod)
                    {
                        var filter2 = "@SQL=\"" + "urn:schemas:httpmail:datereceived" + "\"" + " >= '{0}' AND " + "\"" + "urn:schemas:httpmail:datereceived" + "\"" + " <= '{1}'";
                        // The upper bound is DateTo plus one day, so a DateTo at midnight includes
                        // that whole day; both bounds use yyyy-MM-dd HH:mm in
                        // AppData.OriginalCultureInfo.
                        items = items.Restrict(string.Format(filter2,
                                                _editingInfo.Period.DateFrom.ToString("yyyy-MM-dd HH:mm", AppData.OriginalCultureInfo),
                                                _editingInfo.Period.DateTo.AddDays(1).ToString("yyyy-MM-dd HH:mm", AppData.OriginalCultureInfo)));
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }

                try
                {
                    // Puts the newest mail at index 1; a failed sort is logged and otherwise
                    // ignored.
                    items.Sort("[ReceivedTime]", true);
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }

                // The 1-based collection is walked from the last index down, which after the sort
                // means oldest mail first; cancellation is checked before each item.
                for (int i = items.Count; i >= 1; i--)
                {
                    if (_ipcData.CancelPostProcessing)
                    {
                        return;
                    }

                    try
                    {
                        ProcessMailItem(items, i, folderPath);
                        // Every 30th index calls CollectWithPause and the rest call a plain
                        // Collect; if the item throws, the collect is skipped for that index.
                        if (i % 30 == 0)
                        {
                            OutlookHelper.CollectWithPause();
                        }
                        else
                        {
                            OutlookHelper.Collect();
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    }
                }
            }
            catch (Exception ex)
            {
                // Folder-level failures are logged together with the folder path.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, folderPath));
            }
        }

        private void ProcessMailItem(RDOItems items, int i, string folderPath)
        {
            RDOMail mailItem = null;
            try
            {
                // A failing indexer is logged and leaves mailItem null, which the check below
                // turns into an early return.
                mailItem = items[i];
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            CatchUpInfo catchUpInfo = new CatchUpInfo();
            catchUpInfo.LimitPeriod = _editingInfo.Period.LimitPeriod;
            catchUpInfo.DateFrom    = _editingInfo.Period.DateFrom;
            // Extended by one day to match the upper bound of the Restrict filter.
            catchUpInfo.DateTo      = _editingInfo.Period.DateTo.AddDays(1);

            if (mailItem is null)
            {
                return;
            }

            EmailInfo emailInfo = new EmailInfo(mailItem, null, folderPath);
            if (!_editingInfo.Filter.IsValidMail(emailInfo) || !catchUpInfo.IsValidDate(emailInfo.ReceivedDate))
            {
                return;
            }

            // Reopens the message by EntryID instead of editing mailItem directly, so both editors
            // go through the same static path.
            EditAttachments(mailItem.EntryID, folderPath, _editingInfo);

            try
            {
                // The shown value is the count before this mail, capped at _totalCount; failures
                // here are ignored so that reporting progress never aborts the item.
                _ipcData.PostProcessCurrentCount = Math.Min(_progressValue++, _totalCount);
            }
            catch (Exception)
            {
                /*ignore*/
            }
        }

        /// <summary>
        /// Returns true only when at least one link attachment was rewritten and the message was
        /// saved. Preview runs, encrypted or missing messages and messages without links all return
        /// false. The locals declared before the try feed the status entry in finally, so they hold
        /// whatever was gathered before any exception.
        /// </summary>
        public static bool EditAttachments(string entryId, string folderPath, LinkEditingInfo editingInfo)
        {
            bool   isLinkInEmail         = false;
            bool   linkWasChanged        = false;
            bool   allFilesExist         = true;
            string error                 = string.Empty;
            string pathOfMissingFile     = string.Empty;
            var    receivedOn            = DateTime.MinValue;
            var    subject               = string.Empty;
            try
            {
                // The suffix test uses EndsWith with its default culture-sensitive, case-sensitive
                // comparison, so a differently cased ending is not treated as a link.
                const string linkEnding1 = ".ridialinkobject";

                RDOMail mailItem = (RDOMail)OutlookProvider.GetOutlookInstance()
                                                .Session.GetMessageFromID(entryId);

                // Encrypted or missing messages are skipped, and no status entry is added because
                // isLinkInEmail is still false.
                if (mailItem is RDOEncryptedMessage || mailItem == null)
                {
                    return false;
                }

                receivedOn = MailWrapper.GetReceivedTime(mailItem, false);
                subject    = mailItem.Subject;

                Redemption.RDOAttachments attachments = mailItem.Attachments;

                for (int l = 1; l <= attachments.Count; l++)
                {
                    RDOAttachment attachment = attachments[l];
                    if (!attachment.FileName.EndsWith(linkEnding1))
                    {
                        continue;
                    }

                    isLinkInEmail = true;

                    // The attachment body holds the linked file's path as text; DecodeLinkFilePath
                    // chooses the encoding used to read it.
                    string filePath =
                        DecodeLinkFilePath(attachment.AsArray,
                                           attachment.MimeTag,
                                           Encoding.UTF8) ?? string.Empty;

                    if (editingInfo.Task == Globals.LinkTask.Enum.DelinkEmails)
                    {
                        // A missing target marks the whole message as having a missing file; only
                        // the last missing path is kept.
                        if (!File.Exists(filePath))
                        {
                            allFilesExist =  false;
                            pathOfMissingFile = filePath;
                        }
                        else
                        {
                            // Preview stops before any change, so linkWasChanged stays false and
                            // nothing is saved.
                            if (editingInfo.Preview)
                            {
                                continue;
                            }

                            // The path text is replaced by the file's full contents, which turns
                            // the link back into a real attachment.
                            attachment.AsArray = File.ReadAllBytes(filePath);

                            // Replace removes every occurrence of the suffix, not only the
                            // trailing one; DisplayName then follows the new name.
                            attachment.FileName = attachment.FileName.Replace(linkEnding1, string.Empty);
                            attachment.DisplayName = attachment.FileName;

                            linkWasChanged = true;
                        }
                    }
                    else
                    {
                        // adjust link
                        string newFilePath = filePath.Replace(editingInfo.OldPathPart, editingInfo.NewPathPart);
                        // Replace is ordinal and case-sensitive. For example, path C:\Old\a.pdf
                        // with OldPathPart C:\Old and NewPathPart D:\New gives D:\New\a.pdf, and
                        // that path is checked for existence before anything is written.
                        if (!File.Exists(newFilePath))
                        {
                            allFilesExist = false;
                            pathOfMissingFile = newFilePath;

                            // With AdjustPathOnlyIfFileExists set, the link stays unchanged when
                            // the new target is missing; without it, the link is still rewritten
                            // but reported as missing.
                            if (editingInfo.AdjustPathOnlyIfFileExists)
                            {
                                continue;
                            }
                        }

                        if (editingInfo.Preview)
                        {
                            continue;
                        }

                        // Paths that do not contain OldPathPart are left as they are and do not
                        // count as changed; the new path is stored as UTF-8 whatever charset was
                        // used to read it.
                        if (filePath.Contains(editingInfo.OldPathPart))
                        {
                            attachment.AsArray = Encoding.UTF8.GetBytes(newFilePath);
                            linkWasChanged = true;
                        }
                    }
                }

                // Saves once per message, after all of its attachments are handled.
                if (linkWasChanged)
                {
                    if (!editingInfo.Preview)
                    {
                        mailItem.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred when there is one.
                error = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
            finally
            {
                // Runs after an error or an early return as well, but only messages with at least
                // one link attachment get an entry, holding subject, received time, folder,
                // missing-file flag, missing path and error.
                if (isLinkInEmail)
                {
                    editingInfo.StatusInfos.Add(new LinkEditingStatusInfo
                                                {
                                                    AllFilesExist = allFilesExist,
                                                    ErrorMsg      = error,
                                                    PathOfMissingFile = pathOfMissingFile,
                                                    EmailFolder   = folderPath,
                                                    ReceivedTime  = receivedOn,
                                                    Subject       = subject
                                                });
                }
            }

            return linkWasChanged;
        }

        public List<string> GetFolderPathsIncludingSubFolders()
        {
            List<string> folderPaths = new List<string>();
            // Sources.Some uses the configured list object itself; otherwise the IPM root folder
            // of each store is taken, skipping stores whose root is not RDOFolder2.
            if (_editingInfo.FolderSource.Source == FolderSource.Sources.Some)
            {
                folderPaths = _editingInfo.FolderSource.Folders;
            }
            else
            {
                Redemption.RDOStores rdoStores = OutlookProvider.GetOutlookInstance().Session.Stores;
                for (int i = 1; i <= rdoStores.Count; i++)
                {
                    try
                    {
                        if (rdoStores[i].IPMRootFolder is Redemption.RDOFolder2 rdoFolder2)
                        {
                            folderPaths.Add(rdoFolder2.FolderPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    }

                    // Collect runs after every fifth store.
                    if (i % 5 == 0)
                    {
                        OutlookHelper.Collect();
                    }
                }
            }

            // IncludeSubFolders is passed on, so the helper decides whether subfolders are added.
            return SubFolderHelper.GetFolderPathsRDO(folderPaths, _editingInfo.FolderSource.IncludeSubFolders);
        }

        /// <summary>
        /// Applies the same class and date restrictions as ProcessFolder and returns the remaining
        /// count, or 0 if the folder or its items are missing or any call throws.
        /// </summary>
        protected override int GetFolderEmailCount(string folderPath)
        {
            int nummerItems = 0;
            try
            {
                RDOFolder folder = OutlookProvider.GetOutlookInstance().Session.GetFolderFromPath(folderPath);
                if (folder != null)
                {
                    RDOItems items = folder.Items;
                    if (items != null)
                    {
                        const string filter1 = "@SQL=" +
                                               "\"http://schemas.microsoft.com/mapi/proptag/0x001A001E\" = 'IPM.Note' OR " +
                                               "\"http://schemas.microsoft.com/mapi/proptag/0x001A001E\" = 'IPM.Note.SMIME' OR " +
                                               "\"http://schemas.microsoft.com/mapi/proptag/0x001A001E\" = 'IPM.Note.SMIME.MultipartSigned'";
                        items = items.Restrict(filter1);

                        if (_editingInfo.Period.LimitPeriod)
                        {
                            const string filter2 = "@SQL=\"" + "urn:schemas:httpmail:datereceived" + "\"" + " >= '{0}' AND " + "\"" + "urn:schemas:httpmail:datereceived" + "\"" + " <= '{1}'";
                            items = items.Restrict(
                                string.Format(filter2,
                                              _editingInfo.Period.DateFrom.ToString("yyyy-MM-dd HH:mm", AppData.OriginalCultureInfo),
                                              _editingInfo.Period.DateTo.AddDays(1).ToString("yyyy-MM-dd HH:mm", AppData.OriginalCultureInfo)));
                        }

                        nummerItems = nummerItems + items.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return nummerItems;
        }

        /// <summary>
        /// Starts from the given encoding, which is replaced by the charset in the MIME tag when it
        /// names one; StreamReader also switches encoding if the bytes begin with a byte order
        /// mark. For example, a tag of text/plain; charset=utf-16 decodes as UTF-16, while an empty
        /// tag keeps the UTF-8 passed by the caller. A malformed tag makes ContentType throw, and
        /// EditAttachments catches and records that error.
        /// </summary>
        private static string DecodeLinkFilePath(byte[] bytes, string mimeTag, Encoding encoding)
        {
            if (!string.IsNullOrEmpty(mimeTag))
            {
                ContentType ct = new ContentType(mimeTag);
                if (!string.IsNullOrEmpty(ct.CharSet)) encoding = Encoding.GetEncoding(ct.CharSet);
            }

            using var stream = new MemoryStream(bytes, false);
            using var reader = new StreamReader(stream, encoding);

            return reader.ReadToEnd();
        }
    }
}
