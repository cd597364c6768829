/*
 * Decides whether an Outlook email or attachment passes the profile's filters and, if it does,
 * writes it to the configured storage path. Save checks the mail filter and, for attachments, the
 * inline or regular attachment filter, then calls SaveToStoragePath. That method builds the target
 * path, fixes the extension, applies the file-exists policy and hands off to SaveFileInTargetDir,
 * which does the actual write with up to three attempts. The outcome travels back through
 * taskData.ProcessStatus, FullPath and ErrorMessage, and a missing destination folder is signalled
 * by ErrorDestDirNotFoundException or NoMatchDestDirNotFoundException. GetZIPFilePath repeats the
 * path-building steps without writing anything.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using OlBodyFormat = Microsoft.Office.Interop.Outlook.OlBodyFormat;

namespace CysaVik
{
    /// <summary>
    /// Has no instance state; every working member is static, so calls share nothing except the
    /// objects passed in.
    /// </summary>
    public class FileWriter
    {
        public FileWriter()
        {
            /*Nothing to do here. Just declared for CodeDoc*/
        }

        /// <summary>
        /// Save the eMail or Attachment
        /// </summary>
        public static bool Save(TaskObjects taskObjects, IGetTaskDataFullname taskData)
        {
            // The mail filter result is the starting verdict, and an attachment must also pass its
            // own filter before anything is written.
            var saveFile = taskObjects.Profile.Filter.IsValidMail(taskObjects.EmailInfo);
            if (saveFile && taskObjects.TaskType == Task.Types.SaveAttachment)
            {
                // IsInlineAttachment picks which of the two attachment filters applies, so inline
                // and regular attachments can have different rules.
                var attachmentFilter = taskObjects.IsInlineAttachment
                    ? taskObjects.Profile.TaskSaveAttachments.AttachmentFilters.FilterInline
                    : taskObjects.Profile.TaskSaveAttachments.AttachmentFilters.FilterRegular;
                // The RDO attachment filter is used whenever the RDO mail object is present, and
                // the Outlook interop pair is used otherwise.
                if (taskObjects.EMailRDO != null)
                {
                    saveFile &= attachmentFilter.GetIsValidAttachmentRDO(taskObjects.AttachmentRDO);
                }
                else
                {
                    saveFile &= attachmentFilter.GetIsValidAttachmentO(taskObjects.EMail, taskObjects.Attachment);
                }
            }
            if (saveFile)
            {
                SaveToStoragePath(taskObjects, taskData);
            }
            else
            {
                // A filtered-out item never reaches SaveToStoragePath, so FullPath and
                // ErrorMessage are left as they were and only the status changes.
                taskData.ProcessStatus = TaskData.TaskProcessStatus.NoMatch;
            }

            OutlookHelper.Collect();
            // Only Success gives true; NoMatch, NotOverwritten and Error all give false, and the
            // caller must read ProcessStatus to tell them apart.
            return taskData.ProcessStatus == TaskData.TaskProcessStatus.Success;
        }

        /// <summary>
        /// If it is called from SaveEmails it gives back the destination path for the EMails to save to.
        /// </summary>
        /// <param name="fullname">The complete path of the file including the filename</param>
        /// <returns>The file name of the EMail with the correct extension</returns>
        private static string appendFiletype(TaskObjects to, string fullname)
        {
            // Attachments that will be converted get the GuiLanguage.PDF extension in place of
            // their own, so the path matches the converted file that SaveFileInTargetDir later
            // moves there.
            if (to.TaskType == Task.Types.SaveAttachment && to.StorageOptions.PDFConversionOptions.GetShouldConvertFile(fullname))
            {
                return Path.ChangeExtension(fullname, GuiLanguage.PDF);
            }

            // Other attachments already carry their extension in the path, so only emails get one
            // appended below.
            if (to.TaskType != Task.Types.SaveEmail)
            {
                return fullname;
            }

            var fileType = to.Profile.TaskSaveEmails.FileType;
            var extension = TaskSaveEmails.GetFileTypeAsFileExtension(fileType);
            OlBodyFormat messageFormat;
            // The body format comes from the RDO mail when present, cast to the Outlook enum, and
            // from the interop mail otherwise.
            if (to.EMailRDO != null)
            {
                messageFormat = (OlBodyFormat)to.EMailRDO.BodyFormat;
            }
            else
            {
                messageFormat = to.EMail.BodyFormat;
            }
            // olOriginal is resolved from the body format: plain and unspecified give TXT, rich
            // text gives RTF, and HTML gives HTML. Any other format leaves fileType as olOriginal,
            // so the extension stays the one computed above.
            if (fileType == TaskSaveEmails.FileTypes.olOriginal)
            {
                switch (messageFormat)
                {
                    case OlBodyFormat.olFormatPlain:
                        fileType = TaskSaveEmails.FileTypes.olTXT;
                        break;
                    case OlBodyFormat.olFormatRichText:
                        fileType = TaskSaveEmails.FileTypes.olRTF;
                        break;
                    case OlBodyFormat.olFormatHTML:
                        fileType = TaskSaveEmails.FileTypes.olHTML;
                        break;
                    case OlBodyFormat.olFormatUnspecified:
                        fileType = TaskSaveEmails.FileTypes.olTXT;
                        break;
                }

                extension = TaskSaveEmails.GetFileTypeAsFileExtension(fileType);
            }

            // The extension is appended, not swapped in, so a dot already in the name survives;
            // for example "C:\Mail\Re. Offer" plus the TXT extension keeps "Re. Offer" intact.
            return fullname + extension;
        }
        /// <summary>
        /// Computes the path an item would be stored at, following SaveToStoragePath's steps but
        /// without the zip destination, without appendFiletype and without writing the item. It
        /// returns an empty string, with errorMessage set by StorageManager, when no path can be
        /// built. After an exception it returns whatever value had been reached.
        /// </summary>
        public static string GetZIPFilePath(TaskObjects taskObjects, IGetTaskDataFullname taskData, out string errorMessage)
        {
            string returnValue = string.Empty;
            errorMessage = string.Empty;

            try
            {
                var so = taskObjects.StorageOptions;

                returnValue = StorageManager.GetStoragePathCombined(taskObjects, out errorMessage);
                // The empty path is returned as it is, and the caller learns the reason from
                // errorMessage.
                if (string.IsNullOrEmpty(returnValue)) 
                {
                    return returnValue;
                }

                // When the original attachment name ends with GuiLanguage.IconPictureFileType, the
                // attachment is saved to a temp file and read back as text. The path then loses
                // that suffix by length. For example, a 4-character suffix trims the last 4
                // characters.
                if (taskData is TaskDataSaveAttachments data1 && data1.OriginalAttachmentName.EndsWith(GuiLanguage.IconPictureFileType))
                {
                    var tempFileName = AppData.GetTempFileName();
                    if (taskObjects.AttachmentRDO != null)
                    {
                        taskObjects.AttachmentRDO.SaveAsFile(tempFileName);
                    }
                    else
                    {
                        taskObjects.Attachment.SaveAsFile(tempFileName);
                    }

                    var text = File.ReadAllText(tempFileName, Encoding.UTF8);
                    _ = Path.GetExtension(text);
                    // This cuts by length alone, so it relies on the storage path ending with the
                    // same suffix as the attachment name.
                    returnValue = returnValue.Substring(0, returnValue.Length - GuiLanguage.IconPictureFileType.Length);

                    FileHelper.DeleteFile(tempFileName);
                }

                // Only numbering and date/time policies change the path; Overwrite and any
                // unlisted option, Cancel included, return it unchanged.
                if (File.Exists(returnValue))
                {
                    switch (so.ExistsOption)
                    {
                        case StorageOptions.FileExistsOption.Overwrite:
                            break;
                        case StorageOptions.FileExistsOption.AddNumbering:
                            returnValue = StorageManager.GetFilenameWithNumber(returnValue);
                            break;
                        case StorageOptions.FileExistsOption.AddDateProcessed:
                        case StorageOptions.FileExistsOption.AddTimeProcessed:
                            returnValue = StorageManager.GetFilenameWithDateProcessed(returnValue, so.ExistsOption, taskObjects.ProcessedDate);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return returnValue;
        }

        /// <summary>
        /// Saves an attachment or email to a given path
        /// </summary>
        private static void SaveToStoragePath(TaskObjects taskObjects, IGetTaskDataFullname taskData)
        {
            // Error is the default, so an early return or a caught general exception leaves Error
            // unless a later branch sets another status.
            taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;

            try
            {
                var so = taskObjects.StorageOptions;
                var errorMessage = string.Empty;
                var hadDestDirNotFoundError = false;

                taskData.FullPath = StorageManager.GetStoragePathCombined(taskObjects, out errorMessage);
                // For an item taken from a zip archive, ZipManager builds the final path inside
                // the directory of the normal storage path.
                if (taskObjects.ZipItemInfo != null && !string.IsNullOrEmpty(taskData.FullPath))
                {
                    taskData.FullPath = ZipManager.GetDestinationPath(taskObjects.Profile.TaskSaveAttachments.ZipOptions, taskObjects.ZipArchiveName, taskObjects.ZipItemInfo.Name, Path.GetDirectoryName(taskData.FullPath));
                }

                // No usable path means the status stays Error, with StorageManager's message
                // preferred over the generic one.
                if (string.IsNullOrEmpty(taskData.FullPath))
                {
                    taskData.ErrorMessage = !string.IsNullOrEmpty(errorMessage) ? errorMessage : GuiLanguage.FilenameNotPossible;
                    return;
                }

                // The same suffix stripping as in GetZIPFilePath is applied here, and the temp
                // file is deleted afterwards. It runs before the extension and exists checks so
                // they see the trimmed path.
                if (taskData is TaskDataSaveAttachments data1 && data1.OriginalAttachmentName.EndsWith(GuiLanguage.IconPictureFileType))
                {
                    var tempFileName = AppData.GetTempFileName();
                    if (taskObjects.AttachmentRDO != null)
                    {
                        taskObjects.AttachmentRDO.SaveAsFile(tempFileName);
                    }
                    else
                    {
                        taskObjects.Attachment.SaveAsFile(tempFileName);
                    }

                    var text = File.ReadAllText(tempFileName, Encoding.UTF8);
                    _ = Path.GetExtension(text);
                    taskData.FullPath = taskData.FullPath.Substring(0, taskData.FullPath.Length - GuiLanguage.IconPictureFileType.Length);

                    FileHelper.DeleteFile(tempFileName);
                }

                //Add correct Filetype to eMail
                taskData.FullPath = appendFiletype(taskObjects, taskData.FullPath);

                //Bereits vorhandene Datei verarbeiten
                if (File.Exists(taskData.FullPath))
                {
                    // The profile's exists policy decides whether the existing file is replaced,
                    // the new one renamed, or the save skipped.
                    switch (so.ExistsOption)
                    {
                        case StorageOptions.FileExistsOption.Overwrite:
                            // An attachment whose name ends with IconPictureFileType is never
                            // deleted under Overwrite; it is reported as NotOverwritten and
                            // nothing is written.
                            var overwritePseudoAttachment = taskData is TaskDataSaveAttachments data &&
                                         data.OriginalAttachmentName.EndsWith(GuiLanguage.IconPictureFileType);
                            // A failed delete is logged and shown if messages are on, and the
                            // existence check below then turns it into Error without writing.
                            try
                            {
                                if (!overwritePseudoAttachment)
                                {
                                    FileHelper.DeleteFile(taskData.FullPath);
                                }
                            }
                            catch (FileNotFoundException)
                            {
                                // file doesn't exist, nothing to delete
                            }
                            catch (Exception ex)
                            {
                                taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                                if (Options.Instance.Processing.ShowMessages)
                                {
                                    MessageBox.Show(string.Format(GuiLanguage.FileOverwriteError + ": " + GuiLanguage.ErrorMessageArg, taskData.FullPath) + (ex.InnerException ?? ex).Message);
                                }

                            }
                            if (overwritePseudoAttachment)
                            {
                                taskData.ProcessStatus = TaskData.TaskProcessStatus.NotOverwritten;
                            }
                            else
                            {
                                // The file is checked again after the delete attempt, so a file
                                // that could not be removed leads to Error instead of a write over
                                // it.
                                if (File.Exists(taskData.FullPath))
                                {
                                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                                }
                                else
                                {
                                    if (SaveFileInTargetDir(taskObjects, taskData))
                                    {
                                        taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                                    }
                                }
                            }

                            break;
                        case StorageOptions.FileExistsOption.AddNumbering:
                            // StorageManager supplies a numbered variant of the path, and the
                            // write goes to that path instead of the existing file.
                            taskData.FullPath = StorageManager.GetFilenameWithNumber(taskData.FullPath);
                            if (SaveFileInTargetDir(taskObjects, taskData))
                            {
                                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                            }

                            break;
                        case StorageOptions.FileExistsOption.AddDateProcessed:
                            // Date and time suffixes use the same helper; ExistsOption tells it
                            // which form to add, based on ProcessedDate.
                            taskData.FullPath = StorageManager.GetFilenameWithDateProcessed(taskData.FullPath, so.ExistsOption, taskObjects.ProcessedDate);
                            if (SaveFileInTargetDir(taskObjects, taskData))
                            {
                                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                            }

                            break;
                        case StorageOptions.FileExistsOption.AddTimeProcessed:
                            taskData.FullPath = StorageManager.GetFilenameWithDateProcessed(taskData.FullPath, so.ExistsOption, taskObjects.ProcessedDate);
                            if (SaveFileInTargetDir(taskObjects, taskData))
                            {
                                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                            }

                            break;
                        // Cancel keeps the existing file and skips the write.
                        case StorageOptions.FileExistsOption.Cancel:
                            taskData.ProcessStatus = TaskData.TaskProcessStatus.NotOverwritten;
                            break;
                    }
                }
                else
                {
                    // With no file in the way, the write goes straight ahead; a failed write
                    // leaves the status at Error.
                    if (SaveFileInTargetDir(taskObjects, taskData))
                    {
                        taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                    }
                }

                //if the destination folder did not exist
                if (hadDestDirNotFoundError)
                {
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                }
            }
            catch (NoMatchDestDirNotFoundException)
            {
                // A missing destination folder configured as NoMatch ends the task as NoMatch,
                // with no error message and no log entry.
                taskData.ProcessStatus = TaskData.TaskProcessStatus.NoMatch;
            }
            catch (ErrorDestDirNotFoundException ex)
            {
                // A missing destination folder configured as Error is not sent to ErrorLog.
                // Instead it sets HasDestDirNotFoundError on whichever concrete task-data type is
                // present, so callers can tell it apart from other failures.
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                if (taskData is TaskDataSaveEmails data1)
                {
                    data1.HasDestDirNotFoundError = true;
                }
                else if (taskData is TaskDataSaveAttachments data2)
                {
                    data2.HasDestDirNotFoundError = true;
                }
            }
            catch (Exception ex)
            {
                // Any other failure is logged and stored as the message, and the status remains
                // the Error set at the start.
                taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }
    
        /// <summary>
        /// Writes the email or attachment to taskData.FullPath, handling a missing destination
        /// folder first, and makes up to three attempts. It returns true only when a file exists at
        /// the final path. It may throw the two destination-folder exceptions, which
        /// SaveToStoragePath catches.
        /// </summary>
        private static bool SaveFileInTargetDir(TaskObjects taskObjects, IGetTaskDataFullname taskData)
        {
            // In pseudo-save mode a zip archive path counts as saved without writing anything; the
            // check is made against the lowercased path.
            if (taskObjects.PseudoSaveZipArchive && taskData.FullPath.ToLower().EndsWith(GuiLanguage.ZipFileType))
            {
                return true;
            }

            bool fileIsSaved = false;
            // This base message names the target path; messages from later failed attempts are
            // appended to it, each only once.
            var errorMessage = taskObjects.TaskType == Task.Types.SaveEmail ?
                string.Format(GuiLanguage.MessageIsNotSDWritten + ": " + GuiLanguage.ErrorMessageArg, taskData.FullPath) :
                string.Format(GuiLanguage.FileIsNotSDWritten + ": " + GuiLanguage.ErrorMessageArg, taskData.FullPath);

            var hadDestDirNotFoundError = false;

            // pathname keeps the original directory for error texts, while destDir may be swapped
            // for a fallback folder below.
            var pathname = Path.GetDirectoryName(taskData.FullPath);
            var destDir = Path.GetDirectoryName(taskData.FullPath);
            var filenamePrefix = string.Empty;

            var so = taskObjects.StorageOptions;
            if (so.DestinationFolderMustExist && !Directory.Exists(destDir))
            {
                // An email whose status for a missing folder is Error can instead go to a
                // configured fallback folder, which is created if needed. The fallback is recorded
                // so the result can still be reported as an error after a successful write.
                if (taskObjects.TaskType == Task.Types.SaveEmail && so.ProcessStatusIfDestinationFolderNotExists == TaskData.TaskProcessStatus.Error)
                {
                    var errFolderDidNotExist = taskObjects.Profile.TaskSaveEmails.ErrorOptionsFolderDidNotExist;
                    if (errFolderDidNotExist != null && errFolderDidNotExist.SaveEmail)
                    {
                        hadDestDirNotFoundError = true;
                        // A null prefix becomes empty, and leading whitespace is trimmed so the
                        // file name does not start with spaces.
                        filenamePrefix = (errFolderDidNotExist.EmailDestinationPrefixFileSystem ?? string.Empty).TrimStart();
                        destDir = errFolderDidNotExist.EmailDestinationFolderFileSystem;

                        try
                        {
                            Directory.CreateDirectory(destDir);
                        }
                        catch (Exception ex)
                        {
                            taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                            ErrorLog.Instance.Add(new ErrorLogItem(ex));
                            return false;
                        }
                    }
                    else
                    {
                        // With no fallback configured, the configured status decides which
                        // exception is thrown.
                        switch (so.ProcessStatusIfDestinationFolderNotExists)
                        {
                            case TaskData.TaskProcessStatus.Error:
                                throw new ErrorDestDirNotFoundException(GuiLanguage.DestDirNotFound + ": " + @"""" + pathname);
                            case TaskData.TaskProcessStatus.NoMatch:
                                throw new NoMatchDestDirNotFoundException(GuiLanguage.DestDirNotFound + ": " + @"""" + pathname);
                        }
                    }
                }
                else
                {
                    // For attachments, or emails with another status, Error and NoMatch throw. Any
                    // other status falls through without creating the folder.
                    switch (so.ProcessStatusIfDestinationFolderNotExists)
                    {
                        case TaskData.TaskProcessStatus.Error:
                            throw new ErrorDestDirNotFoundException(GuiLanguage.DestDirNotFound + ": " + @"""" + pathname);
                        case TaskData.TaskProcessStatus.NoMatch:
                            throw new NoMatchDestDirNotFoundException(GuiLanguage.DestDirNotFound + ": " + @"""" + pathname);
                    }
                }
            }
            else
            {
                // When the folder need not exist beforehand it is created; CreateDirectory does
                // nothing if it already exists. A failure returns false with the exception
                // message.
                try
                {
                    Directory.CreateDirectory(destDir);
                }
                catch (Exception ex)
                {
                    taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    return false;
                }
            }

            // The prefix goes in front of the file name only. For example, destDir "D:\Fallback",
            // prefix "x_" and FullPath "C:\Mail\a.msg" give "D:\Fallback\x_a.msg".
            var filename = filenamePrefix + Path.GetFileName(taskData.FullPath);
            var newFullPath = Path.Combine(destDir, filename);

            var isInProcess = true;
            // The loop makes at most three attempts and stops early once the file exists or
            // isInProcess is cleared.
            for (var j = 1; j <= 3; j++)
            {
                if (!isInProcess)
                {
                    break;
                }

                // FullPath is updated before each attempt, so the caller sees the final path,
                // including a fallback folder or prefix.
                taskData.FullPath = newFullPath;

                try
                {
                    if (taskObjects.TaskType == Task.Types.SaveEmail)
                    {
                        // FileWriterForEmail performs the email write and reports trouble through
                        // taskData.ErrorMessage, which is appended here if not already present.
                        FileWriterForEmail.SaveEmail(taskObjects, taskData);

                        if (!string.IsNullOrEmpty(taskData.ErrorMessage))
                        {
                            if (!errorMessage.Contains(taskData.ErrorMessage))
                            {
                                errorMessage += Environment.NewLine + taskData.ErrorMessage;
                            }
                        }
                    }
                    else if (taskObjects.TaskType == Task.Types.SaveAttachment)
                    {
                        // A zip entry is written from its in-memory content, then stamped with the
                        // mail's received date. Its folder is stamped too when files are extracted
                        // to a subfolder.
                        if (taskObjects.ZipItemInfo != null)
                        {
                            using (var ms = new MemoryStream(taskObjects.ZipItemInfo.Content))
                            {
                                using (var fs = new FileStream(taskData.FullPath, FileMode.Create, FileAccess.Write))
                                {
                                    ms.WriteTo(fs);
                                    // Flush(true) also flushes the operating system buffers, so
                                    // the bytes are on disk before the file date is set.
                                    fs.Flush(true);
                                }
                            }

                            FileHelper.SetFileDate(taskData.FullPath, taskObjects.EmailInfo.ReceivedDate);
                            if (taskObjects.Profile.TaskSaveAttachments.ZipOptions.ExtractFilesToSubFolder)
                            {
                                FileHelper.SetFolderDate(Path.GetDirectoryName(taskData.FullPath), taskObjects.EmailInfo.ReceivedDate);
                            }
                        }
                        else
                        {
                            // A normal attachment is first saved to a temp file and then moved
                            // into place, so the target only appears once the content is complete.
                            var tempfile = AppData.GetTempFileName();
                            string originalFileName;
                            
                            if (taskObjects.AttachmentRDO != null)
                            {
                                taskObjects.AttachmentRDO.SaveAsFile(tempfile);
                                originalFileName = taskObjects.AttachmentRDO.FileName;
                            }
                            else
                            {
                                taskObjects.Attachment.SaveAsFile(tempfile);
                                originalFileName = taskObjects.Attachment.FileName;
                            }

                            // For an IconPictureFileType attachment, the saved content is read as
                            // a file path and that file is copied over the temp file. Its name
                            // then drives the conversion check.
                            if (taskData is TaskDataSaveAttachments data && data.OriginalAttachmentName.EndsWith(GuiLanguage.IconPictureFileType))
                            {
                                var text = File.ReadAllText(tempfile, Encoding.UTF8);
                                var text2 = Path.GetExtension(text);

                                if (File.Exists(text))
                                {
                                    // Copy the web picture into the tempfile destination
                                    File.Copy(text, tempfile, true);
                                    originalFileName = text;
                                }
                                else
                                {
                                    // The message is reset to the base text here, so messages
                                    // appended in earlier attempts are dropped. Clearing
                                    // isInProcess stops any further attempts after the exception
                                    // below is caught.
                                    errorMessage = string.Format(GuiLanguage.FileIsNotSDWritten + ": " + GuiLanguage.ErrorMessageArg, taskData.FullPath);
                                    isInProcess = false;
                                    FileHelper.DeleteFile(tempfile);
                                    throw new Exception(Environment.NewLine + GuiLanguage.WebPictureNotFound + ": " + @"""" + text);
                                }
                            }

                            // Conversion is decided by the original file name, not by the target
                            // path, whose extension appendFiletype has already changed to PDF.
                            var attachmentRequiresConversion = taskData is TaskDataSaveAttachments && taskObjects.StorageOptions.PDFConversionOptions.GetShouldConvertFile(originalFileName);
                            if (attachmentRequiresConversion)
                            {
                               //.ZugFeRD needs to be .xml otherwise doesn't recognise which invoice converter to use
                                File.Move(tempfile, tempfile + System.IO.Path.GetExtension(originalFileName));
                                tempfile = tempfile + System.IO.Path.GetExtension(originalFileName);

                                // The renamed temp file is deleted whether or not conversion
                                // worked. On success the converted file is moved to the target; on
                                // failure the thrown exception is caught below and the next
                                // attempt starts.
                                var isConverted = PDFConversionManager.TryConvertFileToPDF(taskObjects.StorageOptions.PDFConversionOptions, tempfile, out string convertedPath, out string errorMessageConversion);
                                FileHelper.DeleteFile(tempfile);
                                if (isConverted)
                                {
                                    FileHelper.MoveTempFile(convertedPath, taskData.FullPath, taskObjects.EmailInfo.ReceivedDate);
                                }
                                else
                                {
                                    throw new Exception(GuiLanguage.FileConversionFailed + ": " + @"""" + errorMessageConversion);
                                }
                            }

                            // Without conversion the temp file is moved as it is, stamped with the
                            // received date.
                            if (!attachmentRequiresConversion)
                            {
                                FileHelper.MoveTempFile(tempfile, taskData.FullPath, taskObjects.EmailInfo.ReceivedDate);
                            }
                        }
                    }

                    // Success is judged only by a file existing at the path afterwards, not by the
                    // absence of exceptions.
                    fileIsSaved = File.Exists(taskData.FullPath);
                    if (fileIsSaved)
                    {
                        break;
                    }
                }
                catch (COMException ex)
                {
                    // COM failures are logged and their message is added once, then the thread
                    // waits 5 seconds before the next attempt. The wait also happens after the
                    // third attempt, so three COM failures block for 15 seconds.
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    if (!errorMessage.Contains((ex.InnerException ?? ex).Message))
                    {
                        errorMessage += Environment.NewLine + (ex.InnerException ?? ex).Message;
                    }

                    Thread.Sleep(5000);
                }
                catch (Exception ex)
                {
                    // Other failures are logged and recorded the same way, but the next attempt
                    // starts at once.
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    if (!errorMessage.Contains((ex.InnerException ?? ex).Message))
                    {
                        errorMessage += Environment.NewLine + (ex.InnerException ?? ex).Message;
                    }
                }
            }

            // After all attempts fail, the collected messages become the task's error text and are
            // shown in a message box if messages are enabled.
            if (!fileIsSaved)
            {
                taskData.ErrorMessage = errorMessage;
                if (Options.Instance.Processing.ShowMessages)
                {
                    MessageBox.Show(errorMessage);
                }
            }
            else if (hadDestDirNotFoundError)
            {
                // A fallback write is only reached with the Error status, so a successful save
                // into the fallback folder still throws ErrorDestDirNotFoundException.
                // SaveToStoragePath then marks the task as Error with the destination-folder flag
                // set.
                switch (so.ProcessStatusIfDestinationFolderNotExists)
                {
                    case TaskData.TaskProcessStatus.Error:
                        throw new ErrorDestDirNotFoundException(GuiLanguage.DestDirNotFound + ": " + @"""" + pathname);
                    case TaskData.TaskProcessStatus.NoMatch:
                        throw new NoMatchDestDirNotFoundException(GuiLanguage.DestDirNotFound + ": " + @"""" + pathname);
                }
            }

            return fileIsSaved;
        }
    }
}
