/*
 * Runs a post-processing pass over the mail folders that the profiles name, using Redemption RDO
 * objects. ProcessItems first counts the matching items in every folder to get a total for
 * progress reporting. It then hands each folder to ProcessFolder, which restricts, sorts and walks
 * the folder's items from the highest index down. ProcessEmail runs each mail through the enabled
 * task processors, updates counters on the shared ProcessData and IPCData, and stores the mail's
 * EmailInfo. The processors and the single TaskObjects instance are reused for every mail, and
 * errors are logged and swallowed at each level so that one failing folder or mail does not stop
 * the rest.
 */
using Redemption;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    public class PostProcessorRDO
    {
        /// <summary>
        /// One processor per task type, each built once over the shared ProcessData and reused for
        /// every mail in the pass.
        /// </summary>
        private TaskProcessingSaveAttachments _saveAttachmentsProcessor;

        private TaskProcessingSaveEmails _saveEmailsProcessor;

        private TaskProcessingSaveToDB _saveToDbProcessor;

        private TaskProcessingPrint _printProcessor;

        private TaskProcessingDownload _downloadProcessor;

        private TaskProcessingConfirm _confirmProcessor;

        private TaskProcessingPseudo _pseudoProcessor;

        /// <summary>
        /// Shared per-pass state; ProcessEmail writes the current mail's EmailInfo, ProcessedDate
        /// and ProcessRequestManager here before any processor runs.
        /// </summary>
        private ProcessData _processData;

        /// <summary>
        /// A single instance reused for every mail, so ProcessEmail must reset its item-specific
        /// state before each one.
        /// </summary>
        private TaskObjects _taskObjects;

        /// <summary>
        /// Keys of mails already handled by this instance; the set is never cleared, so a second
        /// ProcessItems call on the same instance skips mails seen in the first.
        /// </summary>
        private HashSet<string> _processedMessageIds = new HashSet<string>();

        /// <summary>
        /// Every processor receives the same ProcessData, so they all see the values that
        /// ProcessEmail sets on it for the current mail.
        /// </summary>
        public PostProcessorRDO(ProcessData processData)
        {
            _processData = processData;
            _saveAttachmentsProcessor = new TaskProcessingSaveAttachments(_processData);
            _saveEmailsProcessor = new TaskProcessingSaveEmails(_processData);
            _saveToDbProcessor = new TaskProcessingSaveToDB(_processData);
            _printProcessor = new TaskProcessingPrint(_processData);
            _downloadProcessor = new TaskProcessingDownload(_processData);
            _confirmProcessor = new TaskProcessingConfirm(_processData);
            _pseudoProcessor = new TaskProcessingPseudo(_processData);
            _taskObjects = new TaskObjects();
        }

        public void ProcessItems()
        {
            try
            {
                int count = EmailInfos.Instance.Items.Count;
                // The total is computed in a separate walk over the folders before any mail is
                // processed, so progress reporting has a denominator from the start.
                _processData.CatchUpInfo.TotalCount = GetTotalCount();
                if (!_processData.TestMode)
                {
                    // IPCData is only touched outside test mode; the same guard wraps every
                    // counter update below.
                    _processData.IPCData.PostProcessTotalCount = _processData.CatchUpInfo.TotalCount;
                }
                OutlookHelper.Collect();
                // When the total is zero, no folder is visited and Flush is not called.
                if (_processData.CatchUpInfo.TotalCount > 0)
                {
                    foreach (string folderPathsRDO in SubFolderHelper.GetFolderPathsRDO(_processData.Profiles))
                    {
                        ProcessFolder(folderPathsRDO);
                        OutlookHelper.Collect();
                    }
                    // ProcessFolder catches its own exceptions, so a failed folder still lets the
                    // loop reach Flush.
                    EmailInfos.Instance.Flush();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        private void ProcessFolder(string folderPath)
        {
            try
            {
                Redemption.RDOFolder folderFromPath = OutlookProvider.GetOutlookInstance(create: true).Session.GetFolderFromPath(folderPath);
                if (folderFromPath != null)
                {
                    Redemption.RDOItems rDOItems = folderFromPath.Items;
                    if (rDOItems != null)
                    {
                        // With LimitPeriod set, only items in the configured date range are
                        // walked.
                        if (_processData.CatchUpInfo.LimitPeriod)
                        {
                            DateTime dateFrom = _processData.CatchUpInfo.DateFrom;
                            DateTime dateTo = _processData.CatchUpInfo.DateTo;
                            // An end time of exactly 23:59:59 is moved to 00:00:00 of the
                            // following day, so the whole last second of that day falls inside the
                            // range; milliseconds are not checked.
                            if (dateTo.Hour == 23 && dateTo.Minute == 59 && dateTo.Second == 59)
                            {
                                dateTo = dateTo.AddDays(1.0).Date;
                            }
                            // Both the filter pattern and the date format come from StringTable,
                            // and both bounds are formatted with AppData.OriginalCultureInfo.
                            rDOItems = rDOItems.Restrict(string.Format(StringTable.Get(2049790173), dateFrom.ToString(StringTable.Get(2049788372), AppData.OriginalCultureInfo), dateTo.ToString(StringTable.Get(2049788372), AppData.OriginalCultureInfo)));
                        }
                        ((IRDOItems)rDOItems).Sort(StringTable.Get(2049790253), true);
                        // RDO collections are 1-based, so the loop runs from Count down to 1;
                        // walking downward keeps the indexes of unvisited items stable if a
                        // processed mail leaves the collection.
                        for (int num = rDOItems.Count; num >= 1; num--)
                        {
                            // Cancellation is checked before each mail. The IPC cancel flag is
                            // read only outside test mode, while shutdown is always honoured;
                            // ProcessItems still enters later folders, which then stop at their
                            // first item.
                            if ((!_processData.TestMode && _processData.IPCData.CancelPostProcessing) || _processData.IsShuttingDown)
                            {
                                break;
                            }
                            ProcessEmail(rDOItems, num, folderPath);
                            // Collect runs after every tenth index, for example at 30, 20 and 10
                            // when counting down from 30.
                            if (num % 10 == 0)
                            {
                                OutlookHelper.Collect();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Builds the per-mail context, then takes one of several outcomes: read or decryption
        /// failure, destination directory missing, no profile matched, or processed with or without
        /// errors.
        /// </summary>
        public void ProcessEmail(Redemption.RDOItems emails, int index, string folderPath)
        {
            try
            {
                Redemption.RDOMail rDOMail = emails[index];
                if (rDOMail != null)
                {
                    // Clears what the previous mail left on the reused TaskObjects before this
                    // mail's context is built.
                    _taskObjects.ResetItemSpecificObjects();
                    _taskObjects.DetectedDate = DateTime.MinValue;
                    _taskObjects.EmailFolderPath = folderPath;
                    ProcessData processData = _processData;
                    // One timestamp is stored on both TaskObjects and ProcessData so that both
                    // agree on this mail's processing time.
                    DateTime dateTime2 = (_taskObjects.ProcessedDate = DateTime.Now);
                    processData.ProcessedDate = dateTime2;
                    _processData.ProcessRequestManager = new ProcessRequestManager(_processData, _taskObjects);
                    ProcessData processData2 = _processData;
                    // Reuses a stored EmailInfo for this mail if EmailInfos has one, otherwise the
                    // new one, and assigns it to both TaskObjects and ProcessData.
                    EmailInfo emailInfo = (_taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(new EmailInfo(rDOMail, null, folderPath, -1, _processData.NeedsEInvoiceFilter)));
                    processData2.EmailInfo = emailInfo;
                    OutlookHelper.Collect();
                    // A repeat returns before any counter, store update or
                    // LastProcessedSubsequently stamp.
                    if (IsAlreadyProcessed(_processData.EmailInfo))
                    {
                        return;
                    }
                    EmailAttachmentSetsRDO emailAttachmentSetsRDO = null;
                    // The flag stays true only while no decryption failure is known, either one
                    // already recorded on EmailInfo or one found while building the attachment
                    // sets.
                    bool flag = !_processData.EmailInfo.DecryptionFailed;
                    if (flag && !_processData.EmailInfo.ReadingAttachmentInfosFailed)
                    {
                        emailAttachmentSetsRDO = new EmailAttachmentSetsRDO(rDOMail, folderPath);
                        flag &= !emailAttachmentSetsRDO.DecryptionFailed;
                        OutlookHelper.Collect();
                    }
                    if (_processData.EmailInfo.ReadingAttachmentInfosFailed || !flag)
                    {
                        // A decryption failure takes precedence: with flag false the
                        // decryption-failed item is chosen even if reading attachment infos also
                        // failed.
                        ProcessedItem processedItem = ((!flag) ? _processData.GetProcessedItemDecryptionFailed() : _processData.GetProcessedItemReadingAttachmentInfosFailed());
                        _processData.EmailInfo.ProcessedItems.Add(processedItem);
                        if (!_processData.TestMode)
                        {
                            IPCData iPCData = _processData.IPCData;
                            int postProcessErrorCount = iPCData.PostProcessErrorCount;
                            iPCData.PostProcessErrorCount = postProcessErrorCount + 1;
                        }
                        if (_processData.CatchUpInfo.SendNotifications)
                        {
                            _processData.SendErrorNotification(processedItem);
                        }
                    }
                    else
                    {
                        // The missing-attachment auto-reply check runs before any task processor.
                        if (_processData.CatchUpInfo.SendAutoReplies)
                        {
                            _processData.AddTaskDataIfAttachmentIsMissing(_taskObjects, null, emailAttachmentSetsRDO);
                        }
                        // Each processor runs only if at least one profile has its task active, in
                        // this fixed order; the pseudo processor runs for every mail that reaches
                        // this branch.
                        if (_processData.Profiles.Any((Profile profile) => profile.TaskSaveAttachments.Active))
                        {
                            _saveAttachmentsProcessor.ProcessItem(_taskObjects, null, emailAttachmentSetsRDO);
                        }
                        if (_processData.Profiles.Any((Profile profile) => profile.TaskSaveEmails.Active))
                        {
                            _saveEmailsProcessor.ProcessItem(_taskObjects, null, emailAttachmentSetsRDO);
                        }
                        if (_processData.Profiles.Any((Profile profile) => profile.TaskSaveToDB.Active))
                        {
                            _saveToDbProcessor.ProcessItem(_taskObjects, null, emailAttachmentSetsRDO);
                        }
                        if (_processData.Profiles.Any((Profile profile) => profile.TaskPrint.Active))
                        {
                            _printProcessor.ProcessItem(_taskObjects, null, emailAttachmentSetsRDO);
                        }
                        if (_processData.Profiles.Any((Profile profile) => profile.TaskDownload.Active))
                        {
                            _downloadProcessor.ProcessItem(_taskObjects, null, emailAttachmentSetsRDO);
                        }
                        if (_processData.Profiles.Any((Profile profile) => profile.TaskConfirm.Active))
                        {
                            _confirmProcessor.ProcessItem(_taskObjects, null, emailAttachmentSetsRDO);
                        }
                        _pseudoProcessor.ProcessItem(_taskObjects, null, emailAttachmentSetsRDO);
                        OutlookHelper.Collect();
                        if (!_processData.TestMode)
                        {
                            IPCData iPCData2 = _processData.IPCData;
                            CatchUpInfo catchUpInfo = _processData.CatchUpInfo;
                            int progressValue;
                            // ProgressValue is post-incremented, so IPC receives the old value
                            // capped at TotalCount: with ProgressValue 5 and TotalCount 10 it
                            // reports 5 and ProgressValue becomes 6, and with ProgressValue 12 it
                            // reports 10.
                            int num = (progressValue = catchUpInfo.ProgressValue);
                            catchUpInfo.ProgressValue = progressValue + 1;
                            iPCData2.PostProcessCurrentCount = Math.Min(num, _processData.CatchUpInfo.TotalCount);
                        }
                        // The three branches are exclusive: a missing destination directory is
                        // checked first, then whether no profile processed the mail, and otherwise
                        // the processed path runs.
                        if (_processData.GetEmailDestinationDirectoryDidNotExist(out var errorOption, out var destinationType))
                        {
                            // The attachment sets are cleared first; the mail is moved only when
                            // the error option asks for it and names a non-blank Outlook folder.
                            emailAttachmentSetsRDO.Items.Clear();
                            OutlookHelper.Collect();
                            if (errorOption.MoveEmail && !string.IsNullOrWhiteSpace(errorOption.EmailDestinationFolderOutlook))
                            {
                                EmailMoveManager.MoveEmailAfterFolderDidNotExistError(rDOMail, _processData.EmailInfo, _processData.ProcessedDate, destinationType, errorOption.EmailDestinationFolderOutlook);
                            }
                        }
                        else if (!_processData.GetEmailHasBeenProcessedByAnyProfile())
                        {
                            // No profile processed the mail, so a no-match item is recorded and
                            // counted.
                            ProcessedItem processedItemNoMatch = _processData.GetProcessedItemNoMatch();
                            _processData.EmailInfo.ProcessedItems.Add(processedItemNoMatch);
                            if (!_processData.TestMode)
                            {
                                IPCData iPCData3 = _processData.IPCData;
                                int postProcessNoMatchCount = iPCData3.PostProcessNoMatchCount;
                                iPCData3.PostProcessNoMatchCount = postProcessNoMatchCount + 1;
                            }
                        }
                        else
                        {
                            if (!_processData.GetEmailProcessingHasErrors())
                            {
                                // A copy is taken before ProcessAfterSuccess, which can change the
                                // EmailInfo's EmailId, so the entry under the old id can still be
                                // stored afterwards.
                                EmailInfo legacyCopy = _processData.EmailInfo.GetLegacyCopy();
                                // The first attachment set's original mail, mail and
                                // decrypted-mail path are handed to TaskObjects before the sets
                                // are cleared.
                                _taskObjects.OriginalEMailRDO = emailAttachmentSetsRDO.Items.First().OriginalEmail;
                                _taskObjects.EMailRDO = emailAttachmentSetsRDO.Items.First().Email;
                                _taskObjects.PathToDecryptedEmail = emailAttachmentSetsRDO.Items.First().PathToDecryptedEmailRDO;
                                emailAttachmentSetsRDO.Items.Clear();
                                OutlookHelper.Collect();
                                // ProcessAfterSuccess reports the EmailInfos that were not
                                // overwritten, and each one is added to or updated in the store.
                                EmailManager.ProcessAfterSuccess(rDOMail, _taskObjects, _processData.EmailOperationObjectsDict, out var emailInfosNonOverwritten);
                                emailInfosNonOverwritten.ForEach(delegate (EmailInfo x)
                                {
                                    EmailInfos.Instance.AddOrUpdate(x);
                                });
                                _taskObjects.OriginalEMailRDO = null;
                                _taskObjects.EMailRDO = null;
                                // When the id changed and the folder has no entry for the old id
                                // yet, the copy is stored under a fresh Id so that the old id
                                // stays recorded.
                                if (_processData.EmailInfo.EmailId != legacyCopy.EmailId && !EmailInfos.Instance.GetContainsEntryId(folderPath, legacyCopy.EmailId))
                                {
                                    legacyCopy.Id = EmailInfos.Instance.GetNewId();
                                    EmailInfos.Instance.AddOrUpdate(legacyCopy);
                                }
                                if (!_processData.TestMode)
                                {
                                    // Success and not-overwritten counts are added from
                                    // ProcessData's totals for this mail.
                                    _processData.IPCData.PostProcessSuccessCount += _processData.GetSuccessfulProcessingsCount();
                                    _processData.IPCData.PostProcessNotOverwrittenCount += _processData.GetNotOverwrittenCount();
                                }
                            }
                            else
                            {
                                if (!_processData.TestMode)
                                {
                                    // A mail with processing errors raises the error count by one,
                                    // however many errors it had.
                                    IPCData iPCData4 = _processData.IPCData;
                                    int postProcessErrorCount = iPCData4.PostProcessErrorCount;
                                    iPCData4.PostProcessErrorCount = postProcessErrorCount + 1;
                                }
                            }
                            // Auto-replies run on both the success and the error path once a
                            // profile has processed the mail.
                            if (_processData.CatchUpInfo.SendAutoReplies)
                            {
                                _taskObjects.EmailInfo = _processData.EmailInfo;
                                AutoReplyManager.SendReplies(_taskObjects, _processData);
                            }
                            // Cleared after use so that the next mail's operations start empty.
                            _processData.EmailOperationObjectsDict.Clear();
                            // A positive pause option delays the next mail.
                            if (Options.Instance.Processing.PauseUntilProcessingNextMessage > 0)
                            {
                                _processData.DelaySubsequentProcessing();
                            }
                        }
                        // Notifications are sent for each of the three outcomes of this branch.
                        if (_processData.CatchUpInfo.SendNotifications)
                        {
                            _processData.SendNotifications(_processData);
                        }
                    }
                    // Only mails processed by a profile or marked with a read or decryption
                    // failure are stored; a mail with neither is not written to EmailInfos.
                    if (_processData.GetEmailHasBeenProcessedByAnyProfile() || _processData.EmailInfo.ReadingAttachmentInfosFailed || _processData.EmailInfo.DecryptionFailed)
                    {
                        EmailInfos.Instance.AddOrUpdate(_processData.EmailInfo);
                    }
                    if (!_processData.TestMode)
                    {
                        // Stored as DateTime ticks.
                        _processData.IPCData.LastProcessedSubsequently = DateTime.Now.Ticks;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Uses MessageId as the key, or EmailId when MessageId is empty, and records the key; the
        /// first call for a key returns false and later calls return true.
        /// </summary>
        private bool IsAlreadyProcessed(EmailInfo emailInfo)
        {
            string item = (string.IsNullOrEmpty(emailInfo.MessageId) ? emailInfo.EmailId : emailInfo.MessageId);
            bool result = _processedMessageIds.Contains(item);
            if (!_processedMessageIds.Contains(item))
            {
                _processedMessageIds.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Sums the item counts over the same folder list that ProcessItems walks.
        /// </summary>
        private int GetTotalCount()
        {
            int num = 0;
            foreach (string folderPathsRDO in SubFolderHelper.GetFolderPathsRDO(_processData.Profiles))
            {
                num += GetFolderItemCount(folderPathsRDO);
                OutlookHelper.Collect();
            }
            return num;
        }

        /// <summary>
        /// Returns 0 when the folder is missing, has no items or throws, since the count is added
        /// only after every filter has been applied.
        /// </summary>
        private int GetFolderItemCount(string folderPath)
        {
            int num = 0;
            try
            {
                Redemption.RDOFolder folderFromPath = OutlookProvider.GetOutlookInstance(create: true).Session.GetFolderFromPath(folderPath);
                if (folderFromPath != null)
                {
                    Redemption.RDOItems rDOItems = folderFromPath.Items;
                    if (rDOItems != null)
                    {
                        // This extra StringTable filter is applied only when counting, not when
                        // walking, so TotalCount can differ from the number of mails visited; the
                        // cap on the reported progress keeps it within TotalCount.
                        string text = StringTable.Get(2049790118);
                        rDOItems = rDOItems.Restrict(text);
                        if (_processData.CatchUpInfo.LimitPeriod)
                        {
                            DateTime dateFrom = _processData.CatchUpInfo.DateFrom;
                            DateTime dateTo = _processData.CatchUpInfo.DateTo;
                            // Same end-of-day adjustment as in ProcessFolder; the two must stay in
                            // step so that the count covers the range that is walked.
                            if (dateTo.Hour == 23 && dateTo.Minute == 59 && dateTo.Second == 59)
                            {
                                dateTo = dateTo.AddDays(1.0).Date;
                            }
                            rDOItems = rDOItems.Restrict(string.Format(StringTable.Get(2049790173), dateFrom.ToString(StringTable.Get(2049788372), AppData.OriginalCultureInfo), dateTo.ToString(StringTable.Get(2049788372), AppData.OriginalCultureInfo)));
                        }
                        num += rDOItems.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
            return num;
        }
    }
}
