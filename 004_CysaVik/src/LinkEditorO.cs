/*
 * Walks Outlook mail folders through the Outlook object model, narrowing each folder to mail items
 * in the chosen period and handing each matching message to LinkEditorRDO.EditAttachments by its
 * EntryID. The constructor builds the folder list once. ProcessFolder and GetFolderEmailCount then
 * apply the same two Restrict filters, so the count covers the items the processing loop visits
 * before the per-mail checks. ProcessMailItem applies the mail filter and date check, then
 * advances the shared progress counter in _ipcData. Errors are logged and swallowed at folder and
 * item level, so one failing folder or item does not stop the run.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;

namespace CysaVik
{
    public class LinkEditorO : LinkEditor
    {
        public LinkEditorO(IPCData ipcData) : base(ipcData)
        {
            // Runs after the base constructor, so it relies on _editingInfo already being
            // available there; the list stays fixed for the lifetime of the object.
            _folderPaths = GetFolderPathsIncludingSubFolders();
        }

        protected override void ProcessFolder(string folderPath)
        {
            try
            {
                Folder folder = OutlookHelper.GetFolderFromPathO(folderPath);

                if (folder is null)
                {
                    return;
                }

                Items items = folder.Items;

                if (items is null)
                {
                    return;
                }

                // Keeps only items whose class is IPM.Note or one of its two S/MIME variants,
                // dropping every other item class.
                const string filter1 = "@SQL=" +
                                       "http://schemas.microsoft.com/mapi/proptag/0x001A001E='IPM.Note' OR "      +
                                       "http://schemas.microsoft.com/mapi/proptag/0x001A001E='IPM.Note.SMIME' OR " +
                                       "http://schemas.microsoft.com/mapi/proptag/0x001A001E='IPM.Note.SMIME.MultipartSigned'";
                items = items.Restrict(filter1);

                if (_editingInfo.Period.LimitPeriod)
                {
                    // Both bounds are written as yyyy-MM-dd HH:mm in AppData.OriginalCultureInfo;
                    // the upper bound is DateTo plus one day, so if DateTo holds midnight the
                    // whole of that day is included.
                    const string filter2 = "@SQL=\"" + "urn:schemas:httpmail:datereceived" + "\"" + " >= '{0}' AND " + "\"" + "urn:schemas:httpmail:datereceived" + "\"" + " <= '{1}'";

                    items = items.Restrict(string.Format(filter2,
                                                         _editingInfo.Period.DateFrom.ToString("yyyy-MM-dd HH:mm", AppData.OriginalCultureInfo),
                                                         _editingInfo.Period.DateTo.AddDays(1).ToString("yyyy-MM-dd HH:mm", AppData.OriginalCultureInfo)));
                }

                try
                {
                    // Descending by received time puts the newest mail at index 1; a failed sort
                    // is only logged, and processing continues in the collection's own order.
                    items.Sort("[ReceivedTime]", true);
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }

                // The collection is 1-based and is walked from items.Count down to 1, so after the
                // descending sort the oldest mail comes first.
                for (int i = items.Count; i >= 1; i--)
                {
                    // Cancellation is checked before every item, so a request stops the folder
                    // between items, not in the middle of one.
                    if (_ipcData.CancelPostProcessing)
                    {
                        return;
                    }

                    try
                    {
                        ProcessMailItem(items, i, folderPath);
                        // Every 30th index calls CollectWithPause and every other index calls a
                        // plain Collect; if the item throws, the collect is skipped for that index
                        // and the error is logged.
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
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        private void ProcessMailItem(Items items, int i, string folderPath)
        {
            MailItem mailItem = null;
            try
            {
                // The as cast yields null for items that are not MailItem, and a failing indexer
                // is logged and also leaves null, so both cases end in the early return below.
                mailItem = items[i] as MailItem;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            CatchUpInfo catchUpInfo = new CatchUpInfo();
            catchUpInfo.LimitPeriod = _editingInfo.Period.LimitPeriod;
            catchUpInfo.DateFrom    = _editingInfo.Period.DateFrom;
            // Uses the same one-day extension as the Restrict filter, which keeps the per-item
            // date check aligned with it.
            catchUpInfo.DateTo      = _editingInfo.Period.DateTo.AddDays(1);

            if (mailItem is null)
            {
                return;
            }

            EmailInfo emailInfo = new EmailInfo(mailItem, null, folderPath);
            // Mails rejected by the user filter or falling outside the period return without
            // advancing progress.
            if (!_editingInfo.Filter.IsValidMail(emailInfo) || !catchUpInfo.IsValidDate(emailInfo.ReceivedDate))
            {
                return;
            }

            // The message is reopened by EntryID through the Redemption session, so the attachment
            // editing code is shared with LinkEditorRDO.
            LinkEditorRDO.EditAttachments(mailItem.EntryID, folderPath, _editingInfo);

            try
            {
                // The post-increment reports the value before this mail is counted, capped at
                // _totalCount. For example, with _progressValue 5 and _totalCount 4 it reports 4
                // and the field becomes 6.
                _ipcData.PostProcessCurrentCount = Math.Min(_progressValue++, _totalCount);
            }
            catch (Exception)
            {
                /*ignore*/
            }
        }

        public List<string> GetFolderPathsIncludingSubFolders()
        {
            List<string> folderPaths = new List<string>();
            // Sources.Some uses the configured list object itself; otherwise the top-level folders
            // of the namespace are read by 1-based index, keeping only those that are Folder.
            if (_editingInfo.FolderSource.Source == FolderSource.Sources.Some)
            {
                folderPaths = _editingInfo.FolderSource.Folders;
            }
            else
            {
                Folders folders = OutlookProvider.GetOutlookInstance().OutlookNameSpace.Folders;
                for (int i = 1; i <= folders.Count; i++)
                {
                    try
                    {
                        if (folders[i] is Folder folder)
                        {
                            folderPaths.Add(folder.FolderPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    }

                    if (i % 10 == 0)
                    {
                        OutlookHelper.Collect();
                    }
                }
            }
            // IncludeSubFolders is passed on, so the helper decides whether subfolders join the
            // list.
            return SubFolderHelper.GetFolderPathsO(folderPaths, _editingInfo.FolderSource.IncludeSubFolders);
        }

        /// <summary>
        /// Returns 0 when the folder or its items are missing or when any call throws.
        /// </summary>
        protected override int GetFolderEmailCount(string folderPath)
        {
            int numberItems = 0;
            try
            {
                Folder folder = OutlookHelper.GetFolderFromPathO(folderPath);
                if (folder != null)
                {
                    Items items = folder.Items;
                    if (items != null)
                    {
                        const string filter1 = "@SQL=" +
                                               "http://schemas.microsoft.com/mapi/proptag/0x001A001E='IPM.Note' OR " +
                                               "http://schemas.microsoft.com/mapi/proptag/0x001A001E='IPM.Note.SMIME' OR " +
                                               "http://schemas.microsoft.com/mapi/proptag/0x001A001E='IPM.Note.SMIME.MultipartSigned'";
                        items = items.Restrict(filter1);

                        if (_editingInfo.Period.LimitPeriod)
                        {
                            const string filter2 = "@SQL=\"" + "urn:schemas:httpmail:datereceived" + "\"" + " >= '{0}' AND " + "\"" + "urn:schemas:httpmail:datereceived" + "\"" + " <= '{1}'";

                            items = items.Restrict(string.Format(
                                filter2,
                                _editingInfo.Period.DateFrom.ToString("yyyy-MM-dd HH:mm", AppData.OriginalCultureInfo),
                                _editingInfo.Period.DateTo.AddDays(1).ToString("yyyy-MM-dd HH:mm", AppData.OriginalCultureInfo)));
                        }

                        numberItems = numberItems + items.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return numberItems;
        }
    }
}
