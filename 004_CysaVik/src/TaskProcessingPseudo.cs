/*
 * Records a filter-only pseudo-processing result for each profile that has none of the five
 * saving, printing, database or download tasks active. Profiles are walked in order with the same
 * stop-after-applying and permission checks as the other processors. Each qualifying profile
 * processes at most one Outlook set and at most one RDO set: the first set whose embedding state
 * the profile accepts. ProcessTask runs synchronously and reports Success or Unknown depending on
 * whether the profile's filter accepts the email.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    public class TaskProcessingPseudo : TaskProcessing
    {
        #region Constructors (1) 

        public TaskProcessingPseudo(ProcessData processData): base(processData) {}

        #endregion Constructors 

        #region Methods (3) 

        // Public Methods (1) 

        public void ProcessItem(TaskObjects taskObjects, EmailAttachmentSetsO emailAttachmentSetsO,
            EmailAttachmentSetsRDO emailAttachmentSetsRDO)
        {
            // Every result reported during this run is marked as pseudo processing.
            taskObjects.TaskType = Task.Types.PseudoProcessing;

            var parentFolders = taskObjects.EmailInfo.ParentFolders;
            foreach (var profile in _processData.Profiles)
            {
                // This is true only when all five listed tasks are inactive. A profile whose only
                // active task is confirmation counts as having no save tasks, because TaskConfirm
                // is not in the list.
                bool noSaveTasks = !(profile.TaskSaveAttachments.Active ||
                                    profile.TaskSaveEmails.Active ||
                                    profile.TaskPrint.Active ||
                                    profile.TaskSaveToDB.Active ||
                                    profile.TaskDownload.Active);

                // The early return applies only to profiles that do have save tasks. A profile
                // without them moves on to the checks below even if it has already succeeded.
                if (profile.General.StopProcessingAfterApplying &&
                   _processData.GetEmailHasBeenProcessedByProfile(profile.General.Id) &&
                    _processData.GetCurrentProcessedItemsAsList().Any(
                        delegate(ProcessedItem eAEProc)
                        {
                            return eAEProc.ProfileId == profile.General.Id && eAEProc.GetProcessStatus() ==
                                   TaskData.TaskProcessStatus.Success;
                        }) && !noSaveTasks)
                    return;

                if (!_processData.ProcessRequestManager.GetCanProcess(profile))
                    continue;
               
               
                // Profiles with any save task skip pseudo processing here, but they still reach
                // the stop check at the end of the loop.
                if (noSaveTasks)
                {
                        taskObjects.Profile = profile;

                        if(emailAttachmentSetsO != null)
                        {
                            foreach (EmailAttachmentSetO emailAttachmentSetO in emailAttachmentSetsO.Items)
                            {
                                // A set whose embedding state the profile does not accept is
                                // skipped, and the search goes on to the next set.
                                if (!_processData.ProcessRequestManager.GetIsValidEmbedding(profile,
                                        emailAttachmentSetO.EmailIsEmbedded))
                                    continue;

                                // With more than one set, the chosen set gets its own EmailInfo
                                // carrying the original parent folders. With a single set, the
                                // caller's EmailInfo is used.
                                if (emailAttachmentSetsO.Items.Count != 1)
                                {
                                    taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(new EmailInfo(
                                        emailAttachmentSetO.Email, emailAttachmentSetO.RegularAttachments,
                                        _processData.EmailInfo.OriginalEmailFolderPath, -1, _processData.NeedsEInvoiceFilter));
                                    taskObjects.EmailInfo.ParentFolders = parentFolders;
                                }

                                taskObjects.EMail = emailAttachmentSetO.Email;
                                ProcessItem(ref taskObjects);
                                // At most one Outlook set is processed for each profile. The RDO
                                // loop below is still entered independently.
                                break;
                            }
                        }
                        
                        if(emailAttachmentSetsRDO != null)
                        {
                            foreach (EmailAttachmentSetRDO emailAttachmentSetRDO in emailAttachmentSetsRDO.Items)
                            {
                                if (!_processData.ProcessRequestManager.GetIsValidEmbedding(profile,
                                        emailAttachmentSetRDO.EmailIsEmbedded))
                                    continue;
                                
                                List<Redemption.RDOAttachment> attachments;
                                List<Redemption.RDOAttachment> inlineAttachments;
                                // The lists are released after ProcessItem, just before the break,
                                // so the one set that was processed gives back what it fetched.
                                emailAttachmentSetRDO.GetAttachmentLists(out attachments, out inlineAttachments);
                                
                                if (emailAttachmentSetsRDO.Items.Count != 1)
                                {
                                    taskObjects.EmailInfo =
                                        EmailInfos.Instance.GetExistingOrNewEmailInfo(new EmailInfo(
                                            emailAttachmentSetRDO.Email, attachments,
                                            _processData.EmailInfo.OriginalEmailFolderPath, -1, _processData.NeedsEInvoiceFilter));
                                    taskObjects.EmailInfo.ParentFolders = parentFolders;
                                }

                                taskObjects.OriginalEMailRDO = emailAttachmentSetRDO.OriginalEmail;
                                taskObjects.EMailRDO = emailAttachmentSetRDO.Email;
                                taskObjects.PathToDecryptedEmail = emailAttachmentSetRDO.PathToDecryptedEmailRDO;
                                ProcessItem(ref taskObjects);
                                
                                emailAttachmentSetRDO.ReleaseAttachmentLists(attachments, inlineAttachments);
                                // At most one RDO set is processed for each profile, in the same
                                // way as the Outlook loop.
                                break;
                            }
                        }
                       
                }
              

                // If this profile is set to stop after applying and now has a successful item, no
                // later profile is considered.
                if (profile.General.StopProcessingAfterApplying &&
                    _processData.GetEmailHasBeenProcessedByProfile(profile.General.Id) &&
                    _processData.GetCurrentProcessedItemsAsList().Any(
                        delegate(ProcessedItem eAEProc)
                        {
                            return eAEProc.ProfileId == profile.General.Id && eAEProc.GetProcessStatus() ==
                                   TaskData.TaskProcessStatus.Success;
                        }))
                    break;
                
            }
        }

        private bool ProcessTask(TaskObjects taskObjects)
        {
            bool success = false;
            try
            {
                var taskData = new TaskDataPseudoProcessing();
                 
                // Only the profile's filter decides the result. An accepted email gives Success,
                // and a rejected one gives Unknown rather than Error.
                bool valid = taskObjects.Profile.Filter.IsValidMail(taskObjects.EmailInfo);
                taskData.ProcessStatus = valid ? TaskData.TaskProcessStatus.Success : TaskData.TaskProcessStatus.Unknown;
                success = taskData.ProcessStatus == TaskData.TaskProcessStatus.Success;
                // Unlike confirmation, this runs on the calling thread, so the result is recorded
                // before ProcessTask returns.
                _processData.AfterTaskFinished(taskObjects, taskData);
            }
            catch(System.Exception ex)
            {
                // If the filter check throws, AfterTaskFinished is never reached, and nothing is
                // recorded for this profile.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
            }
            
            return success;
        }

        // Private Methods (1) 

        private void ProcessItem(ref TaskObjects dataIn)
        {
            // The Success flag from ProcessTask is ignored here. The references are then cleared
            // so that the next profile's set starts fresh.
            ProcessTask(dataIn);       
            dataIn.AttachmentRDO = null;
            dataIn.Attachment = null;
            dataIn.OriginalEMailRDO = null;
            dataIn.EMailRDO = null;
            dataIn.EMail = null;
        }
        #endregion Methods 
    }
}
