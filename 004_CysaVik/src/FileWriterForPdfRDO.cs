/*
 * Does the same job for a mail accessed through Redemption RDO objects: it embeds the mail and its
 * regular and inline attachments into an already saved PDF, or appends supported attachments as
 * pages, as PDFOptions directs. EmbedObjects runs EmbedEmail first and then up to four passes in a
 * fixed order over attachment lists that TaskObjects already holds. OutlookHelper.Collect is
 * called after each pass and once more at the end. Every item goes through a temp file named by
 * GetUniqueName with the shared name dictionary, is embedded or appended, and is then deleted with
 * FileHelper.DeleteFile. Encrypted messages can be stored decrypted, as chosen by the encryption
 * settings in PDFOptions.
 */
using System;
using System.Collections.Generic;
using DebenuPDFLibraryDLL1212;
using Redemption;

namespace CysaVik
{
    public class FileWriterForPdfRDO : FileWriterForPDF
    {
        #region private fields

        private TaskObjects m_TaskObjects;
        private PDFOptions m_PDFOptions;
        private PDFLibrary m_PDFLibrary;
        private string m_Path;
        /// <summary>
        /// Owned by the caller and passed to every GetUniqueName call here, so the names it records
        /// are shared by the mail, the embedded files and the appended pages.
        /// </summary>
        private Dictionary<string, List<int>> m_Names;

        #endregion

        #region constructor

        public FileWriterForPdfRDO(TaskObjects taskObjects, PDFLibrary DPL, string pdfPath, Dictionary<string, List<int>> names)
        {
            this.m_TaskObjects = taskObjects;
            this.m_PDFOptions = this.m_TaskObjects.Profile.TaskSaveEmails.PDFOptions;
            this.m_PDFLibrary = DPL;
            this.m_Path = pdfPath;
            this.m_Names = names;
        }

        #endregion

        #region EmbedObjects

        /// <summary>
        /// The mail is embedded first. The flag is set only by the regular-attachment pass and
        /// stays false when that pass does not run.
        /// </summary>
        public void EmbedObjects(out bool errorAddingAttachmentsToPDF)
        {
            EmbedEmail();
            EmbedEmailAndAttachments(out errorAddingAttachmentsToPDF);
        }

        private void EmbedEmail()
        {
            PDFOptions pdfOptions = this.m_TaskObjects.Profile.TaskSaveEmails.PDFOptions;

            if (pdfOptions.EmbedEmail)
            {
                // Embeds the email as .msg into the pdf file.
                var fileName = FileWriterForPDF.GetUniqueName(FileWriterForPDF.GetEmailFileName(this.m_TaskObjects.EMailRDO.Subject), this.m_Names);
                var emailPath = System.IO.Path.Combine(FileWriterForPDF.GetTempPath(), fileName);

                // save email based on PDF Embed Email Encryption level and orginal email as fallback
                if (this.m_TaskObjects.OriginalEMailRDO is RDOEncryptedMessage && pdfOptions.EmailEncryption != PDFOptions.Encryptions.WithEncryption)
                {
                    // Reached when the original is an RDOEncryptedMessage and EmailEncryption is
                    // anything but WithEncryption. A decrypted file already on disk is copied over
                    // any existing temp file; otherwise EMailRDO is saved in place of the
                    // original.
                    if (!String.IsNullOrEmpty(this.m_TaskObjects.PathToDecryptedEmail))
                    {
                        System.IO.File.Copy(this.m_TaskObjects.PathToDecryptedEmail, emailPath, true);
                    }
                    else
                    {
                        this.m_TaskObjects.EMailRDO.SaveAs(emailPath);
                    }
                }
                else
                {
                    // Reached for an unencrypted original, or for an encrypted one with
                    // WithEncryption; for example, an encrypted original with WithEncryption is
                    // embedded still encrypted.
                    this.m_TaskObjects.OriginalEMailRDO.SaveAs(emailPath);
                }

                this.m_PDFLibrary.EmbedFile(fileName, emailPath, System.Web.MimeMapping.GetMimeMapping(General.MimeTypeMsg));
                this.m_PDFLibrary.SaveToFile(this.m_Path);
                // The temp file is deleted only after the PDF has been saved.
                FileHelper.DeleteFile(emailPath);
            }
        }

