/*
 * Runs the save-to-database task for each attachment set of an email, in either of two set forms,
 * passing each set through the configured profiles in order. For each set it loads the email, the
 * attachments and, when there are several sets, a per-set EmailInfo into the shared taskObjects.
 * The local ProcessProfiles then runs each active profile whose filter matches and hands the write
 * to SaveToDB. Each profile that runs reports through _processData.AfterTaskFinished, and the
 * stop-after-applying checks read the processed items that _processData exposes.
 */
using System.Linq;

namespace CysaVik {
    internal sealed class TaskProcessingSaveToDB : TaskProcessing {
        public TaskProcessingSaveToDB(ProcessData processData) : base(processData) {
        }

        public void Process(TaskObjects taskObjects, EmailAttachmentSetsO attachmentSetsO, EmailAttachmentSetsRDO attachmentSetsRDO) {
            taskObjects.TaskType = Task.Types.SaveToDB;

            if (attachmentSetsO != null) {
                foreach (EmailAttachmentSetO attachmentSet in attachmentSetsO.Items) {
                    // With a single set, the EmailInfo already on taskObjects is kept. With two or
                    // more, each set gets its own, looked up or created from that set's email and
                    // regular attachments, so the profile filter judges the set.
                    if (attachmentSetsO.Items.Count != 1) {
                        taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(new EmailInfo(attachmentSet.Email, attachmentSet.RegularAttachments, _processData.EmailInfo.OriginalEmailFolderPath, -1, _processData.NeedsEInvoiceFilter));
                    }

                    taskObjects.EMail = attachmentSet.Email;

                    ProcessProfiles(attachmentSet.EmailIsEmbedded);
                }
            }
            if (attachmentSetsRDO != null) {
                foreach (EmailAttachmentSetRDO attachmentSetRDO in attachmentSetsRDO.Items) {
                    System.Collections.Generic.List<Redemption.RDOAttachment> regularAttachments;
                    System.Collections.Generic.List<Redemption.RDOAttachment> inlineAttachments;
                    // Both lists are filled here and are handed back to ReleaseAttachmentLists
                    // once the profiles are done with them.
                    attachmentSetRDO.GetAttachmentLists(out regularAttachments, out inlineAttachments);

                    if (attachmentSetsRDO.Items.Count != 1) {
                        taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(new EmailInfo(attachmentSetRDO.Email, regularAttachments, _processData.EmailInfo.OriginalEmailFolderPath, -1, _processData.NeedsEInvoiceFilter));
                    }

                    taskObjects.OriginalEMailRDO = attachmentSetRDO.OriginalEmail;
                    taskObjects.EMailRDO = attachmentSetRDO.Email;
                    taskObjects.PathToDecryptedEmail = attachmentSetRDO.PathToDecryptedEmailRDO;
                    taskObjects.RegularAttachments = regularAttachments;
                    taskObjects.InlineAttachments = inlineAttachments;

                    ProcessProfiles(attachmentSetRDO.EmailIsEmbedded);

                    // The lists are released and emptied after every set, so references from one
                    // set never carry into the next.
                    attachmentSetRDO.ReleaseAttachmentLists(regularAttachments, inlineAttachments);
                    taskObjects.RegularAttachments.Clear();
                    taskObjects.InlineAttachments.Clear();
                }
            }

            // Once all sets are done, taskObjects keeps no email or attachment objects from this
            // task.
            taskObjects.AttachmentRDO = null;
            taskObjects.Attachment = null;

            taskObjects.OriginalEMailRDO = null;
            taskObjects.EMailRDO = null;
            taskObjects.EMail = null;

            // Runs against the set currently loaded into taskObjects. A break ends only this set's
            // loop, so the next set starts again from the first profile.
            void ProcessProfiles(bool emailIsEmbedded) {
                foreach (Profile currentProfile in _processData.Profiles) {
                    Profile profile = currentProfile;

                    // A stop-after-applying profile that already has a successful item ends the
                    // loop here, but only when its own save task is inactive. An active one falls
                    // through to the checks below.
                    if (profile.General.StopProcessingAfterApplying) {
                        if (_processData.GetEmailHasBeenProcessedByProfile(profile.General.Id)) {
                            if (
                                _processData.GetCurrentProcessedItemsAsList()
                                    .Any(
                                        item =>
                                            item.ProfileId == profile.General.Id && item.GetProcessStatus() == TaskData.TaskProcessStatus.Success)) {
                                if (!profile.TaskSaveToDB.Active) {
                                    break;
                                }
                            }
                        }
                    }

                    if (_processData.ProcessRequestManager.GetCanProcess(profile) && _processData.ProcessRequestManager.GetIsValidEmbedding(profile, emailIsEmbedded)) {
                        if (profile.TaskSaveToDB.Active) {
                            taskObjects.Profile = profile;
                            // A profile whose filter does not match is still reported, with
                            // NoMatch status.
                            if (taskObjects.Profile.Filter.IsValidMail(taskObjects.EmailInfo)) {
                                SaveToDB(taskObjects);
                            } else {
                                TaskDataSaveToDB noMatchData = new TaskDataSaveToDB {ProcessStatus = TaskData.TaskProcessStatus.NoMatch};
                                _processData.AfterTaskFinished(taskObjects, noMatchData);
                            }

                            taskObjects.AttachmentRDO = null;
                            taskObjects.Attachment = null;
                            // Once this profile's items include a success, later profiles do not
                            // run for this set.
                            if (profile.General.StopProcessingAfterApplying) {
                                if (_processData.GetEmailHasBeenProcessedByProfile(profile.General.Id)) {
                                    if (_processData.GetCurrentProcessedItemsAsList().Any(item => item.ProfileId == profile.General.Id && item.GetProcessStatus() == TaskData.TaskProcessStatus.Success)) {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when DBWriter.Save does. A save exception is recorded on the task data
        /// as Error with its message and is logged, and the task data is still passed to
        /// AfterTaskFinished. An exception from that report is only logged.
        /// </summary>
        private bool SaveToDB(TaskObjects taskObjects) {
            bool success = false;

            try {
                TaskDataSaveToDB taskData = new TaskDataSaveToDB();
                try {
                    if (DBWriter.Save(taskObjects, taskData)) {
                        success = true;
                    }
                } catch (System.Exception exc) {
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                    taskData.ErrorMessage = exc.Message;
                    ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
                }
                _processData.AfterTaskFinished(taskObjects, taskData);

            } catch (System.Exception exc) {
                ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            }
            return success;
        }
    }
}
