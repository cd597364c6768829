using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using Redemption;
using System.Reflection;
using HtmlAgilityPack;
using MailKit.Net.Imap;
using MailKit;
using Newtonsoft.Json;
using System.Web;
using System.Security.Authentication;


namespace CysaVik
{
    public class EmailManager
    {
        #region Constructor

        public EmailManager()
        {

        }

        #endregion


        #region ProcessAfterSuccess

        // Type 1
        // ------

        public static void ProcessAfterSuccess(MailItem email, TaskObjects taskObjects, Dictionary<int, EmailOperationObjects> operationObjectsDict, out List<EmailInfo> copyEmailInfos)
        {
            List<EmailOperationObjects> operationObjectsList = operationObjectsDict.Values.ToList();

            // The out parameter is assigned before the early return, so callers always receive a
            // list and never null.
            copyEmailInfos = new List<EmailInfo>();


            // With no profiles there is nothing to apply and no operations record is stored.
            if (!operationObjectsList.Any())
            {
                // This should not happen because if the email has been successfully checked then there have been some
                // server profiles that account for the email. If by any chance this email has been cleaned up by the
                // service then we'll skip next operations.

                return;
            }


            // EmailInfo and ProcessedDate are taken from the first profile only, which assumes all
            // profiles in the dictionary share the same EmailInfo and processing run.
            EmailOperationObjects firstOperationObjects = operationObjectsList.First();
            EmailInfo emailInfo = firstOperationObjects.EmailInfo;

            DateTime processedDate = firstOperationObjects.ProcessedDate;


            // This single record is shared by every manager call below. The managers record into
            // it what they performed, and ProcessAfterSuccessCommon then copies it into each
            // profile.
            TaskDataEmailOperations dataEmailOperations = new TaskDataEmailOperations() { Target = TaskDataEmailOperations.Targets.Email };


            // Forward Email

            operationObjectsList.ForEach(eoo => ForwardManager.ForwardEmail(email, eoo.EmailOptions.ForwardItems, eoo, taskObjects));


            // Copy Email

            List<EmailInfo> copy1EmailInfos = copyEmailInfos;
            // Profiles that copy before replacement run here, so the copy keeps the original
            // attachments. Profiles with CopyAfterReplacingAttachments copy later and get the
            // email with its attachments replaced.
            operationObjectsList.Where(oop => !oop.EmailOptions.CopyOptions.CopyAfterReplacingAttachments).ToList().ForEach(eoo => EmailCopyManager.CopyEmail(email, copy1EmailInfos, eoo.EmailOptions.CopyOptions, eoo));

            // Every profile's redirect options run on the original email before any attachments
            // are replaced.
            operationObjectsList.ForEach(eoo => RedirectManager.RedirectEmail(email, null, eoo.EmailOptions.RedirectOptions, eoo, taskObjects));


            // Replace attachments
            // NOTE: This must occur before the task categories are assigned because AttachmentReplacementManager makes a copy of the email and stores it in a DataStore folder.
            //       If some tasks have already been assigned to the email before copying it then some tasks categories will be taken as new categories when the copy
            //       of the email is processed by the EDMS service and some tasks will automatically be created in the DataStore folders.
            //       Also, the replacements must occur before adding the email subject prefix.

            List<TaskDataReplaceAttachments> dataListReplaceAttachments = new List<TaskDataReplaceAttachments>();

            // Replacement is skipped for every profile as soon as any one profile postpones it
            // (ReplacementPostponementDays > 0), and always for encrypted messages. When skipped,
            // dataListReplaceAttachments stays an empty list, and that empty list is what the move
            // step receives.
            if (!operationObjectsList.Any(oop => oop.EmailOptions.AttachmentReplacementOptions.ReplaceExtractedAttachments && oop.EmailOptions.AttachmentReplacementOptions.ReplacementPostponementDays > 0) && !IsEncryptedMessage(email))
            {
                // Only replacement data from processed items whose ProcessedDate equals the first
                // profile's ProcessedDate is gathered, so items left from earlier processing runs
                // are not replayed.
                dataListReplaceAttachments = (from pi in emailInfo.ProcessedItems where pi.ProcessedDate == processedDate from rataa in pi.DataListReplaceAttachments select rataa).ToList();

                AttachmentReplacementManager.ReplaceExtractedAttachments(email, emailInfo, dataListReplaceAttachments);
            }


            // 'Copy' email (operation replacing attachments)

            operationObjectsList.Where(oop => oop.EmailOptions.CopyOptions.CopyAfterReplacingAttachments).ToList().ForEach(eoo => EmailCopyManager.CopyEmail(email, copy1EmailInfos, eoo.EmailOptions.CopyOptions, eoo));


            // Mark email as task

            List<EmailOptions> emailOptionsAsTaskRI = operationObjectsList.Select(oop => oop.EmailOptions).Where(r => r.MarkAsTaskOptions.MarkAsTask).ToList();

            // Only the first profile that marks as task decides the reminder. The options of any
            // other marking profile are ignored.
            if (emailOptionsAsTaskRI.Count > 0)
            {
                // NOTE: This method does not need to be called for each of the operation objects because only the reminder
                //       date and time is required and it is the same for all items. 
                //       The method will get a single instance and apply the parameterized date and time.

                MarkAsTaskManager.MarkAsTask(email, dataEmailOperations.MarkEmailAsTask, emailOptionsAsTaskRI.First().MarkAsTaskOptions);
            }


            // Assign selected categories

            operationObjectsList.ForEach(eoo => CategoryManager.AssignCategories(email, dataEmailOperations.AssignCategories, eoo.EmailOptions.CategoryOptions));


            // Add subject prefix

            List<EmailOptions> subjectPrefixOptions = operationObjectsList.Select(oop => oop.EmailOptions).Where(oo => oo.SubjectPrefixOptions.AddSubjectPrefix && !string.IsNullOrWhiteSpace(oo.SubjectPrefixOptions.SubjectPrefix)).ToList();

            // Only the first profile with a non-blank prefix is applied, so the subject receives
            // at most one prefix even when several profiles ask for one.
            if (subjectPrefixOptions.Count > 0)
                SubjectPrefixManager.AddSubjectPrefix(email, dataEmailOperations.AddSubjectPrefix, subjectPrefixOptions.First().SubjectPrefixOptions);


            // Mark email as read & Move email to folder

            EmailOperationObjects moveOperation = operationObjectsList.FirstOrDefault(oop => oop.EmailOptions.MarkAsReadOptions.MarkAsRead && oop.EmailOptions.MoveOptions.MoveEmail);

            // Only a profile that both marks as read and moves gets both actions. If there is
            // none, the code below either marks as read or moves, never both. For example, if
            // profile A only marks as read and profile B only moves, the email is marked as read
            // and stays in its folder.
            if (moveOperation != null)
            {
                EmailOptions emailOptions = moveOperation.EmailOptions;

                if (emailOptions != null)
                {
                    MarkAsReadManager.MarkAsRead(email, dataEmailOperations.MarkEmailAsRead, emailOptions.MarkAsReadOptions);

                    EmailMoveManager.MoveEmail(email, dataListReplaceAttachments, dataEmailOperations, emailOptions.MoveOptions, moveOperation);
                }
            }
            else
            {
                // Reached only when no profile combines mark-as-read with move. Any profile that
                // marks as read takes priority here, and the move branch runs only when no profile
                // marks as read at all.
                List<EmailOptions> emailOptionsMarkAsReadRI = operationObjectsList.Select(oop => oop.EmailOptions).Where(r => r.MarkAsReadOptions.MarkAsRead).ToList();

                if (emailOptionsMarkAsReadRI.Count > 0)
                {
                    MarkAsReadManager.MarkAsRead(email, dataEmailOperations.MarkEmailAsRead, emailOptionsMarkAsReadRI.First().MarkAsReadOptions);
                }
                else
                {
                    EmailOperationObjects movemoveOp = operationObjectsList.FirstOrDefault(oop => oop.EmailOptions.MoveOptions.MoveEmail);

                    if (movemoveOp != null)
                    {
                        EmailOptions emailOptions = movemoveOp.EmailOptions;

                        if (emailOptions != null)
                            EmailMoveManager.MoveEmail(email, dataListReplaceAttachments, dataEmailOperations, emailOptions.MoveOptions, movemoveOp);
                    }
                }
            }


            // Create data store task, if required.

            ProcessAfterSuccessCommon(operationObjectsList, emailInfo, processedDate, dataEmailOperations);
        }

