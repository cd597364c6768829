/*
 * Downloads files linked from the HTML bodies of emails and stores them at each active profile's
 * download destinations, reporting one result per task through the process data.
 * ProcessEmailAttachments walks the Outlook-object sets and then the RDO sets, loading each email
 * into the shared TaskObjects before calling Check. Check runs the eligible profiles in order and
 * clears the per-email references afterwards. HandleProfileDownload extracts and filters the URLs,
 * downloads each to a temp file, splits the storage options and calls CopyToDestDir once per
 * option. CopyToDestDir saves either on a separate STA thread it waits for or inline, then reports
 * the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using CysaVik;
using CysaVik.Classes._Profile;
using Redemption;

/// <summary>
/// Every report goes through _processData.AfterTaskFinished, so one email can produce several
/// reports: one per profile that fails or does not match, and one per saved storage option.
/// </summary>
internal sealed class AttachmentDownloadProcessor : TaskProcessing
{
    #region cTor

    public AttachmentDownloadProcessor(ProcessData processData)
        : base(processData)
    {
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Any exception that escapes stops the remaining sets and is turned into a single NoMatch or
    /// Error report, carrying the most recent downloaded file name and the embedding flag.
    /// </summary>
    public void ProcessEmailAttachments(TaskObjects taskObjects, EmailAttachmentSetsO emailAttachmentsSets, EmailAttachmentSetsRDO emailAttachmentsSetsRdo)
    {
        // The type is set before any report is made, so every report from this run is tagged as a
        // download.
        taskObjects.TaskType = Task.Types.Download;
        // Both variables are declared outside the try so the catch blocks can report the last
        // values reached; Check updates originalDownloadFileName by ref.
        var emailIsEmbedded = false;
        var originalDownloadFileName = string.Empty;
        // Captured once because EmailInfo is replaced per set below, and each replacement must
        // keep the original parent folders.
        var parentFolders = taskObjects.EmailInfo.ParentFolders;
        try
        {
            if (emailAttachmentsSets != null)
            {
                foreach (var set in emailAttachmentsSets.Items)
                {
                    emailIsEmbedded = set.EmailIsEmbedded;
                    // With exactly one set the incoming EmailInfo is reused unchanged; with
                    // several, each set gets its own EmailInfo so profile filters judge the right
                    // email.
                    if (emailAttachmentsSets.Items.Count != 1)
                    {
                        taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(
                            new EmailInfo(set.Email, set.RegularAttachments,
                                _processData.EmailInfo.OriginalEmailFolderPath, -1,
                                _processData.NeedsEInvoiceFilter));
                        taskObjects.EmailInfo.ParentFolders = parentFolders;
                    }
                    var html = set.Email.HTMLBody;
                    taskObjects.EMail = set.Email;
                    Check(html, set.EmailIsEmbedded, taskObjects,
                        ref originalDownloadFileName);
                }
            }
            if (emailAttachmentsSetsRdo != null)
            {
                foreach (var set in emailAttachmentsSetsRdo.Items)
                {
                    List<RDOAttachment> regularAttachments;
                    List<RDOAttachment> eInvoiceAttachments;
                    // The lists are fetched on every pass but only used to build the EmailInfo;
                    // they are handed back through ReleaseAttachmentLists right afterwards.
                    set.GetAttachmentLists(out regularAttachments, out eInvoiceAttachments);
                    emailIsEmbedded = set.EmailIsEmbedded;
                    if (emailAttachmentsSetsRdo.Items.Count != 1)
                    {
                        taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(
                            new EmailInfo(set.Email, regularAttachments,
                                _processData.EmailInfo.OriginalEmailFolderPath, -1,
                                _processData.NeedsEInvoiceFilter));
                        taskObjects.EmailInfo.ParentFolders = parentFolders;
                    }
                    set.ReleaseAttachmentLists(regularAttachments, eInvoiceAttachments);
                    var html = set.Email.HTMLBody;
                    // Check clears these three references when it finishes, so they must be
                    // assigned again for every set.
                    taskObjects.OriginalEMailRDO = set.OriginalEmail;
                    taskObjects.EMailRDO = set.Email;
                    taskObjects.PathToDecryptedEmail = set.PathToDecryptedEmailRDO;
                    Check(html, set.EmailIsEmbedded, taskObjects,
                        ref originalDownloadFileName);
                }
            }
        }
        catch (NoMatchDestDirNotFoundException)
        {
            var downloadData = new TaskDataDownload
            {
                OriginalDownloadFileName = originalDownloadFileName,
                EmailIsEmbedded = emailIsEmbedded,
                ProcessStatus =
                TaskData.TaskProcessStatus.NoMatch
            };
            _processData.AfterTaskFinished(taskObjects, downloadData);
        }
        catch (ErrorDestDirNotFoundException exc)
        {
            var downloadData = new TaskDataDownload
            {
                OriginalDownloadFileName = originalDownloadFileName,
                EmailIsEmbedded = emailIsEmbedded,
                ProcessStatus =
                TaskData.TaskProcessStatus
                    .Error,
                ErrorMessage = LocalizedStrings.LocalizedText1195734729() +
                               StringResolver.LookupString(1195716906) +
                               exc.Message
            };
            _processData.AfterTaskFinished(taskObjects, downloadData);
        }
        catch (Exception exc)
        {
            // Only unexpected exceptions go to the error log; the two destination-directory
            // exceptions above are reported without logging.
            ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            var downloadData = new TaskDataDownload
            {
                OriginalDownloadFileName = originalDownloadFileName,
                EmailIsEmbedded = emailIsEmbedded,
                ProcessStatus =
                TaskData.TaskProcessStatus
                    .Error,
                ErrorMessage = LocalizedStrings.LocalizedText1195734729() +
                               StringResolver.LookupString(1195716906) +
                               exc.Message
            };
            _processData.AfterTaskFinished(taskObjects, downloadData);
        }
    }

    #endregion

    #region HandleRegularDownload

    /// <summary>
    /// Profiles keep their configured order, and only those with an active download task are tried.
    /// </summary>
    private void Check(string html, bool emailIsEmbedded, TaskObjects taskObjects,
        ref string originalDownloadFileName)
    {
        var profiles = _processData.Profiles.Where(x => x.TaskDownload.Active)
            .ToList();
        foreach (var profile in profiles)
        {
            if (_processData.ProcessRequestManager.GetCanProcess(profile) == false)
            {
                continue;
            }
            var isValidEmbedding = _processData.ProcessRequestManager.GetIsValidEmbedding(profile, emailIsEmbedded);
            if (isValidEmbedding == false)
            {
                continue;
            }
            var isHandled = HandleProfileDownload(profile, html, emailIsEmbedded, taskObjects, ref originalDownloadFileName);
            var stopProcessing = profile.General.StopProcessingAfterApplying;
            // A profile ends the loop only if it handled the mail, is set to stop processing, and
            // the process data confirms it processed this email; otherwise later profiles still
            // run.
            if (isHandled && stopProcessing && _processData.GetEmailHasBeenProcessedByProfile(profile.General.Id))
            {
                break;
            }
        }

        // Clearing these references after all profiles have run keeps one set's email and
        // attachment state from leaking into the next set.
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
    /// Returns false after reporting an Error or a NoMatch; it returns true once URLs were found,
    /// even if every URL was skipped later.
    /// </summary>
    private bool HandleProfileDownload(Profile profile, string text, bool emailIsEmbedded, TaskObjects taskObjects,
        ref string originalDownloadFileName)
    {
        taskObjects.Profile = profile;
        var downloadURLManager = new DownloadURLManager();
        var downloadURLOptions = profile.TaskDownload.URLOptions;

        // The second call runs only when the first succeeds, and both write the same error
        // variable, so the report carries whichever call failed.
        if (!downloadURLManager.TryGetURLsFromText(downloadURLOptions, text, out var urls, out var error) ||
            !downloadURLManager.TryGetMatchingURLs(downloadURLOptions, urls, out var filteredURLs, out error))
        {
            var downloadData = new TaskDataDownload
            {
                EmailIsEmbedded = emailIsEmbedded,
                ProcessStatus = TaskData.TaskProcessStatus.Error,
                ErrorMessage = error
            };
            _processData.AfterTaskFinished(taskObjects, downloadData);
            return false;
        }

        // The mail filter is checked only after URL extraction succeeds, so an extraction error is
        // reported even for a mail the filter would reject.
        if ((taskObjects.Profile.Filter.IsValidMail(taskObjects.EmailInfo) == false) ||
            (filteredURLs.Any() == false))
        {
            var downloadData = new TaskDataDownload
            {
                EmailIsEmbedded = emailIsEmbedded,
                ProcessStatus =
                TaskData.TaskProcessStatus.NoMatch
            };
            _processData.AfterTaskFinished(taskObjects, downloadData);
            return false;
        }

        foreach (var downloadURL in filteredURLs)
        {
            if (downloadURLManager.TryGetFileAndOriginalFileName(downloadURLOptions, taskObjects.Profile.TaskDownload.Filter,
            downloadURL, out var tempDownloadFilePath, out var downloadFileName, out error) == false)
            {
                // an error message might be expected (if e.g. there's just a wrong file format - no download),
                // or there might a real error to have us thrown into the exception handling of the caller...
                if (string.IsNullOrEmpty(error) == false)
                {
                    // This lands in the generic catch of ProcessEmailAttachments, which logs it
                    // and ends all remaining sets.
                    throw new Exception(LocalizedStrings.LocalizedText1195734687() + StringResolver.LookupString(1195716906) + downloadURL);
                }

                continue;
            }

            downloadFileName = downloadFileName.Trim();
            // Overwritten for each URL, so the caller's catch blocks see the name of the most
            // recent download.
            originalDownloadFileName = downloadFileName;
            taskObjects.PathToTempDownload = tempDownloadFilePath;

            var rootFolderToProcess = profile.TaskDownload.StorageOptions.ParentFolderNameToStopAt;
            // The wrapper gives the storage options the file name and extension of this download,
            // taken from the server's file name rather than the URL.
            var mailWrapper = new MailWrapper(taskObjects, rootFolderToProcess, true);
            mailWrapper.FileName = Path.GetFileNameWithoutExtension(downloadFileName) ?? string.Empty;
            mailWrapper.FileExtension = Path.GetExtension(downloadFileName) ?? string.Empty;

            var storageOptionsList = StorageOptionsSplitter.GetIndividualStorageOptions(profile.TaskDownload.StorageOptions, mailWrapper);
            // When no storage option applies, this URL is skipped and the loop moves to the next
            // one.
            if (storageOptionsList.Any() == false)
            {
                var data = new TaskDataDownload
                {
                    OriginalDownloadFileName = downloadFileName,
                    EmailIsEmbedded = emailIsEmbedded,
                    ProcessStatus = TaskData.TaskProcessStatus.NoMatch
                };
                continue;
            }

            foreach (var storageOption in storageOptionsList)
            {
                taskObjects.StorageOptions = storageOption;

                // Zip state is reset for each storage option so one destination's archive settings
                // never carry over to the next.
                taskObjects.ZipItemInfo = null;
                taskObjects.ZipArchiveName = null;
                // A fresh result object per storage option means each destination is saved and
                // reported separately.
                var downloadData = new TaskDataDownload
                {
                    OriginalDownloadFileName = downloadFileName,
                    EmailIsEmbedded = emailIsEmbedded
                };

                CopyToDestDir(taskObjects, downloadData);
            }
        }

        return true;
    }

    private void CopyToDestDir(TaskObjects taskObjects, TaskDataDownload downloadData)
    {
        // The context carries the inputs to the save thread and brings any exception back from it.
        var complitionWorkChecker = new SaveContext { Task = taskObjects, DownloadData = downloadData };
        try
        {
            if (Options.Instance.Processing.UseExtraThread)
            {
                // The save runs on its own single-threaded apartment thread, and Join blocks here
                // until it ends, so the saves stay one at a time.
                complitionWorkChecker.SaveException = null;
                var downloadThread = new Thread(complitionWorkChecker.SaveFile);
                downloadThread.SetApartmentState(ApartmentState.STA);
                downloadThread.Start();
                // Waits until the save thread has finished, so the result is reported only after
                // the thread has stopped writing.
                downloadThread.Join();
                // SaveFile has already logged the exception; here it is only turned into an Error
                // status on the result.
                if (complitionWorkChecker.SaveException != null)
                {
                    complitionWorkChecker.DownloadData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                    complitionWorkChecker.DownloadData.ErrorMessage = complitionWorkChecker.SaveException.Message;
                }
            }
            else
            {
                try
                {
                    FileWriterForDownloads.Save(complitionWorkChecker.Task,
                        complitionWorkChecker.DownloadData);
                }
                catch (Exception saveExc)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(saveExc, string.Empty));
                    complitionWorkChecker.DownloadData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                    complitionWorkChecker.DownloadData.ErrorMessage = saveExc.Message;
                }
            }

            // When the task is only a pseudo save into a zip archive, no result is reported for
            // it.
            if (complitionWorkChecker.Task.PseudoSaveZipArchive)
            {
                return;
            }

            _processData.AfterTaskFinished(complitionWorkChecker.Task, complitionWorkChecker.DownloadData);
        }
        catch (Exception exc)
        {
            // A failure while reporting is only logged, so the caller goes on to the next storage
            // option.
            ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
        }
    }

    #endregion
    #region SaveContext (internal class)
    /// <summary>
    /// A thread start delegate cannot return a value, so SaveFile stores any failure in
    /// SaveException for the waiting caller to read after Join.
    /// </summary>
    private sealed class SaveContext
    {
        public TaskObjects Task;
        public TaskDataDownload DownloadData;
        public Exception SaveException;
        internal void SaveFile()
        {
            try
            {
                FileWriterForDownloads.Save(Task, DownloadData);
            }
            catch (Exception exception)
            {
                SaveException = exception;
                ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
            }
        }
    }
    #endregion
}