        private void EmbedEmailAndAttachments(out bool errorAddingAttachmentsToPDF)
        {
            errorAddingAttachmentsToPDF = false;

            // With all five switches off, nothing runs and the flag stays false.
            if (this.m_PDFOptions.EmbedEmbeddedEmails
                || this.m_PDFOptions.EmbedAttachments
                || this.m_PDFOptions.EmbedInlineAttachments
                || this.m_PDFOptions.AppendAttachmentsAsPages
                || this.m_PDFOptions.AppendInlineAttachmentsAsPages)
            {
                // Embed attachments into the PDF.
                if (this.m_PDFOptions.EmbedEmbeddedEmails || this.m_PDFOptions.EmbedAttachments)
                {
                    this.EmbedRegularAttachments(out errorAddingAttachmentsToPDF);
                    // Collect runs after each enabled block and once more after all of them, so it
                    // runs two to five times whenever any switch is on.
                    OutlookHelper.Collect();
                }

                // Embed inline attachments into the PDF.
                if (this.m_PDFOptions.EmbedInlineAttachments)
                {
                    this.EmbedInlineAttachments();
                    OutlookHelper.Collect();
                }

                // Include attachment images as additional pages.
                if (this.m_PDFOptions.AppendAttachmentsAsPages)
                {
                    this.AppendRegularAttachmentsAsPages();
                    OutlookHelper.Collect();
                }

                // Include inline images as additional pages.
                if (this.m_PDFOptions.AppendInlineAttachmentsAsPages)
                {
                    this.AppendInlineAttachmentsAsPages();
                    OutlookHelper.Collect();
                }

                OutlookHelper.Collect();
            }
        }

        private void EmbedRegularAttachments(out bool error)
        {
            error = false;
            // Iterates the list already held in TaskObjects; nothing is filtered or sorted before
            // this loop.
            foreach (RDOAttachment attachmentRDO in this.m_TaskObjects.RegularAttachments)
            {
                if (this.m_PDFOptions.EmbedEmbeddedEmails && attachmentRDO.Type == rdoAttachmentType.olEmbeddedItem)
                {
                    // Embeds nested messages as PDF attachments on first level
                    // Read more about Nested Message Embedding here: https://www.codeproject.com/Tips/678634/How-to-handle-nested-message-attachments-when-using
                    var mail = attachmentRDO.EmbeddedMsg;

                    // Only WithoutEncryption triggers decryption here, whereas EmbedEmail decrypts
                    // for any setting other than WithEncryption. When decryption fails, error is
                    // set but mail keeps the encrypted message, so the block below still embeds
                    // it.
                    if (mail is RDOEncryptedMessage && this.m_PDFOptions.EmbeddedEmailEncryption == PDFOptions.Encryptions.WithoutEncryption)
                    {
                        if (DecryptionHelper.TryGetDecryptedMessage(mail, out RDOMail decryptedMessage, out _, out _))
                        {
                            mail = decryptedMessage;
                        }
                        else
                        {
                            error = true;
                        }
                    }

                    // A null EmbeddedMsg is skipped without setting error.
                    if (mail != null)
                    {
                        var fileName = FileWriterForPDF.GetUniqueName(attachmentRDO.FileName, this.m_Names);
                        var path = System.IO.Path.Combine(FileWriterForPDF.GetTempPath(), fileName);
                        mail.SaveAs(path);
                        // Embedded messages get the MIME type from General.MimeTypeMsg, not from
                        // the attachment's file name.
                        this.m_PDFLibrary.EmbedFile(fileName, path, System.Web.MimeMapping.GetMimeMapping(General.MimeTypeMsg));
                        this.m_PDFLibrary.SaveToFile(this.m_Path);
                        FileHelper.DeleteFile(path);
                    }
                }
                else if (this.m_PDFOptions.EmbedAttachments 
                    && AttachmentInfo.GetIsRegularAttachmentRDO(attachmentRDO, General.EmbeddedMessageHandlings.Ignore)
                    && this.m_PDFOptions.EmbeddingFilters.FilterRegular.GetIsValidAttachmentRDO(attachmentRDO))
                {
                    // Embed regular email attachments.
                    var fileName = FileWriterForPDF.GetUniqueName(attachmentRDO.FileName, this.m_Names);
                    var path = System.IO.Path.Combine(FileWriterForPDF.GetTempPath(), fileName);
                    attachmentRDO.SaveAsFile(path);
                    this.m_PDFLibrary.EmbedFile(fileName, path, System.Web.MimeMapping.GetMimeMapping(fileName));
                    this.m_PDFLibrary.SaveToFile(this.m_Path);
                    FileHelper.DeleteFile(path);
                }
            }
        }

