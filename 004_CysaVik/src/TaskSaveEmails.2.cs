/*
 * Saves each email of an incoming set to files, once for each profile that accepts it, for both
 * native Outlook items and Redemption RDO items. Run loads each email into one shared TaskObjects
 * instance and passes it to RunWithOptionalEmbeddingsTaskAndProcessData. That method picks the
 * profiles that may act on the email and calls PerformSaveEmails for each. PerformSaveEmails
 * splits a profile's storage options into single targets and saves one file per target, reporting
 * every outcome through AfterTaskFinished. Because the task objects are shared and changed in
 * place, per-email fields are cleared after use.
 */
using Microsoft.Office.Interop.Outlook;
using Redemption;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    /// <summary>
    /// Save emails to files
    /// </summary>
    sealed class TaskSaveEmails : TaskProcessing
    {
        /// <summary>
        /// Bundles the task with its task objects; it is passed by ref through the profile loop, so
        /// field assignments made there are seen by Run.
        /// </summary>
        struct ObjExtend
        {
            public TaskSaveEmails taskSaveEmail;
            public TaskObjects taskObjects;
        }

        public TaskSaveEmails(ProcessData processData) : base(processData)
        {

        }

        /// <summary>
        /// The given task objects are reused, not replaced, and their task type is set to
        /// SaveEmail; either email set may be null and is then skipped.
        /// </summary>
        public void Run(TaskObjects existingTaskObjects, EmailAttachmentSetsO emailAttachmentSetsO, EmailAttachmentSetsRDO emailAttachmentSetsRDO)
        {
            ObjExtend objExtend;
            objExtend.taskSaveEmail = this;
            objExtend.taskObjects = existingTaskObjects;
            objExtend.taskObjects.TaskType = Task.Types.SaveEmail;
            // Kept so that every EmailInfo built for a multi-email set gets the same parent folder
            // chain as the incoming email.
            System.Collections.Generic.Dictionary<int, string> OriginalParentFolders = objExtend.taskObjects.EmailInfo.ParentFolders;

            #region native Outlook
            if (emailAttachmentSetsO != null)
            {
                foreach (EmailAttachmentSetO emailAttachmentSet in emailAttachmentSetsO.Items)
                {
                    // A set with one email keeps the existing EmailInfo; a set of, say, three
                    // emails gets three lookups through EmailInfos, each email with its own info
                    // but the original parent folders.
                    if (emailAttachmentSetsO.Items.Count != 1)
                    {
                        objExtend.taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(new EmailInfo(emailAttachmentSet.Email, emailAttachmentSet.RegularAttachments, _processData.EmailInfo.OriginalEmailFolderPath, -1, _processData.NeedsEInvoiceFilter));
                        objExtend.taskObjects.EmailInfo.ParentFolders = OriginalParentFolders;
                    }

                    // Only the email is set here; the Outlook attachments reach the task through
                    // the EmailInfo built from the set.
                    objExtend.taskObjects.EMail = emailAttachmentSet.Email;
                    RunWithOptionalEmbeddingsTaskAndProcessData(emailAttachmentSet.EmailIsEmbedded, ref objExtend);
                }
            }
            #endregion

            #region RDO
            if (emailAttachmentSetsRDO != null)
            {
                foreach (CysaVik.EmailAttachmentSetRDO emailAttachmentSet in emailAttachmentSetsRDO.Items)
                {
                    // The lists are filled by the set and handed back to it once all profiles have
                    // run for this email.
                    emailAttachmentSet.GetAttachmentLists(out List<RDOAttachment> regularAttachmentLists, out List<RDOAttachment> inlineAttachmentLists);

                    if (emailAttachmentSetsRDO.Items.Count != 1)
                    {
                        objExtend.taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(new EmailInfo(emailAttachmentSet.Email, regularAttachmentLists, _processData.EmailInfo.OriginalEmailFolderPath, -1, _processData.NeedsEInvoiceFilter));
                        objExtend.taskObjects.EmailInfo.ParentFolders = OriginalParentFolders;
                    }

                    // These fields are overwritten for every email, so each profile run sees only
                    // the current email and its attachments.
                    objExtend.taskObjects.OriginalEMailRDO = emailAttachmentSet.OriginalEmail;
                    objExtend.taskObjects.EMailRDO = emailAttachmentSet.Email;
                    objExtend.taskObjects.PathToDecryptedEmail = emailAttachmentSet.PathToDecryptedEmailRDO;
                    objExtend.taskObjects.RegularAttachments = regularAttachmentLists;
                    objExtend.taskObjects.InlineAttachments = inlineAttachmentLists;

                    RunWithOptionalEmbeddingsTaskAndProcessData(emailAttachmentSet.EmailIsEmbedded, ref objExtend);

                    // The lists are handed back to the set and then emptied, so no reference to
                    // them stays on the shared task objects for the next email.
                    emailAttachmentSet.ReleaseAttachmentLists(regularAttachmentLists, inlineAttachmentLists);
                    objExtend.taskObjects.RegularAttachments.Clear();
                    objExtend.taskObjects.InlineAttachments.Clear();
                }
            }
            #endregion

            // original task data
            objExtend.taskObjects.AttachmentRDO = null;
            objExtend.taskObjects.Attachment = null;
            // Email references are dropped after both sets are done, so the shared task objects
            // keep no item from this run.
            objExtend.taskObjects.OriginalEMailRDO = null;
            objExtend.taskObjects.EMailRDO = null;
            objExtend.taskObjects.EMail = null;
        }

        /// <summary>
        /// Returns true when a target saved a file, but a failing target resets the flag: targets A
        /// saved and B throwing end with false, while B throwing and A saving later ends with true.
        /// </summary>
        private bool PerformSaveEmails(TaskObjects taskObjects)
        {
            bool _didSaveAtLeastOneFile = false;

            try
            {
                string parentFolderNameToStopAt = taskObjects.Profile.TaskSaveEmails.StorageOptions.ParentFolderNameToStopAt;
                // The wrapper is built with the profile's stop folder name, and the splitter uses
                // it to resolve the storage options for this mail.
                MailWrapper mail = new MailWrapper(taskObjects, parentFolderNameToStopAt, true);

                List<StorageOptions> storageOptionsCollection = StorageOptionsSplitter.GetIndividualStorageOptions(taskObjects.Profile.TaskSaveEmails.StorageOptions, mail);

                // With no targets, one NoMatch result is reported with the profile's file type and
                // false is returned.
                if (!storageOptionsCollection.Any())
                {
                    TaskDataSaveEmails taskData = new TaskDataSaveEmails
                    {
                        FileType = taskObjects.Profile.TaskSaveEmails.FileType,
                        ProcessStatus = TaskData.TaskProcessStatus.NoMatch
                    };
                    _processData.AfterTaskFinished(taskObjects, taskData);

                    return _didSaveAtLeastOneFile;
                }

                foreach (StorageOptions storageOptions in storageOptionsCollection)
                {
                    // FileWriter reads the current target from the shared task objects, so it must
                    // be set before each save.
                    taskObjects.StorageOptions = storageOptions;

                    TaskDataSaveEmails taskData = new TaskDataSaveEmails
                    {
                        FileType = taskObjects.Profile.TaskSaveEmails.FileType
                    };

                    try
                    {
                        bool savedFile = FileWriter.Save(taskObjects, taskData);

                        if (savedFile)
                        {
                            _didSaveAtLeastOneFile = true;
                        }
                    }
                    catch (System.Exception e)
                    {
                        // A failing target is recorded on its own task data and logged, and the
                        // loop goes on; AfterTaskFinished is still called for it.
                        taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                        taskData.ErrorMessage = e.Message;
                        ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
                        _didSaveAtLeastOneFile = false;
                    }

                    _processData.AfterTaskFinished(taskObjects, taskData);
                }
            }
            catch (System.Exception e)
            {
                // Failures outside the per-target handling, such as in building the wrapper or
                // splitting, are only logged, and the flag as it stood is returned.
                ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
            }

            return _didSaveAtLeastOneFile;
        }

        /// <summary>
        /// Profiles are handled in the order of _processData.Profiles. A profile marked
        /// StopProcessingAfterApplying that already has a Success result for this email ends the
        /// loop before it runs, unless its save task is active.
        /// </summary>
        private void RunWithOptionalEmbeddingsTaskAndProcessData(bool emailIsEmbedded, ref ObjExtend objEmail)
        {
            foreach (Profile profile in _processData.Profiles)
            {
                if (profile.General.StopProcessingAfterApplying)
                {
                    if (_processData.GetEmailHasBeenProcessedByProfile(profile.General.Id))
                    {
                        // email has been processed by another profile
                        // check if that profile was "successful"
                        // even if it was successful -> if save emails is active for this profile, we will still run
                        if (_processData.GetCurrentProcessedItemsAsList().Any(p => p.ProfileId == profile.General.Id && p.GetProcessStatus() == TaskData.TaskProcessStatus.Success) == true)
                        {
                            if (profile.TaskSaveEmails.Active == false)
                                break;
                        }
                    }
                }

                // The profile must be allowed to process and must accept the email's embedded or
                // non-embedded state; profiles with an inactive save task are skipped.
                if (_processData.ProcessRequestManager.GetCanProcess(profile) && _processData.ProcessRequestManager.GetIsValidEmbedding(profile, emailIsEmbedded))
                {
                    if (!profile.TaskSaveEmails.Active)
                        continue;

                    objEmail.taskObjects.Profile = profile;

                    // When the filter rejects the email, a NoMatch result is still reported, so
                    // the profile has a record for it.
                    if (objEmail.taskObjects.Profile.Filter.IsValidMail(objEmail.taskObjects.EmailInfo))
                    {
                        PerformSaveEmails(objEmail.taskObjects);
                    }
                    else
                    {
                        TaskDataSaveEmails data = new TaskDataSaveEmails
                        {
                            FileType = objEmail.taskObjects.Profile.TaskSaveEmails.FileType,
                            ProcessStatus = TaskData.TaskProcessStatus.NoMatch
                        };
                        _processData.AfterTaskFinished(objEmail.taskObjects, data);
                    }

                    // original task data
                    objEmail.taskObjects.AttachmentRDO = null;
                    // Attachment fields are cleared before the next profile so none carries over.
                    objEmail.taskObjects.Attachment = null;

                    // After running, a stop-after-applying profile with a Success result ends the
                    // loop: with P1 succeeding and P2 after it, P2 never sees this email.
                    if (profile.General.StopProcessingAfterApplying)
                    {
                        if (_processData.GetEmailHasBeenProcessedByProfile(profile.General.Id))
                        {
                            // email has been processed by another profile
                            // check if that profile was "successful"
                            if (_processData.GetCurrentProcessedItemsAsList().Any(p => p.ProfileId == profile.General.Id && p.GetProcessStatus() == TaskData.TaskProcessStatus.Success) == true)
                            {
                                // if success, first, break this foreach loop and stop processing here
                                break;
                            }
                        }

                    }
                }
            }
        }


    }
}
