/*
 * Builds an AttachmentInfo snapshot of an Outlook attachment, holding its name, lower-cased
 * extension, type, displayed and actual sizes, image dimensions and, for PDF or ZIP files, a byte
 * payload. The snapshot can be built from a plain Outlook interop attachment or from a Redemption
 * RDOAttachment. GetFromAttachmentO first tries to convert its argument to an RDOAttachment
 * through the current Outlook session and hands off to GetFromAttachmentRDO, so the interop path
 * is only a fallback. Each Try* step catches its own exceptions, records the message in ErrorMsg
 * and logs it, so a failure leaves that field at its default and the later steps still run. The
 * static helpers classify attachments as regular or inline by size, content ID and the HTML body.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Attachment = Microsoft.Office.Interop.Outlook.Attachment;
using MailItem = Microsoft.Office.Interop.Outlook.MailItem;
using OlAttachmentType = Microsoft.Office.Interop.Outlook.OlAttachmentType;
using Redemption;
using Patagames.Pdf.Net;
using Decryption;

#endregion

namespace CysaVik {
    public class AttachmentInfo {
        #region Properties

        /// <summary>
        /// Stays null unless TrySetContent finds a ZIP: either an attachment embedded inside a PDF
        /// or the ZIP file itself.
        /// </summary>
        private byte[] _Content;

        public byte[] Content {
            get => _Content;
            set => _Content = value; // end of set
        } // end of property Content

        private string _FileName = string.Empty;

        public string FileName {
            get => _FileName;
            set => _FileName = value; // end of set
        } // end of property FileName

        private string _FileExtension = string.Empty;

        public string FileExtension {
            get => _FileExtension;
            set => _FileExtension = value; // end of set
        } // end of property FileExtension

        /// <summary>
        /// -1 means the size was never read, for example because TrySetSizes threw before assigning
        /// it.
        /// </summary>
        private int _FileSizeDisplayed = -1;
        public int FileSizeDisplayed {
            get { return _FileSizeDisplayed; } // end of get
            set { _FileSizeDisplayed = value; } // end of set
        } // end of FileSizeDisplayed

        /// <summary>
        /// Can differ from FileSizeDisplayed: the interop path reads it from the AttachmentHidden
        /// schema property, and the RDO path reads FileSize.
        /// </summary>
        private int _FileSizeActual = -1;
        public int FileSizeActual {
            get { return _FileSizeActual; } // end of get
            set { _FileSizeActual = value; } // end of set
        } // end of FileSizeActual

        private AttachmentTypes _AttachmentType = AttachmentTypes.olByValue;

        public AttachmentTypes AttachmentType {
            get => _AttachmentType;
            set => _AttachmentType = value; // end of set
        } // end of property AttachmentType

        /// <summary>
        /// The numbers are the ones Outlook's OlAttachmentType uses, and the SetAttachmentType
        /// overloads map onto them case by case.
        /// </summary>
        public enum AttachmentTypes {
            olByValue = 1,
            olByReference = 4,
            olEmbeddeditem = 5,
            olOLE = 6
        }

        /// <summary>
        /// Stays -1 unless readImageDimensions was set, the extension is in _ImageTypes and the
        /// image could be decoded; ImageHeight follows the same rule.
        /// </summary>
        private int _ImageWidth = -1;
        public int ImageWidth {
            get { return _ImageWidth; } // end of get
            set { _ImageWidth = value; } // end of set
        } // end of ImageWidth

        private int _ImageHeight = -1;
        public int ImageHeight {
            get { return _ImageHeight; } // end of get
            set { _ImageHeight = value; } // end of set
        } // end of ImageHeight

        /// <summary>
        /// Holds only the last failure: each Try* step overwrites it, so an earlier error message
        /// can be replaced by a later one.
        /// </summary>
        private string _ErrorMsg = string.Empty;

        public string ErrorMsg {
            get => _ErrorMsg;
            set => _ErrorMsg = value; // end of set
        } // end of property ErrorMsg
        #endregion

        // end of Properties
        #region Public Functions

        private static List<string> _ImageTypes = new List<string> { ".jpg", ".jpeg", ".png", ".tif", ".tiff", ".gif", ".bmp", ".svg", ".webp" };
        /// <summary>
        /// The list holds lower-case extensions with a leading dot, so this matches only if
        /// GetFileExtensionFormatted produces that form, for example ".png".
        /// </summary>
        public static bool GetIsSupportedImageType(string fileExtension) {
            return _ImageTypes.Contains(FileHelper.GetFileExtensionFormatted(fileExtension));
        }

        /// <summary>
        /// If no Outlook session is available or the conversion does not yield an RDOAttachment,
        /// the interop attachment is read directly with the same steps in the same order.
        /// </summary>
        public static AttachmentInfo GetFromAttachmentO(Attachment attachment, bool readImageDimensions, bool readContent) {
            var outlookInstance = OutlookProvider.GetOutlookInstance(true);
            var rdoSession = outlookInstance?.Session;
            if (rdoSession != null) {
                var rdoAttachment = rdoSession.GetRDOObjectFromOutlookObject(attachment, true) as RDOAttachment;
                if (rdoAttachment != null) return GetFromAttachmentRDO(rdoAttachment, readImageDimensions, readContent);
            } // end of if

            var attachmentInfo = new AttachmentInfo();
            attachmentInfo.FileName = attachment.FileName ?? string.Empty;
            // For example "Invoice.PDF" gives ".pdf", and a name without a dot gives an empty
            // string, which matches no image type and no content branch.
            attachmentInfo.FileExtension = Path.GetExtension(attachmentInfo.FileName).Trim().ToLower();
            attachmentInfo.SetAttachmentType(attachment.Type);
            attachmentInfo.TrySetSizes(attachment);
            if (readImageDimensions)
                attachmentInfo.TrySetImageDimensions(attachment);
            if (readContent)
                attachmentInfo.TrySetContent(attachment);
            return attachmentInfo;
        } // end of GetFromAttachmentO

        /// <summary>
        /// Sizes are read first, then dimensions, then content; readImageDimensions and readContent
        /// only switch the last two steps on.
        /// </summary>
        public static AttachmentInfo GetFromAttachmentRDO(RDOAttachment attachment, bool readImageDimensions, bool readContent) {
            var attachmentInfo = new AttachmentInfo();
            attachmentInfo.FileName = attachment.FileName ?? string.Empty;
            attachmentInfo.FileExtension = Path.GetExtension(attachmentInfo.FileName).Trim().ToLower();
            attachmentInfo.SetAttachmentType(attachment.Type);
            attachmentInfo.TrySetSizes(attachment);
            if (readImageDimensions)
                attachmentInfo.TrySetImageDimensions(attachment);
            if (readContent)
                attachmentInfo.TrySetContent(attachment);
            return attachmentInfo;
        } // end of GetFromAttachmentRDO

        /// <summary>
        /// Decides whether an interop attachment counts as a regular file attachment rather than an
        /// image referenced from the HTML body. Embedded items depend only on
        /// embeddedMessageHandling, and types other than by-value and embedded always count.
        /// </summary>
        public static bool GetIsRegularAttachmentO(MailItem mail, Attachment attachment, General.EmbeddedMessageHandlings embeddedMessageHandling) {
            var result = false;
            if (attachment == null) return result;

            switch (attachment.Type) {
                case OlAttachmentType.olEmbeddeditem:
                    return embeddedMessageHandling == General.EmbeddedMessageHandlings.TreatAsAttachment
                            || embeddedMessageHandling == General.EmbeddedMessageHandlings.TreatAsAttachmentAndMessage;
                case OlAttachmentType.olByValue: {
                    var attachmentSize = attachment.Size;
                    // A reported size of zero is replaced by the AttachmentHidden property cast to
                    // int. If that read fails, the size stays 0 and the attachment is not regular.
                    if (attachmentSize == 0) {
                        try {
                            var content = attachment.PropertyAccessor.GetProperty(Constants.Schema.Attachment.AttachmentHidden);
                            if (content != null) attachmentSize = (int)content;
                        } catch (Exception ex) {
                            ErrorLog.Instance.Add(new ErrorLogItem(ex));
                        } // end of try-catch
                    } // end of if

                    // Example: with size 2048, content ID "img1" and an HTML body containing
                    // General.AttPrefix + "img1", the attachment is inline and the result is
                    // false. If the ID is missing, the body is empty or the reference is absent,
                    // the result is true.
                    if (attachmentSize > 0) {
                        string content = null;
                        try {
                            var contentId = attachment.PropertyAccessor.GetProperty(Constants.Schema.Attachment.AttachmentContentId);
                            content = contentId?.ToString();
                        } catch {
                        } // end of try-catch

                        result = string.IsNullOrWhiteSpace(content) || string.IsNullOrWhiteSpace(mail.HTMLBody)
                            || !mail.HTMLBody.Contains(General.AttPrefix + content);
                    }
                    break;
                }
                default:
                    return true;
            } // end of switch

            return result;
        } // end of GetIsRegularAttachmentO

        /// <summary>
        /// Relies on Redemption's Hidden flag in place of the content-ID lookup in the HTML body. A
        /// zero-size attachment that is not embedded is never regular.
        /// </summary>
        public static bool GetIsRegularAttachmentRDO(RDOAttachment attachment,
                General.EmbeddedMessageHandlings embeddedMessageHandling) {
            if (attachment == null) return false;

            switch (attachment.Type) {
                case rdoAttachmentType.olEmbeddedItem:
                    return embeddedMessageHandling == General.EmbeddedMessageHandlings.TreatAsAttachment
                            || embeddedMessageHandling == General.EmbeddedMessageHandlings.TreatAsAttachmentAndMessage;
                default:
                    return attachment.Size > 0 && !attachment.Hidden;
            } // end of switch
        } // end of GetIsRegularAttachmentRDO

        /// <summary>
        /// Mirrors the by-value test in GetIsRegularAttachmentO with the condition negated, and
        /// also requires a supported image extension. Every other attachment type falls through the
        /// switch and yields false.
        /// </summary>
        public static bool GetIsInlineAttachmentO(MailItem mail, Attachment attachment) {
            if (attachment == null) return false;
            var result = false;
            switch (attachment.Type) {
                case OlAttachmentType.olByValue: {
                    var attachmentSize = attachment.Size;
                    if (attachmentSize == 0) {
                        try {
                            var content = attachment.PropertyAccessor.GetProperty(Constants.Schema.Attachment.AttachmentHidden);
                            if (content != null) attachmentSize = (int)content;
                        } catch (Exception ex) {
                            ErrorLog.Instance.Add(new ErrorLogItem(ex));
                        } // end of try-catch
                    } // end of if

                    if (attachmentSize > 0) {
                        string content = null;
                        try {
                            var contentId = attachment.PropertyAccessor.GetProperty(Constants.Schema.Attachment.AttachmentContentId);
                            content = contentId?.ToString();
                        } catch {
                        } // end of try-catch

                        // Example: a ".png" whose content ID appears after General.AttPrefix in
                        // the HTML body is inline. The same ID on a ".pdf" is not, because the
                        // image-type test fails.
                        result = !(string.IsNullOrWhiteSpace(content) || string.IsNullOrWhiteSpace(mail.HTMLBody)
                                || !mail.HTMLBody.Contains(General.AttPrefix + content))
                            && GetIsSupportedImageType(Path.GetExtension(attachment.FileName));
                    }
                    break;
                }
            } // end of switch

            return result;
        } // end of GetIsInlineAttachmentO

        /// <summary>
        /// Counts as inline when the attachment is non-empty, flagged Hidden and has an image
        /// extension. A hidden PDF therefore counts neither as inline here nor as regular in
        /// GetIsRegularAttachmentRDO.
        /// </summary>
        public static bool GetIsInlineAttachmentRDO(RDOAttachment attachment) {
            if (attachment == null) return false;

            return attachment.Size > 0 && attachment.Hidden &&
                GetIsSupportedImageType(Path.GetExtension(attachment.FileName));
        } // end of GetIsInlineAttachmentRDO

        /// <summary>
        /// Returns where the attachment's content ID first appears in the body, so a lower index
        /// means an earlier reference. Returns -1 for an empty body, an unreadable or blank ID, or
        /// an ID that does not occur in the body.
        /// </summary>
        public static int GetIndexOfInlineAttachmentO(Attachment attachment, string htmlBody) {
            if (string.IsNullOrWhiteSpace(htmlBody)) return -1;
            string content = null;
            try {
                var contentId = attachment.PropertyAccessor.GetProperty(Constants.Schema.Attachment.AttachmentContentId);
                content = contentId?.ToString();
            } catch {
            } // end of try-catch

            if (string.IsNullOrWhiteSpace(content)) return -1;
            // The search is for the bare content ID without General.AttPrefix, ignoring case under
            // the current culture.
            return htmlBody.IndexOf(content, StringComparison.CurrentCultureIgnoreCase);
        } // end of GetIndexOfInlineAttachmentO

        /// <summary>
        /// Same lookup as GetIndexOfInlineAttachmentO, but the content ID is read directly from the
        /// RDO ContentID property, with no property accessor and no try-catch.
        /// </summary>
        public static int GetIndexOfInlineAttachmentRDO(RDOAttachment attachment, string htmlBody) {
            if (string.IsNullOrWhiteSpace(htmlBody)) return -1;
            var content = attachment.ContentID;
            if (string.IsNullOrWhiteSpace(content)) return -1;
            return htmlBody.IndexOf(content, StringComparison.CurrentCultureIgnoreCase);
        } // end of GetIndexOfInlineAttachmentRDO
        #endregion

        // end of Public Functions
        #region Private Methods

        private void SetAttachmentType(OlAttachmentType type) {
            switch (type) { // use a switch and not the enum convert to avoid issues with non-enumerated types
                // Any value not matched by these cases leaves AttachmentType at its default,
                // olByValue.
                case OlAttachmentType.olByValue:
                    AttachmentType = AttachmentTypes.olByValue;
                    break;
                case OlAttachmentType.olByReference:
                    AttachmentType = AttachmentTypes.olByReference;
                    break;
                case OlAttachmentType.olEmbeddeditem:
                    AttachmentType = AttachmentTypes.olEmbeddeditem;
                    break;
                case OlAttachmentType.olOLE:
                    AttachmentType = AttachmentTypes.olOLE;
                    break;
            } // end of switch
        } // end of SetAttachmentType

        /// <summary>
        /// Both sizes start from the reported Size. For by-value attachments, FileSizeActual is
        /// then overwritten when AttachmentHidden returns an int; any other result type leaves it
        /// equal to Size.
        /// </summary>
        private void TrySetSizes(Attachment attachment) {
            try {
                FileSizeDisplayed = attachment.Size;
                FileSizeActual = attachment.Size;

                if (attachment.Type == OlAttachmentType.olByValue) {
                    var content = attachment.PropertyAccessor.GetProperty(Constants.Schema.Attachment.AttachmentHidden);
                    if (content is int actualSize) {
                        FileSizeActual = actualSize;
                    }
                } // end of if
            } catch (Exception ex) {
                ErrorMsg = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            } // end of try-catch
        } // end of TrySetSizes

        /// <summary>
        /// The image is decoded from a temporary copy because the interop attachment is only
        /// written out through SaveAsFile.
        /// </summary>
        private void TrySetImageDimensions(Attachment attachment) {
            var fileNameTemp = AppData.GetTempFileName() + FileHelper.GetFileExtensionFormatted(FileExtension);
            try {
                // Returning here skips the delete below, but nothing has been written to the
                // temporary path at this point.
                if (!GetIsSupportedImageType(FileExtension)) return;
                attachment.SaveAsFile(fileNameTemp);
                // Disposing the image before DeleteFile matters, because Image.FromFile keeps the
                // file open until the image is disposed.
                using (var image = Image.FromFile(fileNameTemp)) {
                    ImageWidth = image.Width;
                    ImageHeight = image.Height;
                } // end of using - image
            } catch (Exception ex) {
                ErrorMsg = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            } // end of try-catch
            // Runs after both success and caught failure, so the temporary copy is removed in
            // either case.
            FileHelper.DeleteFile(fileNameTemp);
        } // end of TrySetImageDimensions

        private void SetAttachmentType(rdoAttachmentType type) {
            switch (type) { // use a switch and not the enum convert to avoid issues with non-enumerated types
                case rdoAttachmentType.olByValue:
                    AttachmentType = AttachmentTypes.olByValue;
                    break;
                case rdoAttachmentType.olByReference:
                    AttachmentType = AttachmentTypes.olByReference;
                    break;
                case rdoAttachmentType.olEmbeddedItem:
                    AttachmentType = AttachmentTypes.olEmbeddeditem;
                    break;
                case rdoAttachmentType.olOLE:
                    AttachmentType = AttachmentTypes.olOLE;
                    break;
            } // end of switch
        } // end of SetAttachmentType

        /// <summary>
        /// If either read throws, FileSizeActual falls back to FileSizeDisplayed, which is still -1
        /// when Size itself failed.
        /// </summary>
        private void TrySetSizes(RDOAttachment attachment) {
            try {
                FileSizeDisplayed = attachment.Size;
                FileSizeActual = attachment.FileSize;
            } catch (Exception ex) {
                FileSizeActual = FileSizeDisplayed;
                ErrorMsg = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            } // end of try-catch
        } // end of TrySetSizes

        /// <summary>
        /// Unlike the interop overload, this decodes straight from the attachment bytes in memory,
        /// with no temporary file.
        /// </summary>
        private void TrySetImageDimensions(RDOAttachment attachment) {
            if (!GetIsSupportedImageType(FileExtension)) return;
            try {
                // AsArray is cast through dynamic so the MemoryStream byte-array constructor is
                // chosen at run time. The stream must outlive the image, which the nested using
                // blocks ensure by disposing the image first.
                using (var memoryStream = new MemoryStream((dynamic)attachment.AsArray)) {
                    using (var image = Image.FromStream(memoryStream)) {
                        ImageWidth = image.Width;
                        ImageHeight = image.Height;
                    } // end of using - image
                } // end of using - memoryStream
            } catch (Exception ex) {
                ErrorMsg = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            } // end of try-catch
        } // end of TrySetImageDimensions

        /// <summary>
        /// Only ".pdf" and ".zip" produce content, and any other extension leaves Content null. A
        /// PDF yields its first embedded attachment whose name or file-spec name ends in ".zip",
        /// with its namespace rewritten. A ZIP yields its raw bytes.
        /// </summary>
        private void TrySetContent(Attachment attachment) {
            var extension = FileHelper.GetFileExtensionFormatted(FileExtension);
            var fileNameTemp = AppData.GetTempFileName() + extension;
            try {
                attachment.SaveAsFile(fileNameTemp);
                if (extension == ".pdf") {
                    // The PDF library is initialized with a value decrypted from a stored hex
                    // string using General.D2 before any document is loaded. This happens on each
                    // call.
                    PdfCommon.Initialize(Decryption.Cryptography.DecryptFromByteArray(Decryption.Cryptography.GetBytesFromHexString(General.LicensePdfiumFoxit), General.D2));
                    using (var pdfDoc = PdfDocument.Load(fileNameTemp)) {
                        // The loop stops at the first match, so later ZIP attachments in the same
                        // PDF are ignored. If none matches, Content stays null with no error
                        // recorded.
                        foreach (var att in pdfDoc.Attachments) {
                            var name = att.Name ?? string.Empty;
                            var fileName = att.FileSpecification?.FileName ?? string.Empty;
                            if (name.EndsWith(".zip", StringComparison.CurrentCultureIgnoreCase)
                                    || fileName.EndsWith(".zip", StringComparison.CurrentCultureIgnoreCase)) {
                                Content = att.Content;
                                // The embedded payload is replaced by its namespace-rewritten
                                // form, so callers see the rewritten bytes and never the original.
                                Content = SanitizeZugferdNamespace(Content);
                                break;
                            } // end of if
                        } // end of foreach
                    } // end of using - pdfDoc
                } else if (extension == ".zip") {
                    Content = File.ReadAllBytes(fileNameTemp);
                } // end of if
            } catch (Exception ex) {
                ErrorMsg = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            } // end of try-catch
            // The temporary copy is deleted whether content was read, skipped or failed.
            FileHelper.DeleteFile(fileNameTemp);
        } // end of TrySetContent

        /// <summary>
        /// Follows the same steps as the interop overload, except the rewrite goes through
        /// SanitizeZugferdNamespaceSingleQuote.
        /// </summary>
        private void TrySetContent(RDOAttachment attachment) {
            var extension = FileHelper.GetFileExtensionFormatted(FileExtension);
            var fileNameTemp = AppData.GetTempFileName() + extension;
            try {
                attachment.SaveAsFile(fileNameTemp);
                if (extension == ".pdf") {
                    PdfCommon.Initialize(Decryption.Cryptography.DecryptFromByteArray(Decryption.Cryptography.GetBytesFromHexString(General.LicensePdfiumFoxit), General.D2));
                    using (var pdfDoc = PdfDocument.Load(fileNameTemp)) {
                        foreach (var att in pdfDoc.Attachments) {
                            var name = att.Name ?? string.Empty;
                            var fileName = att.FileSpecification?.FileName ?? string.Empty;
                            if (name.EndsWith(".zip", StringComparison.CurrentCultureIgnoreCase)
                                    || fileName.EndsWith(".zip", StringComparison.CurrentCultureIgnoreCase)) {
                                Content = att.Content;
                                Content = SanitizeZugferdNamespaceSingleQuote(Content);
                                break;
                            } // end of if
                        } // end of foreach
                    } // end of using - pdfDoc
                } else if (extension == ".zip") {
                    Content = File.ReadAllBytes(fileNameTemp);
                } // end of if
            } catch (Exception ex) {
                ErrorMsg = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            } // end of try-catch
            FileHelper.DeleteFile(fileNameTemp);
        } // end of TrySetContent

        /// <summary>
        /// Decodes the bytes as UTF-8, replaces every occurrence of the CrossIndustryDocument URN
        /// with the CrossIndustryInvoice URN, and encodes the result again. Bytes that are not
        /// valid UTF-8 do not survive the round trip unchanged.
        /// </summary>
        internal static byte[] SanitizeZugferdNamespace(byte[] content) {
            var str = Encoding.UTF8.GetString(content);
            str = str.Replace("urn:ferd:CrossIndustryDocument:invoice:1p0:extended", "urn:ferd:CrossIndustryInvoice:invoice:1p0:extended");
            return Encoding.UTF8.GetBytes(str);
        }

        /// <summary>
        /// Performs the same UTF-8 decode, replacement of the CrossIndustryDocument URN and
        /// re-encode as SanitizeZugferdNamespace.
        /// </summary>
        internal static byte[] SanitizeZugferdNamespaceSingleQuote(byte[] content) {
            var str = Encoding.UTF8.GetString(content);
            str = str.Replace("urn:ferd:CrossIndustryDocument:invoice:1p0:extended", "urn:ferd:CrossIndustryInvoice:invoice:1p0:extended");
            return Encoding.UTF8.GetBytes(str);
        }

        #endregion
    } // end of class AttachmentInfo
} // end of namespace AEPShared
