/*
 * Copies a processed email into a destination folder resolved from the copy options, using either
 * the Outlook object model or Redemption RDO objects. It can then apply subject prefix,
 * mark-as-read, task and category changes to the copy. Both overloads return without recording
 * anything when copying is disabled or no processed item is found. Otherwise each appends one copy
 * record with status and error text to the processed item, and on success adds an EmailInfo for
 * the new message to the caller's list. The Outlook overload duplicates the message in place and
 * then moves it; the RDO overload round-trips it through a temporary .msg file.
 */
using System;
using System.Collections.Generic;
using MimeKit;
using Redemption;
using Outlook = Microsoft.Office.Interop.Outlook;



namespace CysaVik
{
    public class EmailCopyManager
    {
        public static void CopyEmail(Outlook.MailItem email, List<EmailInfo> copyEmailInfos, EmailCopyOptions copyOptions, EmailOperationObjects emailObjects)
        {
            ProcessedItem processedItem;
            // The processed item obtained here receives every record this method writes, so
            // nothing can be logged when the lookup fails.
            if (!copyOptions.CopyEmail || !emailObjects.EmailInfo.TryGetProcessedItem(emailObjects, out processedItem))
            {
                return;
            }

            // Destination starts as the configured text, so a failure before the folder is
            // resolved reports what was configured rather than a resolved path.
            var dataCopy = new TaskDataCopy
            {
                Destination = copyOptions.Destination
            };
            try
            {
                var emailOptions = emailObjects.EmailOptions;
                var emailInfo = emailObjects.EmailInfo;
                var mail = emailInfo.GetMailWrapper();
                // The must-exist flag and the fallback status are passed straight through; how a
                // missing folder is handled is decided by the storage manager.
                var path = EmailStorageManager.GetFolderPath(copyOptions.Destination, mail, copyOptions.DestinationFolderMustExist,
                                                             copyOptions.ProcessStatusIfDestinationFolderNotExists);

                Outlook.Folder folderO = OutlookHelper.GetFolderFromPathO(path, true);
                if (folderO != null)
                {
                    dataCopy.Destination = path;
                    // MailItem.Copy creates the duplicate in the source message's own folder.
                    Outlook.MailItem copy = email.Copy();
                    // The move happens only when the resolved path differs from the current
                    // folder, so copying into the current folder leaves the duplicate beside the
                    // original.
                    if (path != emailInfo.CurrentEmailFolderPath)
                    {
                        // Move returns the item in its new location, and later steps and the
                        // recorded EntryID must use that item.
                        copy = copy.Move(folderO);
                    }
                    // When RemoveDecryption is false the condition evaluates to RemoveDecryption
                    // itself, which is false. The property is therefore reset to 0 only when the
                    // option is on and the value read back is nonzero.
                    if (copyOptions.RemoveDecryption ? (copy.PropertyAccessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x80050003") != 0) : copyOptions.RemoveDecryption)
                    {
                        copy.PropertyAccessor.SetProperty("http://schemas.microsoft.com/mapi/proptag/0x80050003", 0);
                    }
                    // Saving here persists the move and any property reset before the optional
                    // operations touch the copy.
                    copy.Save();

                    // The operations record is created only if at least one of the four options is
                    // enabled, so disabled settings leave no empty entry.
                    if (copyOptions.SubjectPrefixOptions.AddSubjectPrefix ||
                        copyOptions.MarkAsReadOptions.MarkAsRead ||
                        copyOptions.MarkAsTaskOptions.MarkAsTask ||
                        copyOptions.CategoryOptions.AssignCategories)
                    {
                        var emailOperations = new TaskDataEmailOperations
                        {
                            Target = TaskDataEmailOperations.Targets.Copy
                        };
                        SubjectPrefixManager.AddSubjectPrefix(copy, emailOperations.AddSubjectPrefix, copyOptions.SubjectPrefixOptions);
                        MarkAsReadManager.MarkAsRead(copy, emailOperations.MarkEmailAsRead, copyOptions.MarkAsReadOptions);
                        MarkAsTaskManager.MarkAsTask(copy, emailOperations.MarkEmailAsTask, copyOptions.MarkAsTaskOptions);
                        CategoryManager.AssignCategories(copy, emailOperations.AssignCategories, copyOptions.CategoryOptions);

                        // This runs after all four managers have written into their sub-records of
                        // emailOperations.
                        emailOperations.UpdateTaskProcessStatus();

                        processedItem.DataListEmailOperations.Add(emailOperations);
                    }

                    if (copy != null)
                    {
                        dataCopy.ProcessStatus = TaskData.TaskProcessStatus.Success;
                        // The new entry keeps the source MessageId, takes the copy's EntryID and a
                        // fresh Id, and uses the destination for both its original and current
                        // folder paths.
                        copyEmailInfos.Add(new EmailInfo
                        {
                            Id = EmailInfos.Instance.GetNewId(),
                            EmailId = copy.EntryID,
                            MessageId = emailInfo.MessageId,
                            OriginalEmailFolderPath = path,
                            CurrentEmailFolderPath = path,
                            IsLegacyMessage = true
                        });
                    }
                }
                else
                {
                    dataCopy.ProcessStatus = TaskData.TaskProcessStatus.Error;
                    dataCopy.ErrorMessage = ErrorMessages.TargetFolderNotFound;
                }
            }
            catch (Exception ex)
            {
                dataCopy.ProcessStatus = TaskData.TaskProcessStatus.Error;
                // The inner exception's message is preferred when one exists; otherwise the outer
                // message is used.
                dataCopy.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
            // This is reached after success, a missing folder or a caught exception, so each call
            // that passes the early check adds exactly one copy record.
            processedItem.DataListCopy.Add(dataCopy);
        }

        /// <summary>
        /// This is the RDO variant. Instead of copying in place, it writes the chosen message
        /// version to a temporary .msg file and loads that file as a new message.
        /// </summary>
        public static void CopyEmail(RDOMail email, List<EmailInfo> copyEmailInfos, EmailCopyOptions copyOptions, EmailOperationObjects emailObjects, TaskObjects taskObjects)
        {
            ProcessedItem processedItem;
            if (!copyOptions.CopyEmail || !emailObjects.EmailInfo.TryGetProcessedItem(emailObjects, out processedItem))
            {
                return;
            }

            var dataCopy = new TaskDataCopy
            {
                Destination = copyOptions.Destination
            };
            try
            {
                var emailOptions = emailObjects.EmailOptions;
                var emailInfo = emailObjects.EmailInfo;
                var mail = emailInfo.GetMailWrapper();
                var path = EmailStorageManager.GetFolderPath(copyOptions.Destination, mail, copyOptions.DestinationFolderMustExist,
                                                             copyOptions.ProcessStatusIfDestinationFolderNotExists);

                RDOFolder folderRDO = OutlookHelper.GetFolderFromPathRDO(path, true);
                if (folderRDO != null)
                {
                    dataCopy.Destination = path;
                    // The fixed file name means successive calls reuse the same temporary path.
                    var tempPath = AppData.GetTempPath("CopyEmail.msg");
                    // Without decryption removal, the original RDO message is saved. With it, a
                    // previously decrypted file is preferred, falling back to the current
                    // EMailRDO.
                    if (!copyOptions.RemoveDecryption)
                    {
                        taskObjects.OriginalEMailRDO.SaveAs(tempPath);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(taskObjects.PathToDecryptedEmail))
                        {
                            // Overwrite is true so a leftover file at the temporary path does not
                            // make the copy fail.
                            System.IO.File.Copy(taskObjects.PathToDecryptedEmail, tempPath, true);
                        }
                        else
                        {
                            taskObjects.EMailRDO.SaveAs(tempPath);
                        }
                    }
                    // The message loaded from the file is separate from the source, so later
                    // changes affect only the copy.
                    var copyRDO = email.Session.GetMessageFromMsgFile(tempPath);
                    copyRDO = copyRDO.Move(folderRDO);
                    copyRDO.Save();

                    if (copyOptions.SubjectPrefixOptions.AddSubjectPrefix ||
                        copyOptions.MarkAsReadOptions.MarkAsRead ||
                        copyOptions.MarkAsTaskOptions.MarkAsTask ||
                        copyOptions.CategoryOptions.AssignCategories)
                    {
                        var emailOperations = new TaskDataEmailOperations
                        {
                            Target = TaskDataEmailOperations.Targets.Copy
                        };
                        SubjectPrefixManager.AddSubjectPrefix(copyRDO, emailOperations.AddSubjectPrefix, copyOptions.SubjectPrefixOptions);
                        MarkAsReadManager.MarkAsRead(copyRDO, emailOperations.MarkEmailAsRead, copyOptions.MarkAsReadOptions);
                        MarkAsTaskManager.MarkAsTask(copyRDO, emailOperations.MarkEmailAsTask, copyOptions.MarkAsTaskOptions);
                        CategoryManager.AssignCategories(copyRDO, emailOperations.AssignCategories, copyOptions.CategoryOptions);

                        emailOperations.UpdateTaskProcessStatus();

                        processedItem.DataListEmailOperations.Add(emailOperations);
                    }

                    if (copyRDO != null)
                    {
                        dataCopy.ProcessStatus = TaskData.TaskProcessStatus.Success;
                        copyEmailInfos.Add(new EmailInfo
                        {
                            Id = EmailInfos.Instance.GetNewId(),
                            EmailId = copyRDO.EntryID,
                            MessageId = emailInfo.MessageId,
                            OriginalEmailFolderPath = path,
                            CurrentEmailFolderPath = path,
                            IsLegacyMessage = true
                        });
                    }

                    // The temporary file is removed only on this path; an exception before this
                    // point skips the deletion.
                    FileHelper.DeleteFilesWithoutWaiting(tempPath);
                }
                else
                {
                    dataCopy.ProcessStatus = TaskData.TaskProcessStatus.Error;
                    dataCopy.ErrorMessage = ErrorMessages.TargetFolderNotFound;
                }
            }
            catch (Exception ex)
            {
                dataCopy.ProcessStatus = TaskData.TaskProcessStatus.Error;
                dataCopy.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
            processedItem.DataListCopy.Add(dataCopy);
        }
    }
}
