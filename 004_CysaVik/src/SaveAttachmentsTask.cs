/*
 * Saves the regular and inline attachments of one or more emails for every active profile. It
 * handles both Outlook interop attachment sets and Redemption RDO attachment sets.
 * ProcessAttachmentSets walks each set and first reads the contents that content extraction rules
 * need into taskObjects.AttachmentContentByName. It then calls SaveAttachment for each attachment,
 * which filters the profiles, splits each profile's storage options against the mail, and either
 * unpacks a ZIP archive entry by entry or saves the attachment as one file. SaveFile performs each
 * write through FileWriter, optionally on a separate STA thread, and reports the result through
 * _processData.AfterTaskFinished. One shared TaskObjects instance carries the current email,
 * attachment, profile and storage options through all these calls, so each step sets the fields
 * the next one reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;

using CysaVik;

/// <summary>
/// Performs the task "Save attachment".
/// </summary>
internal sealed class SaveAttachmentsTask : TaskProcessing {

    #region Constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="SaveAttachmentsTask"/> class.
    /// </summary>
    /// <param name="processData">The current <see cref="ProcessData"/> object.</param>
    public SaveAttachmentsTask(ProcessData processData)
        : base(processData)
    {
    }
    #endregion

    #region Public members
    /// <summary>
    /// Start processing task "Save attachment".
    /// </summary>
    /// <param name="taskObjects">The <see cref="TaskObjects"/> required for processing.</param>
    /// <param name="emailAttachmentSets">The <see cref="EmailAttachmentSetsO"/>.</param>
    /// <param name="emailAttachmentSetsRDO">The <see cref="EmailAttachmentSetsRDO"/>.</param>
    public void ProcessAttachmentSets(TaskObjects taskObjects, EmailAttachmentSetsO emailAttachmentSets, EmailAttachmentSetsRDO emailAttachmentSetsRDO)
    {
        // These locals live outside the try so the catch handlers can report which attachment and
        // embedding state was current when a failure happened.
        var emailIsEmbedded = false;
        var canProcessEInvoice = true;
        var eInvoiceErrorMessage = string.Empty;
        taskObjects.TaskType = Task.Types.SaveAttachment;
        string currentAttachmentFileName = string.Empty;
        // Captured before the loops because taskObjects.EmailInfo may be replaced per set below,
        // and every replacement gets this same dictionary assigned to it.
        Dictionary<int, string> parentFolders = taskObjects.EmailInfo.ParentFolders;

        try {
            if (emailAttachmentSets != null) {
                foreach (var emailAttachmentSet in emailAttachmentSets.Items) {
                    emailIsEmbedded = emailAttachmentSet.EmailIsEmbedded;
                    // Reads the contents needed by content extraction rules before any attachment
                    // of this set is saved; the result applies to every attachment and profile of
                    // the set. When the out flag says attachments were accessed,
                    // OutlookHelper.Collect is called.
                    canProcessEInvoice = this.GetCanProcessEInvoice(emailAttachmentSet, taskObjects, out var freeMem, out eInvoiceErrorMessage);
                    if (freeMem) { OutlookHelper.Collect(); }

                    // With exactly one set, the EmailInfo prepared by the caller is kept; with
                    // several sets, each email gets its own EmailInfo (existing or new), so the
                    // profile filters in SaveAttachment test the matching mail.
                    if (emailAttachmentSets.Items.Count != 1) {
                        taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(
                            new CysaVik.EmailInfo(emailAttachmentSet.Email, emailAttachmentSet.RegularAttachments,
                                _processData.EmailInfo.OriginalEmailFolderPath, -1, _processData.NeedsEInvoiceFilter));
                        taskObjects.EmailInfo.ParentFolders = parentFolders;
                    }

                    // Regular attachments are saved before inline ones; IsInlineAttachment lets
                    // SaveAttachment skip profiles that exclude inline attachments.
                    foreach (var attachment in emailAttachmentSet.RegularAttachments) {
                        currentAttachmentFileName = attachment.FileName;
                        taskObjects.EMail = emailAttachmentSet.Email;
                        taskObjects.Attachment = attachment;
                        taskObjects.IsInlineAttachment = false;
                        // Passes the interop attachment and null for the RDO one; SaveAttachment
                        // tests which of the two is non-null to choose the ZIP check and the
                        // archive to open.
                        this.SaveAttachment(attachment, null, attachment.FileName, emailAttachmentSet.EmailIsEmbedded, canProcessEInvoice, eInvoiceErrorMessage, ref taskObjects);
                    }

                    foreach (var attachment in emailAttachmentSet.InlineAttachments) {
                        currentAttachmentFileName = attachment.FileName;
                        taskObjects.EMail = emailAttachmentSet.Email;
                        taskObjects.Attachment = attachment;
                        taskObjects.IsInlineAttachment = true;
                        this.SaveAttachment(attachment, null, attachment.FileName, emailAttachmentSet.EmailIsEmbedded, canProcessEInvoice, eInvoiceErrorMessage, ref taskObjects);
                    }
                }
            }

            // The RDO path mirrors the interop path above; if both collections are given, both run
            // in one call and share the same taskObjects.
            if (emailAttachmentSetsRDO != null) {
                foreach (var emailAttachmentSet in emailAttachmentSetsRDO.Items) {
                    // The lists are built per set and handed back to ReleaseAttachmentLists once
                    // both loops over them are done.
                    emailAttachmentSet.GetAttachmentLists(out var regularAttachments, out var inlineAttachments);
                    emailIsEmbedded = emailAttachmentSet.EmailIsEmbedded;
                    // Uses the list overload, which also leaves hidden attachments unread.
                    canProcessEInvoice = this.GetCanProcessEInvoice(regularAttachments, taskObjects, out var freeMem, out eInvoiceErrorMessage);
                    if (freeMem) { OutlookHelper.Collect(); }

                    if (emailAttachmentSetsRDO.Items.Count != 1) {
                        taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(
                            new CysaVik.EmailInfo(emailAttachmentSet.Email, regularAttachments,
                                _processData.EmailInfo.OriginalEmailFolderPath, -1, _processData.NeedsEInvoiceFilter));
                        taskObjects.EmailInfo.ParentFolders = parentFolders;
                    }

                    foreach (var attachment in regularAttachments) {
                        currentAttachmentFileName = attachment.FileName;
                        // Besides the email and the attachment, the original email and the
                        // decrypted email path are stored on taskObjects before every single save.
                        taskObjects.OriginalEMailRDO = emailAttachmentSet.OriginalEmail;
                        taskObjects.EMailRDO = emailAttachmentSet.Email;
                        taskObjects.PathToDecryptedEmail = emailAttachmentSet.PathToDecryptedEmailRDO;
                        taskObjects.AttachmentRDO = attachment;
                        taskObjects.IsInlineAttachment = false;
                        this.SaveAttachment(null, attachment, attachment.FileName, emailAttachmentSet.EmailIsEmbedded, canProcessEInvoice, eInvoiceErrorMessage, ref taskObjects);
                    }

                    foreach (var attachment in inlineAttachments) {
                        currentAttachmentFileName = attachment.FileName;
                        taskObjects.OriginalEMailRDO = emailAttachmentSet.OriginalEmail;
                        taskObjects.EMailRDO = emailAttachmentSet.Email;
                        taskObjects.PathToDecryptedEmail = emailAttachmentSet.PathToDecryptedEmailRDO;
                        taskObjects.AttachmentRDO = attachment;
                        taskObjects.IsInlineAttachment = true;
                        this.SaveAttachment(null, attachment, attachment.FileName, emailAttachmentSet.EmailIsEmbedded, canProcessEInvoice, eInvoiceErrorMessage, ref taskObjects);
                    }
                    // Reached only when both loops finish; an exception leaving the try skips this
                    // call.
                    emailAttachmentSet.ReleaseAttachmentLists(regularAttachments, inlineAttachments);
                }
            }
        }
        catch (NoMatchDestDirNotFoundException) {
            TaskDataSaveAttachments taskData = new TaskDataSaveAttachments() {
                OriginalAttachmentName = currentAttachmentFileName,
                EmailIsEmbedded = emailIsEmbedded,
                ProcessStatus = CysaVik.TaskData.TaskProcessStatus.NoMatch
            };
            _processData.AfterTaskFinished(taskObjects, taskData);

        }
        catch (ErrorDestDirNotFoundException ex) {
            TaskDataSaveAttachments taskData = new TaskDataSaveAttachments() {
                OriginalAttachmentName = currentAttachmentFileName,
                EmailIsEmbedded = emailIsEmbedded,
                ProcessStatus = CysaVik.TaskData.TaskProcessStatus.Error,
                ErrorMessage = LocalizedStrings.LocalizedText1195734729() + StringResolver.LookupString(1195716906) + ex.Message
            };
            _processData.AfterTaskFinished(taskObjects, taskData);

        }
        catch (Exception ex) {
            // Unlike the two specific types above, unexpected exceptions are written to the error
            // log before they are reported.
            ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex, string.Empty));
            TaskDataSaveAttachments taskData = new TaskDataSaveAttachments() {
                OriginalAttachmentName = currentAttachmentFileName,
                EmailIsEmbedded = emailIsEmbedded,
                ProcessStatus = CysaVik.TaskData.TaskProcessStatus.Error,
                ErrorMessage = LocalizedStrings.LocalizedText1195734729() + StringResolver.LookupString(1195716906) + ex.Message
            };
            _processData.AfterTaskFinished(taskObjects, taskData);
        }
    }
    #endregion

    #region Private members
    /// <summary>
    /// Saves the file.
    /// </summary>
    /// <param name="taskObjects">The <see cref="TaskObjects"/>.</param>
    /// <param name="taskData">The <see cref="TaskDataSaveAttachments"/>.</param>
    void SaveFile(TaskObjects taskObjects, TaskDataSaveAttachments taskData)
    {
        // Saves one file for the current taskObjects state, lets FileWriter fill taskData, and
        // then reports it unless this is a pseudo save.
        try {
            // With the extra thread option, the save runs on a new thread while this thread blocks
            // in Join, so the call stays synchronous either way.
            if (Options.Instance.Processing.UseExtraThread) {
                // Captured by the lambda so that a failure on the worker thread can be turned into
                // an Error status on taskData after Join.
                Exception saveException = null;
                Thread saveFileThread = new Thread(() => {
                    try {
                        // For RDO emails, an Outlook instance and its session for the thread are
                        // fetched inside the worker thread before the save.
                        if (taskObjects.EMailRDO != null) {
                            var outlookInstance = OutlookProvider.GetOutlookInstance(true);
                            var rdoSession = outlookInstance.SessionForThread;
                        }

                        FileWriter.Save(taskObjects, taskData);

                    }
                    catch (Exception ex) {
                        saveException = ex;
                        ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex, string.Empty));
                    }
                });
                // The apartment state has to be set before Start; Outlook COM objects are used
                // from single-threaded apartments.
                saveFileThread.SetApartmentState(ApartmentState.STA);
                saveFileThread.Start();
                // The join waits until the save thread has finished, so the thread never touches
                // taskObjects or taskData after this method goes on.
                saveFileThread.Join();
                // Only the worker-thread path turns an exception into a reported Error status; on
                // the direct path, an exception from FileWriter.Save reaches the catch below and
                // nothing is reported.
                if (saveException != null) {
                    taskData.ProcessStatus = CysaVik.TaskData.TaskProcessStatus.Error;
                    taskData.ErrorMessage = saveException.Message;
                }
            }
            else { FileWriter.Save(taskObjects, taskData); }
            // In SaveAttachment, a pseudo save only serves to get the path for a dynamic ZIP
            // archive name, so it is not reported as a finished task.
            if (taskObjects.PseudoSaveZipArchive) { return; }
            _processData.AfterTaskFinished(taskObjects, taskData);

        }
        catch (Exception ex) {
            // Failures here are only logged; no task result is reported for them.
            ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Reads the content of the attachments that are needed by the content extraction rules of the profiles.
    /// </summary>
    /// <param name="emailAttachmentSet">The <see cref="EmailAttachmentSetO"/> object.</param>
    /// <param name="taskObjects">The <see cref="TaskObjects"/> object.</param>
    /// <param name="canAccessAttachments">Indicates if the attachments have been accessed.</param>
    /// <param name="errorMessage">An optional error message.</param>
    /// <returns><c>false</c> if reading the attachments failed; otherwise <c>true</c>.</returns>
    bool GetCanProcessEInvoice(EmailAttachmentSetO emailAttachmentSet, TaskObjects taskObjects, out bool canAccessAttachments, out string errorMessage)
    {
        // Outputs are set first so every return path leaves them defined; canAccessAttachments
        // stays false when no profile has active content extraction rules.
        canAccessAttachments = false;
        errorMessage = string.Empty;
        // Cleared for each set so that contents of a previous email never reach the rules for the
        // current one.
        taskObjects.AttachmentContentByName.Clear();
        // When no profile has active content extraction rules, there is nothing to read, and true
        // lets every profile go on.
        if (_processData.Profiles.Any(item => CysaVik.StorageManager.GetHasActiveContentExtractionRules(item.TaskSaveAttachments.StorageOptions)) == false) { return true; }
        try {
            canAccessAttachments = true;
            foreach (var attachment in emailAttachmentSet.RegularAttachments) {
                // Only by-value attachments are read; other attachment types get no entry in the
                // dictionary.
                if (attachment.Type == Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue) {
                    // An attachment is read if at least one profile's extraction rules accept its
                    // file name, even if another profile later saves it.
                    if (_processData.Profiles.Any(item => TextExtractorFilter.GetIsValidAttachment(item.TaskSaveAttachments.StorageOptions.FileContentExtractionRules, attachment.FileName))) {
                        // The content is obtained by saving the attachment to a temporary file,
                        // loading all its bytes and deleting the file again.
                        var tempFileName = AppData.GetTempFileName();
                        attachment.SaveAsFile(tempFileName);
                        var fileByte = File.ReadAllBytes(tempFileName);
                        // Keyed by file name with a list of byte arrays, so two attachments both
                        // named invoice.xml give one key holding two entries in attachment order.
                        if (!taskObjects.AttachmentContentByName.ContainsKey(attachment.FileName)) { taskObjects.AttachmentContentByName.Add(attachment.FileName, new List<byte[]>()); }
                        taskObjects.AttachmentContentByName[attachment.FileName].Add(fileByte);
                        FileHelper.DeleteFile(tempFileName);
                    }
                }
            }
            return true;
        }
        catch (Exception ex) {
            // Any failure stops reading the remaining attachments; entries already added stay in
            // the dictionary, and the message goes back to SaveAttachment for its error report.
            errorMessage = ex.Message;
            ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex, string.Empty));
        }
        return false;
    }

    /// <summary>
    /// Reads the content of the attachments that are needed by the content extraction rules of the profiles.
    /// </summary>
    /// <param name="attachments">The attachments.</param>
    /// <param name="taskObjects">The <see cref="TaskObjects"/> object.</param>
    /// <param name="canAccessAttachments">Indicates if the attachments have been accessed.</param>
    /// <param name="errorMessage">An optional error message.</param>
    /// <returns><c>false</c> if reading the attachments failed; otherwise <c>true</c>.</returns>
    bool GetCanProcessEInvoice(List<Redemption.RDOAttachment> attachments, TaskObjects taskObjects, out bool canAccessAttachments, out string errorMessage)
    {
        // Same steps as the interop overload, applied to Redemption attachments.
        canAccessAttachments = false;
        errorMessage = string.Empty;
        taskObjects.AttachmentContentByName.Clear();
        if (_processData.Profiles.Any(item => CysaVik.StorageManager.GetHasActiveContentExtractionRules(item.TaskSaveAttachments.StorageOptions)) == false) { return true; }
        try {
            canAccessAttachments = true;
            foreach (var attachment in attachments) {
                // Besides non-by-value attachments, hidden attachments are skipped here as well.
                if (attachment.Type == Redemption.rdoAttachmentType.olByValue && attachment.Hidden == false) {
                    if (_processData.Profiles.Any(item => TextExtractorFilter.GetIsValidAttachment(item.TaskSaveAttachments.StorageOptions.FileContentExtractionRules, attachment.FileName))) {
                        var tempFileName = AppData.GetTempFileName();
                        attachment.SaveAsFile(tempFileName);
                        var fileByte = File.ReadAllBytes(tempFileName);
                        if (!taskObjects.AttachmentContentByName.ContainsKey(attachment.FileName)) { taskObjects.AttachmentContentByName.Add(attachment.FileName, new List<byte[]>()); }
                        taskObjects.AttachmentContentByName[attachment.FileName].Add(fileByte);
                        FileHelper.DeleteFile(tempFileName);
                    }
                }
            }
            return true;
        }
        catch (Exception ex) {
            errorMessage = ex.Message;
            ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex, string.Empty));
        }
        return false;
    }

    /// <summary>
    /// Saves the attachment.
    /// </summary>
    /// <param name="attachment">The attachment.</param>
    /// <param name="attachmentRDO">The <see cref="Redemption.RDOAttachment"/>.</param>
    /// <param name="originalAttachmentName">The original attachment file name.</param>
    /// <param name="emailIsEmbedded">Indicates if the given attachment belongs to an email which has been embedded.</param>
    /// <param name="canProcessEInvoice">Indicates if the attachment contents needed by the content extraction rules could be read.</param>
    /// <param name="eInvoiceErrorMessage">The error message of reading the attachment contents.</param>
    /// <param name="taskObjects">The <see cref="TaskObjects"/> object.</param>
    void SaveAttachment(Microsoft.Office.Interop.Outlook.Attachment attachment, Redemption.RDOAttachment attachmentRDO, string originalAttachmentName, bool emailIsEmbedded, bool canProcessEInvoice, string eInvoiceErrorMessage, ref TaskObjects taskObjects)
    {
        // Each active save-attachments profile is tried in turn; the three checks below silently
        // skip profiles that may not process now, that reject this embedding state, or that
        // exclude inline attachments.
        foreach (var profile in _processData.Profiles.Where(item => item.TaskSaveAttachments.Active)) {
            if (_processData.ProcessRequestManager.GetCanProcess(profile) == false) { continue; }
            if (_processData.ProcessRequestManager.GetIsValidEmbedding(profile, emailIsEmbedded) == false) { continue; }
            if (taskObjects.IsInlineAttachment && profile.TaskSaveAttachments.ProcessInlineAttachments == false) { continue; }

            var zipErrorOccurred = false;
            var zipErrorMessage = string.Empty;

            // Stored on taskObjects because the filter check, MailWrapper and the saves below read
            // the profile from there.
            taskObjects.Profile = profile;

            // A mail rejected by the profile filter is reported as NoMatch for this attachment,
            // and the next profile is tried.
            if (taskObjects.Profile.Filter.IsValidMail(taskObjects.EmailInfo) == false) {
                TaskDataSaveAttachments taskData = new TaskDataSaveAttachments() {
                    OriginalAttachmentName = originalAttachmentName,
                    EmailIsEmbedded = emailIsEmbedded,
                    ProcessStatus = CysaVik.TaskData.TaskProcessStatus.NoMatch
                };
                _processData.AfterTaskFinished(taskObjects, taskData);
                continue;
            }

            // A profile with active content extraction rules cannot work when the contents failed
            // to load earlier, so it is reported as an error with that read message; profiles
            // without such rules still proceed.
            if (CysaVik.StorageManager.GetHasActiveContentExtractionRules(profile.TaskSaveAttachments.StorageOptions) && canProcessEInvoice == false) {
                TaskDataSaveAttachments taskData = new TaskDataSaveAttachments() {
                    OriginalAttachmentName = originalAttachmentName,
                    EmailIsEmbedded = emailIsEmbedded,
                    ProcessStatus = CysaVik.TaskData.TaskProcessStatus.Error,
                    ErrorMessage = LocalizedStrings.LocalizedString016() + StringResolver.LookupString(1195716906) + eInvoiceErrorMessage
                };
                _processData.AfterTaskFinished(taskObjects, taskData);
                continue;
            }

            var previousParentFolderNameToStopAt = profile.TaskSaveAttachments.StorageOptions.ParentFolderNameToStopAt;
            // The storage options are split against this mail, wrapped together with the profile's
            // parent folder stop name; the split may yield several individual options, each
            // processed separately below.
            var mailWrapper = new MailWrapper(taskObjects, previousParentFolderNameToStopAt, true);
            var individualStorageOptions = StorageOptionsSplitter.GetIndividualStorageOptions(profile.TaskSaveAttachments.StorageOptions, mailWrapper);

            // When the split yields no options, nothing is saved for this profile.
            if (individualStorageOptions.Any() == false) {
                TaskDataSaveAttachments taskData = new TaskDataSaveAttachments();
                taskData.OriginalAttachmentName = originalAttachmentName;
                taskData.EmailIsEmbedded = emailIsEmbedded;
                taskData.ProcessStatus = CysaVik.TaskData.TaskProcessStatus.NoMatch;
            } else {
                //--Single
                foreach (StorageOptions singleIndividualStorageOption in individualStorageOptions) {
                    // Each individual storage option becomes the current one on taskObjects, so
                    // every save in this iteration uses it.
                    taskObjects.StorageOptions = singleIndividualStorageOption;

                    //--ZIP
                    taskObjects.ZipItemInfo = null;
                    // Both ZIP fields are reset for each storage option so a single-file save
                    // cannot pick up an entry or archive name from a previous iteration.
                    taskObjects.ZipArchiveName = null;

                    // Only the non-null one of the two attachment objects is tested against the
                    // profile's ZIP options; for a valid archive, its entries are saved instead of
                    // the attachment itself.
                    if ((attachment != null && ZipManager.GetIsValidArchive(profile.TaskSaveAttachments.ZipOptions, attachment)) ||
                        (attachmentRDO != null && ZipManager.GetIsValidArchive(profile.TaskSaveAttachments.ZipOptions, attachmentRDO))) {

                        var archiveName = string.Empty;
                        // When the archive itself is stored, that real save is reported, and on
                        // Success or NotOverwritten its saved path gives the archive name without
                        // extension; for example, a path ending in orders.zip gives orders.
                        if (profile.TaskSaveAttachments.ZipOptions.StoreZipArchive) {
                            var taskDataArchive = new TaskDataSaveAttachments() { OriginalAttachmentName = originalAttachmentName, EmailIsEmbedded = emailIsEmbedded };
                            this.SaveFile(taskObjects, taskDataArchive);
                            if (taskDataArchive.ProcessStatus == CysaVik.TaskData.TaskProcessStatus.Success || taskDataArchive.ProcessStatus == CysaVik.TaskData.TaskProcessStatus.NotOverwritten) { archiveName = Path.GetFileNameWithoutExtension(taskDataArchive.FullPath); }
                        }
                        else if (profile.TaskSaveAttachments.ZipOptions.ZIPArchiveNameToUse == ZipOptions.ZIPArchiveNames.DynamicName) {
                            var taskDataArchive = new TaskDataSaveAttachments() { OriginalAttachmentName = originalAttachmentName, EmailIsEmbedded = emailIsEmbedded };
                            taskObjects.PseudoSaveZipArchive = true;
                            this.SaveFile(taskObjects, taskDataArchive);
                            taskObjects.PseudoSaveZipArchive = false;
                            if (taskDataArchive.ProcessStatus == CysaVik.TaskData.TaskProcessStatus.Success || taskDataArchive.ProcessStatus == CysaVik.TaskData.TaskProcessStatus.NotOverwritten) { archiveName = Path.GetFileNameWithoutExtension(taskDataArchive.FullPath); }
                        }

                        var zipOptions = profile.TaskSaveAttachments.ZipOptions;
                        var zipManager = new ZipManager();
                        // The archive is opened from whichever attachment object is non-null; if
                        // opening fails, no entry of it is saved.
                        if (zipManager.OpenArchive(attachment, attachmentRDO, originalAttachmentName)) {
                            try {
                                if (profile.TaskSaveAttachments.ZipOptions.ZIPArchiveNameToUse == ZipOptions.ZIPArchiveNames.DynamicName) {
                                    var taskDataArchive = new TaskDataSaveAttachments() { OriginalAttachmentName = originalAttachmentName, EmailIsEmbedded = emailIsEmbedded };
                                    // If the dynamic name is still empty, the ZIP path is computed
                                    // directly; an empty path marks a ZIP error, and the break
                                    // leaves the storage options loop, so the remaining options of
                                    // this profile are skipped.
                                    if (string.IsNullOrEmpty(archiveName)) {
                                        string filePath = FileWriter.GetZIPFilePath(taskObjects, taskDataArchive, out zipErrorMessage);
                                        if (string.IsNullOrEmpty(filePath)) {
                                            zipErrorOccurred = true;
                                            break;
                                        }
                                        else { archiveName = Path.GetFileNameWithoutExtension(filePath); }
                                    }
                                }
                                // A dynamic name is used only when it is non-empty; otherwise the
                                // attachment file name without extension is used, so data.zip
                                // gives data.
                                taskObjects.ZipArchiveName = profile.TaskSaveAttachments.ZipOptions.ZIPArchiveNameToUse == ZipOptions.ZIPArchiveNames.DynamicName && !string.IsNullOrEmpty(archiveName) ? archiveName : Path.GetFileNameWithoutExtension(originalAttachmentName);

                                // Only file entries accepted by the ZIP options are saved, each
                                // with its own task data; the original name joins attachment and
                                // entry, so data.zip and a.pdf give data.zip\a.pdf on Windows.
                                foreach (var entry in zipManager.GetValidEntries(zipOptions).Where(item => item.IsFile)) {
                                    taskObjects.ZipItemInfo = entry;
                                    TaskDataSaveAttachments taskData = new TaskDataSaveAttachments() { OriginalAttachmentName = Path.Combine(originalAttachmentName, entry.Name), EmailIsEmbedded = emailIsEmbedded };
                                    this.SaveFile(taskObjects, taskData);
                                }
                            }
                            finally {
                                // Closing in finally releases the archive even when a save throws
                                // or the break above leaves the loop.
                                zipManager.CloseArchive();
                            }
                        }
                    }
                    else {
                        //--Single file
                        TaskDataSaveAttachments taskData = new TaskDataSaveAttachments() { OriginalAttachmentName = originalAttachmentName, EmailIsEmbedded = emailIsEmbedded };
                        // An attachment that is not a valid archive is saved as one file per
                        // storage option.
                        this.SaveFile(taskObjects, taskData);
                    }
                }
            }

            // A ZIP naming failure is reported once per profile, with the message from
            // GetZIPFilePath, or a localized fallback when that message is empty.
            if (zipErrorOccurred) {
                TaskDataSaveAttachments taskData = new TaskDataSaveAttachments() {
                    OriginalAttachmentName = originalAttachmentName,
                    EmailIsEmbedded = emailIsEmbedded,
                    ProcessStatus = CysaVik.TaskData.TaskProcessStatus.Error,
                    ErrorMessage = !string.IsNullOrEmpty(zipErrorMessage) ? zipErrorMessage : LocalizedStrings.LocalizedString018()
                };
                _processData.AfterTaskFinished(taskObjects, taskData);
            } else {
                // Only without a ZIP error can a profile set to stop after applying end the loop,
                // and only if the email counts as processed by that profile; the remaining
                // profiles are then not tried for this attachment.
                if (profile.General.StopProcessingAfterApplying) {
                    if (this._processData.GetEmailHasBeenProcessedByProfile(profile.General.Id)) { break; }
                }
            }
        }

        // Cleared after all profiles so later code does not see this attachment or email;
        // ProcessAttachmentSets sets the fields again before each call.
        taskObjects.AttachmentRDO = null;
        taskObjects.Attachment = null;
        taskObjects.OriginalEMailRDO = null;
        taskObjects.EMailRDO = null;
        taskObjects.EMail = null;

        // The ZIP state may still hold the last archive entry saved, so it is cleared as well.
        taskObjects.ZipItemInfo = null;
        taskObjects.ZipArchiveName = null;
    }
    #endregion
}
