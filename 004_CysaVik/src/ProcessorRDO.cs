/*
 * Processes one received Outlook message through the configured task pipeline. It opens the
 * message by entry id and optional store id, stores or reuses its EmailInfo in the shared
 * EmailInfos store, and builds the decrypted attachment sets. It then runs each task type that at
 * least one profile has active, followed by the pseudo task. Afterwards it picks one outcome:
 * handling a missing destination directory, recording a no-match, or finishing the email and
 * sending auto-replies. The shared ProcessData and TaskObjects carry per-item state between these
 * steps, so TaskObjects is reset before and after each item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    public class ProcessorRDO
    {
        private TaskProcessingSaveAttachments taskSaveAttachments;
        private TaskProcessingSaveEmails taskSaveEmails;
        private TaskProcessingSaveToDB taskSaveToDB;
        private TaskProcessingPrint taskPrint;
        private TaskProcessingDownload taskDownload;
        private TaskProcessingConfirm taskConfirm;
        private TaskProcessingPseudo taskPseudo;

        /// <summary>
        /// Both objects are reused for every item; TaskObjects holds item-specific fields that
        /// ProcessItemById resets at its start and end.
        /// </summary>
        private ProcessData processData;
        private TaskObjects taskObjects;

        // *******************************************************************
        public ProcessorRDO(ProcessData processData)
        {
            this.processData = processData;

            // Every task processor receives the same ProcessData instance that ProcessItemById
            // later queries to choose the outcome.
            taskSaveAttachments = new TaskProcessingSaveAttachments(this.processData);
            taskSaveEmails = new TaskProcessingSaveEmails(this.processData);
            taskSaveToDB = new TaskProcessingSaveToDB(this.processData);
            taskPrint = new TaskProcessingPrint(this.processData);
            taskDownload = new TaskProcessingDownload(this.processData);

            taskConfirm = new TaskProcessingConfirm(this.processData);

            taskPseudo = new TaskProcessingPseudo(this.processData);

            taskObjects = new TaskObjects();
        }

        // *******************************************************************
        public bool ProcessItemById(ReceivedItem receivedItem)
        {
            // Returns false only when the message cannot be opened; an exception thrown later is
            // logged, and the method still returns true.
            Redemption.RDOMail eMailRDO;
            EmailAttachmentSetsRDO decryptedEmailAttachments;

            try
            {
                eMailRDO = null;
                // Lookup exceptions are swallowed, so a message that cannot be found leaves
                // eMailRDO null and leads to the false return below. The overload without a store
                // id is used when StoreId is null or empty.
                try
                {
                    eMailRDO = string.IsNullOrEmpty(receivedItem.StoreId)
                        ? OutlookProvider.GetOutlookInstance(true).Session.GetMessageFromID(receivedItem.EntryId)
                        : OutlookProvider.GetOutlookInstance(true).Session.GetMessageFromID(receivedItem.EntryId, receivedItem.StoreId);
                }
                catch { }

                if (eMailRDO == null)
                {
                    return false;
                }

                // Clears leftovers from the previous item before the new per-item values are
                // filled in.
                taskObjects.ResetItemSpecificObjects();

                taskObjects.EmailFolderPath = receivedItem.FolderPath;
                taskObjects.DetectedDate = receivedItem.DetectedDate;
                // Both objects get the same instant, so the stored records and a later folder move
                // share one timestamp.
                taskObjects.ProcessedDate = processData.ProcessedDate = DateTime.Now;
                // A fresh request manager and a cleared delayed flag for each item keep one
                // message's requests from carrying over into the next.
                processData.ProcessRequestManager = new ProcessRequestManager(processData, taskObjects);
                processData.HasNewDelayedProcessings = false;

                // The resulting record is assigned to both ProcessData and TaskObjects, so entries
                // added through either one land on the same object.
                processData.EmailInfo = taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(new EmailInfo(eMailRDO, null, receivedItem.FolderPath, -1, processData.NeedsEInvoiceFilter));

                OutlookHelper.Collect();

                decryptedEmailAttachments = null;

                // Attachment sets are built only if the EmailInfo decrypted and its attachment
                // infos were readable; success then also requires the sets themselves to decrypt.
                var success = !processData.EmailInfo.DecryptionFailed;
                if (success && !processData.EmailInfo.ReadingAttachmentInfosFailed)
                {
                    decryptedEmailAttachments = new EmailAttachmentSetsRDO(eMailRDO, receivedItem.FolderPath);
                    success &= !decryptedEmailAttachments.DecryptionFailed;

                    OutlookHelper.Collect();
                }

                if (processData.EmailInfo.ReadingAttachmentInfosFailed || !success)
                {
                    // When both problems apply, the decryption failure is the one chosen for the
                    // stored record and the error notification.
                    var processedItem = !success ? processData.GetProcessedItemDecryptionFailed() : processData.GetProcessedItemReadingAttachmentInfosFailed();

                    processData.EmailInfo.ProcessedItems.Add(processedItem);
                    EmailInfos.Instance.AddOrUpdate(processData.EmailInfo);

                    processData.SendErrorNotification(processedItem);
                }
                else
                {
                    processData.AddTaskDataIfAttachmentIsMissing(taskObjects, null, decryptedEmailAttachments);
                    // Each task runs at most once per item, in this fixed order, however many
                    // profiles enable it. For example, if only one profile has TaskPrint active,
                    // only taskPrint and taskPseudo run.
                    if (processData.Profiles.Any(profile => profile.TaskSaveAttachments.Active))
                    {
                        taskSaveAttachments.ProcessItem(taskObjects, null, decryptedEmailAttachments);
                    }
                    if (processData.Profiles.Any(profile => profile.TaskSaveEmails.Active))
                    {
                        taskSaveEmails.ProcessItem(taskObjects, null, decryptedEmailAttachments);
                    }
                    if (processData.Profiles.Any(profile => profile.TaskSaveToDB.Active))
                    {
                        taskSaveToDB.ProcessItem(taskObjects, null, decryptedEmailAttachments);
                    }
                    if (processData.Profiles.Any(profile => profile.TaskPrint.Active))
                    {
                        taskPrint.ProcessItem(taskObjects, null, decryptedEmailAttachments);
                    }
                    if (processData.Profiles.Any(profile => profile.TaskDownload.Active))
                    {
                        taskDownload.ProcessItem(taskObjects, null, decryptedEmailAttachments);
                    }
                    if (processData.Profiles.Any(profile => profile.TaskConfirm.Active))
                    {
                        taskConfirm.ProcessItem(taskObjects, null, decryptedEmailAttachments);
                    }

                    // The pseudo task runs for every item that reached this branch, whatever the
                    // profile settings.
                    taskPseudo.ProcessItem(taskObjects, null, decryptedEmailAttachments);

                    OutlookHelper.Collect();

                    // A postponed record is added here, and the same check below keeps such an
                    // item from also being recorded as a no-match.
                    if (processData.GetHasPostponedProcessings())
                    {
                        ProcessedItem processedItem;

                        processedItem = processData.GetProcessedItemPostponed();
                        processData.EmailInfo.ProcessedItems.Add(processedItem);
                    }

                    ErrorOptionsFolderDidNotExist errorOptions;
                    int profileId;
                    // Outcome order: a missing destination directory takes precedence, then
                    // no-match, then the completion path. decryptedEmailAttachments is non-null
                    // here, because this branch is reached only when the sets were built.
                    if (processData.GetEmailDestinationDirectoryDidNotExist(out errorOptions, out profileId))
                    {
                        decryptedEmailAttachments.Items.Clear();

                        OutlookHelper.Collect();

                        // The email is moved only when the error options request it and name a
                        // target Outlook folder.
                        if (errorOptions.MoveEmail && !string.IsNullOrWhiteSpace(errorOptions.EmailDestinationFolderOutlook))
                        {
                            EmailMoveManager.MoveEmailAfterFolderDidNotExistError(eMailRDO, processData.EmailInfo, processData.ProcessedDate, profileId, errorOptions.EmailDestinationFolderOutlook);
                        }
                    }
                    else if (!processData.GetEmailHasBeenProcessedByAnyProfile() && !processData.GetHasPostponedProcessings())
                    {
                        ProcessedItem processedItem;

                        processedItem = processData.GetProcessedItemNoMatch();
                        processData.EmailInfo.ProcessedItems.Add(processedItem);
                    }
                    else
                    {
                        // The email itself is finished only when no processing errors were
                        // recorded; the timestamp, replies and optional delay below follow either
                        // way.
                        if (!processData.GetEmailProcessingHasErrors())
                        {
                            // The snapshot is taken before ProcessAfterSuccess so that, if that
                            // step changes the EmailId, the earlier state can be kept as a
                            // separate record.
                            var emailInfoLegacyCopy = processData.EmailInfo.GetLegacyCopy();

                            #region destroy email
                            // The first attachment set's original email, decrypted email and
                            // decrypted-file path are passed to ProcessAfterSuccess through
                            // TaskObjects, and then the sets are cleared.
                            taskObjects.OriginalEMailRDO = decryptedEmailAttachments.Items.First().OriginalEmail;
                            taskObjects.EMailRDO = decryptedEmailAttachments.Items.First().Email;
                            taskObjects.PathToDecryptedEmail = decryptedEmailAttachments.Items.First().PathToDecryptedEmailRDO;
                            decryptedEmailAttachments.Items.Clear();

                            OutlookHelper.Collect();

                            List<EmailInfo> emailInfosToProcess;
                            EmailManager.ProcessAfterSuccess(eMailRDO, taskObjects, processData.EmailOperationObjectsDict, out emailInfosToProcess);
                            // Every EmailInfo that ProcessAfterSuccess returns is written to the
                            // store.
                            emailInfosToProcess.ForEach(emailInfo => EmailInfos.Instance.AddOrUpdate(emailInfo));

                            // TaskObjects holds no message objects once this block ends.
                            taskObjects.OriginalEMailRDO = null;
                            taskObjects.EMailRDO = null;
                            #endregion

                            if (processData.EmailInfo.EmailId != emailInfoLegacyCopy.EmailId)
                            {
                                // The snapshot gets a new Id so that it is stored alongside the
                                // current record rather than over it.
                                emailInfoLegacyCopy.Id = EmailInfos.Instance.GetNewId();
                                EmailInfos.Instance.AddOrUpdate(emailInfoLegacyCopy);
                            }
                        }

                        OutlookHelper.Collect();

                        IPCData.LastProcessedRegularlyUTC = DateTime.UtcNow;

                        taskObjects.EmailInfo = processData.EmailInfo;
                        AutoReplyManager.SendReplies(taskObjects, processData);

                        // A positive pause option makes the next regular processing wait; zero or
                        // a negative value skips the delay.
                        if (Options.Instance.Processing.PauseUntilProcessingNextMessage > 0)
                        {
                            processData.DelayRegularProcessing();
                        }
                    }

                    EmailInfos.Instance.AddOrUpdate(processData.EmailInfo);

                    processData.SendNotifications(processData);
                }

                // Runs on both the error path and the normal path, so the record is stored and
                // flushed whatever the outcome.
                EmailInfos.Instance.AddOrUpdate(processData.EmailInfo);
                EmailInfos.Instance.Flush();

                // Test runs leave the shared last-processed tick count unchanged.
                if (!processData.TestMode)
                {
                    processData.IPCData.LastProcessedRegularly = DateTime.Now.Ticks;
                }

                // Reset again so that no per-item references stay held between messages; this is
                // skipped if an exception jumps to the catch below.
                taskObjects.ResetItemSpecificObjects();
            }
            catch (Exception ex)
            {
                // Errors are logged with an empty message text and are not rethrown.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            return true;
        }
    }
}
