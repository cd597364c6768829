/*
 * Runs the confirmation task for one email across the configured profiles, in profile order. For
 * each profile that passes the stop and permission checks and has confirmation active, it fills
 * the shared taskObjects for each Outlook set and each Redemption RDO set. It then runs a
 * confirmer on a separate STA thread and reports the outcome through
 * ProcessData.AfterTaskFinished. The same taskObjects instance is reused across every set and
 * profile. The private ProcessItem clears its email and attachment references after each run so
 * that none leak into the next one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    public class TaskProcessingConfirm : TaskProcessing
    {
        #region Constructors (1) 

        public TaskProcessingConfirm(ProcessData processData): base(processData) {}

        #endregion Constructors 

        #region Methods (3) 

        // Public Methods (1) 

        public void ProcessItem(TaskObjects taskObjects, EmailAttachmentSetsO emailAttachmentSetsO,
            EmailAttachmentSetsRDO emailAttachmentSetsRDO)
        {
            // Every ProcessTask call in this run reports under the Confirm task type.
            taskObjects.TaskType = Task.Types.Confirm;

            // The parent folders are captured once, before any loop, because a run with several
            // sets replaces taskObjects.EmailInfo. Each replacement then gets these original
            // folders copied onto it.
            var parentFolders = taskObjects.EmailInfo.ParentFolders;
            foreach (var profile in _processData.Profiles)
            {
                // This stops the whole run, not only this profile, under four conditions together.
                // The profile stops after applying, it has already processed this email, a
                // successful processed item exists for it, and it has no active confirm task. A
                // profile whose confirm task is active gets past this check and is confirmed
                // again.
                if (profile.General.StopProcessingAfterApplying &&
                    _processData.GetEmailHasBeenProcessedByProfile(profile.General.Id) &&
                    _processData.GetCurrentProcessedItemsAsList().Any(
                        delegate(ProcessedItem eAEProc)
                        {
                            return eAEProc.ProfileId == profile.General.Id && eAEProc.GetProcessStatus() ==
                                   TaskData.TaskProcessStatus.Success;
                        }) &&
                    !profile.TaskConfirm.Active)
                    return;

                // A profile the request manager rejects is skipped, but later profiles are still
                // considered.
                if (!_processData.ProcessRequestManager.GetCanProcess(profile))
                    continue;
                if (!profile.TaskConfirm.Active)
                    continue;
                
                taskObjects.Profile = profile;

                if (emailAttachmentSetsO != null)
                {
                    foreach (EmailAttachmentSetO emailAttachmentSetO in emailAttachmentSetsO.Items)
                    {
                        // With exactly one set, the EmailInfo the caller supplied is kept. With
                        // two or more sets, each set gets its own EmailInfo from the EmailInfos
                        // instance, built from that set's email and regular attachments.
                        if (emailAttachmentSetsO.Items.Count != 1)
                        {
                            taskObjects.EmailInfo =
                                EmailInfos.Instance.GetExistingOrNewEmailInfo(new EmailInfo(emailAttachmentSetO.Email,
                                    emailAttachmentSetO.RegularAttachments, _processData.EmailInfo.OriginalEmailFolderPath,
                                    -1, _processData.NeedsEInvoiceFilter));
                                    
                            taskObjects.EmailInfo.ParentFolders = parentFolders;
                        }
                        taskObjects.EMail = emailAttachmentSetO.Email;
                        ProcessItem(ref taskObjects);
                    }
                }
                

                if (emailAttachmentSetsRDO != null)
                {
                    foreach (EmailAttachmentSetRDO emailAttachmentSetRDO in emailAttachmentSetsRDO.Items)
                    {
                        List<Redemption.RDOAttachment> attachments;
                        List<Redemption.RDOAttachment> inlineAttachments;
                        // The attachment lists are obtained for each set and handed back to
                        // ReleaseAttachmentLists after the set has been processed. Only the
                        // regular attachments feed EmailInfo; the inline list is fetched only so
                        // that it can be released.
                        emailAttachmentSetRDO.GetAttachmentLists(out attachments, out inlineAttachments);
                        
                        if (emailAttachmentSetsRDO.Items.Count != 1)
                        {
                            taskObjects.EmailInfo =
                                EmailInfos.Instance.GetExistingOrNewEmailInfo(new EmailInfo(emailAttachmentSetRDO.Email,
                                    attachments, _processData.EmailInfo.OriginalEmailFolderPath, -1, _processData.NeedsEInvoiceFilter));
                             
                            taskObjects.EmailInfo.ParentFolders = parentFolders;
                        }
                        taskObjects.OriginalEMailRDO = emailAttachmentSetRDO.OriginalEmail;
                        taskObjects.EMailRDO = emailAttachmentSetRDO.Email;
                        taskObjects.PathToDecryptedEmail = emailAttachmentSetRDO.PathToDecryptedEmailRDO;
                        ProcessItem(ref taskObjects);
                        
                        emailAttachmentSetRDO.ReleaseAttachmentLists(attachments, inlineAttachments);
                    }
                }
                  

                // This is the same stop check made after processing, without the confirm-active
                // condition. A success recorded by this profile's own confirmation just now can
                // therefore end the loop before later profiles run.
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

        /// <summary>
        /// Runs the confirmer on its own STA thread and waits until it has ended; returns whether
        /// confirmation succeeded.
        /// </summary>
        private bool ProcessTask(TaskObjects taskObjects)
        {
            
            // The worker thread writes this value, and it is read only after the join below has
            // returned.
            bool returnValue = false;

            try
            {
                var taskData = new TaskDataConfirm();
                System.Exception exception = null;
                // The delegate captures taskObjects, taskData, exception and returnValue. Those
                // variables are the only channel between the worker and this method.
                System.Threading.Thread thread = new System.Threading.Thread(delegate()
                {
                    try
                    {
                        if (taskObjects.EMailRDO != null)
                        {
                            // For RDO items, the Outlook session for this new thread is accessed
                            // before confirming. The value is discarded, so only the access itself
                            // matters.
                            _ = OutlookProvider.GetOutlookInstance(true).SessionForThread;
                        }

                        // Only ViaWebRequest selects the web-request confirmer; every other
                        // setting uses the browser confirmer.
                        if (Options.Instance.Processing.ConfirmationMethod ==
                            OptionsProcessing.ConfirmationMethods.ViaWebRequest)
                            returnValue = new ConfirmerOfTypeWebRequest().Confirm(taskObjects, taskData);
                        else
                            returnValue = new ConfirmerOfTypeBrowser().Confirm(taskObjects, taskData);
                    }
                    catch (System.Exception ex)
                    {
                        // The exception is kept so that the calling thread can turn it into an
                        // Error status after the join. It is also logged here.
                        exception = ex;
                        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                    }
                });

                // Start the thread: 
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.Start();

                // Wait until the thread has ended; after the first 20 seconds keep waiting, since
                // the worker still uses taskObjects and taskData:
                if (!thread.Join(20000)) //20 seconds
                    thread.Join();

               
                // The worker has ended here, so the exception and result are final.
                if (exception != null)
                    {
                       // The status is overridden only when the worker threw. Otherwise, whatever
                       // status the confirmer left in taskData is reported.
                       taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                       taskData.ErrorMessage = exception.Message; 
                    }
               
                // The result is reported whether the confirmer succeeded, failed or threw. It is
                // skipped only if something in this outer try throws first.
                _processData.AfterTaskFinished(taskObjects, taskData);
            }
            catch (System.Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
            
            // The private ProcessItem ignores this result; the outcome reaches ProcessData only
            // through taskData.
            return returnValue;
        }

        // Private Methods (1) 

        private void ProcessItem(ref TaskObjects dataIn)
        {
            // After the run, the email and attachment references are cleared so that the next set
            // or profile starts without them. Profile, EmailInfo and PathToDecryptedEmail are left
            // as they are.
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