        private void EmbedInlineAttachments()
        {
            foreach (RDOAttachment attachmentRDO in this.m_TaskObjects.InlineAttachments)
            {
                // Only the inline embedding filter is applied; which attachments count as inline
                // was decided when TaskObjects built the list.
                if (this.m_PDFOptions.EmbeddingFilters.FilterInline.GetIsValidAttachmentRDO(attachmentRDO))
                {
                    var fileName = FileWriterForPDF.GetUniqueName(attachmentRDO.FileName, this.m_Names);
                    var path = System.IO.Path.Combine(FileWriterForPDF.GetTempPath(), fileName);
                    attachmentRDO.SaveAsFile(path);
                    this.m_PDFLibrary.EmbedFile(fileName, path, System.Web.MimeMapping.GetMimeMapping(fileName));
                    this.m_PDFLibrary.SaveToFile(this.m_Path);
                    FileHelper.DeleteFile(path);
                }
            }
        }

        private void AppendRegularAttachmentsAsPages()
        {
            foreach (RDOAttachment attachmentRDO in this.m_TaskObjects.RegularAttachments)
            {
                // Check filter.
                if (FileWriterForPDFImages.GetIsSupportedFileType(System.IO.Path.GetExtension(attachmentRDO.FileName))
                    && this.m_PDFOptions.AppendingFilters.FilterRegular.GetIsValidAttachmentRDO(attachmentRDO))
                {
                    // Only attachments whose extension the image writer supports and that pass the
                    // appending filter get here. AppendAttachmentAsPage works on the PDF at
                    // m_Path, which the embed passes have already saved.
                    var fileName = FileWriterForPDF.GetUniqueName(attachmentRDO.FileName, this.m_Names);
                    var path = System.IO.Path.Combine(FileWriterForPDF.GetTempPath(), fileName);
                    attachmentRDO.SaveAsFile(path);

                    // Try to embed as page if the attachment is supported.
                    FileWriterForPDFImages.AppendAttachmentAsPage(path, this.m_Path);

                    FileHelper.DeleteFile(path);
                }
            }
        }

        private void AppendInlineAttachmentsAsPages()
        {
            foreach (RDOAttachment attachmentRDO in this.m_TaskObjects.InlineAttachments)
            {
                // Check filter.
                if (FileWriterForPDFImages.GetIsSupportedFileType(System.IO.Path.GetExtension(attachmentRDO.FileName)) 
                    && this.m_PDFOptions.AppendingFilters.FilterInline.GetIsValidAttachmentRDO(attachmentRDO))
                {
                    // Same steps as the regular append pass, but with the inline appending filter
                    // and TaskObjects.InlineAttachments.
                    var fileName = FileWriterForPDF.GetUniqueName(attachmentRDO.FileName, this.m_Names);
                    var path = System.IO.Path.Combine(FileWriterForPDF.GetTempPath(), fileName);
                    attachmentRDO.SaveAsFile(path);

                    // Try to embed as page if the attachment is supported.
                    FileWriterForPDFImages.AppendAttachmentAsPage(path, this.m_Path);

                    FileHelper.DeleteFile(path);
                }
            }
        }

        #endregion
    }
}
