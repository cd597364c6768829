/*
 * Runs the save-to-database step over sets of email attachments, in one variant for plain sets and
 * one for RDO sets. For each set it loads that set's email, and for RDO sets its attachment lists,
 * into the single task object. It then passes the task through each active save-to-database
 * profile that the request manager allows. A profile whose filter rejects the email info reports a
 * no-match result, and any other allowed profile writes the task to the database. Because the same
 * task object is reused across sets and profiles, its email and attachment fields are cleared
 * between uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Redemption;
using CysaVik;

internal sealed class EmailAttachmentProcessor : TaskProcessing
{
    public EmailAttachmentProcessor(ProcessData processData)
        : base(processData)
    {
    }

    public void ProcessAttachmentSets(TaskObjects task,
        EmailAttachmentSetsO attachmentSets,
        EmailAttachmentSetsRDO attachmentSetsRdo)
    {
        task.TaskType = Task.Types.SaveToDB;
        if (attachmentSets != null)
        {
            foreach (var attachmentSet in attachmentSets.Items)
            {
                // Only when there is more than one set does each set get its own email info,
                // looked up or created from its own attachments. With a single set, the task keeps
                // the email info it already carries.
                if (attachmentSets.Items.Count != 1)
                {
                    task.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(
                        new EmailInfo(attachmentSet.Email,
                            attachmentSet.RegularAttachments,
                            _processData.EmailInfo.OriginalEmailFolderPath,
                            -1, _processData.NeedsEInvoiceFilter));
                }

                task.EMail = attachmentSet.Email;

                ProcessProfiles(attachmentSet.EmailIsEmbedded, task);
            }
        }

        if (attachmentSetsRdo != null)
        {
            foreach (var attachmentSetRdo in attachmentSetsRdo.Items)
            {
                List<RDOAttachment> regularAttachments, inlineAttachments;
                // The set fills both lists through out parameters, and they are handed back
                // through ReleaseAttachmentLists after the profile pass.
                attachmentSetRdo.GetAttachmentLists(out regularAttachments, out inlineAttachments);

                if (attachmentSetsRdo.Items.Count != 1)
                {
                    task.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(
                        new EmailInfo(attachmentSetRdo.Email,
                            regularAttachments,
                            _processData.EmailInfo.OriginalEmailFolderPath,
                            -1, _processData.NeedsEInvoiceFilter));
                }

                task.OriginalEMailRDO = attachmentSetRdo.OriginalEmail;
                task.EMailRDO = attachmentSetRdo.Email;
                task.PathToDecryptedEmail = attachmentSetRdo.PathToDecryptedEmailRDO;
                task.RegularAttachments = regularAttachments;
                task.InlineAttachments = inlineAttachments;

                ProcessProfiles(attachmentSetRdo.EmailIsEmbedded, task);
                // Runs once per set, after the profile pass, so the lists handed to the task stay
                // filled for the whole pass; the task's lists are the same objects, so they are
                // released before they are emptied.
                attachmentSetRdo.ReleaseAttachmentLists(regularAttachments, inlineAttachments);
                task.RegularAttachments.Clear();
                task.InlineAttachments.Clear();
            }
        }

        // Drops the last set's references so the task holds none of them once this method returns.
        task.AttachmentRDO = null;
        task.Attachment = null;
        task.OriginalEMailRDO = null;
        task.EMailRDO = null;
        task.EMail = null;
    }

    /// <summary>
    /// Returns true only when DBWriter.Save reports success. AfterTaskFinished runs after a failed
    /// save as well, but not when an exception is thrown; the exception is logged with an empty
    /// message and false is returned.
    /// </summary>
    private bool SaveToDatabase(TaskObjects task)
    {
        bool success = false;
        try
        {
            var taskData = new TaskDataSaveToDB();
            if (DBWriter.Save(task, taskData))
            {
                success = true;
            }
            _processData.AfterTaskFinished(task, taskData);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
        return success;
    }

    private void ProcessProfiles(bool emailIsEmbedded,
        TaskObjects task)
    {
        // Profiles are tried in list order, and only those whose save-to-database task is active
        // are considered.
        foreach (var profile in _processData.Profiles.Where(p => p.TaskSaveToDB.Active))
        {
            if (_processData.ProcessRequestManager.GetCanProcess(profile) &&
                _processData.ProcessRequestManager.GetIsValidEmbedding(profile, emailIsEmbedded))
            {
                task.Profile = profile;

                // A rejected email is still reported to AfterTaskFinished, with status NoMatch,
                // instead of being saved.
                if (!task.Profile.Filter.IsValidMail(task.EmailInfo))
                {
                    var noMatchData = new TaskDataSaveToDB
                    {
                        ProcessStatus = TaskData.TaskProcessStatus.NoMatch
                    };
                    _processData.AfterTaskFinished(task, noMatchData);
                }
                else
                {
                    SaveToDatabase(task);
                }

                // Cleared after each profile, so the next profile does not start with attachment
                // references left by this one.
                task.AttachmentRDO = null;
                task.Attachment = null;

                // Stops the remaining profiles for this set only if this profile asks for it and
                // the email is recorded as processed by this profile's Id.
                if (profile.General.StopProcessingAfterApplying &&
                    _processData.GetEmailHasBeenProcessedByProfile(profile.General.Id))
                {
                    break;
                }
            }
        }
    }
}
