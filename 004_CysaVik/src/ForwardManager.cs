/*
 * Forwards a processed email to each configured forward target, building one new forward item per
 * target and shaping its attachments and message text before sending it. The Outlook MailItem
 * overload and the Redemption RDOMail overload run the same steps in this order: restore
 * outsourced attachments, unpack ZIP archives, convert to PDF, apply filename filters, attach the
 * stored copy, add recipients and sender, prepend the configured text, then send. The Outlook
 * overload hands mail with an empty body to the RDO overload, which forwards taskObjects.EMailRDO,
 * so the caller must set that field first. A pass that finishes or throws inside the loop deletes
 * its temporary files and adds one TaskDataNotify to the processed item; the returns skip both.
 * HTMLTextHelper splices the message text into an HTML body.
 */
using HtmlAgilityPack;
using Microsoft.Office.Interop.Outlook;
using Redemption;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using System.Web;

namespace CysaVik
{
    public class ForwardManager
    {
        /// <summary>
        /// Forwards an Outlook MailItem. It returns at once, recording nothing, if forwarding is
        /// inactive, has no active entries, or there is no processed item. One TaskDataNotify
        /// collects the recipients of every target and a single status, so if a later target fails,
        /// the whole call is marked Error even though earlier targets were already sent.
        /// </summary>
        public static void ForwardEmail(MailItem email, ForwardItems forwardItems, EmailOperationObjects emailObjects, TaskObjects taskObjects)
        {
            if (!forwardItems.Active || !forwardItems.GetHasActiveForwardings() || !emailObjects.EmailInfo.TryGetProcessedItem(emailObjects, out var processedItem))
            {
                return;
            }

            var dataNotify = new TaskDataNotify { Type = TaskDataNotify.Types.Forward };
            // Temporary files to delete at the end. Because this is a set, a path added twice is
            // deleted only once.
            var tempFiles = new HashSet<string>();

            try
            {
                //Don't forward Outlook email if all recipients are empty
                var forwardItemsValid = forwardItems.Items.Where(item => !string.IsNullOrWhiteSpace(item.Recipients)).ToList();

                // With no target that names recipients, the method returns from inside the try,
                // which also skips the cleanup and the notify entry after the catch.
                if (!forwardItemsValid.Any())
                {
                    return;
                }

                // Unpacked ZIP entries are written to this folder. CreateDirectory does nothing if
                // the folder already exists.
                var tempFolderPath = Path.Combine(AppData.GetTempDirectory(), "Forwarding");
                Directory.CreateDirectory(tempFolderPath);

                foreach (var forwardItem in forwardItemsValid)
                {
                    // Each target gets its own new forward item, so attachment changes made for
                    // one target never carry over to the next.
                    var mailForward = email.Forward();

                    //If email has no body, re-run forward as RDO
                    if (string.IsNullOrEmpty(email.Body))
                    {
                        // If the chain down to an RDOMail succeeds, the first target hands all
                        // forwarding to the RDO overload and this call returns. The RDO overload
                        // records its own notify entry and deletes its own files; this call's
                        // entry is never added. If any step yields null, the Outlook path
                        // continues with the body-less mail.
                        var instance = OutlookProvider.GetOutlookInstance(true);
                        if (instance != null)
                        {
                            var session = instance.Session;
                            if (session != null)
                            {
                                if (session.GetRDOObjectFromOutlookObject(email, true) is RDOMail mailRdo)
                                {
                                    // The RDO overload forwards taskObjects.EMailRDO rather than
                                    // its email argument, so the field is set before the call and
                                    // cleared after it.
                                    taskObjects.EMailRDO = mailRdo;
                                    ForwardEmail(mailRdo, forwardItems, emailObjects, taskObjects);
                                    taskObjects.EMailRDO = null;
                                    return;
                                }
                            }
                        }
                    }

                    // Outlook attachment indexes start at 1. Each loop below runs from Count down
                    // to 1, so removing index i only shifts items already visited, and files added
                    // at the end are never revisited. With 3 attachments, replacing index 2 puts
                    // the new file at index 3 while the loop goes on at 1.
                    var attachments_forwarded = mailForward.Attachments;

                    // Without attachment forwarding, every attachment the helper counts as regular
                    // is removed; all others stay on the forward.
                    if (!forwardItem.ForwardAttachments)
                    {
                        for (int i = attachments_forwarded.Count; i >= 1; i--)
                        {
                            var attachment = attachments_forwarded[i];
                            if (AttachmentInfo.GetIsRegularAttachmentO(email, attachment, emailObjects.EmbeddedMessageHandlings))
                            {
                                attachments_forwarded.Remove(i);
                            }
                        }
                    }
                    else
                    {
                        //Restore original outsourced attachments
                        if (forwardItem.RestoreOutsourcedAttachments)
                        {
                            // Attachments ending in AttachmentLoader.FileExtension hold a file
                            // path as UTF-8 text. Each one is saved to a temp file and read back,
                            // and the attachment is replaced by the file at that path.
                            for (int i = attachments_forwarded.Count; i >= 1; i--)
                            {
                                var attachment = attachments_forwarded[i];
                                if (AttachmentInfo.GetIsRegularAttachmentO(email, attachment, emailObjects.EmbeddedMessageHandlings))
                                {
                                    if (attachment.FileName.EndsWith(AttachmentLoader.FileExtension))
                                    {
                                        var tempFilePath = AppData.GetTempFileName();
                                        attachment.SaveAsFile(tempFilePath);

                                        tempFiles.Add(tempFilePath);

                                        // The whole content of the saved file is taken as the
                                        // path, without trimming.
                                        var outsourcedFilePath = File.ReadAllText(tempFilePath, Encoding.UTF8);
                                        var outsourcedFileExtension = Path.GetExtension(outsourcedFilePath);
                                        // The path is checked as every attachment link's path is.
                                        string safetyError = PathSafetyValidator.Validate(outsourcedFilePath);
                                        // A path that fails validation or does not exist throws.
                                        // This aborts the remaining targets and marks the call as
                                        // Error.
                                        if (safetyError != null)
                                        {
                                            throw new Exception("File could not be attached: " + safetyError);
                                        }
                                        if (!File.Exists(outsourcedFilePath))
                                        {
                                            throw new Exception("File could not be attached, file does not exist: " + outsourcedFilePath);
                                        }
                                        // Removing before adding keeps index i valid for the
                                        // removal, and the added file lands at the end, above i.
                                        attachments_forwarded.Remove(i);
                                        attachments_forwarded.Add(outsourcedFilePath);
                                    }
                                }
                            }
                        }

                        //Extract ZIP archives and unpack files
                        if (forwardItem.ExtractZIPArchives)
                        {
                            // Each regular attachment whose name ends in the ZIP extension,
                            // matched case-insensitively, is opened with the target's password.
                            // Its file entries are written into the Forwarding folder and
                            // attached.
                            for (int i = attachments_forwarded.Count; i >= 1; i--)
                            {
                                var attachment = attachments_forwarded[i];
                                if (AttachmentInfo.GetIsRegularAttachmentO(email, attachment, emailObjects.EmbeddedMessageHandlings) && attachment.FileName.EndsWith(FileSystemHelper.FileExtensions.ZIP, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    var zipOptions = new ZipOptions()
                                    {
                                        UnpackZipArchives = true,
                                        ExtractFilesOnly = true,
                                        Password = forwardItem.ZIPPassword
                                    };

                                    var zipManager = new ZipManager();

                                    // The Outlook attachment goes in the first argument; the RDO
                                    // overload passes its attachment in the second.
                                    if (zipManager.OpenArchive(attachment, null, attachment.FileName))
                                    {
                                        try
                                        {
                                            // Only file entries among the valid entries for these
                                            // options are used; other entries are skipped.
                                            foreach (var entry in zipManager.GetValidEntries(zipOptions).Where(e => e.IsFile))
                                            {
                                                // Entries go straight into the Forwarding folder
                                                // with no subfolder. FileMode.Create below
                                                // overwrites any existing file of the same name
                                                // there.
                                                var destinationFilePath = ZipManager.GetDestinationPath(zipOptions, string.Empty, entry.Name, tempFolderPath);
                                                var destinationFileName = Path.GetFileName(destinationFilePath);

                                                // An unpacked file is written only if its name
                                                // passes both the contains and the does-not-contain
                                                // filter, using the same settings as the later
                                                // attachment filter.
                                                if (Filter.IsValidProperty(forwardItem.FilterForFilename, destinationFileName, Filter.ComparisonOperators.Contains, forwardItem.EvaluateLeadingAndTrailingSpaces)
                                                    && Filter.IsValidProperty(forwardItem.FilterForFilenameDNC, destinationFileName, Filter.ComparisonOperators.DoesNotContain, forwardItem.EvaluateLeadingAndTrailingSpaces))
                                                {
                                                    using (var inputStream = new MemoryStream(entry.Content))
                                                    {
                                                        using (var outputStream = new FileStream(destinationFilePath, FileMode.Create, FileAccess.Write))
                                                        {
                                                            inputStream.WriteTo(outputStream);
                                                            // Flush(true) pushes the bytes to disk before the
                                                            // file is attached by its path.
                                                            outputStream.Flush(true);
                                                        }
                                                    }

                                                    attachments_forwarded.Add(destinationFilePath);
                                                    // Unpacked files are temporary and are deleted after
                                                    // the loop ends.
                                                    tempFiles.Add(destinationFilePath);
                                                }
                                            }
                                        }
                                        finally
                                        {
                                            zipManager.CloseArchive();
                                        }
                                    }

                                    // The archive attachment is removed whether or not the archive
                                    // opened.
                                    attachments_forwarded.Remove(i);
                                }
                            }
                        }

                        // Conversion runs after restoring and unpacking, so restored and unpacked
                        // files can be converted too when they count as regular and their names
                        // match the conversion options.
                        if (forwardItem.PDFConversionOptions.GetHasAnyConversionsChecked())
                        {
                            for (int i = attachments_forwarded.Count; i >= 1; i--)
                            {
                                var attachment = attachments_forwarded[i];
                                if (AttachmentInfo.GetIsRegularAttachmentO(email, attachment, emailObjects.EmbeddedMessageHandlings) && forwardItem.PDFConversionOptions.GetShouldConvertFile(attachment.FileName))
                                {
                                    // The temp path is built from the attachment's file name; the
                                    // copy saved there is the input to the conversion.
                                    var tempFilePath = AppData.GetTempPath(attachment.FileName);
                                    attachment.SaveAsFile(tempFilePath);

                                    // A successful conversion replaces the attachment with the
                                    // produced file. A failed one throws, which ends the whole
                                    // call as Error.
                                    if (PDFConversionManager.TryConvertFileToPDF(forwardItem.PDFConversionOptions, tempFilePath, out var newFilePath, out var errorMessage))
                                    {
                                        attachments_forwarded.Remove(i);
                                        attachments_forwarded.Add(newFilePath);
                                    }
                                    else
                                    {
                                        throw new Exception("File could not be converted: " + errorMessage);
                                    }

                                    tempFiles.Add(tempFilePath);
                                }
                            }
                        }

                        // The filename filter runs last, over original, restored, unpacked and
                        // converted regular attachments alike, and only when at least one of the
                        // two filter strings is set.
                        if (!string.IsNullOrWhiteSpace(forwardItem.FilterForFilename) || !string.IsNullOrWhiteSpace(forwardItem.FilterForFilenameDNC))
                        {
                            var filter = new AttachmentFilter { AttachmentName = forwardItem.FilterForFilename, AttachmentNameDNC = forwardItem.FilterForFilenameDNC };
                            for (int i = attachments_forwarded.Count; i >= 1; i--)
                            {
                                var attachment = attachments_forwarded[i];
                                if (AttachmentInfo.GetIsRegularAttachmentO(email, attachment, emailObjects.EmbeddedMessageHandlings))
                                {
                                    if (!filter.GetIsValidAttachmentO(email, attachment))
                                    {
                                        attachments_forwarded.Remove(i);
                                    }
                                }
                            }
                        }
                    }

                    // Attaches the file written by this item's save step, taken from the first
                    // save entry that succeeded or was not overwritten. If there is no such entry,
                    // nothing is added.
                    if (forwardItem.ForwardStoredMessage)
                    {
                        //Getting task data of Save emails of current process
                        var dataSaveEmail = processedItem.DataListSaveEmails.FirstOrDefault(data => data.ProcessStatus == TaskData.TaskProcessStatus.Success || data.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten);
                        if (dataSaveEmail != null)
                        {
                            attachments_forwarded.Add(dataSaveEmail.FullPath);
                        }
                    }

                    // Recipients are resolved against the processed mail's wrapper. They are also
                    // added to the shared notify entry, which therefore lists the recipients of
                    // every target.
                    foreach (var recipient in forwardItem.GetRecipientList(emailObjects.EmailInfo.GetMailWrapper()))
                    {
                        mailForward.Recipients.Add(recipient);
                        dataNotify.Recipients.Add(recipient);
                    }

                    // If no recipients resolve, an exception is thrown and the remaining targets
                    // are aborted.
                    if (mailForward.Recipients.Count > 0)
                    {
                        if (!string.IsNullOrWhiteSpace(forwardItem.Sender))
                        {
                            // If the sender address maps to no Outlook account, this throws with
                            // the lookup's message. Otherwise the forward is sent from that
                            // account.
                            if (!OutlookHelper.TryGetAccountForEmailAddressO(forwardItem.Sender, out var accountForEmailAddress, out var errMessage))
                            {
                                throw new Exception(errMessage);
                            }

                            mailForward.SendUsingAccount = accountForEmailAddress;
                        }

                        // Clearing both bodies before SetMessageText leaves the configured text as
                        // the only content.
                        if (forwardItem.RemoveOriginalMessageText)
                        {
                            mailForward.Body = string.Empty;
                            mailForward.HTMLBody = string.Empty;
                        }

                        SetMessageText(mailForward, forwardItem, taskObjects);

                        mailForward.Send();
                    }
                    else
                    {
                        throw new Exception("There are no recipients.");
                    }
                }

                dataNotify.ProcessStatus = TaskData.TaskProcessStatus.Success;
            }
            catch (Exception ex)
            {
                dataNotify.ProcessStatus = TaskData.TaskProcessStatus.Error;
                // The inner exception's message is stored if there is one, otherwise the
                // exception's own message. The full exception goes to the error log.
                dataNotify.ErrorMessage = (ex.InnerException ?? ex).Message;

                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            // Temp files are deleted after the status is set, on success or error alike.
            FileHelper.DeleteFilesWithoutWaiting(tempFiles.ToArray());
            processedItem.DataListNotify.Add(dataNotify);
        }

        /// <summary>
        /// RDO overload, reached from the Outlook overload for mail with an empty body. It forwards
        /// taskObjects.EMailRDO, so the caller must set that field. The steps match the Outlook
        /// overload, with three differences: the Hidden flag marks attachments to leave alone, the
        /// sender is set by address book lookup, and temp files are deleted one at a time.
        /// </summary>
        public static void ForwardEmail(RDOMail email, ForwardItems forwardItems, EmailOperationObjects emailObjects, TaskObjects taskObjects)
        {
            if (!forwardItems.Active || !forwardItems.GetHasActiveForwardings() || !emailObjects.EmailInfo.TryGetProcessedItem(emailObjects, out var processedItem))
            {
                return;
            }

            var dataNotify = new TaskDataNotify { Type = TaskDataNotify.Types.Forward };
            var tempFiles = new HashSet<string>();

            try
            {
                //Don't forward RDO email if all recipients are empty
                var forwardItemsValid = forwardItems.Items.Where(item => !string.IsNullOrWhiteSpace(item.Recipients)).ToList();

                if (!forwardItemsValid.Any())
                {
                    return;
                }

                var tempFolderPath = Path.Combine(AppData.GetTempDirectory(), "Forwarding");
                Directory.CreateDirectory(tempFolderPath);

                foreach (var forwardItem in forwardItemsValid)
                {
                    var mailForward = taskObjects.EMailRDO.Forward();
                    var attachments_forwarded = mailForward.Attachments;

                    // Every attachment not marked Hidden is removed; hidden attachments stay.
                    if (!forwardItem.ForwardAttachments)
                    {
                        for (int i = attachments_forwarded.Count; i >= 1; i--)
                        {
                            if (!attachments_forwarded[i].Hidden)
                            {
                                attachments_forwarded.Remove(i);
                            }
                        }
                    }
                    else
                    {
                        //Restore original outsourced attachments
                        if (forwardItem.RestoreOutsourcedAttachments)
                        {
                            // Same restore as the Outlook overload, with the Hidden flag in place
                            // of the regular-attachment check.
                            for (int i = attachments_forwarded.Count; i >= 1; i--)
                            {
                                var attachment = attachments_forwarded[i];
                                if (!attachment.Hidden)
                                {
                                    if (attachment.FileName.EndsWith(AttachmentLoader.FileExtension))
                                    {
                                        var tempFilePath = AppData.GetTempFileName();
                                        attachment.SaveAsFile(tempFilePath);

                                        tempFiles.Add(tempFilePath);

                                        var outsourcedFilePath = File.ReadAllText(tempFilePath, Encoding.UTF8);
                                        var outsourcedFileExtension = Path.GetExtension(outsourcedFilePath);
                                        // The path is checked as every attachment link's path is.
                                        string safetyError = PathSafetyValidator.Validate(outsourcedFilePath);
                                        if (safetyError != null)
                                        {
                                            throw new Exception("File could not be attached: " + safetyError);
                                        }
                                        if (!File.Exists(outsourcedFilePath))
                                        {
                                            throw new Exception("File could not be attached, file does not exist: " + outsourcedFilePath);
                                        }
                                        attachments_forwarded.Remove(i);
                                        attachments_forwarded.Add(outsourcedFilePath);
                                    }
                                }
                            }
                        }

                        //Extract ZIP archives and unpack files
                        if (forwardItem.ExtractZIPArchives)
                        {
                            for (int i = attachments_forwarded.Count; i >= 1; i--)
                            {
                                var attachment = attachments_forwarded[i];
                                if (!attachment.Hidden && attachment.FileName.EndsWith(FileSystemHelper.FileExtensions.ZIP, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    var zipOptions = new ZipOptions()
                                    {
                                        UnpackZipArchives = true,
                                        ExtractFilesOnly = true,
                                        Password = forwardItem.ZIPPassword
                                    };

                                    var zipManager = new ZipManager();

                                    // The RDO attachment is passed in the second argument.
                                    if (zipManager.OpenArchive(null, attachment, attachment.FileName))
                                    {
                                        try
                                        {
                                            foreach (var entry in zipManager.GetValidEntries(zipOptions).Where(e => e.IsFile))
                                            {
                                                var destinationFilePath = ZipManager.GetDestinationPath(zipOptions, string.Empty, entry.Name, tempFolderPath);
                                                var destinationFileName = Path.GetFileName(destinationFilePath);

                                                if (Filter.IsValidProperty(forwardItem.FilterForFilename, destinationFileName, Filter.ComparisonOperators.Contains, forwardItem.EvaluateLeadingAndTrailingSpaces)
                                                    && Filter.IsValidProperty(forwardItem.FilterForFilenameDNC, destinationFileName, Filter.ComparisonOperators.DoesNotContain, forwardItem.EvaluateLeadingAndTrailingSpaces))
                                                {
                                                    using (var inputStream = new MemoryStream(entry.Content))
                                                    {
                                                        using (var outputStream = new FileStream(destinationFilePath, FileMode.Create, FileAccess.Write))
                                                        {
                                                            inputStream.WriteTo(outputStream);
                                                            outputStream.Flush(true);
                                                        }
                                                    }

                                                    attachments_forwarded.Add(destinationFilePath);
                                                    tempFiles.Add(destinationFilePath);
                                                }
                                            }
                                        }
                                        finally
                                        {
                                            zipManager.CloseArchive();
                                        }
                                    }

                                    attachments_forwarded.Remove(i);
                                }
                            }
                        }

                        //Convert attachment files to PDF
                        if (forwardItem.PDFConversionOptions.GetHasAnyConversionsChecked())
                        {
                            for (int i = attachments_forwarded.Count; i >= 1; i--)
                            {
                                var attachment = attachments_forwarded[i];
                                if (!attachment.Hidden && forwardItem.PDFConversionOptions.GetShouldConvertFile(attachment.FileName))
                                {
                                    var tempFilePath = AppData.GetTempPath(attachment.FileName);
                                    attachment.SaveAsFile(tempFilePath);

                                    if (PDFConversionManager.TryConvertFileToPDF(forwardItem.PDFConversionOptions, tempFilePath, out var newFilePath, out var errorMessage))
                                    {
                                        attachments_forwarded.Remove(i);
                                        attachments_forwarded.Add(newFilePath);
                                    }
                                    else
                                    {
                                        throw new Exception("File could not be converted: " + errorMessage);
                                    }

                                    tempFiles.Add(tempFilePath);
                                }
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(forwardItem.FilterForFilename) || !string.IsNullOrWhiteSpace(forwardItem.FilterForFilenameDNC))
                        {
                            var filter = new AttachmentFilter { AttachmentName = forwardItem.FilterForFilename, AttachmentNameDNC = forwardItem.FilterForFilenameDNC };
                            for (int i = attachments_forwarded.Count; i >= 1; i--)
                            {
                                // Uses the RDO form of the attachment filter. Hidden attachments
                                // are never removed here.
                                if (!attachments_forwarded[i].Hidden && !filter.GetIsValidAttachmentRDO(attachments_forwarded[i]))
                                {
                                    attachments_forwarded.Remove(i);
                                }
                            }
                        }
                    }

                    if (forwardItem.ForwardStoredMessage)
                    {
                        //Getting task data of Save emails of current process
                        var dataSaveEmail = processedItem.DataListSaveEmails.FirstOrDefault(data => data.ProcessStatus == TaskData.TaskProcessStatus.Success || data.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten);
                        if (dataSaveEmail != null)
                        {
                            attachments_forwarded.Add(dataSaveEmail.FullPath);
                        }
                    }

                    foreach (var recipient in forwardItem.GetRecipientList(emailObjects.EmailInfo.GetMailWrapper()))
                    {
                        mailForward.Recipients.Add(recipient);
                        dataNotify.Recipients.Add(recipient);
                    }

                    if (mailForward.Recipients.Count > 0)
                    {
                        if (!string.IsNullOrWhiteSpace(forwardItem.Sender))
                        {
                            // The sender is set to the address book entry that the session
                            // resolves for the configured address, rather than to an Outlook
                            // account.
                            mailForward.Sender = taskObjects.EMailRDO.Session.AddressBook.ResolveName(forwardItem.Sender);
                        }

                        if (forwardItem.RemoveOriginalMessageText)
                        {
                            mailForward.Body = string.Empty;
                            mailForward.HTMLBody = string.Empty;
                        }

                        SetMessageText(mailForward, forwardItem, taskObjects);

                        mailForward.Send();
                    }
                    else
                    {
                        throw new Exception("There are no recipients.");
                    }
                }

                dataNotify.ProcessStatus = TaskData.TaskProcessStatus.Success;
            }
            catch (Exception ex)
            {
                dataNotify.ProcessStatus = TaskData.TaskProcessStatus.Error;
                dataNotify.ErrorMessage = (ex.InnerException ?? ex).Message;

                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            // Each temp file is deleted with FileHelper.DeleteFile in turn, on success or error.
            foreach (var filePath in tempFiles)
            {
                FileHelper.DeleteFile(filePath);
            }

            processedItem.DataListNotify.Add(dataNotify);
        }

        /// <summary>
        /// Prepends the target's message, after placeholder replacement, to the body of an RDO
        /// mail. An empty or whitespace message leaves the mail unchanged.
        /// </summary>
        private static void SetMessageText(RDOMail mail, ForwardItem forwardItem, TaskObjects taskObjects)
        {
            if (string.IsNullOrWhiteSpace(forwardItem.Message))
            {
                return;
            }

            var wrapper = taskObjects.EmailInfo.GetMailWrapper();

            // Placeholders are filled in three passes: email properties, then mapped email
            // properties, then hard-disk folder placeholders. Each pass works on the output of the
            // one before.
            var text = PlaceholderReplacer.GetEmailPropertiesReplaced(forwardItem.Message, wrapper, false, true);
            text = MappingReplacer.GetEmailPropertyPlaceholdersReplaced(text, wrapper);
            text = MappingReplacer.GetHardDiskFolderPlaceholdersReplaced(text, wrapper, false, TaskData.TaskProcessStatus.None);

            // BodyFormat 2 is the HTML format. An HTML mail with a body gets the text spliced into
            // that body and returns early, so its code page is left unchanged on this path.
            if (mail.BodyFormat == 2 && !string.IsNullOrWhiteSpace(mail.HTMLBody))
            {
                mail.HTMLBody = HTMLTextHelper.GetWithTextBeforeHTMLBody(text, mail.HTMLBody);
                return;
            }
            else
            {
                if (forwardItem.ForceHTMLFormat)
                {
                    // Forcing HTML switches the format to 2 first, then splices the text into the
                    // existing HTMLBody, which may be empty.
                    mail.BodyFormat = 2;
                    mail.HTMLBody = HTMLTextHelper.GetWithTextBeforeHTMLBody(text, mail.HTMLBody);
                }
                else
                {
                    // The existing plain body is encoded with the mail's current InternetCodepage,
                    // those bytes are decoded as UTF-8, and the text is put in front.
                    mail.Body = text + Encoding.UTF8.GetString(Encoding.GetEncoding(mail.InternetCodepage).GetBytes(mail.Body));
                }
            }

            // 65001 is the UTF-8 code page. It is set only after the forced-HTML branch or the
            // plain-text branch.
            mail.InternetCodepage = 65001;
        }

        /// <summary>
        /// Outlook MailItem form of the same splice. It checks for olFormatHTML, does not set
        /// BodyFormat when forcing HTML, and leaves the code page and the plain body as they are
        /// before prepending.
        /// </summary>
        private static void SetMessageText(MailItem mailItem, ForwardItem forwardItem, TaskObjects taskObjects)
        {
            if (string.IsNullOrWhiteSpace(forwardItem.Message))
            {
                return;
            }

            var wrapper = taskObjects.EmailInfo.GetMailWrapper();

            var text = PlaceholderReplacer.GetEmailPropertiesReplaced(forwardItem.Message, wrapper, false, true);
            text = MappingReplacer.GetEmailPropertyPlaceholdersReplaced(text, wrapper);
            text = MappingReplacer.GetHardDiskFolderPlaceholdersReplaced(text, wrapper, false, TaskData.TaskProcessStatus.None);

            if (mailItem.BodyFormat == OlBodyFormat.olFormatHTML && !string.IsNullOrWhiteSpace(mailItem.HTMLBody))
            {
                mailItem.HTMLBody = HTMLTextHelper.GetWithTextBeforeHTMLBody(text, mailItem.HTMLBody);
            }
            else
            {
                if (forwardItem.ForceHTMLFormat)
                {
                    mailItem.HTMLBody = HTMLTextHelper.GetWithTextBeforeHTMLBody(text, mailItem.HTMLBody);
                }
                else
                {
                    mailItem.Body = text + mailItem.Body;
                }
            }
        }
    }

    /// <summary>
    /// Places message text at the start of an existing HTML body.
    /// </summary>
    public class HTMLTextHelper
    {
        /// <summary>
        /// Returns the text as HTML inserted just after the body's opening tag, or in front of the
        /// whole body if no such tag is found. A null or empty htmlBody yields only the wrapped
        /// text. text must not be null; both callers pass a non-blank message.
        /// </summary>
        public static string GetWithTextBeforeHTMLBody(string text, string htmlBody)
        {
            var result = text;

            if (string.IsNullOrEmpty(htmlBody))
            {
                htmlBody = string.Empty;
            }

            // The text is wrapped in its own document unless it contains the lowercase "<!doctype
            // html>", matched case-sensitively. Line breaks become <br>. Example: "Hi\r\nBob",
            // where NewLine is "\r\n", becomes "<!doctype
            // html><html><body>Hi<br>Bob</body></html>".
            if (!text.Contains("<!doctype html>") || !text.Contains(">"))
            {
                result = "<!doctype html><html><body>" + text.Replace(Environment.NewLine, "<br>") + "</body></html>";
            }

            // Only the first "<body" counts, matched case-sensitively, so an uppercase BODY tag
            // takes the append branch. Example: for "<html><body
            // class=x><p>Old</p></body></html>", the first '>' after "<body" closes the opening
            // tag, and the result is "<html><body class=x>", then the wrapped text, then
            // "<p>Old</p></body></html>".
            if (htmlBody.Contains("<body"))
            {
                var indexOfBody = htmlBody.IndexOf("<body");
                var indexOfBodyEnd = htmlBody.IndexOf(">", indexOfBody + 1);
                // If no '>' follows "<body", the body is appended unchanged after the text.
                if (indexOfBodyEnd == -1)
                {
                    result += htmlBody;
                }
                else
                {
                    result = htmlBody.Insert(indexOfBodyEnd + 1, result);
                }
            }
            else
            {
                // If the body has no body tag, it follows the text unchanged.
                result += htmlBody;
            }

            return result;
        }
    }
}
