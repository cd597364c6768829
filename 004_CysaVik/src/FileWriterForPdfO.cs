/*
 * Adds an Outlook-interop mail and its attachments to a PDF that is already saved at a given path.
 * Items are either embedded as files or appended as pages, as the switches in the task profile's
 * PDFOptions direct. EmbedObjects is the only public entry: it embeds the mail itself first, then
 * gathers the regular and inline attachments once and runs up to four embed or append passes over
 * them in a fixed order. Each item is written to a temp file under a name from GetUniqueName and
 * the shared name dictionary, then handed to the PDF library or the image helper, and the temp
 * file is deleted. The PDF is saved to its path after every single embed, and an embedded message
 * that cannot be reopened is reported through the out flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using DebenuPDFLibraryDLL1212;

namespace CysaVik
{
    public class FileWriterForPdfO : FileWriterForPDF
    {
        #region private fields

        private TaskObjects m_TaskObjects;
        private PDFOptions m_PDFOptions;
        private PDFLibrary m_PDFLibrary;
        private string m_Path;
        /// <summary>
        /// Owned by the caller and passed to every GetUniqueName call in this class, so whatever it
        /// records carries across the mail, the embedded files and the appended pages.
        /// </summary>
        private Dictionary<string, List<int>> m_Names;

        #endregion

        #region constructor

        public FileWriterForPdfO(TaskObjects taskObjects, PDFLibrary DPL, string pdfPath, Dictionary<string, List<int>> names)
        {
            this.m_TaskObjects = taskObjects;
            // Caching this reference needs Profile and TaskSaveEmails to be non-null when the
            // writer is built; the attachment passes read their switches from it.
            this.m_PDFOptions = this.m_TaskObjects.Profile.TaskSaveEmails.PDFOptions;
            this.m_PDFLibrary = DPL;
            this.m_Path = pdfPath;
            this.m_Names = names;
        }

        #endregion

        #region EmbedObjects

        /// <summary>
        /// The mail is always embedded before any attachment. The flag reflects only the
        /// regular-attachment pass, so it stays false when that pass is off or the mail has no
        /// attachment collection.
        /// </summary>
        public void EmbedObjects(out bool errorAddingAttachmentsToPDF)
        {
            EmbedEmail();
            EmbedEmailAndAttachments(out errorAddingAttachmentsToPDF);
        }

        private void EmbedEmail()
        {
            if (this.m_TaskObjects.Profile.TaskSaveEmails.PDFOptions.EmbedEmail)
            {
                // Embeds the email as .msg into the pdf file.
                var fileName = FileWriterForPDF.GetUniqueName(FileWriterForPDF.GetEmailFileName(this.m_TaskObjects.EMail.Subject), this.m_Names);
                var emailPath = System.IO.Path.Combine(FileWriterForPDF.GetTempPath(), fileName);

                // always save email un-encrypted
                this.m_TaskObjects.EMail.SaveAs(emailPath);

                // The MIME type comes from General.MimeTypeMsg, not from fileName as in the
                // attachment passes.
                this.m_PDFLibrary.EmbedFile(fileName, emailPath, System.Web.MimeMapping.GetMimeMapping(General.MimeTypeMsg));
                this.m_PDFLibrary.SaveToFile(this.m_Path);
                // The temp copy is removed only after SaveToFile has written the PDF.
                FileHelper.DeleteFile(emailPath);
            }
        }

        private void EmbedEmailAndAttachments(out bool errorAddingAttachmentsToPDF)
        {
            errorAddingAttachmentsToPDF = false;

            // The attachment collection is fetched only when at least one of the five switches is
            // on; with all of them off, the method leaves the flag false and does nothing.
            if (this.m_PDFOptions.EmbedEmbeddedEmails 
                || this.m_PDFOptions.EmbedAttachments
                || this.m_PDFOptions.EmbedInlineAttachments 
                || this.m_PDFOptions.AppendAttachmentsAsPages 
                || this.m_PDFOptions.AppendInlineAttachmentsAsPages)
            {
                var attachments = this.m_TaskObjects.EMail.Attachments;

                // If no attachments: return.
                if (attachments is null)
                {
                    return;
                }
                // Both lists are built and sorted once and then reused by all the passes below, so
                // each pass applies its own filter but sees the same order.
                var regularAttachments = GetRegularAttachments(attachments);
                var inlineAttachments = GetInlineAttachments(attachments);

                // Embed attachments into the PDF but exclude inline images.
                if (this.m_PDFOptions.EmbedEmbeddedEmails || this.m_PDFOptions.EmbedAttachments)
                {
                    EmbedRegularAttachments(regularAttachments, out errorAddingAttachmentsToPDF);
                }

                // Embed inline attachments into the PDF.
                if (this.m_PDFOptions.EmbedInlineAttachments)
                {
                    EmbedInlineAttachments(inlineAttachments);
                }

                // Include attachment images as additional pages.
                if (this.m_PDFOptions.AppendAttachmentsAsPages)
                {
                    AppendRegularAttachmentsAsPages(regularAttachments);
                }

                // Include inline images as additional pages.
                if (this.m_PDFOptions.AppendInlineAttachmentsAsPages)
                {
                    AppendInlineAttachmentsAsPages(inlineAttachments);
                }
            }
        }

        private void EmbedRegularAttachments(List<Attachment> attachmentsO, out bool error)
        {
            error = false;
            foreach (var attachmentO in attachmentsO)
            {
                // Embedded items are handled here whenever EmbedEmbeddedEmails is on. When it is
                // off, they fall to the else branch, where the Ignore handling decides whether
                // they count as regular attachments.
                if (this.m_PDFOptions.EmbedEmbeddedEmails && attachmentO.Type == OlAttachmentType.olEmbeddeditem)
                {
                    // Embeds nested messages as PDF attachments on first level
                    // Read more about Nested Message Embedding here: https://www.codeproject.com/Tips/678634/How-to-handle-nested-message-attachments-when-using
                    var path = System.IO.Path.Combine(FileWriterForPDF.GetTempPath(), "original.msg");
                    // The item is written under a fixed temp name and reopened through Outlook
                    // with CreateItemFromTemplate, which gives a MailItem that can be saved as its
                    // own message file.
                    attachmentO.SaveAsFile(path);

                    var application = OutlookProvider.GetOutlookInstance(true).OutlookApplication;
                    // 'as' yields null for anything that is not a MailItem; that case is reported
                    // through error, and the loop goes on with the next attachment.
                    var mailItem = application.CreateItemFromTemplate(path) as MailItem;

                    if (mailItem != null)
                    {
                        var fileName = FileWriterForPDF.GetUniqueName(attachmentO.FileName, this.m_Names);
                        var embeddedMessagePath = System.IO.Path.Combine(FileWriterForPDF.GetTempPath(), fileName);
                        // always save email un-encrypted
                        mailItem.SaveAs(embeddedMessagePath);
                        this.m_PDFLibrary.EmbedFile(fileName, embeddedMessagePath, System.Web.MimeMapping.GetMimeMapping(General.MimeTypeMsg));
                        this.m_PDFLibrary.SaveToFile(this.m_Path);
                        FileHelper.DeleteFilesWithoutWaiting(new [] { embeddedMessagePath });
                    }
                    else
                    {
                        error = true;
                    }
                }
                else if (this.m_PDFOptions.EmbedAttachments
                    && AttachmentInfo.GetIsRegularAttachmentO(this.m_TaskObjects.EMail, attachmentO, General.EmbeddedMessageHandlings.Ignore)
                    && this.m_PDFOptions.EmbeddingFilters.FilterRegular.GetIsValidAttachmentO(this.m_TaskObjects.EMail, attachmentO))
                {
                    // Embed regular email attachments.
                    var fileName = FileWriterForPDF.GetUniqueName(attachmentO.FileName, this.m_Names);
                    // This branch takes its temp path from AppData.GetTempPath(fileName), while
                    // the other passes join FileWriterForPDF.GetTempPath() with the name.
                    var path = AppData.GetTempPath(fileName);
                    attachmentO.SaveAsFile(path);
                    // The MIME type is looked up from the unique name's extension.
                    this.m_PDFLibrary.EmbedFile(fileName, path, System.Web.MimeMapping.GetMimeMapping(fileName));
                    this.m_PDFLibrary.SaveToFile(this.m_Path);
                    FileHelper.DeleteFilesWithoutWaiting(new[] { path });
                }
            }
        }

        private void EmbedInlineAttachments(List<Attachment> attachmentsO)
        {
            foreach (var attachmentO in attachmentsO)
            {
                // Every entry already passed GetIsInlineAttachmentO when the list was built; only
                // the embedding filter is applied here.
                if (this.m_PDFOptions.EmbeddingFilters.FilterInline.GetIsValidAttachmentO(this.m_TaskObjects.EMail, attachmentO))
                {
                    var fileName = FileWriterForPDF.GetUniqueName(attachmentO.FileName, this.m_Names);
                    var path = System.IO.Path.Combine(FileWriterForPDF.GetTempPath(), fileName);
                    attachmentO.SaveAsFile(path);

                    this.m_PDFLibrary.EmbedFile(fileName, path, System.Web.MimeMapping.GetMimeMapping(fileName));
                    this.m_PDFLibrary.SaveToFile(this.m_Path);
                    FileHelper.DeleteFilesWithoutWaiting(new[] { path });
                }
            }
        }

        private void AppendRegularAttachmentsAsPages(List<Attachment> attachmentsO)
        {
            foreach (var attachmentO in attachmentsO)
            {
                // Check filter.
                if (FileWriterForPDFImages.GetIsSupportedFileType(System.IO.Path.GetExtension(attachmentO.FileName)) 
                    && this.m_PDFOptions.AppendingFilters.FilterRegular.GetIsValidAttachmentO(this.m_TaskObjects.EMail, attachmentO))
                {
                    var fileName = FileWriterForPDF.GetUniqueName(attachmentO.FileName, this.m_Names);
                    var path = System.IO.Path.Combine(FileWriterForPDF.GetTempPath(), fileName);
                    // AppendAttachmentAsPage is given m_Path rather than m_PDFLibrary, and every
                    // embed pass that runs earlier has already saved to that path.
                    attachmentO.SaveAsFile(path);

                    // Try to embed as page if the attachment is supported.
                    FileWriterForPDFImages.AppendAttachmentAsPage(path, this.m_Path);
                    FileHelper.DeleteFilesWithoutWaiting(new[] { path });
                }
            }
        }

        private void AppendInlineAttachmentsAsPages(List<Attachment> attachmentsO)
        {
            foreach (var attachmentO in attachmentsO)
            {
                // Check filter.
                if (FileWriterForPDFImages.GetIsSupportedFileType(System.IO.Path.GetExtension(attachmentO.FileName))
                    && this.m_PDFOptions.AppendingFilters.FilterInline.GetIsValidAttachmentO(this.m_TaskObjects.EMail, attachmentO))
                {
                    // Same steps as the regular append pass, but with the inline appending filter
                    // and the list in body order.
                    var fileName = FileWriterForPDF.GetUniqueName(attachmentO.FileName, this.m_Names);
                    var path = System.IO.Path.Combine(FileWriterForPDF.GetTempPath(), fileName);
                    attachmentO.SaveAsFile(path);

                    // Try to embed as page if the attachment is supported.
                    FileWriterForPDFImages.AppendAttachmentAsPage(path, this.m_Path);
                    FileHelper.DeleteFilesWithoutWaiting(new[] { path });
                }
            }
        }

        private List<Attachment> GetRegularAttachments(Microsoft.Office.Interop.Outlook.Attachments attachmentsO)
        {
            var attachments = new List<Attachment>();
            // Outlook collections are 1-based, so indexes run from 1 to Count inclusive.
            for (int i = 1; i <= attachmentsO.Count; i++)
            {
                var attachment = attachmentsO[i];
                // TreatAsAttachment lets embedded items into this list so that
                // EmbedRegularAttachments can see them; null entries are skipped.
                if (attachment != null
                    && AttachmentInfo.GetIsRegularAttachmentO(this.m_TaskObjects.EMail, attachment, General.EmbeddedMessageHandlings.TreatAsAttachment))
                {
                    attachments.Add(attachment);
                }
            }
            // Order by file extension priority and then file name.
            attachments = attachments.OrderBy(attachment => FileWriterForPDF.GetFileTypePriority(attachment.FileName)).ThenBy(attachment => attachment.FileName).ToList();
            // The list is sorted ascending by GetFileTypePriority, with ties broken by file name;
            // for example, b.pdf and a.pdf of equal priority come out as a.pdf, b.pdf.
            return attachments;
        }

        private List<Attachment> GetInlineAttachments(Microsoft.Office.Interop.Outlook.Attachments attachmentsO)
        {
            var attachments = new List<Attachment>();
            for (int i = 1; i <= attachmentsO.Count; i++)
            {
                var attachment = attachmentsO[i];
                if (attachment != null
                    && AttachmentInfo.GetIsInlineAttachmentO(this.m_TaskObjects.EMail, attachment))
                {
                    attachments.Add(attachment);
                }
            }
            // Order inline attachments by their occurs within the body.
            var bodyHtml = this.m_TaskObjects.EMail.HTMLBody;
            // Each attachment is keyed by its index in the HTML body, read once outside the
            // lambda. LINQ OrderBy is stable, so equal indexes keep their collection order.
            attachments = attachments.OrderBy(attachment => AttachmentInfo.GetIndexOfInlineAttachmentO(attachment, bodyHtml)).ToList();
            return attachments;
        }

        #endregion
    }
}
