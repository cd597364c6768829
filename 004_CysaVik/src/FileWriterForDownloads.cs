/*
 * Moves a downloaded temp file to its final storage path and records the outcome on the task data.
 * Save runs SaveDownload, which resolves the destination, applies the download filter, swaps in a
 * .pdf extension when conversion applies and handles an existing file according to the configured
 * option. Each branch that writes goes through SaveFile, which checks or creates the target folder
 * and tries the move, with optional PDF conversion, up to three times. ProcessStatus and
 * ErrorMessage on the task data carry the result back, and Save deletes the temp download unless
 * the status ended as Success.
 */
using FlexCel.Core;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CysaVik
{
    public class FileWriterForDownloads
    {
        public FileWriterForDownloads() { }

        /// <summary>
        /// Returns true only when the status is Success. For every other status, including NoMatch
        /// and NotOverwritten, the temp download at PathToTempDownload is deleted.
        /// </summary>
        public static bool Save(TaskObjects taskObjects, IGetTaskDataFullname taskData)
        {
            SaveDownload(taskObjects, taskData);

            if (taskData.ProcessStatus != TaskData.TaskProcessStatus.Success)
                FileHelper.DeleteFile(taskObjects.PathToTempDownload);

            return (taskData.ProcessStatus == TaskData.TaskProcessStatus.Success);
        }

        /// <summary>
        /// Swaps the extension for .pdf when the PDF conversion options select this file name, so
        /// conflict checks and the saved file use the converted name.
        /// </summary>
        private static string OverrideExtensionIfHtmlConversionEnabled(TaskObjects taskObjects, string fileName)
        {
            if (taskObjects.StorageOptions.PDFConversionOptions.GetShouldConvertFile(fileName))
                return Path.ChangeExtension(fileName, ".pdf");

            return fileName;
        }


        /// <summary>
        /// Sets ProcessStatus and, on failure, ErrorMessage on the task data instead of throwing.
        /// The destination-folder exceptions from SaveFile are turned into NoMatch or Error here,
        /// and any other exception is logged.
        /// </summary>
        private static void SaveDownload(TaskObjects taskObjects, IGetTaskDataFullname taskData)
        {
            // Starts as Error so that every early return or failed save is reported as an error
            // unless a branch below changes the status.
            taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;

            var taskData_ = taskData as TaskDataDownload;
            try
            {
                var storageOptions = taskObjects.StorageOptions;

                var pathMessage = string.Empty;

                // Builds the destination from the original download file name. An empty result
                // means no path could be made, and pathMessage may hold the reason.
                taskData.FullPath = StorageManager.GetStoragePathCombined(taskObjects, taskData_.OriginalDownloadFileName, out pathMessage);

                if (string.IsNullOrEmpty(taskData.FullPath))
                {
                    // Uses the storage manager's message when one was given, otherwise a generic
                    // translated error.
                    taskData.ErrorMessage = (!string.IsNullOrEmpty(pathMessage) ? pathMessage : TranslationSharedFileWriterForDownloads.TranslateErrCouldNotCreatePathToSaveAttachment);
                    return;
                }

                var filter = taskObjects.Profile.TaskDownload.Filter;
                // The filter sees the resolved file name, not the original download name, so any
                // renaming done by the storage path affects matching.
                var downloadInfo = DownloadInfo.GetFromFileName(Path.GetFileName(taskData.FullPath));

                // A file rejected by the filter is reported as NoMatch, not Error, and nothing is
                // written.
                if (!filter.GetIsValidDownloadInfo(downloadInfo))
                {
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.NoMatch;
                    return;
                }


                taskData.FullPath = OverrideExtensionIfHtmlConversionEnabled(taskObjects, taskData.FullPath);

                // The existence check runs after the extension override, so a converted file is
                // compared with an existing .pdf of the same name.
                if (File.Exists(taskData.FullPath))
                {
                    switch (storageOptions.ExistsOption)
                    {
                        case StorageOptions.FileExistsOption.Overwrite:
                            // A failed delete only records and optionally shows the error. The
                            // status is decided by the existence recheck that follows.
                            try
                            {
                                FileHelper.DeleteFile(taskData.FullPath);
                            }
                            catch (FileNotFoundException)
                            {
                                // workaround as a result of loosing the file between File.Exists(shortPath) and this point
                            }
                            catch (Exception exWhenDelete)
                            {
                                taskData.ErrorMessage = (exWhenDelete.InnerException ?? exWhenDelete).Message;
                                ErrorLog.Instance.Add(new ErrorLogItem(exWhenDelete));
                                if (Options.Instance.Processing.ShowMessages)
                                    MessageBox.Show(string.Format(TranslationSharedFileWriterForDownloads.TranslateErrCouldNotDeleteExistingFile + "\r\n\r\n", taskData.FullPath) + (exWhenDelete.InnerException ?? exWhenDelete).Message);
                            }

                            // need to recheck here because sometimes (rare) the file is not deleted (network issue?)
                            if (File.Exists(taskData.FullPath))
                            {
                                // The file is still present, so it is not overwritten and the
                                // status stays Error.
                                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                            }
                            else if (SaveFile(taskObjects, taskData))
                            {
                                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                            }
                            break;
                        // Writes next to the existing file under a numbered name produced by the
                        // storage manager.
                        case StorageOptions.FileExistsOption.AddNumbering:
                            taskData.FullPath = StorageManager.GetFilenameWithNumber(taskData.FullPath);

                            if (SaveFile(taskObjects, taskData))
                            {
                                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                            }
                            break;
                        // The exists option is passed along so the storage manager can build a
                        // date-based name. The AddTimeProcessed branch below makes the same call
                        // with its own option value.
                        case StorageOptions.FileExistsOption.AddDateProcessed:
                            taskData.FullPath = StorageManager.GetFilenameWithDateProcessed(taskData.FullPath, storageOptions.ExistsOption, taskObjects.ProcessedDate);

                            if (SaveFile(taskObjects, taskData))
                            {
                                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                            }
                            break;
                        case StorageOptions.FileExistsOption.AddTimeProcessed:
                            taskData.FullPath = StorageManager.GetFilenameWithDateProcessed(taskData.FullPath, storageOptions.ExistsOption, taskObjects.ProcessedDate);

                            if (SaveFile(taskObjects, taskData))
                            {
                                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                            }
                            break;
                        // Leaves the existing file untouched and reports NotOverwritten; Save then
                        // deletes the temp download.
                        case StorageOptions.FileExistsOption.Cancel:
                            taskData.ProcessStatus = TaskData.TaskProcessStatus.NotOverwritten;
                            break;
                    }
                }
                else
                {
                    // Save the file
                    if (SaveFile(taskObjects, taskData))
                    {
                        taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                    }
                }
            }
            catch (NoMatchDestDirNotFoundException)
            {
                // Raised by SaveFile when the destination folder is missing and the options map
                // that case to NoMatch.
                taskData.ProcessStatus = TaskData.TaskProcessStatus.NoMatch;
            }
            catch (ErrorDestDirNotFoundException exDirNotFound)
            {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = (exDirNotFound.InnerException ?? exDirNotFound).Message;
                // Marks the task so callers can tell a missing destination folder apart from other
                // errors.
                taskData_.HasDestDirNotFoundError = true;
            }
            catch (Exception ex)
            {
                taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        /// <summary>
        /// Returns true when the target file exists after a move, and may change taskData.FullPath
        /// to the final destination. Throws ErrorDestDirNotFoundException or
        /// NoMatchDestDirNotFoundException when the folder must already exist but does not.
        /// </summary>
        private static bool SaveFile(TaskObjects taskObjects, IGetTaskDataFullname taskData)
        {
            var isSaved = false;

            // Starts with the translated "could not save" text for the path. Distinct exception
            // messages from failed attempts are appended to it.
            var errText = string.Format(TranslationSharedFileWriterForDownloads.TranslateErrCouldNotSaveFile2 + "\r\n\r\n", taskData.FullPath);
            var taskData_ = taskData as TaskDataDownload;


            string destDirectory = Path.GetDirectoryName(taskData.FullPath);
            string fullPathDirectoryName = Path.GetDirectoryName(taskData.FullPath);
            string newDirectoryName = string.Empty;

            // create directory if it does not exist
            StorageOptions storageOptions = taskObjects.StorageOptions;
            // When the folder must exist and is missing, only the Error and NoMatch statuses
            // throw. Any other configured status leaves the switch and goes on to the save
            // attempts without creating the folder.
            if (storageOptions.DestinationFolderMustExist == true && !Directory.Exists(fullPathDirectoryName))
            {
                switch (storageOptions.ProcessStatusIfDestinationFolderNotExists)
                {
                    case TaskData.TaskProcessStatus.Error:
                        throw new ErrorDestDirNotFoundException(TranslationSharedFileWriterForDownloads.TranslateDirectoryNotFoundLabel + "\r\n" + destDirectory);
                    case TaskData.TaskProcessStatus.NoMatch:
                        throw new NoMatchDestDirNotFoundException(TranslationSharedFileWriterForDownloads.TranslateDirectoryNotFoundLabel + "\r\n" + destDirectory);
                }
            }
            else
            {
                // Otherwise the folder is created, including missing parent folders. A failure
                // here ends the save with the exception message and no retries.
                try { Directory.CreateDirectory(fullPathDirectoryName); }
                catch (Exception exXX)
                {
                    taskData.ErrorMessage = (exXX.InnerException ?? exXX).Message;
                    ErrorLog.Instance.Add(new ErrorLogItem(exXX));
                    return false;
                }
            }


            var fileName = newDirectoryName + Path.GetFileName(taskData.FullPath);
            var destFullPath = Path.Combine(fullPathDirectoryName, fileName);

            var tryCounter = 1;
            var isRetry = true;

            // Up to three attempts, for tryCounter 1, 2 and 3. A confirmed save breaks out early,
            // and each failure moves on to the next attempt.
            while (tryCounter <= 3 && isRetry)
            {
                taskData.FullPath = destFullPath;

                try
                {
                    var pathToTempDownload = taskObjects.PathToTempDownload;
                    var fileNameOriginal = taskData_.OriginalDownloadFileName;
                    // Whether to convert is decided from the original download name, because the
                    // temp file's own name carries no usable extension.
                    var pdf_shouldCreatePDFFromFile = taskObjects.StorageOptions.PDFConversionOptions.GetShouldConvertFile(fileNameOriginal);

                    if (pdf_shouldCreatePDFFromFile)
                    {
                        // Renames the temp file to carry the original extension, for example
                        // .html, and keeps pathToTempDownload pointing at the renamed file for the
                        // converter.
                        File.Move(pathToTempDownload, pathToTempDownload + Path.GetExtension(fileNameOriginal));
                        pathToTempDownload += Path.GetExtension(fileNameOriginal);
                        
                        var isConverted = PDFConversionManager.TryConvertFileToPDF(taskObjects.StorageOptions.PDFConversionOptions, pathToTempDownload, out var outputpath, out var result);
                        // The source file is removed whether or not the conversion succeeded.
                        FileHelper.DeleteFile(pathToTempDownload); //delete docx / html file 
                        if (isConverted) {
                            FileHelper.MoveTempFile(outputpath, taskData.FullPath, taskObjects.EmailInfo.ReceivedDate);
                        }
                        else
                        {
                            // A failed conversion is turned into an exception so the catch below
                            // logs it, adds the converter result to errText and moves on to the
                            // next attempt.
                            throw new Exception(TranslationSharedFileWriterForDownloads.TranslateErrCouldNotSaveFile2 + Environment.NewLine + result);
                        }                        
                    }
                    if (!pdf_shouldCreatePDFFromFile)
                        FileHelper.MoveTempFile(pathToTempDownload, taskData.FullPath, taskObjects.EmailInfo.ReceivedDate);

                    // Success is judged by the target file existing after the move, not by the
                    // absence of an exception.
                    isSaved = File.Exists(taskData.FullPath);
                    if (isSaved)
                        break;
                }
                catch (COMException ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    // Adds each distinct message only once, so repeated failures across attempts
                    // do not fill errText with duplicates.
                    if (!errText.Contains((ex.InnerException ?? ex).Message))
                        errText += "\r\n" + (ex.InnerException ?? ex).Message;
                    // COM failures wait five seconds before the next attempt. Other exceptions go
                    // on to the next attempt straight away.
                    System.Threading.Thread.Sleep(5000); // delay 5 seconds 
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    if (!errText.Contains((ex.InnerException ?? ex).Message))
                        errText += "\r\n" + (ex.InnerException ?? ex).Message;
                }

                tryCounter++;
            }

            if (!isSaved)
            {
                // ErrorMessage is set only after all attempts have failed, and holds the base text
                // plus each distinct failure message.
                taskData.ErrorMessage = errText;
                if (Options.Instance.Processing.ShowMessages)
                    MessageBox.Show(errText);
            }

            return isSaved;
        }
    }
}
