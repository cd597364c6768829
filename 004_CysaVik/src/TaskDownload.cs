/*
 * Runs the download task for a mail by first walking its O attachment sets and then its RDO
 * attachment sets. For each set it takes the mail's HTML body and passes it through the configured
 * profiles in order: it extracts URLs, downloads each matching file to a temporary path and saves
 * it under every storage option split from the profile. Each result (error, no match, or the
 * saver's outcome) is reported through the shared process data's AfterTaskFinished. taskObjects
 * carries the current mail, profile, temporary path and storage options from step to step and is
 * partly cleared after each profile loop finishes. An exception that escapes the profile loop ends
 * the whole call and becomes a single report whose status depends on the exception type.
 */
namespace CysaVik
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading;

    #region TaskDownload

    /// <summary>
    /// Adds no state of its own and relies on the inherited _processData for profiles, the process
    /// request manager and result reporting.
    /// </summary>
    internal sealed class TaskDownload : TaskProcessing
    {
        #region Constructor

        public TaskDownload(ProcessData processData)
            : base(processData)
        {
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Either set collection may be null and is then skipped. Because one try covers both
        /// loops, an exception in any set stops all remaining sets, including every RDO set if it
        /// happens during the O sets.
        /// </summary>
        public void DownloadAttachments(
            TaskObjects taskObjects,
            EmailAttachmentSetsO emailAttachmentSetsO,
            EmailAttachmentSetsRDO emailAttachmentSetsRDO)
        {
            #region Preconditions

            // Set before any processing, so every AfterTaskFinished call made from this class sees
            // the download type.
            taskObjects.TaskType = Task.Types.Download;

            #endregion Preconditions

            #region Initialize Local Variables

            // These two locals outlive the loops so the catch blocks can report the embedding flag
            // of the set being processed and the last downloaded file name. If the failure comes
            // before any download, they are false and empty.
            var emailIsEmbedded = false;
            var originalDownloadFileName = string.Empty;
            // Captured from the EmailInfo passed in, so that each per-set EmailInfo built below
            // inherits the same parent folders.
            var parentFolders = taskObjects.EmailInfo.ParentFolders;

            #endregion // Initialize Local Variables

            try
            {
                #region Process O-Attachments

                if (emailAttachmentSetsO != null)
                {
                    foreach (EmailAttachmentSetO emailAttachmentSetO in emailAttachmentSetsO.Items)
                    {
                        emailIsEmbedded = emailAttachmentSetO.EmailIsEmbedded;

                        // With exactly one set, the EmailInfo passed in is kept. With several
                        // sets, each one gets its own EmailInfo from the EmailInfos registry,
                        // built with index -1 and the process's original folder path. For example,
                        // 3 sets lead to 3 lookups, each replacing taskObjects.EmailInfo.
                        if (emailAttachmentSetsO.Items.Count != 1)
                        {
                            taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(
                                new EmailInfo(emailAttachmentSetO.Email,
                                              emailAttachmentSetO.RegularAttachments,
                                              this._processData.EmailInfo.OriginalEmailFolderPath,
                                              -1,
                                              this._processData.NeedsEInvoiceFilter));

                            taskObjects.EmailInfo.ParentFolders = parentFolders;
                        }

                        var currentEmailText = emailAttachmentSetO.Email.HTMLBody;
                        taskObjects.EMail = emailAttachmentSetO.Email;

                        // originalDownloadFileName is passed by ref, so the name of the latest
                        // download is still visible here if a later step throws.
                        this.DownloadFromLoopThroughAllProfiles(currentEmailText, emailAttachmentSetO.EmailIsEmbedded, taskObjects, ref originalDownloadFileName);
                    }
                }

                #endregion

                #region Process RDO-Attachments

                if (emailAttachmentSetsRDO != null)
                {
                    foreach (EmailAttachmentSetRDO emailAttachmentSetRDO in emailAttachmentSetsRDO.Items)
                    {
                        // The attachment lists are only needed to build the EmailInfo. They are
                        // released again before the profiles run, even when the single-set branch
                        // does not use them.
                        emailAttachmentSetRDO.GetAttachmentLists(out var regularAttachmentList, out var embeddedAMsgAttachmentList);
                        emailIsEmbedded = emailAttachmentSetRDO.EmailIsEmbedded;

                        if (emailAttachmentSetsRDO.Items.Count != 1)
                        {
                            taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(
                                new EmailInfo(
                                    emailAttachmentSetRDO.Email,
                                    regularAttachmentList,
                                    this._processData.EmailInfo.OriginalEmailFolderPath,
                                    -1,
                                    this._processData.NeedsEInvoiceFilter));

                            taskObjects.EmailInfo.ParentFolders = parentFolders;
                        }

                        emailAttachmentSetRDO.ReleaseAttachmentLists(regularAttachmentList, embeddedAMsgAttachmentList: embeddedAMsgAttachmentList);
                        var currentEmailText = emailAttachmentSetRDO.Email.HTMLBody;

                        // The RDO path fills OriginalEMailRDO, EMailRDO and PathToDecryptedEmail,
                        // whereas the O path only sets EMail. The profile loop clears these at its
                        // end.
                        taskObjects.OriginalEMailRDO = emailAttachmentSetRDO.OriginalEmail;
                        taskObjects.EMailRDO = emailAttachmentSetRDO.Email;
                        taskObjects.PathToDecryptedEmail = emailAttachmentSetRDO.PathToDecryptedEmailRDO;

                        this.DownloadFromLoopThroughAllProfiles(
                            currentEmailText,
                            emailAttachmentSetRDO.EmailIsEmbedded,
                            taskObjects,
                            ref originalDownloadFileName);
                    }
                }

                #endregion
            }
            catch (NoMatchDestDirNotFoundException)
            {
                // A missing destination in the no-match case is reported as NoMatch with no
                // message and is not written to the error log.
                var taskData = new TaskDataDownload
                {
                    OriginalDownloadFileName = originalDownloadFileName,
                    EmailIsEmbedded = emailIsEmbedded,
                    ProcessStatus = TaskData.TaskProcessStatus.NoMatch,
                };

                this._processData.AfterTaskFinished(taskObjects, taskData);
            }
            catch (ErrorDestDirNotFoundException dirException)
            {
                // The message is the destination-path error constant, then the separator, then the
                // inner exception's message if there is one, otherwise the exception's own
                // message.
                var taskData = new TaskDataDownload
                {
                    OriginalDownloadFileName = originalDownloadFileName,
                    EmailIsEmbedded = emailIsEmbedded,
                    ProcessStatus = TaskData.TaskProcessStatus.Error,
                    ErrorMessage = Constants.C0063_ErrorWithDestinationPath + Resources.COMMON_02004_NameSeparator + (dirException.InnerException ?? dirException).Message,
                };

                this._processData.AfterTaskFinished(taskObjects, taskData);
            }
            catch (Exception exception)
            {
                // Only unexpected exceptions are logged here. The two destination-directory
                // exceptions above are reported without logging.
                ErrorLog.Instance.Add(new ErrorLogItem(exception));
                
                var taskData = new TaskDataDownload
                {
                    OriginalDownloadFileName = originalDownloadFileName,
                    EmailIsEmbedded = emailIsEmbedded,
                    ProcessStatus = TaskData.TaskProcessStatus.Error,
                    ErrorMessage = Constants.C0063_ErrorWithDestinationPath + Resources.COMMON_02004_NameSeparator + (exception.InnerException ?? exception).Message,
                };

                this._processData.AfterTaskFinished(taskObjects, taskData);
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Profiles are taken in the order of _processData.Profiles. A break stops all later
        /// profiles for this mail, and exceptions propagate to DownloadAttachments.
        /// </summary>
        private void DownloadFromLoopThroughAllProfiles(
            string currentEMailText,
            bool emailIsEmbedded,
            TaskObjects taskObjects,
            ref string originalDownloadFileName)
        {
            foreach (var profile in this._processData.Profiles)
            {
                // variables for use in lamba expression
                var currentProfile = profile;

                #region ShortcutReferToDownloadedFiles

                // Stops the loop before a profile whose download task is inactive, when that
                // profile has StopProcessingAfterApplying set, has already processed this mail and
                // has a Success item among the current processed items.
                if (currentProfile.General.StopProcessingAfterApplying &&
                    this._processData.GetEmailHasBeenProcessedByProfile(currentProfile.General.Id) &&
                    this._processData.GetCurrentProcessedItemsAsList().Any(pI => pI.ProfileId == currentProfile.General.Id &&
                                                                                 pI.GetProcessStatus() == TaskData.TaskProcessStatus.Success) &&
                    !currentProfile.TaskDownload.Active)
                {
                    break;
                }

                #endregion

                #region TaskDownload

                // A profile that fails any of these three checks is skipped without a report.
                if (this._processData.ProcessRequestManager.GetCanProcess(currentProfile) &&
                    this._processData.ProcessRequestManager.GetIsValidEmbedding(currentProfile, emailIsEmbedded) &&
                    currentProfile.TaskDownload.Active)
                {
                    taskObjects.Profile = currentProfile;

                    var urlManager = new Classes._Profile.DownloadURLManager();
                    var urlOptions = currentProfile.TaskDownload.URLOptions;

                    // Short-circuits: if extraction fails, matching is not attempted and the
                    // extraction's errorMessage is reported. Otherwise a failed match reports the
                    // matching errorMessage. Either way the profile gets a single Error report and
                    // no downloads.
                    if (!urlManager.TryGetURLsFromText(
                            urlOptions,
                            currentEMailText,
                            out var theURLs,
                            out var errorMessage) ||
                        !urlManager.TryGetMatchingURLs(
                            urlOptions,
                            theURLs,
                            out var theMatchingURLs,
                            out errorMessage))
                    {
                        var taskData = new TaskDataDownload
                        {
                            EmailIsEmbedded = emailIsEmbedded,
                            ProcessStatus = TaskData.TaskProcessStatus.Error,
                            ErrorMessage = errorMessage,
                        };

                        this._processData.AfterTaskFinished(taskObjects, taskData);
                    }
                    else if (!taskObjects.Profile.Filter.IsValidMail(taskObjects.EmailInfo) || !theMatchingURLs.Any())
                    {
                        var taskData = new TaskDataDownload
                        {
                            EmailIsEmbedded = emailIsEmbedded,
                            ProcessStatus = TaskData.TaskProcessStatus.NoMatch,
                        };

                        this._processData.AfterTaskFinished(taskObjects, taskData);
                    }
                    else
                    {
                        foreach (var matchingURL in theMatchingURLs)
                        {
                            // A failed download with an empty errorMessage is skipped silently and
                            // the next URL is tried.
                            if (!urlManager.TryGetFileAndOriginalFileName(
                                    urlOptions,
                                    taskObjects.Profile.TaskDownload.Filter,
                                    matchingURL,
                                    out var pathToTempDownload,
                                    out var downloadFileName,
                                    out errorMessage))
                            {
                                if (!string.IsNullOrEmpty(errorMessage))
                                {
                                    // The thrown message names the URL, not errorMessage. The
                                    // exception leaves this method and ends the remaining URLs,
                                    // profiles and sets through the general catch in
                                    // DownloadAttachments.
                                    throw new Exception(
                                        Constants.C0061_ErrorWhileDownloading +
                                        Resources.COMMON_02004_NameSeparator +
                                        matchingURL);
                                }
                            }
                            else
                            {
                                // The trimmed name is also written to the ref parameter, so a
                                // later failure is reported with this file name.
                                downloadFileName = downloadFileName.Trim();
                                originalDownloadFileName = downloadFileName;
                                taskObjects.PathToTempDownload = pathToTempDownload;

                                var lastAddUpFolderToStopAt = currentProfile.TaskDownload.StorageOptions.ParentFolderNameToStopAt;

                                // Example: "report.pdf " is trimmed to "report.pdf", which gives
                                // FileName "report" and FileExtension ".pdf". A name without a dot
                                // gives an empty extension.
                                var wrap = new MailWrapper(taskObjects, lastAddUpFolderToStopAt, true)
                                {
                                    FileName = Path.GetFileNameWithoutExtension(downloadFileName) ?? string.Empty,
                                    FileExtension = Path.GetExtension(downloadFileName) ?? string.Empty,
                                };

                                // The profile's storage options are split per wrapper, and each
                                // resulting option leads to one save and one report. An empty
                                // result gives a single NoMatch for this file.
                                var splitStorageOptions = StorageOptionsSplitter.GetIndividualStorageOptions(
                                    currentProfile.TaskDownload.StorageOptions,
                                    wrap);

                                if (!splitStorageOptions.Any())
                                {
                                    var taskData = new TaskDataDownload
                                    {
                                        OriginalDownloadFileName = downloadFileName,
                                        EmailIsEmbedded = emailIsEmbedded,
                                        ProcessStatus = TaskData.TaskProcessStatus.NoMatch,
                                    };

                                    this._processData.AfterTaskFinished(taskObjects, taskData);
                                }
                                else
                                {
                                    foreach (var storageOptions in splitStorageOptions)
                                    {
                                        // The zip fields are reset and a fresh TaskDataDownload is
                                        // built for every storage option, so nothing from the
                                        // previous save leaks into the next one.
                                        taskObjects.StorageOptions = storageOptions;
                                        taskObjects.ZipItemInfo = null;
                                        taskObjects.ZipArchiveName = null;
                                        var taskData = new TaskDataDownload { OriginalDownloadFileName = downloadFileName, EmailIsEmbedded = emailIsEmbedded };
                                        this.AfterDownload(taskObjects, taskData);
                                    }
                                }
                            }
                        }

                        // Checked after all URLs of the profile: the same stop condition as the
                        // shortcut, minus the inactive-download test, so a successful profile with
                        // StopProcessingAfterApplying ends the loop.
                        if (currentProfile.General.StopProcessingAfterApplying &&
                            this._processData.GetEmailHasBeenProcessedByProfile(currentProfile.General.Id) &&
                            this._processData.GetCurrentProcessedItemsAsList().Any(pI => pI.ProfileId == currentProfile.General.Id &&
                                                                                         pI.GetProcessStatus() == TaskData.TaskProcessStatus.Success))
                        {
                            break;
                        }
                    }
                }

                #endregion
            }

            // Clears the per-mail references so the next attachment set does not see stale mail or
            // zip data. Profile, StorageOptions and EmailInfo are left as they are.
            // PathToTempDownload becomes empty rather than null.
            taskObjects.AttachmentRDO = null;
            taskObjects.Attachment = null;
            taskObjects.OriginalEMailRDO = null;
            taskObjects.EMailRDO = null;
            taskObjects.EMail = null;
            taskObjects.ZipItemInfo = null;
            taskObjects.ZipArchiveName = null;
            taskObjects.PathToTempDownload = string.Empty;
        }

        /// <summary>
        /// Saves one download and reports it. Save exceptions turn into an Error status on taskData
        /// instead of propagating, so the caller's loop over storage options keeps going.
        /// </summary>
        private void AfterDownload(
            TaskObjects taskObjects,
            TaskDataDownload taskData)
        {
            try
            {
                #region UI-For-Remote-Operations

                // With the extra-thread option, the save runs on a new STA thread. Its exception
                // is passed back through the captured local variable, because it cannot propagate
                // across the thread.
                if (Options.Instance.Processing.UseExtraThread)
                {
                    Exception exception = null;

                    void DelegateWithExceptionHandling()
                    {
                        try
                        {
                            FileWriterForDownloads.Save(taskObjects, taskData);
                        }
                        catch (Exception exc)
                        {
                            exception = exc;
                            ErrorLog.Instance.Add(new ErrorLogItem(exc));
                        }
                    }

                    var thread = new Thread(DelegateWithExceptionHandling);
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    // Waits until the save has finished, so the task is reported only after the
                    // thread has stopped writing taskData.
                    thread.Join();

                    // Read only after Join, when the thread has finished writing the variable. The
                    // exception has already been logged inside the thread.
                    if (exception != null)
                    {
                        taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                        taskData.ErrorMessage = exception.Message;
                    }
                }
                else
                {
                    // Same-thread path with the same outcome: the failure is logged and recorded
                    // on taskData.
                    try
                    {
                        FileWriterForDownloads.Save(taskObjects, taskData);
                    }
                    catch (Exception exc)
                    {
                        taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                        taskData.ErrorMessage = exc.Message;
                        ErrorLog.Instance.Add(new ErrorLogItem(exc));
                    }
                }

                #endregion

                // When PseudoSaveZipArchive is true after the save, no report is made for this
                // storage option.
                if (taskObjects.PseudoSaveZipArchive)
                {
                    return;
                }

                this._processData.AfterTaskFinished(taskObjects, taskData);
            }
            catch (Exception exception)
            {
                // Failures while reporting are only logged, so AfterTaskFinished errors never
                // reach DownloadAttachments.
                ErrorLog.Instance.Add(new ErrorLogItem(exception));
            }
        }

        #endregion

    }

    #endregion
}
