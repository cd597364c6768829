/*
 * Copies one file into each of a set of destination folders, building that folder list first by
 * replacing placeholders and mapped tag values in a copy of the configured destinations.
 * CreateFileCopies walks the resolved folders, applies the missing-folder policy and then the
 * file-exists policy, copies with the receipt date, and records status and error text on the task
 * data. Destinations skipped as blank, missing or not creatable are stripped from the task's list
 * at the end. GetFileCopyDestinationsPreview resolves the same list for display after checking the
 * exception rules, and throws on missing folders or over-long paths instead of copying.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
#pragma warning disable CS1591, CS0168, CS1401, CS3003, CS0675, CS0618

namespace CysaVik
{
    public class FileCopyManager
    {
        public FileCopyManager() { }

        /// <summary>
        /// Status is written per destination, so after the loop it holds the outcome of the last
        /// destination handled unless an exception set Error; processedDate only feeds the date or
        /// time suffix on name clashes, while receiptDate is stamped on every copy.
        /// </summary>
        public static void CreateFileCopies(FileCopyOptions copyOptions, TaskDataCopyFile taskData, MailWrapper wrapper, DateTime processedDate, DateTime receiptDate)
        {
            // Collects destinations skipped inside the loop so they can be removed from
            // taskData.DestinationDirectories once copying ends.
            List<string> lstErrorDir = new List<string>();
            try
            {
                // Placeholders are replaced in a copy, so copyOptions.Destinations keeps them for
                // the next mail.
                taskData.DestinationDirectories = GetFileCopyDestinations(copyOptions.Destinations, wrapper);
                // Reset before the loop, so an empty destination list ends with None instead of an
                // earlier status.
                taskData.ProcessStatus = TaskData.TaskProcessStatus.None;

                string sSourcePath = taskData.FullPath;
                // Only the file name is kept, so each copy lands directly in its folder under the
                // same name, e.g. C:\in\a.msg copied to D:\out becomes D:\out\a.msg.
                string sFilename = Path.GetFileName(sSourcePath);

                foreach (string sDestinationDir in taskData.DestinationDirectories)
                {
                    // An entry that resolved to blank cannot name a folder, so it is skipped and
                    // later removed from the list.
                    if (string.IsNullOrWhiteSpace(sDestinationDir))
                    {
                        //no target for this destination
                        lstErrorDir.Add(sDestinationDir);
                        continue;
                    }

                    if (!Directory.Exists(sDestinationDir))
                    {
                        // TryCreate skips this destination if creation fails, ReportAsError aborts
                        // the whole run through the outer catch, Ignore skips it, and AutoCreate
                        // aborts only when creation fails.
                        switch (copyOptions.MissingFolderHandling)
                        {
                            case FileCopyOptions.MissingFolderHandlings.TryCreate:
                                try
                                {
                                    Directory.CreateDirectory(sDestinationDir);
                                }
                                catch (Exception ex)
                                {
                                    if (copyOptions.MissingFolderHandling == FileCopyOptions.MissingFolderHandlings.TryCreate)
                                    {
                                        //in case of TryCreate: ignore this destination and save in another target directory
                                        lstErrorDir.Add(sDestinationDir);
                                        // This continue belongs to the foreach, so nothing is
                                        // copied to this destination and the next one is tried.
                                        continue;
                                    }
                                }
                                break;
                            case FileCopyOptions.MissingFolderHandlings.ReportAsError:
                                // Thrown out of the loop, so later destinations are not processed;
                                // the dedicated catch records it on the task without writing the
                                // error log.
                                throw new ErrorDestDirNotFoundException(StorageOptions.ErrorProcessingFile_SaveAsFile_TargetFolder() + "doesn't exist: " + sDestinationDir);
                            case FileCopyOptions.MissingFolderHandlings.Ignore:
                                lstErrorDir.Add(sDestinationDir);
                                continue;
                            case FileCopyOptions.MissingFolderHandlings.AutoCreate:
                                try
                                {
                                    Directory.CreateDirectory(sDestinationDir);
                                }
                                catch (Exception ex)
                                {
                                    // The inner exception's message is preferred when present,
                                    // since it usually carries the real cause of the failed
                                    // create.
                                    throw new ErrorDestDirNotFoundException(StorageOptions.ErrorProcessingFile_SaveAsFile_CreateTargetFolder() + "doesn't exist: " + sDestinationDir + " Cannot create this folder: " + (ex.InnerException ?? ex).Message);
                                }
                                break;
                        }
                    }
                    else
                    {
                        //create target folder even in case of assign module because custom code could feed it again with data.
                        Directory.CreateDirectory(sDestinationDir);
                    }

                    // Holds the full target file path, not a folder, and the renaming branches
                    // below may replace it.
                    string sTargetDir = Path.Combine(sDestinationDir, sFilename);

                    //does the file already exists?
                    if (File.Exists(sTargetDir))
                    {
                        // Decides what happens when a file of the same name already sits in this
                        // destination.
                        switch (copyOptions.FileExistsOption)
                        {
                            case StorageOptions.FileExistsOption.Overwrite:
                                try
                                {
                                    // A failed delete is logged and optionally shown, but whether
                                    // to copy is decided only by the existence check after it.
                                    FileHelper.DeleteFile(sTargetDir);
                                }
                                catch (Exception ex)
                                {
                                    taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                                    if (Options.Instance.Processing.ShowMessages)
                                    {
                                        MessageBox.Show(string.Format(StorageOptions.ErrorProcessingFile_SaveAsFile_DeleteFile() + "File {0} is in use and can't be deleted: ", sTargetDir) + (ex.InnerException ?? ex).Message);
                                    }
                                }
                                if (File.Exists(sTargetDir))
                                {
                                    //still cannot be deleted
                                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                                    // The existing file stays and no copy is made, but the loop
                                    // still reaches the date step and later destinations.
                                    break;
                                }
                                FileHelper.CopyFile(sSourcePath, sTargetDir, receiptDate);
                                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                                break;
                            case StorageOptions.FileExistsOption.AddNumbering:
                                // The target path is swapped for a numbered variant built by
                                // StorageManager before copying.
                                sTargetDir = StorageManager.GetFilenameWithNumber(sTargetDir);
                                FileHelper.CopyFile(sSourcePath, sTargetDir, receiptDate);
                                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                                break;
                            case StorageOptions.FileExistsOption.AddDateProcessed:
                                // Date and time suffixes share one helper; the passed option tells
                                // it which form to build from processedDate.
                                sTargetDir = StorageManager.GetFilenameWithDateProcessed(sTargetDir, copyOptions.FileExistsOption, processedDate);
                                FileHelper.CopyFile(sSourcePath, sTargetDir, receiptDate);
                                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                                break;
                            case StorageOptions.FileExistsOption.AddTimeProcessed:
                                sTargetDir = StorageManager.GetFilenameWithDateProcessed(sTargetDir, copyOptions.FileExistsOption, processedDate);
                                FileHelper.CopyFile(sSourcePath, sTargetDir, receiptDate);
                                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                                break;
                            // Cancel keeps the existing file and copies nothing, yet the
                            // destination still counts as Success.
                            case StorageOptions.FileExistsOption.Cancel:
                                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                                break;
                        }
                    }
                    else
                    {
                        //doesn't exist yet, just copy it to this file
                        FileHelper.CopyFile(sSourcePath, sTargetDir, receiptDate);
                        taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                    }

                    //change file date again to received date (some web servers overwrites it by copying)
                    FileHelper.SetFolderDate(sTargetDir, receiptDate);
                }
            }
            catch (ErrorDestDirNotFoundException ex)
            {
                // Missing-folder errors are recorded on the task only and are not added to the
                // error log.
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
            }
            catch (Exception ex)
            {
                // Any other failure, such as a copy error, stops the remaining destinations and is
                // logged.
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            // Runs after success or failure alike, so the task's list keeps only destinations that
            // were not skipped.
            taskData.DestinationDirectories.RemoveAll(p => lstErrorDir.Contains(p));

        }

        /// <summary>
        /// Replaces placeholders in a copy of the passed list before mapping tag values.
        /// </summary>
        public static List<string> GetFileCopyDestinations(List<string> destinations, MailWrapper wrapper)
        {
            destinations = new List<string>(destinations);
            for (int i = 0; i < destinations.Count; i++)
            {
                // Each entry is replaced in place within the copy, so positions still match the
                // configured list.
                destinations[i] = PlaceholderReplacer.GetEmailPropertiesReplaced(destinations[i], wrapper, true, true);
            }

            // Tag mapping runs after placeholder replacement, so it works on already resolved
            // paths.
            return MappingReplacer.GetFileCopyDestinations(destinations, wrapper);
        }

        /// <summary>
        /// Returns an empty list when the mail fails the exception rules, so no destinations are
        /// shown for it.
        /// </summary>
        public static List<string> GetFileCopyDestinationsPreview(FileCopyOptions copyOptions, MailWrapper wrapper)
        {
            EmailInfo mailInfo = EmailInfo.GetFromMailWrapper(wrapper);
            if (!copyOptions.ExceptionRules.IsValidMail(mailInfo))
                return new List<string>();

            //replace %PLACEHOLDER% and <$TAG$> values, in a copy, so previewing leaves the configured list as it is
            List<string> results = GetFileCopyDestinations(copyOptions.Destinations, wrapper);

            // Only ReportAsError is checked, the one policy that fails on a missing folder without
            // trying to create it; blank entries are left out of the check.
            if (copyOptions.MissingFolderHandling == FileCopyOptions.MissingFolderHandlings.ReportAsError)
            {
                IEnumerable<string> errorMissingFolders = results.Where(p => !string.IsNullOrWhiteSpace(p) && !Directory.Exists(p));
                if (errorMissingFolders != null && errorMissingFolders.Any())
                    throw new ErrorDestDirNotFoundException(StorageOptions.ErrorProcessingFile_SaveAsFile_TargetFolder() + "doesn't exist: " + Environment.NewLine + string.Join(Environment.NewLine, errorMissingFolders));
            }

            //to long?
            string sLongTarget = results.FirstOrDefault(p => (p ?? string.Empty).Length > 260);
            // 260 characters is the classic Windows MAX_PATH limit, and the first resolved path
            // longer than that stops the preview with an exception.
            if (sLongTarget != null)
                throw new Exception(string.Format("Error processing file: This target path is ({0} characters) to long (maximum: {1}):", StorageOptions.ErrorProcessingFile_TargetPathTooLong(), sLongTarget.Length, StorageOptions.MaximumTargetPathLength()) + Environment.NewLine + sLongTarget);

            return results;
        }
    }
}