        private static bool IsEncryptedMessage(MailItem email)
        {
            // The message is treated as encrypted when the property read through PropertyAccessor
            // returns a nonzero integer. The value is cast to int, so the property must come back
            // as an integer.
            bool result = ((int)email.PropertyAccessor.GetProperty("") != 0);

            return result;
        }


        #endregion


        #region ProcessAfterSuccessRDO

        /// <summary>
        /// Redemption counterpart of the MailItem overload, with the same step order and the same
        /// rules. Redirect receives the item as its second argument, and copy also receives
        /// taskObjects.
        /// </summary>
        public static void ProcessAfterSuccess(RDOMail email, TaskObjects taskObjects, Dictionary<int, EmailOperationObjects> operationObjectsDict, out List<EmailInfo> copyEmailInfos)
        {
            List<EmailOperationObjects> operationObjectsList = operationObjectsDict.Values.ToList();

            copyEmailInfos = new List<EmailInfo>();


            if (!operationObjectsList.Any())
            {
                // This should not happen because if the email has been successfully checked then there have been some
                // server profiles that account for the email. If by any chance this email has been cleaned up by the
                // service then we'll skip next operations.

                return;
            }


            EmailOperationObjects firstOperationObjects = operationObjectsList.First();
            EmailInfo emailInfo = firstOperationObjects.EmailInfo;

            DateTime processedDate = firstOperationObjects.ProcessedDate;


            TaskDataEmailOperations dataEmailOperations = new TaskDataEmailOperations() { Target = TaskDataEmailOperations.Targets.Email };


            // Forward Email

            operationObjectsList.ForEach(eoo => ForwardManager.ForwardEmail(email, eoo.EmailOptions.ForwardItems, eoo, taskObjects));


            // Copy Email

            List<EmailInfo> copy1EmailInfos = copyEmailInfos;
            operationObjectsList.Where(oop => !oop.EmailOptions.CopyOptions.CopyAfterReplacingAttachments).ToList().ForEach(eoo => EmailCopyManager.CopyEmail(email, copy1EmailInfos, eoo.EmailOptions.CopyOptions, eoo, taskObjects));

            operationObjectsList.ForEach(eoo => RedirectManager.RedirectEmail(null, email, eoo.EmailOptions.RedirectOptions, eoo, taskObjects));


            // Replace attachments
            // NOTE: This must occur before the task categories are assigned because AttachmentReplacementManager makes a copy of the email and stores it in a DataStore folder.
            //       If some tasks have already been assigned to the email before copying it then some tasks categories will be taken as new categories when the copy
            //       of the email is processed by the EDMS service and some tasks will automatically be created in the DataStore folders.
            //       Also, the replacements must occur before adding the email subject prefix.

            List<TaskDataReplaceAttachments> dataListReplaceAttachments = new List<TaskDataReplaceAttachments>();

            // Same rule as for MailItem: one postponing profile, or an encrypted message, skips
            // replacement for all profiles and leaves the move step with an empty list.
            if (!operationObjectsList.Any(oop => oop.EmailOptions.AttachmentReplacementOptions.ReplaceExtractedAttachments && oop.EmailOptions.AttachmentReplacementOptions.ReplacementPostponementDays > 0) && !IsEncryptedMessage(email))
            {
                dataListReplaceAttachments = (from pi in emailInfo.ProcessedItems where pi.ProcessedDate == processedDate from rataa in pi.DataListReplaceAttachments select rataa).ToList();

                AttachmentReplacementManager.ReplaceExtractedAttachments(email, emailInfo, dataListReplaceAttachments);
            }


            // 'Copy' email (operation replacing attachments)

            operationObjectsList.Where(oop => oop.EmailOptions.CopyOptions.CopyAfterReplacingAttachments).ToList().ForEach(eoo => EmailCopyManager.CopyEmail(email, copy1EmailInfos, eoo.EmailOptions.CopyOptions, eoo, taskObjects));


            // Mark email as task

            List<EmailOptions> emailOptionsAsTaskRI = operationObjectsList.Select(oop => oop.EmailOptions).Where(r => r.MarkAsTaskOptions.MarkAsTask).ToList();

            if (emailOptionsAsTaskRI.Count > 0)
            {
                // NOTE: This method does not need to be called for each of the operation objects because only the reminder
                //       date and time is required and it is the same for all items. 
                //       The method will get a single instance and apply the parameterized date and time.

                MarkAsTaskManager.MarkAsTask(email, dataEmailOperations.MarkEmailAsTask, emailOptionsAsTaskRI.First().MarkAsTaskOptions);
            }


            // Assign selected categories

            operationObjectsList.ForEach(eoo => CategoryManager.AssignCategories(email, dataEmailOperations.AssignCategories, eoo.EmailOptions.CategoryOptions));


            // Add subject prefix

            List<EmailOptions> subjectPrefixOptions = operationObjectsList.Select(oop => oop.EmailOptions).Where(oo => oo.SubjectPrefixOptions.AddSubjectPrefix && !string.IsNullOrWhiteSpace(oo.SubjectPrefixOptions.SubjectPrefix)).ToList();

            if (subjectPrefixOptions.Count > 0)
                SubjectPrefixManager.AddSubjectPrefix(email, dataEmailOperations.AddSubjectPrefix, subjectPrefixOptions.First().SubjectPrefixOptions);


            // Mark email as read & Move email to folder

            EmailOperationObjects moveOperation = operationObjectsList.FirstOrDefault(oop => oop.EmailOptions.MarkAsReadOptions.MarkAsRead && oop.EmailOptions.MoveOptions.MoveEmail);

            // As in the MailItem overload, a profile that only marks as read prevents any move
            // unless some profile does both.
            if (moveOperation != null)
            {
                EmailOptions emailOptions = moveOperation.EmailOptions;

                if (emailOptions != null)
                {
                    MarkAsReadManager.MarkAsRead(email, dataEmailOperations.MarkEmailAsRead, emailOptions.MarkAsReadOptions);

                    EmailMoveManager.MoveEmail(email, dataListReplaceAttachments, dataEmailOperations, emailOptions.MoveOptions, moveOperation);
                }
            }
            else
            {
                List<EmailOptions> emailOptionsMarkAsReadRI = operationObjectsList.Select(oop => oop.EmailOptions).Where(r => r.MarkAsReadOptions.MarkAsRead).ToList();

                if (emailOptionsMarkAsReadRI.Count > 0)
                {
                    MarkAsReadManager.MarkAsRead(email, dataEmailOperations.MarkEmailAsRead, emailOptionsMarkAsReadRI.First().MarkAsReadOptions);
                }
                else
                {
                    EmailOperationObjects movemoveOp = operationObjectsList.FirstOrDefault(oop => oop.EmailOptions.MoveOptions.MoveEmail);

                    if (movemoveOp != null)
                    {
                        EmailOptions emailOptions = movemoveOp.EmailOptions;

                        if (emailOptions != null)
                            EmailMoveManager.MoveEmail(email, dataListReplaceAttachments, dataEmailOperations, emailOptions.MoveOptions, movemoveOp);
                    }
                }
            }


            // Create data store task, if required.

            ProcessAfterSuccessCommon(operationObjectsList, emailInfo, processedDate, dataEmailOperations);
        }

