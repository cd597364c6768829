/*
 * Sends a processed message on, unchanged, to configured addresses by copying it into a new draft,
 * resetting the recipients and sending it. The outcome is then recorded as a redirect notification
 * on the item's processing result. Nothing happens unless redirecting is enabled, addresses are
 * given, and a processing result exists for the item.
 */
using Microsoft.Office.Interop.Outlook;
using Redemption;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    public class RedirectManager
    {
        public static void RedirectEmail(MailItem emailO, RDOMail emailRDO, RedirectOptions redirectOptions, EmailOperationObjects emailObjects, TaskObjects taskObjects)
        {
            if (redirectOptions.RedirectEmail && !string.IsNullOrWhiteSpace(redirectOptions.RedirectEmailTo))
            {
                if(emailObjects.EmailInfo.TryGetProcessedItem(emailObjects, out var processingResult))
                {
                    // The notification collects the redirect addresses and the status. It is added
                    // to the result whether sending succeeds or fails.
                    var redirectMail = new TaskDataNotify() { Type = TaskDataNotify.Types.Redirect };
                    try
                    {
                       
                        if(!string.IsNullOrWhiteSpace(redirectOptions.RedirectEmailTo))
                        {
                            // The message source is chosen in order: the Outlook item if there is
                            // one, otherwise a copy of the decrypted file, otherwise the
                            // Redemption message saved as Unicode MSG.
                            string newTempFile = AppData.GetTempFileName() + ".msg";

                            if (emailO != null)
                                emailO.SaveAs(newTempFile, OlSaveAsType.olMSGUnicode);
                            else if (!string.IsNullOrEmpty(taskObjects.PathToDecryptedEmail))
                                System.IO.File.Copy(taskObjects.PathToDecryptedEmail, newTempFile, true);
                            else
                                taskObjects.EMailRDO.SaveAs(newTempFile, rdoSaveAsType.olMSGUnicode);

                            // The message is reopened from the temp file and copied into a new
                            // item in the default Drafts folder, so the sent item carries the
                            // original content.
                            var redirectEmail = OutlookProvider.GetOutlookInstance(true).Session.GetMessageFromMsgFile(newTempFile);
                            var text = OutlookProvider.GetOutlookInstance(true).Session.GetDefaultFolder(rdoDefaultFolders.olFolderDrafts).Items.Add();
                            redirectEmail.CopyTo(text);
                            // Clearing the on-behalf-of sender and every copied recipient means
                            // only the redirect addresses receive it.
                            text.SentOnBehalfOf = null;

                            text.Recipients.Clear();

                            // For example, "a@x, ,b@y" yields a@x and b@y. Each address goes to
                            // both the draft and the notification.
                            foreach(string mailAdress in redirectOptions.RedirectEmailTo.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(e => e.Trim()).Where(e => e.Length > 0))
                            {
                                text.Recipients.Add(mailAdress);
                                redirectMail.Recipients.Add(mailAdress);
                            }

                            text.Send();

                            // The reopened message and the temp file are removed only after a
                            // successful send. An exception skips both steps.
                            if (redirectEmail != null)
                                redirectEmail.Delete();

                            FileHelper.DeleteFilesWithoutWaiting(new string[] { newTempFile });
                            redirectMail.ProcessStatus = TaskData.TaskProcessStatus.Success;
                        }
                    }
                    catch(System.Exception ex)
                    {
                        redirectMail.ProcessStatus = TaskData.TaskProcessStatus.Error;
                        // The inner exception's message is preferred when there is one.
                        redirectMail.ErrorMessage = (ex.InnerException ?? ex).Message;
                        ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    }
                    processingResult.DataListNotify.Add(redirectMail);
                }
            }
        }
    }
}
