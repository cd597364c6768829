/*
 * Saves the attachments of an email to disk for each matching profile, optionally unpacking
 * archives entry by entry. Process walks attachment sets from two attachment APIs (the Outlook
 * interop model and RDO). For each set it first reads the bytes that content extraction needs into
 * taskObjects.AttachmentContentByName, then hands each regular and inline attachment to a local
 * function that loops over the profiles. A profile's storage options are split into individual
 * targets, and each attachment or archive entry is written through SaveFile, which calls
 * FileWriter.Save, optionally on a separate STA thread. The single taskObjects instance carries
 * the current email, attachment, profile and target between these steps, so its fields are set
 * before each save and cleared after each attachment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using CysaVik;
using Redemption;
using static System.String;
using Exception = System.Exception;
using MailAttachment = Microsoft.Office.Interop.Outlook.Attachment;
using File = System.IO.File;

/// <summary>
/// Holds no fields of its own; all per-attachment state lives in the TaskObjects passed to Process,
/// and results go out through the process data given to the base class.
/// </summary>
internal sealed class TaskProcessingSaveAttachments : CysaVik.TaskProcessing
{
    public TaskProcessingSaveAttachments(ProcessData processData)
        : base(processData)
    {
    }

    /// <summary>
    /// Either set collection may be null and is then skipped; the interop sets are handled before
    /// the RDO sets. An exception escaping the loops ends the whole run and is reported once,
    /// labelled with the attachment and embedding flag that were current when it happened.
    /// </summary>
    public void Process(CysaVik.TaskObjects taskObjects, CysaVik.EmailAttachmentSetsO attachmentSetsO, CysaVik.EmailAttachmentSetsRDO attachmentSetsRDO)
    {
        taskObjects.TaskType = CysaVik.Task.Types.SaveAttachment;
        // Holds the content-read result of the set being processed; ProcessAttachment reads it, so
        // each set's result applies only to that set's attachments.
        var contentReadSuccess = true;
        var contentReadError = string.Empty;
        var currentEmailIsEmbedded = false;
        // Tracked so the catch blocks can name the attachment in progress; it stays empty if the
        // failure happens before the first attachment.
        var currentAttachmentName = string.Empty;
        // Captured once so every per-set EmailInfo created below gets the parent folders of the
        // email the run started with.
        var parentFolders = taskObjects.EmailInfo.ParentFolders;
        try
        {
            if (attachmentSetsO != null)
            {
                foreach (CysaVik.EmailAttachmentSetO attachmentSet in attachmentSetsO.Items)
                {
                    currentEmailIsEmbedded = attachmentSet.EmailIsEmbedded;
                    // Runs before the attachment loops because it fills
                    // taskObjects.AttachmentContentByName for this set, which the content
                    // extraction rules use while saving.
                    contentReadSuccess = ReadAttachmentContents(attachmentSet, taskObjects, out var collectNeeded, out contentReadError);

                    // collectNeeded is only true when ReadAttachmentContents got past its early
                    // return, that is when at least one profile has active content extraction
                    // rules.
                    if (collectNeeded)
                        OutlookHelper.Collect();

                    // With a single set, the caller's EmailInfo already describes the email. With
                    // several sets, each one gets an EmailInfo looked up or created from its own
                    // email and regular attachments, so profile filters test the right message.
                    if (attachmentSetsO.Items.Count != 1)
                    {
                        taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(new EmailInfo(attachmentSet.Email, attachmentSet.RegularAttachments, _processData.EmailInfo.OriginalEmailFolderPath, -1, _processData.NeedsEInvoiceFilter));
                        taskObjects.EmailInfo.ParentFolders = parentFolders;
                    }

                    // Regular attachments go first, then inline ones. The IsInlineAttachment flag
                    // lets ProcessAttachment skip profiles that do not handle inline attachments.
                    foreach (MailAttachment attachment in attachmentSet.RegularAttachments)
                    {
                        currentAttachmentName = attachment.FileName;
                        taskObjects.EMail = attachmentSet.Email;
                        taskObjects.Attachment = attachment;
                        taskObjects.IsInlineAttachment = false;
                        ProcessAttachment(attachment, null, attachment.FileName, attachmentSet.EmailIsEmbedded);
                    }

                    foreach (MailAttachment inlineAttachment in attachmentSet.InlineAttachments)
                    {
                        currentAttachmentName = inlineAttachment.FileName;
                        taskObjects.EMail = attachmentSet.Email;
                        taskObjects.Attachment = inlineAttachment;
                        taskObjects.IsInlineAttachment = true;
                        ProcessAttachment(inlineAttachment, null, inlineAttachment.FileName, attachmentSet.EmailIsEmbedded);
                    }
                }
            }

            if (attachmentSetsRDO != null)
            {
                foreach (CysaVik.EmailAttachmentSetRDO attachmentSetRDO in attachmentSetsRDO.Items)
                {
                    // The two lists are built per set and handed back by ReleaseAttachmentLists at
                    // the end of this iteration, so they are only used inside this loop body.
                    attachmentSetRDO.GetAttachmentLists(out List<RDOAttachment> regularAttachments, out List<RDOAttachment> inlineAttachments);

                    currentEmailIsEmbedded = attachmentSetRDO.EmailIsEmbedded;
                    // Only the regular attachments are read for content extraction; the inline
                    // list is not passed in.
                    contentReadSuccess = ReadAttachmentContents(regularAttachments, taskObjects, out var collectNeeded, out contentReadError);

                    if (collectNeeded)
                        OutlookHelper.Collect();

                    if (attachmentSetsRDO.Items.Count != 1)
                    {
                        taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(new EmailInfo(attachmentSetRDO.Email, regularAttachments, _processData.EmailInfo.OriginalEmailFolderPath, -1, _processData.NeedsEInvoiceFilter));
                        taskObjects.EmailInfo.ParentFolders = parentFolders;
                    }

                    foreach (RDOAttachment attachmentRDO in regularAttachments)
                    {
                        currentAttachmentName = attachmentRDO.FileName;
                        // Besides the attachment, the RDO path needs the original email and the
                        // decrypted-email path. These are set per attachment so the writer can
                        // resolve them for this set.
                        taskObjects.OriginalEMailRDO = attachmentSetRDO.OriginalEmail;
                        taskObjects.EMailRDO = attachmentSetRDO.Email;
                        taskObjects.PathToDecryptedEmail = attachmentSetRDO.PathToDecryptedEmailRDO;
                        taskObjects.AttachmentRDO = attachmentRDO;
                        taskObjects.IsInlineAttachment = false;
                        ProcessAttachment(null, attachmentRDO, attachmentRDO.FileName, attachmentSetRDO.EmailIsEmbedded);
                    }

                    foreach (RDOAttachment inlineAttachmentRDO in inlineAttachments)
                    {
                        currentAttachmentName = inlineAttachmentRDO.FileName;
                        taskObjects.OriginalEMailRDO = attachmentSetRDO.OriginalEmail;
                        taskObjects.EMailRDO = attachmentSetRDO.Email;
                        taskObjects.PathToDecryptedEmail = attachmentSetRDO.PathToDecryptedEmailRDO;
                        taskObjects.AttachmentRDO = inlineAttachmentRDO;
                        taskObjects.IsInlineAttachment = true;
                        ProcessAttachment(null, inlineAttachmentRDO, inlineAttachmentRDO.FileName, attachmentSetRDO.EmailIsEmbedded);
                    }

                    // Hands back the lists obtained from GetAttachmentLists for this set.
                    attachmentSetRDO.ReleaseAttachmentLists(regularAttachments, inlineAttachments);
                }
            }
        }
        catch (NoMatchDestDirNotFoundException)
        {
            // This exception type is reported with NoMatch status and no error message, unlike the
            // two catches below.
            var taskData = new CysaVik.TaskDataSaveAttachments() { OriginalAttachmentName = currentAttachmentName, EmailIsEmbedded = currentEmailIsEmbedded, ProcessStatus = CysaVik.TaskData.TaskProcessStatus.NoMatch };
            _processData.AfterTaskFinished(taskObjects, taskData);
        }
        catch (ErrorDestDirNotFoundException ex)
        {
            // The message joins the generic save-attachment error text, a resource string and the
            // inner exception's message if there is one, otherwise the exception's own message.
            // Unlike the generic catch, this case is not written to the error log.
            var taskData = new CysaVik.TaskDataSaveAttachments() { OriginalAttachmentName = currentAttachmentName, EmailIsEmbedded = currentEmailIsEmbedded, ProcessStatus = CysaVik.TaskData.TaskProcessStatus.Error, ErrorMessage = Texts.SaveAttachmentError() + StringResources.Get(2049796373) + (ex.InnerException ?? ex).Message };
            _processData.AfterTaskFinished(taskObjects, taskData);
        }
        catch (Exception ex)
        {
            // Unexpected exceptions are logged before being reported as an Error row.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, Empty));
            var taskData = new CysaVik.TaskDataSaveAttachments() { OriginalAttachmentName = currentAttachmentName, EmailIsEmbedded = currentEmailIsEmbedded, ProcessStatus = CysaVik.TaskData.TaskProcessStatus.Error, ErrorMessage = Texts.SaveAttachmentError() + StringResources.Get(2049796373) + (ex.InnerException ?? ex).Message };
            _processData.AfterTaskFinished(taskObjects, taskData);
        }

        // A local function, so it shares taskObjects, contentReadSuccess and contentReadError with
        // the loop that calls it. Callers pass exactly one of attachment and attachmentRDO;
        // attachmentName labels result rows and is the default archive name.
        void ProcessAttachment(MailAttachment attachment, RDOAttachment attachmentRDO, string attachmentName, bool emailIsEmbedded)
        {
            // Profiles are tried in order, and each matching profile makes its own saves, so one
            // attachment may be stored several times.
            foreach (var profile in _processData.Profiles)
            {
                // Leaves the profile loop before doing anything for this profile when four
                // conditions hold: it is marked stop-after-applying, it has already processed this
                // email, it has a successful item, and its save task is inactive. Active profiles
                // reach the same test at the end instead.
                if (profile.General.StopProcessingAfterApplying && _processData.GetEmailHasBeenProcessedByProfile(profile.General.Id) && _processData.GetCurrentProcessedItemsAsList().Any(processedItem => processedItem.ProfileId == profile.General.Id && processedItem.GetProcessStatus() == CysaVik.TaskData.TaskProcessStatus.Success) && profile.TaskSaveAttachments.Active == false)
                {
                    break;
                }

                // The request manager decides whether this profile may run and whether it accepts
                // embedded emails. Profiles with an inactive save task are skipped without a
                // result row.
                if (_processData.ProcessRequestManager.GetCanProcess(profile) && _processData.ProcessRequestManager.GetIsValidEmbedding(profile, emailIsEmbedded) && profile.TaskSaveAttachments.Active)
                {
                    // Inline attachments are only handled by profiles that opt in with
                    // ProcessInlineAttachments.
                    if (taskObjects.IsInlineAttachment == false || profile.TaskSaveAttachments.ProcessInlineAttachments)
                    {
                        var zipPathNotFound = false;
                        var zipPathError = string.Empty;
                        taskObjects.Profile = profile;

                        // A filter miss adds a NoMatch row for this attachment, and the loop moves
                        // on to the next profile.
                        if (taskObjects.Profile.Filter.IsValidMail(taskObjects.EmailInfo) == false)
                        {
                            var resultData = new CysaVik.TaskDataSaveAttachments { OriginalAttachmentName = attachmentName, EmailIsEmbedded = emailIsEmbedded, ProcessStatus = CysaVik.TaskData.TaskProcessStatus.NoMatch };
                            _processData.AfterTaskFinished(taskObjects, resultData);
                        }
                        else if (StorageManager.GetHasActiveContentExtractionRules(profile.TaskSaveAttachments.StorageOptions) && contentReadSuccess == false)
                        {
                            // Only profiles that rely on extracted content fail when reading the
                            // content failed; other profiles still save normally.
                            var resultData = new CysaVik.TaskDataSaveAttachments { OriginalAttachmentName = attachmentName, EmailIsEmbedded = emailIsEmbedded, ProcessStatus = CysaVik.TaskData.TaskProcessStatus.Error, ErrorMessage = Texts.ContentExtractionError() + StringResources.Get(2049796373) + contentReadError };
                            _processData.AfterTaskFinished(taskObjects, resultData);
                        }
                        else
                        {
                            var parentFolderNameToStopAt = profile.TaskSaveAttachments.StorageOptions.ParentFolderNameToStopAt;
                            var mailWrapper = new CysaVik.MailWrapper(taskObjects, parentFolderNameToStopAt, isSaveAttachmentMail: true);
                            // The splitter resolves the profile's storage options against this
                            // email into one StorageOptions per target. An empty list means no
                            // target applied, which gives a NoMatch row.
                            List<CysaVik.StorageOptions> storageOptionsList = StorageOptionsSplitter.GetIndividualStorageOptions(profile.TaskSaveAttachments.StorageOptions, mailWrapper);
                            if (storageOptionsList.Any() == false)
                            {
                                var resultData = new CysaVik.TaskDataSaveAttachments { OriginalAttachmentName = attachmentName, EmailIsEmbedded = emailIsEmbedded, ProcessStatus = CysaVik.TaskData.TaskProcessStatus.NoMatch };
                                _processData.AfterTaskFinished(taskObjects, resultData);
                            }
                            else
                            {
                                foreach (var storageOptions in storageOptionsList)
                                {
                                    // Each target starts without archive state, so a previous
                                    // target's entry or archive name does not carry into the path
                                    // built for this one.
                                    taskObjects.StorageOptions = storageOptions;
                                    taskObjects.ZipItemInfo = null;
                                    taskObjects.ZipArchiveName = null;

                                    // Whether the attachment counts as an archive depends on the
                                    // profile's zip options. Non-archives take the else branch and
                                    // are saved as a single file.
                                    if ((attachment != null && ZipManager.GetIsValidArchive(profile.TaskSaveAttachments.ZipOptions, attachment)) || (attachmentRDO != null && ZipManager.GetIsValidArchive(profile.TaskSaveAttachments.ZipOptions, attachmentRDO)))
                                    {
                                        var zipArchiveName = string.Empty;
                                        // With StoreZipArchive, the archive itself is saved and
                                        // reported. Its stored file name becomes the candidate
                                        // archive name, for example C:\out\orders_7.zip gives
                                        // orders_7.
                                        if (profile.TaskSaveAttachments.ZipOptions.StoreZipArchive)
                                        {
                                            var zipTaskData = new CysaVik.TaskDataSaveAttachments { OriginalAttachmentName = attachmentName, EmailIsEmbedded = emailIsEmbedded };
                                            SaveFile(taskObjects, zipTaskData);
                                            // NotOverwritten is accepted as well as Success, so a
                                            // name is taken from FullPath in either case.
                                            if (zipTaskData.ProcessStatus == CysaVik.TaskData.TaskProcessStatus.Success || zipTaskData.ProcessStatus == CysaVik.TaskData.TaskProcessStatus.NotOverwritten)
                                            {
                                                zipArchiveName = Path.GetFileNameWithoutExtension(zipTaskData.FullPath);
                                            }
                                        }
                                        else if (profile.TaskSaveAttachments.ZipOptions.ZIPArchiveNameToUse == ZipOptions.ZIPArchiveNames.DynamicName)
                                        {
                                            var zipTaskData = new CysaVik.TaskDataSaveAttachments { OriginalAttachmentName = attachmentName, EmailIsEmbedded = emailIsEmbedded };
                                            // Without storing the archive, a dynamic name still
                                            // needs a path. PseudoSaveZipArchive makes SaveFile
                                            // skip AfterTaskFinished, so this call adds no result
                                            // row and only its FullPath is used. The flag is reset
                                            // right after, so later saves report normally.
                                            taskObjects.PseudoSaveZipArchive = true;
                                            SaveFile(taskObjects, zipTaskData);
                                            taskObjects.PseudoSaveZipArchive = false;
                                            if (zipTaskData.ProcessStatus == CysaVik.TaskData.TaskProcessStatus.Success || zipTaskData.ProcessStatus == CysaVik.TaskData.TaskProcessStatus.NotOverwritten)
                                            {
                                                zipArchiveName = Path.GetFileNameWithoutExtension(zipTaskData.FullPath);
                                            }
                                        }

                                        var zipOptions = profile.TaskSaveAttachments.ZipOptions;
                                        var zipManager = new ZipManager();
                                        // If the archive cannot be opened, nothing is saved for it
                                        // under this target and no result row is added here.
                                        if (zipManager.OpenArchive(attachment, attachmentRDO, attachmentName))
                                        {
                                            try
                                            {
                                                if (profile.TaskSaveAttachments.ZipOptions.ZIPArchiveNameToUse == ZipOptions.ZIPArchiveNames.DynamicName)
                                                {
                                                    var zipPathData = new CysaVik.TaskDataSaveAttachments { OriginalAttachmentName = attachmentName, EmailIsEmbedded = emailIsEmbedded };
                                                    // When neither save above produced a name, the ZIP
                                                    // path is computed directly. An empty path sets
                                                    // zipPathNotFound and breaks out of the target loop,
                                                    // so any remaining targets are skipped.
                                                    if (IsNullOrEmpty(zipArchiveName))
                                                    {
                                                        var zipFilePath = FileWriter.GetZIPFilePath(taskObjects, zipPathData, out zipPathError);
                                                        if (IsNullOrEmpty(zipFilePath))
                                                        {
                                                            zipPathNotFound = true;
                                                            break;
                                                        }

                                                        zipArchiveName = Path.GetFileNameWithoutExtension(zipFilePath);
                                                    }
                                                }

                                                // A non-empty dynamic name such as orders_7 is used
                                                // as is; otherwise an attachment named orders.zip
                                                // gives orders.
                                                taskObjects.ZipArchiveName = (profile.TaskSaveAttachments.ZipOptions.ZIPArchiveNameToUse == CysaVik.ZipOptions.ZIPArchiveNames.DynamicName && IsNullOrEmpty(zipArchiveName) == false) ? zipArchiveName : Path.GetFileNameWithoutExtension(attachmentName);
                                                // Only entries accepted by the zip options and
                                                // marked as files are saved, so directory entries
                                                // produce nothing.
                                                foreach (var entry in zipManager.GetValidEntries(zipOptions).Where(item => item.IsFile))
                                                {
                                                    taskObjects.ZipItemInfo = entry;
                                                    // The result row names the entry under its archive,
                                                    // for example orders.zip and a.pdf combine to
                                                    // orders.zip\a.pdf on Windows.
                                                    var entryData = new CysaVik.TaskDataSaveAttachments { OriginalAttachmentName = Path.Combine(attachmentName, entry.Name), EmailIsEmbedded = emailIsEmbedded };
                                                    SaveFile(taskObjects, entryData);
                                                }
                                            }
                                            finally
                                            {
                                                // Runs on every exit from the try, including the
                                                // break above.
                                                zipManager.CloseArchive();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        var zipTaskData = new CysaVik.TaskDataSaveAttachments { OriginalAttachmentName = attachmentName, EmailIsEmbedded = emailIsEmbedded };
                                        SaveFile(taskObjects, zipTaskData);
                                    }
                                }
                            }

                            if (zipPathNotFound)
                            {
                                // Reported once per profile after the target loop, using the path
                                // lookup's error text when it returned one.
                                var resultData = new CysaVik.TaskDataSaveAttachments { OriginalAttachmentName = attachmentName, EmailIsEmbedded = emailIsEmbedded, ProcessStatus = CysaVik.TaskData.TaskProcessStatus.Error, ErrorMessage = IsNullOrEmpty(zipPathError) == false ? zipPathError : Texts.ZipArchivePathError() };
                                _processData.AfterTaskFinished(taskObjects, resultData);
                            }
                            else if (profile.General.StopProcessingAfterApplying && _processData.GetEmailHasBeenProcessedByProfile(profile.General.Id) && _processData.GetCurrentProcessedItemsAsList().Any(processedItem => processedItem.ProfileId == profile.General.Id && processedItem.GetProcessStatus() == CysaVik.TaskData.TaskProcessStatus.Success))
                            {
                                // Stops trying later profiles once this stop-after-applying
                                // profile has a successful item for the email.
                                break;
                            }
                        }
                    }
                }
            }

            // Clears the per-attachment references after all profiles have run, so the next
            // attachment starts without the previous one's objects.
            taskObjects.AttachmentRDO = null;
            taskObjects.Attachment = null;
            taskObjects.OriginalEMailRDO = null;
            taskObjects.EMailRDO = null;
            taskObjects.EMail = null;
            taskObjects.ZipItemInfo = null;
            taskObjects.ZipArchiveName = null;
        }
    }

    /// <summary>
    /// Writes the outcome of each save into taskData. A failure in FileWriter.Save becomes Error
    /// status with the exception message instead of propagating, so one failed entry does not stop
    /// the others.
    /// </summary>
    private void SaveFile(CysaVik.TaskObjects taskObjects, CysaVik.TaskDataSaveAttachments taskData)
    {
        try
        {
            // With UseExtraThread the save runs on a new STA thread, and the caller blocks until
            // it finishes, so saves stay sequential.
            if (CysaVik.Options.Instance.Processing.UseExtraThread)
            {
                Exception threadException = null;
                var thread = new Thread(() =>
                {
                    try
                    {
                        // For RDO emails, the thread first gets the Outlook instance and reads
                        // SessionForThread. Only the access matters; the value itself is
                        // discarded.
                        if (taskObjects.EMailRDO != null)
                        {
                            var _outlook = OutlookProvider.GetOutlookInstance(true);
                            var dummy = _outlook.SessionForThread;
                        }

                        FileWriter.Save(taskObjects, taskData);
                    }
                    catch (Exception threadEx)
                    {
                        // Captured in a local that the caller reads after Join, which guarantees
                        // that the assignment is visible.
                        threadException = threadEx;
                        ErrorLog.Instance.Add(new ErrorLogItem(threadEx, Empty));
                    }
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                // Join waits until the save has finished, so taskObjects and taskData are not
                // touched by the caller while the thread still uses them.
                thread.Join();

                if (threadException != null)
                {
                    taskData.ProcessStatus = CysaVik.TaskData.TaskProcessStatus.Error;
                    taskData.ErrorMessage = threadException.Message;
                }
            }
            else
            {
                try
                {
                    FileWriter.Save(taskObjects, taskData);
                }
                catch (Exception saveEx)
                {
                    taskData.ProcessStatus = CysaVik.TaskData.TaskProcessStatus.Error;
                    taskData.ErrorMessage = saveEx.Message;

                    ErrorLog.Instance.Add(new ErrorLogItem(saveEx, Empty));
                }
            }

            // Pseudo saves only produce a path for the archive name, so they are not reported.
            if (taskObjects.PseudoSaveZipArchive == false)
            {
                _processData.AfterTaskFinished(taskObjects, taskData);
            }
        }
        catch (Exception ex)
        {
            // Any other failure, such as one from AfterTaskFinished, is only logged, and taskData
            // keeps whatever status it already had.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, Empty));
        }
    }

    /// <summary>
    /// Fills taskObjects.AttachmentContentByName with the bytes of the set's attachments that any
    /// profile's extraction rules accept. Returns true with collectNeeded false when no profile has
    /// active rules; otherwise collectNeeded is true even if nothing matched.
    /// </summary>
    private bool ReadAttachmentContents(CysaVik.EmailAttachmentSetO attachmentSet, CysaVik.TaskObjects taskObjects, out bool collectNeeded, out string errorMessage)
    {
        collectNeeded = false;
        errorMessage = string.Empty;
        // Cleared first so content from the previous set never remains; after a failure, the
        // entries read before the error stay in place.
        taskObjects.AttachmentContentByName.Clear();

        if (_processData.Profiles.Any(profile => StorageManager.GetHasActiveContentExtractionRules(profile.TaskSaveAttachments.StorageOptions)) == false)
            return true;

        try
        {
            collectNeeded = true;
            foreach (MailAttachment attachment in attachmentSet.RegularAttachments)
            {
                // Only by-value attachments have their own content to save. Names are tested
                // against the rules of every profile, not just the profiles that will run.
                if (attachment.Type == Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue && _processData.Profiles.Any(profile => TextExtractorFilter.GetIsValidAttachment(profile.TaskSaveAttachments.StorageOptions.FileContentExtractionRules, attachment.FileName)))
                {
                    // The bytes are read through a temp file because the attachment API saves to a
                    // path; the file is deleted once its content is in memory.
                    var tempFile = AppData.GetTempFileName();
                    attachment.SaveAsFile(tempFile);
                    var content = File.ReadAllBytes(tempFile);
                    // Keyed by file name, so two attachments both named a.pdf end up as two byte
                    // arrays in one list, in attachment order.
                    if (taskObjects.AttachmentContentByName.ContainsKey(attachment.FileName) == false)
                    {
                        taskObjects.AttachmentContentByName.Add(attachment.FileName, new List<byte[]>());
                    }

                    taskObjects.AttachmentContentByName[attachment.FileName].Add(content);
                    FileHelper.DeleteFile(tempFile);
                }
            }

            return true;
        }
        catch (Exception ex)
        {
            // Keeps the inner exception's message when there is one; Process attaches it to the
            // Error rows of profiles that have extraction rules.
            errorMessage = (ex.InnerException ?? ex).Message;

            ErrorLog.Instance.Add(new ErrorLogItem(ex, Empty));
        }

        return false;
    }

    /// <summary>
    /// Works like the overload above but takes an RDO attachment list, and also skips hidden
    /// attachments.
    /// </summary>
    private bool ReadAttachmentContents(List<RDOAttachment> attachments, CysaVik.TaskObjects taskObjects, out bool collectNeeded, out string errorMessage)
    {
        collectNeeded = false;
        errorMessage = string.Empty;
        taskObjects.AttachmentContentByName.Clear();

        if (_processData.Profiles.Any(profile => StorageManager.GetHasActiveContentExtractionRules(profile.TaskSaveAttachments.StorageOptions)) == false)
            return true;

        try
        {
            collectNeeded = true;
            foreach (RDOAttachment attachment in attachments)
            {
                if (attachment.Type == rdoAttachmentType.olByValue && attachment.Hidden == false && _processData.Profiles.Any(profile => TextExtractorFilter.GetIsValidAttachment(profile.TaskSaveAttachments.StorageOptions.FileContentExtractionRules, attachment.FileName)))
                {
                    var tempFile = AppData.GetTempFileName();
                    attachment.SaveAsFile(tempFile);
                    var content = File.ReadAllBytes(tempFile);
                    if (taskObjects.AttachmentContentByName.ContainsKey(attachment.FileName) == false)
                    {
                        taskObjects.AttachmentContentByName.Add(attachment.FileName, new List<byte[]>());
                    }

                    taskObjects.AttachmentContentByName[attachment.FileName].Add(content);
                    FileHelper.DeleteFile(tempFile);
                }
            }

            return true;
        }
        catch (Exception ex)
        {
            errorMessage = (ex.InnerException ?? ex).Message;

            ErrorLog.Instance.Add(new ErrorLogItem(ex, Empty));
        }

        return false;
    }
}