        private static bool IsEncryptedMessage(RDOMail email)
        {
            // For Redemption items, encryption is recognised by the runtime type alone.
            bool result = (email is RDOEncryptedMessage);

            return result;
        }

        #endregion


        #region Private

        /// <summary>
        /// Builds one operations record per profile from the four flags that the shared
        /// dataEmailOperations collected during this run. Forward, copy, redirect and move results
        /// are not copied into it. A profile without a processed item for processedDate gets no
        /// record.
        /// </summary>
        private static void ProcessAfterSuccessCommon(List<EmailOperationObjects> operationObjectsList, EmailInfo emailInfo, DateTime processedDate, TaskDataEmailOperations dataEmailOperations)
        {
            // Create data store task, if required.
            // -----------------------------------

            foreach (EmailOperationObjects eoo in operationObjectsList) 
            {
                if (emailInfo.TryGetProcessedItem(processedDate, eoo.ProfileId, out ProcessedItem processedItem))
                {
                    TaskDataEmailOperations eop = new TaskDataEmailOperations() { Target = TaskDataEmailOperations.Targets.Email };
                    eop.MarkEmailAsRead = dataEmailOperations.MarkEmailAsRead;
                    eop.MarkEmailAsTask = dataEmailOperations.MarkEmailAsTask;
                    eop.AssignCategories = dataEmailOperations.AssignCategories;
                    eop.AddSubjectPrefix = dataEmailOperations.AddSubjectPrefix;

                    // The status must be recomputed after the flags are copied, because the Idle
                    // check that follows depends on it.
                    eop.UpdateTaskProcessStatus();

                    // A record is added only if the status is not Idle, which keeps profiles whose
                    // actions did nothing from adding entries.
                    if (eop.ProcessStatus != TaskDataEmailOperations.ProcessStatuses.Idle)
                        processedItem.DataListEmailOperations.Add(eop);
                }
            }
        }

        #endregion
    }
}
