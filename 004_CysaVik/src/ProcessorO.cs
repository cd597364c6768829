/*
 * Processes one received email: it resolves the Outlook MailItem, resets per-item state, creates a
 * fresh ProcessRequestManager and loads or creates the EmailInfo record. If attachment reading or
 * decryption failed, it records that outcome and sends an error notification. Otherwise it runs
 * each task processor whose task is active in any profile, then chooses one outcome: handling of a
 * missing destination folder, a no-match record, or after-success handling with auto-replies. The
 * EmailInfo is then stored and flushed. The method returns false only when the mail item cannot be
 * resolved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using System.Security.Cryptography.X509Certificates;
using FlexCel.Report;
using System.IO.Compression;
using System.Security.Cryptography;
using HtmlAgilityPack;
using CsvHelper;
using System.Resources;
using Newtonsoft.Json;
using System.DirectoryServices.AccountManagement;

namespace CysaVik
{
    /// <summary>
    /// The task processors all share one ProcessData, and one TaskObjects is reused for every item,
    /// so these fields carry state from call to call unless ProcessItemById resets it.
    /// </summary>
    public class ProcessorO
    {
        private TaskProcessingEmail _taskProcessingEmail;
        private TaskProcessingEmailFolder _taskProcessingEmailFolder;
        private TaskProcessingDatabase _taskProcessingDatabase;
        private TaskProcessingPrint _taskProcessingPrint;
        private TaskProcessingDownload _taskProcessingDownload;
        private TaskProcessingConfirm _taskProcessingConfirm;
        private TaskProcessingPseudo _taskProcessingPseudo;
        private ProcessData _processData;
        private TaskObjects _taskObjects;


        public ProcessorO(ProcessData processData)
        {
            _processData = processData;
            _taskProcessingEmail = new TaskProcessingEmail(_processData);
            _taskProcessingEmailFolder = new TaskProcessingEmailFolder(_processData);
            _taskProcessingDatabase = new TaskProcessingDatabase(_processData);
            _taskProcessingPrint = new TaskProcessingPrint(_processData);
            _taskProcessingConfirm = new TaskProcessingConfirm(_processData);
            _taskProcessingDownload = new TaskProcessingDownload(_processData);
            _taskProcessingPseudo = new TaskProcessingPseudo(_processData);
            _taskObjects = new TaskObjects();

        }


        /// <summary>
        /// Returns false only when the item cannot be resolved as a MailItem; every later exception
        /// is logged and the result is still true.
        /// </summary>
        public bool ProcessItemById(ReceivedItem receivedItem)
        {
            try
            {
                MailItem mailitem = null;
                // Lookup exceptions are swallowed and leave mailitem null; the store-qualified
                // overload is used only when StoreId is present.
                try
                {
                    if (string.IsNullOrEmpty(receivedItem.StoreId))
                        mailitem = OutlookProvider.GetOutlookInstance(true).OutlookNameSpace.GetItemFromID(receivedItem.EntryId) as MailItem;
                    else
                        mailitem = OutlookProvider.GetOutlookInstance(true).OutlookNameSpace.GetItemFromID(receivedItem.EntryId, receivedItem.StoreId) as MailItem;

                }
                catch { }

                // Also hit when the entry exists but is not a MailItem, since the as cast then
                // yields null.
                if (mailitem == null)
                    return false;

                // Item-specific objects are reset before the new detected date and folder path are
                // set, so values from the previous item do not leak into this one.
                _taskObjects.ResetItemSpecificObjects();
                _taskObjects.DetectedDate = receivedItem.DetectedDate;
                _taskObjects.EmailFolderPath = receivedItem.FolderPath;
                // Both objects get the same timestamp; ProcessRequestManager's catch-up check uses
                // it to exclude records made during this run.
                _processData.ProcessedDate = _taskObjects.ProcessedDate = DateTime.Now;
                
                // A fresh manager per item means error statuses and ignored profiles from the
                // previous email do not carry over.
                _processData.ProcessRequestManager = new ProcessRequestManager(_processData, _taskObjects);
                _processData.HasNewDelayedProcessings = false;
                _processData.EmailInfo = _taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(new EmailInfo(mailitem, null, receivedItem.FolderPath, -1, _processData.NeedsEInvoiceFilter));
                OutlookHelper.Collect();

                // When both flags are set, the decryption failure record wins; no task processors
                // run in this branch.
                if (_processData.EmailInfo.ReadingAttachmentInfosFailed || _processData.EmailInfo.DecryptionFailed)
                {
                    ProcessedItem processedItem = _processData.EmailInfo.DecryptionFailed ? _processData.GetProcessedItemDecryptionFailed() : _processData.GetProcessedItemReadingAttachmentInfosFailed();
                    _processData.EmailInfo.ProcessedItems.Add(processedItem);
                    EmailInfos.Instance.AddOrUpdate(_processData.EmailInfo);
                    _processData.SendErrorNotification(processedItem);
                }
                else
                {
                    var emailAttachmentSetO = new EmailAttachmentSetsO(mailitem, receivedItem.FolderPath, _processData.ProcessedDate);
                    OutlookHelper.Collect();

                    _processData.AddTaskDataIfAttachmentIsMissing(_taskObjects, emailAttachmentSetO, null);
                    // Each processor runs only if at least one profile has that task active; the
                    // pseudo processor below always runs.
                    if (_processData.Profiles.Any(p => p.TaskSaveAttachments.Active))
                    {
                        _taskProcessingEmail.ProcessItem(_taskObjects, emailAttachmentSetO, null);
                    }
                    if (_processData.Profiles.Any(p => p.TaskSaveEmails.Active))
                    {
                        _taskProcessingEmailFolder.ProcessItem(_taskObjects, emailAttachmentSetO, null);
                    }
                    if (_processData.Profiles.Any(p => p.TaskSaveToDB.Active))
                    {
                        _taskProcessingDatabase.ProcessItem(_taskObjects, emailAttachmentSetO, null);
                    }
                    if (_processData.Profiles.Any(p => p.TaskPrint.Active))
                    {
                        _taskProcessingPrint.ProcessItem(_taskObjects, emailAttachmentSetO, null);
                    }
                    if (_processData.Profiles.Any(p => p.TaskDownload.Active))
                    {
                        _taskProcessingDownload.ProcessItem(_taskObjects, emailAttachmentSetO, null);
                    }
                    if (_processData.Profiles.Any(p => p.TaskConfirm.Active))
                    {
                        _taskProcessingConfirm.ProcessItem(_taskObjects, emailAttachmentSetO, null);
                    }
                    
                    _taskProcessingPseudo.ProcessItem(_taskObjects, emailAttachmentSetO, null);
                    
                    emailAttachmentSetO.Items.Clear();
                    OutlookHelper.Collect();

                    // The postponed record is added before the outcome checks that follow.
                    if (_processData.GetHasPostponedProcessings())
                    {
                        var postponedProcessedItem = _processData.GetProcessedItemPostponed();
                        _processData.EmailInfo.ProcessedItems.Add(postponedProcessedItem);
                    }

                    ErrorOptionsFolderDidNotExist errorOptionsFolderDidNotExist;
                    int numberOfMissedFolders;

                    // A missing destination folder takes precedence over the no-match and success
                    // outcomes; the email is moved only when the option asks for it and names a
                    // non-blank Outlook folder.
                    if (_processData.GetEmailDestinationDirectoryDidNotExist(out errorOptionsFolderDidNotExist, out numberOfMissedFolders))
                    {
                        if (errorOptionsFolderDidNotExist.MoveEmail && !string.IsNullOrWhiteSpace(errorOptionsFolderDidNotExist.EmailDestinationFolderOutlook))
                        {
                            EmailMoveManager.MoveEmailAfterFolderDidNotExistError(mailitem, _processData.EmailInfo, _processData.ProcessedDate,
                                                                                    numberOfMissedFolders, errorOptionsFolderDidNotExist.EmailDestinationFolderOutlook);
                        }
                    }
                    else if (!_processData.GetEmailHasBeenProcessedByAnyProfile() && !_processData.GetHasPostponedProcessings())
                    {
                        var processedItem = _processData.GetProcessedItemNoMatch();
                        _processData.EmailInfo.ProcessedItems.Add(processedItem);
                    }
                    else
                    {
                        // After-success email handling is skipped when any task had errors, but
                        // the timestamp, auto-replies and optional delay below still run.
                        if (!_processData.GetEmailProcessingHasErrors())
                        {
                            // A copy is taken before ProcessAfterSuccess, which can change
                            // EmailId; if it did, the copy is stored under a new id so the record
                            // for the previous EmailId is kept as well.
                            var originalEmailInfo = _processData.EmailInfo.GetLegacyCopy();
                            List<EmailInfo> otherAffectedEmailInfos;
                            EmailManager.ProcessAfterSuccess(mailitem, _taskObjects, _processData.EmailOperationObjectsDict, out otherAffectedEmailInfos);
                            otherAffectedEmailInfos.ForEach(ei => EmailInfos.Instance.AddOrUpdate(ei));

                            if (_processData.EmailInfo.EmailId != originalEmailInfo.EmailId)
                            {
                                originalEmailInfo.Id = EmailInfos.Instance.GetNewId();
                                EmailInfos.Instance.AddOrUpdate(originalEmailInfo);
                            }
                        }

                        IPCData.LastProcessedRegularlyUTC = DateTime.UtcNow;
                        _taskObjects.EmailInfo = _processData.EmailInfo;
                        AutoReplyManager.SendReplies(_taskObjects, _processData);

                        // The delay applies only when the pause option is positive.
                        if (Options.Instance.Processing.PauseUntilProcessingNextMessage > 0)
                        {
                            _processData.DelayRegularProcessing();
                        }
                    }

                    EmailInfos.Instance.AddOrUpdate(_processData.EmailInfo);

                    _processData.SendNotifications(_processData);
                }
                
                // Runs for both the failure and the normal branch, then Flush is called on the
                // collection.
                EmailInfos.Instance.AddOrUpdate(_processData.EmailInfo);
                EmailInfos.Instance.Flush();

                // In test mode the IPC processing timestamp is left unchanged.
                if (!_processData.TestMode)
                {
                    _processData.IPCData.LastProcessedRegularly = DateTime.Now.Ticks;
                }
            }
            catch (System.Exception ex)
            {
                // Any exception is only logged; execution falls through to return true.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                
            }

            return true;
        }


    }
}
