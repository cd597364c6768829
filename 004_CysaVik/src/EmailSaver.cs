/*
 * Writes an EmailMessage to disk as EML, MSG, HTML, plain text or PDF, with Save choosing the
 * writer from the task settings. It can also enrich a PDF that has already been written with
 * embedded files, appended pages and bookmarks. EML and MSG bytes come from stored raw MIME where
 * present, and otherwise from a Rebex MailMessage built by RebexMessageConverter. HTML and PDF
 * both start from GetHtmlForExport and ApplyHeaderToHtml, and the PDF path then lays the HTML out
 * with a DevExpress RichEditDocumentServer. ApplyPdfEmbedding edits the existing PDF with Pdfium
 * and saves it over the same path; only after that save does it reopen the file with DevExpress to
 * write bookmarks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using HtmlAgilityPack;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.Drawing.Printing;
using Rebex.Smtp;
using Rebex.Mail;
using Patagames.Pdf.Net;
using Patagames.Pdf.Enums;

namespace CysaVik
{
    /// <summary>
    /// E-Mails in verschiedene Dateiformate speichern
    /// </summary>
    public class EmailSaver
    {
        /// <summary>
        /// Speichert E-Mail als Datei
        /// </summary>
        public static string Save(EmailMessage email, string destinationPath, TaskSettingsSaveEmail settings, string recipientDisplayName = null)
        {
            // Each format maps to one writer. The HTML case takes its image-embedding switch from
            // the global Options.Instance rather than from settings. TXT, HTML and PDF pass the
            // recipient display name and header options through for the header block.
            switch (settings.FileFormat)
            {
                case TaskSettingsSaveEmail.EmailFileFormat.EML:
                    return SaveAsEml(email, destinationPath, settings.RetainEncryption);
                    
                case TaskSettingsSaveEmail.EmailFileFormat.HTML:
                    return SaveAsHtml(email, destinationPath, Options.Instance.Processing.EmbedImagesInHTMLFiles, recipientDisplayName, settings.HeaderOptions);
                    
                case TaskSettingsSaveEmail.EmailFileFormat.TXT:
                    return SaveAsTxt(email, destinationPath, recipientDisplayName, settings.HeaderOptions);
                    
                case TaskSettingsSaveEmail.EmailFileFormat.MSG:
                    return SaveAsMsg(email, destinationPath, settings.RetainEncryption);
                    
                case TaskSettingsSaveEmail.EmailFileFormat.PDF:
                    return SaveAsPdf(email, destinationPath, settings.PdfOptions, recipientDisplayName, settings.HeaderOptions);
                    
                default:
                    // Unknown formats fall back to EML, and this call leaves retainEncryption at
                    // false, so stored encrypted MIME is not chosen on this path.
                    return SaveAsEml(email, destinationPath);
            }
        }

        /// <summary>
        /// Speichert als .eml (MIME-Format)
        /// </summary>
        public static string SaveAsEml(EmailMessage email, string destinationPath, bool retainEncryption = false)
        {
            // GetEmlBytes runs inside the callback, so any conversion error is raised from within
            // FileHelper.WriteViaTempThenMove.
            FileHelper.WriteViaTempThenMove(tmp => FileHelper.WriteAllBytesFlushed(tmp, GetEmlBytes(email, retainEncryption)), destinationPath);
            return destinationPath;
        }

        /// <summary>
        /// Liefert das EML-Format als Byte-Array.
        /// </summary>
        public static byte[] GetEmlBytes(EmailMessage email, bool retainEncryption = false)
        {
            // Source priority is: the stored encrypted MIME when retainEncryption is set and it is
            // non-empty, then the stored RawMimeData, and only when both are absent a fresh MIME
            // serialisation. Null and zero-length arrays count as absent.
            if (retainEncryption && email.EncryptedRawMimeData != null && email.EncryptedRawMimeData.Length > 0)
            {
                return email.EncryptedRawMimeData;
            }

            if (email.RawMimeData != null && email.RawMimeData.Length > 0)
            {
                return email.RawMimeData;
            }

            // Rebuilds MIME from the model through RebexMessageConverter and Rebex's
            // MailFormat.Mime writer, so the output is a new serialisation rather than the
            // received bytes.
            var rebexMessage = RebexMessageConverter.ToRebexMessage(email);
            using (var ms = new MemoryStream())
            {
                rebexMessage.Save(ms, MailFormat.Mime);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Speichert als .html mit eingebetteten Bildern
        /// </summary>
        public static string SaveAsHtml(EmailMessage email, string destinationPath, bool embedImages, string recipientDisplayName = null, EmailHeaderOptions headerOptions = null)
        {
            // Here the caller decides whether images are embedded, while PDF export always embeds
            // them. Without embedding, cid: references stay in the HTML as they are.
            string htmlContent = GetHtmlForExport(email, embedImages);

            // E-Mail-Kopfzeilen (Absender, Empfänger, Datum, Betreff) vorne
            // einsetzen. Der Header geht in den <body> direkt am Anfang - nach
            // dem öffnenden <body>-Tag. Falls der Text keinen Body-Tag besitzt
            // (extrem selten bei HTML-Mails), wird der Header einfach
            // vorangestellt.
            string finalHtml = ApplyHeaderToHtml(htmlContent, email, recipientDisplayName, headerOptions);

            // The finished HTML is written as UTF-8 text through the same callback pattern as the
            // binary formats.
            FileHelper.WriteViaTempThenMove(
                tmp => FileHelper.WriteAllTextFlushed(tmp, finalHtml, Encoding.UTF8),
                destinationPath);
            return destinationPath;
        }

        /// <summary>
        /// Speichert als .txt
        /// </summary>
        public static string SaveAsTxt(EmailMessage email, string destinationPath, string recipientDisplayName = null, EmailHeaderOptions headerOptions = null)
        {
            var sb = new StringBuilder();

            // E-Mail-Header anhängen, falls Optionen angegeben wurden
            if (headerOptions != null)
            {
                // When headerOptions is given, EmailHeaderRenderer.BuildPlain produces the whole
                // header, and the default block built from SharedGlobalStrings labels is skipped.
                sb.Append(EmailHeaderRenderer.BuildPlain(email, recipientDisplayName, headerOptions));
            }
            else
            {
                // Default-Header
                sb.AppendLine($"{SharedGlobalStrings.Von}: {email.Sender?.ToString() ?? string.Empty}");
                // A null To list becomes an empty list, so the line is still written with nothing
                // after the label. Each address is formatted with its ToString and joined with ",
                // ".
                sb.AppendLine($"{SharedGlobalStrings.An}: {string.Join(", ", email.To ?? new List<EmailAddress>())}");

                // The Cc line appears only when the list is non-null and has at least one entry;
                // `?.Count > 0` is false for null.
                if (email.Cc?.Count > 0)
                    sb.AppendLine($"{SharedGlobalStrings.HeaderCc}: {string.Join(", ", email.Cc)}");

                // The received date uses the fixed pattern yyyy-MM-dd HH:mm:ss, with 24-hour
                // hours.
                sb.AppendLine($"{SharedGlobalStrings.Datum}: {email.ReceivedDate:yyyy-MM-dd HH:mm:ss}");
                sb.AppendLine($"{SharedGlobalStrings.Betreff}: {email.Subject ?? string.Empty}");
                // A blank line separates the header block from the body text.
                sb.AppendLine();
            }

            // In both branches the body comes from email.GetBodyText and is appended after the
            // header.
            sb.Append(email.GetBodyText());

            FileHelper.WriteViaTempThenMove(
                tmp => FileHelper.WriteAllTextFlushed(tmp, sb.ToString(), Encoding.UTF8),
                destinationPath);
            return destinationPath;
        }

        /// <summary>
        /// Fügt einen HTML-Header (gerenderte Tabelle) in das HTML ein. Versucht den
        /// Header direkt nach dem öffnenden &lt;body&gt;-Tag einzufügen. Falls kein
        /// &lt;body&gt;-Tag gefunden wird, wird der Header am Anfang des Dokuments gesetzt.
        /// </summary>
        private static string ApplyHeaderToHtml(string htmlBody, EmailMessage email, string recipientDisplayName, EmailHeaderOptions headerOptions)
        {
            // An empty or null header from EmailHeaderRenderer leaves the HTML untouched.
            string headerHtml = EmailHeaderRenderer.BuildHtml(email, recipientDisplayName, headerOptions);
            if (string.IsNullOrEmpty(headerHtml)) return htmlBody;

            // Example: for "<html><body style='m'>Hi", "<body" is found at index 6 and the first
            // '>' after it ends the tag, so the header lands directly before "Hi". The search is
            // case-insensitive, so "<BODY" also matches.
            int bodyIndex = htmlBody.IndexOf("<body", StringComparison.OrdinalIgnoreCase);
            if (bodyIndex >= 0)
            {
                int tagEnd = htmlBody.IndexOf('>', bodyIndex);
                // If no '>' follows, IndexOf returns -1, this test fails, and the header is
                // prepended to the whole string instead.
                if (tagEnd > bodyIndex)
                {
                    return htmlBody.Substring(0, tagEnd + 1) +
                           headerHtml +
                           htmlBody.Substring(tagEnd + 1);
                }
            }
            // Prepending also covers fragments without a body tag. If such a fragment starts with
            // <html>, the header is placed before it.
            return headerHtml + htmlBody;
        }

        /// <summary>
        /// Speichert als .msg (Outlook-Format)
        /// </summary>
        public static string SaveAsMsg(EmailMessage email, string destinationPath, bool retainEncryption = false)
        {
            // Unlike GetPdfEmailAttachmentBytes, which returns null, exceptions from GetMsgBytes
            // are not caught here.
            FileHelper.WriteViaTempThenMove(tmp => FileHelper.WriteAllBytesFlushed(tmp, GetMsgBytes(email, retainEncryption)), destinationPath);
            return destinationPath;
        }

        /// <summary>
        /// Liefert das MSG-Format (Outlook) als Byte-Array.
        /// </summary>
        public static byte[] GetMsgBytes(EmailMessage email, bool retainEncryption = false)
        {
            using (var ms = new MemoryStream())
            {
                // With retainEncryption set and non-empty encrypted MIME, those bytes are parsed
                // by Rebex and re-saved as Outlook MSG. Otherwise the message is converted from
                // the model; this method itself never reads RawMimeData.
                if (retainEncryption && email.EncryptedRawMimeData != null && email.EncryptedRawMimeData.Length > 0)
                {
                    var rebexMessage = new MailMessage();
                    using (var msOrig = new MemoryStream(email.EncryptedRawMimeData))
                    {
                        rebexMessage.Load(msOrig);
                        rebexMessage.Save(ms, MailFormat.OutlookMsg);
                        return ms.ToArray();
                    }
                }

                var converted = RebexMessageConverter.ToRebexMessage(email);
                converted.Save(ms, MailFormat.OutlookMsg);
                return ms.ToArray();
            }
        }



        /// <summary>
        /// Speichert als .pdf
        /// </summary>
        public static string SaveAsPdf(EmailMessage email, string destinationPath, PdfSaveOptions options = null, string recipientDisplayName = null, EmailHeaderOptions headerOptions = null)
        {
            // Images are always inlined as data URIs here, so the HTML loaded from bytes carries
            // its pictures itself.
            string htmlContent = GetHtmlForExport(email, embedImages: true);

            // E-Mail-Header (Absender, Empfänger, Datum, Betreff) in den
            // HTML-Body einsetzen, damit die PDF-Vorschau die Kopfzeilen zeigt.
            string finalHtml = ApplyHeaderToHtml(htmlContent, email, recipientDisplayName, headerOptions);

            using (var server = new RichEditDocumentServer())
            {
                // The HTML string is encoded to UTF-8 bytes before loading. The document metadata
                // is then filled from the subject and sender.
                server.LoadDocument(System.Text.Encoding.UTF8.GetBytes(finalHtml), DocumentFormat.Html);
                ApplyDocumentProperties(server.Document, email);
                
                // Only the first section receives paper size, orientation and margins. Sections[0]
                // requires the imported HTML to yield at least one section.
                var section = server.Document.Sections[0];
                if (options != null)
                {
                    // A5, Letter and Legal map directly; every other value, A4 included, becomes
                    // DXPaperKind.A4. Without options, the page settings from the HTML import stay
                    // unchanged.
                    section.Page.PaperKind = options.PageFormat switch
                    {
                        PdfSaveOptions.PdfPageFormat.A5 => DXPaperKind.A5,
                        PdfSaveOptions.PdfPageFormat.Letter => DXPaperKind.Letter,
                        PdfSaveOptions.PdfPageFormat.Legal => DXPaperKind.Legal,
                        _ => DXPaperKind.A4
                    };
                    section.Page.Landscape = options.Landscape;
                }

                // Margins halbieren
                section.Margins.Left *= 0.5f;
                section.Margins.Right *= 0.5f;
                section.Margins.Top *= 0.5f;
                section.Margins.Bottom *= 0.5f;

                // Example: a portrait page of 2480 by 3508 units with margins of 150 gives 2180.
                // An image of 3000 by 1000 gets a ratio of about 0.727 and becomes 2180 by about
                // 727, keeping its aspect ratio. Narrower images are left alone, and a
                // non-positive width skips scaling.
                float printablePageWidth = GetPrintablePageWidth(section);
                if (printablePageWidth > 0)
                {
                    foreach (DocumentImage img in server.Document.Images)
                    {
                        if (img.Size.Width > printablePageWidth)
                        {
                            float ratio = printablePageWidth / img.Size.Width;
                            img.Size = new System.Drawing.SizeF(printablePageWidth, img.Size.Height * ratio);
                        }
                    }
                }

                // Direkt als PDF exportieren
                FileHelper.WriteViaTempThenMove(
                    tmp => {
                        // ExportToPdf writes to the path handed to the callback, and FlushToDisk
                        // is called on that same path before the callback returns.
                        server.ExportToPdf(tmp);
                        FileHelper.FlushToDisk(tmp);
                    },
                    destinationPath);
                
                return destinationPath;
            }
        }

        /// <summary>
        /// Transfers metadata (Title and Author) to the rich text document for accessibility tools.
        /// </summary>
        public static void ApplyDocumentProperties(Document document, EmailMessage email)
        {
            // A null document or email makes the call a no-op. Any exception while setting
            // properties is swallowed, so metadata never stops an export.
            if (document == null || email == null)
                return;

            try
            {
                document.DocumentProperties.Title = email.Subject ?? string.Empty;
                // Author prefers the sender's display name and falls back to the address when the
                // name is null, empty or whitespace. With no sender both are null, and an empty
                // string is stored.
                string author = email.Sender?.Name;
                if (string.IsNullOrWhiteSpace(author))
                {
                    author = email.Sender?.Address;
                }
                document.DocumentProperties.Author = author ?? string.Empty;
            }
            catch
            {
                // ignore metadata assignment errors
            }
        }

        /// <summary>
        /// Takes the longer page side as width in landscape and the shorter in portrait, whichever
        /// of Width and Height holds it, then subtracts the left and right margins. For example,
        /// landscape 2480 by 3508 with margins of 150 gives 3508 − 300 = 3208. A result of zero or
        /// less makes SaveAsPdf skip image scaling.
        /// </summary>
        public static float GetPrintablePageWidth(Section section)
        {
            float pageWidth = section.Page.Landscape
                ? Math.Max(section.Page.Width, section.Page.Height)
                : Math.Min(section.Page.Width, section.Page.Height);
            return pageWidth - section.Margins.Left - section.Margins.Right;
        }

        /// <summary>
        /// Gibt die Dateiendung für das Format zurück
        /// </summary>
        public static string GetFileExtension(TaskSettingsSaveEmail.EmailFileFormat format)
        {
            // Unknown formats map to ".eml", matching the EML fallback in Save.
            return format switch
            {
                TaskSettingsSaveEmail.EmailFileFormat.EML => ".eml",
                TaskSettingsSaveEmail.EmailFileFormat.HTML => ".html",
                TaskSettingsSaveEmail.EmailFileFormat.TXT => ".txt",
                TaskSettingsSaveEmail.EmailFileFormat.MSG => ".msg",
                TaskSettingsSaveEmail.EmailFileFormat.PDF => ".pdf",
                _ => ".eml"
            };
        }

        /// <summary>
        /// Embeds selected email parts into an already-written PDF and appends PDF and image
        /// attachments as pages. Image attachments are converted to PDF first when conversion is configured.
        /// </summary>
        public static void ApplyPdfEmbedding(string pdfPath, EmailMessage email, PdfSaveOptions options)
        {
            // Returns without touching the file when options is null or when no embedding or
            // appending flag is set, so the PDF is loaded only when there is work.
            if (options == null) return;
            bool requiresEmbedding = options.EmbedEmailAsMsg || options.EmbedEmailAsEml ||
                                     options.EmbedNestedEmailsAsMsg || options.EmbedNestedEmailsAsEml ||
                                     options.EmbedAttachments || options.EmbedInlineImages;
            bool requiresAppending = options.AppendAttachmentsAsPages || options.AppendInlineImagesAsPages;
            if (!requiresEmbedding && !requiresAppending) return;

            // Pdfium is set up before PdfDocument.Load. The document is loaded from an in-memory
            // copy of the file, so the same path can be reopened with FileMode.Create for saving
            // below.
            AttachmentPdfConverter.EnsurePdfiumInitialized();
            using var pdfDoc = PdfDocument.Load(File.ReadAllBytes(pdfPath));
            // needsSave turns true only when something was actually embedded or pages were
            // imported, so options whose sources are all empty leave the file untouched.
            bool needsSave = false;

            if (options.EmbedEmailAsMsg)
            {
                // GetPdfEmailAttachmentBytes returns null on failure, so a conversion error only
                // skips this attachment.
                byte[] msgBytes = GetPdfEmailAttachmentBytes(email, options.EmbedEmailRetainEncryption);
                if (msgBytes != null && msgBytes.Length > 0)
                {
                    // SanitizeFileName cleans and truncates the subject, and a null subject
                    // becomes "Email". The extension is added after truncation, so it is never cut
                    // off.
                    string fileName = SanitizeFileName(email.Subject ?? "Email") + ".msg";
                    pdfDoc.Attachments.Add(new PdfAttachment(pdfDoc, fileName, msgBytes));
                    needsSave = true;
                }
            }

            if (options.EmbedEmailAsEml)
            {
                // EML embedding reuses GetEmlBytes with its own retain flag, so stored raw MIME
                // may be embedded verbatim. Unlike the MSG branch, exceptions here are not caught.
                byte[] emlBytes = GetEmlBytes(email, options.EmbedEmailAsEmlRetainEncryption);
                if (emlBytes != null && emlBytes.Length > 0)
                {
                    string fileName = SanitizeFileName(email.Subject ?? "Email") + ".eml";
                    pdfDoc.Attachments.Add(new PdfAttachment(pdfDoc, fileName, emlBytes));
                    needsSave = true;
                }
            }

            if (options.EmbedNestedEmailsAsMsg || options.EmbedNestedEmailsAsEml)
            {
                // Nested emails are the regular attachments that IsNestedEmail accepts, narrowed
                // by EmbedFilter and the save blacklist. Each one can be embedded twice, once as
                // MSG and once as EML.
                var nestedAttachments = GetEmbeddableAttachments(
                    email.GetRegularAttachments().Where(att => IsNestedEmail(att)).ToList(),
                    options.EmbedFilter);
                foreach (var att in nestedAttachments)
                {
                    // ResolveAttachmentLink is called before Content is read. Attachments whose
                    // Content is still null or empty afterwards are skipped.
                    att.ResolveAttachmentLink();
                    if (att.Content == null || att.Content.Length == 0) continue;
                        if (options.EmbedNestedEmailsAsMsg)
                        {
                            // GetPdfNestedEmailAttachmentBytes returns the original attachment
                            // bytes on any error, so the .msg entry may hold that content
                            // unchanged.
                            byte[] msgBytes = GetPdfNestedEmailAttachmentBytes(att, options.EmbedNestedEmailsRetainEncryption);
                            if (msgBytes != null)
                            {
                                // The name keeps the attachment's base name; for example,
                                // "report.eml" becomes "report.msg", and a null name becomes
                                // "Email.msg".
                                string fileName = Path.GetFileNameWithoutExtension(att.FileName ?? "Email") + ".msg";
                                pdfDoc.Attachments.Add(new PdfAttachment(pdfDoc, fileName, msgBytes));
                                needsSave = true;
                            }
                        }
                        if (options.EmbedNestedEmailsAsEml)
                        {
                            // Without retention, the bytes pass through GetDecryptedMimeBytes.
                            // That method returns them unchanged when they are neither encrypted
                            // nor signed, or when they cannot be parsed.
                            byte[] emlBytes = options.EmbedNestedEmailsAsEmlRetainEncryption
                                ? att.Content
                                : GetDecryptedMimeBytes(att.Content);
                            // Content that starts with the eight-byte signature checked by
                            // IsOutlookMsg is re-serialised as MIME for the .eml entry. If that
                            // conversion fails, the bytes stay as they were.
                            if (IsOutlookMsg(emlBytes)) emlBytes = ConvertMsgToMime(emlBytes);
                            string nestedEmlName = att.FileName ?? SharedGlobalStrings.Email;
                            // Ensures a .eml ending, compared case-insensitively: "Fwd.msg"
                            // becomes "Fwd.eml", and "a.EML" is kept as is.
                            if (!nestedEmlName.EndsWith(".eml", StringComparison.OrdinalIgnoreCase))
                            {
                                nestedEmlName = Path.GetFileNameWithoutExtension(nestedEmlName) + ".eml";
                            }
                            pdfDoc.Attachments.Add(new PdfAttachment(pdfDoc, nestedEmlName, emlBytes));
                            needsSave = true;
                        }
                    }
                }

            if (options.EmbedAttachments)
            {
                // Nested emails are excluded here, so every attachment falls into only one of the
                // two embedding groups. A null file name is embedded as "unknown.bin".
                foreach (var att in GetEmbeddableAttachments(email.GetRegularAttachments()
                    .Where(att => !IsNestedEmail(att)).ToList(), options.EmbedFilter))
                {
                    att.ResolveAttachmentLink();
                    if (att.Content != null && att.Content.Length > 0)
                    {
                        pdfDoc.Attachments.Add(new PdfAttachment(pdfDoc, att.FileName ?? "unknown.bin", att.Content));
                        needsSave = true;
                    }
                }
            }

            if (options.EmbedInlineImages)
            {
                // Inline attachments are embedded under their own names, or as "image.png" when
                // the name is null. They pass the same EmbedFilter and blacklist.
                foreach (var img in GetEmbeddableAttachments(email.GetInlineAttachments(), options.EmbedFilter))
                {
                    img.ResolveAttachmentLink();
                    if (img.Content != null && img.Content.Length > 0)
                    {
                        pdfDoc.Attachments.Add(new PdfAttachment(pdfDoc, img.FileName ?? "image.png", img.Content));
                        needsSave = true;
                    }
                }
            }

            var appendEntries = new List<AppendedPdfEntry>();
            // Bookmarks are collected only when AddBookmarks is set and at least one append option
            // is on; pure embedding never creates bookmarks.
            bool wantsBookmarks = options.AddBookmarks && requiresAppending;
            // insertIndex is where the next appended document lands. With MessageAtEnd it starts
            // at 0, so attachments go before the message pages; otherwise it starts after the last
            // message page.
            int insertIndex = options.MessageAtEnd ? 0 : pdfDoc.Pages.Count;

            if (options.AppendAttachmentsAsPages)
            {
                foreach (var att in GetEmbeddableAttachments(email.GetRegularAttachments()
                    .Where(att => !IsNestedEmail(att)).ToList(), options.AppendFilter))
                {
                    att.ResolveAttachmentLink();
                    if (att.Content == null || att.Content.Length == 0) continue;
                    // pageIndex records where this attachment starts, and pagesBefore lets the
                    // imported page count be measured afterwards.
                    int pageIndex = insertIndex;
                    int pagesBefore = pdfDoc.Pages.Count;
                    if (AppendAttachmentAsPdfPages(pdfDoc, att, insertIndex))
                    {
                        needsSave = true;
                        int importedPageCount = pdfDoc.Pages.Count - pagesBefore;
                        // Advancing insertIndex by the imported count keeps attachments in their
                        // original order. Example with a 3-page message and MessageAtEnd: A with 2
                        // pages goes to 0 and insertIndex becomes 2; B with 1 page goes to 2 and
                        // insertIndex becomes 3, where the message now starts. Without
                        // MessageAtEnd, A fills pages 3 and 4 and B fills page 5.
                        insertIndex += importedPageCount;
                        if (wantsBookmarks)
                        {
                            var entry = new AppendedPdfEntry(att.FileName ?? SharedGlobalStrings.Attachment, pageIndex);
                            // For attachments with a .pdf extension, the raw bytes are kept on the
                            // entry so that their own outline can later be nested under this
                            // bookmark.
                            if (options.PreserveOriginalPdfBookmarks && IsPdfAttachment(att))
                                {
                                    entry.PdfOutline = att.Content;
                                }
                            appendEntries.Add(entry);
                        }
                    }
                }
            }

            if (options.AppendInlineImagesAsPages)
            {
                // Inline images use AppendFilter and the same page bookkeeping. They continue at
                // the insertIndex left by the attachments, so they come after all appended
                // attachments.
                foreach (var img in GetEmbeddableAttachments(email.GetInlineAttachments(), options.AppendFilter))
                {
                    img.ResolveAttachmentLink();
                    if (img.Content == null || img.Content.Length == 0) continue;
                    int pageIndex = insertIndex;
                    int pagesBefore = pdfDoc.Pages.Count;
                    if (AppendAttachmentAsPdfPages(pdfDoc, img, insertIndex))
                    {
                        needsSave = true;
                        int importedPageCount = pdfDoc.Pages.Count - pagesBefore;
                        insertIndex += importedPageCount;
                        if (wantsBookmarks)
                        {
                            // Image entries never carry PdfOutline, so each gets a single bookmark
                            // without children.
                            appendEntries.Add(new AppendedPdfEntry(img.FileName ?? SharedGlobalStrings.Image, pageIndex));
                        }
                    }
                }
            }

            if (wantsBookmarks)
            {
                // The message bookmark points to page 0 when attachments follow it, or to the
                // final insertIndex when attachments were inserted in front (page 3 in the example
                // above). It is added at the matching end of the list, so bookmark order follows
                // page order.
                int messagePageIndex = options.MessageAtEnd ? insertIndex : 0;
                var emailEntry = new AppendedPdfEntry(email.Subject ?? SharedGlobalStrings.EmailBody, messagePageIndex);
                appendEntries.Insert(options.MessageAtEnd ? appendEntries.Count : 0, emailEntry);

            }

            // The file is rewritten in full, without an incremental update, through
            // FileMode.Create. The stream is flushed to disk before the bookmark step reopens the
            // same path.
            if (needsSave)
            {
                using var stream = new FileStream(pdfPath, FileMode.Create, FileAccess.Write);
                pdfDoc.Save(stream, SaveFlags.NoIncremental, 0);
                stream.Flush(flushToDisk: true);
            }

            // When bookmarks are wanted the list always holds the message entry, so more than one
            // entry means at least one file was appended. This runs after the Pdfium save because
            // WriteBookmarksToPdf loads the file from disk.
            if (wantsBookmarks && appendEntries.Count > 1)
            {
                    WriteBookmarksToPdf(pdfPath, appendEntries);
                }

        }

        /// <summary>
        /// Returns true if the given attachment is a native PDF file that contains its own outlines.
        /// </summary>
        private static bool IsPdfAttachment(EmailAttachment att)
        {
            // Decides by the file extension alone, compared case-insensitively; the content is not
            // inspected.
            return string.Equals(Path.GetExtension(att.FileName ?? string.Empty), ".pdf", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsNestedEmail(EmailAttachment att)
        {
            // The .eml and .msg extensions, compared in lowercase, and the content type
            // message/rfc822, compared case-insensitively, mark a nested email. A null file name
            // counts as having no extension.
            String ext = Path.GetExtension(att.FileName ?? string.Empty).ToLowerInvariant();
            return ext == ".eml" || ext == ".msg" ||
                   string.Equals(att.ContentType, "message/rfc822", StringComparison.OrdinalIgnoreCase);
        }

        private static byte[] GetPdfEmailAttachmentBytes(EmailMessage email, bool retainEncryption)
        {
            try
            {
                // Chooses its source like GetMsgBytes, but any Rebex or conversion failure returns
                // null, which the caller treats as nothing to embed.
                if (retainEncryption && email.EncryptedRawMimeData != null && email.EncryptedRawMimeData.Length > 0)
                {
                    var rebexMessage = new MailMessage();
                    using (var msOrig = new MemoryStream(email.EncryptedRawMimeData))
                    {
                        rebexMessage.Load(msOrig);
                        using (var ms = new MemoryStream())
                        {
                            rebexMessage.Save(ms, MailFormat.OutlookMsg);
                            return ms.ToArray();
                        }
                    }
                }

                var converted = RebexMessageConverter.ToRebexMessage(email);
                using (var ms = new MemoryStream())
                {
                    converted.Save(ms, MailFormat.OutlookMsg);
                    return ms.ToArray();
                }
            }
            catch { return null; }
        }

        private static byte[] GetPdfNestedEmailAttachmentBytes(EmailAttachment att, bool retainEncryption)
        {
            try
            {
                // Parses the attachment bytes with Rebex and re-saves them as Outlook MSG. When
                // retention is off and the message is encrypted or signed, it first goes through
                // SmimeHelper.Process. Any failure returns the original bytes.
                var rebexMsg = new MailMessage();
                using (var ms = new MemoryStream(att.Content))
                {
                    rebexMsg.Load(ms);
                    if (!retainEncryption && (rebexMsg.IsEncrypted || rebexMsg.IsSigned))
                    {
                        SmimeHelper.Process(rebexMsg);
                    }
                    using (var msConv = new MemoryStream())
                    {
                        rebexMsg.Save(msConv, MailFormat.OutlookMsg);
                        return msConv.ToArray();
                    }
                }
            }
            catch { return att.Content; }
        }

        private static byte[] GetDecryptedMimeBytes(byte[] mimeContent)
        {
            // Null or empty input is returned as is. Messages that are neither encrypted nor
            // signed return the original array without re-serialisation; only the others go
            // through SmimeHelper.Process and a fresh MIME save.
            if (mimeContent == null || mimeContent.Length == 0) return mimeContent;
            try
            {
                var rebexMsg = new MailMessage();
                using (var ms = new MemoryStream(mimeContent))
                {
                    rebexMsg.Load(ms);
                    if (!rebexMsg.IsEncrypted && !rebexMsg.IsSigned) return mimeContent;
                    SmimeHelper.Process(rebexMsg);
                    using (var msConv = new MemoryStream())
                    {
                        rebexMsg.Save(msConv, MailFormat.Mime);
                        return msConv.ToArray();
                    }
                }
            }
            catch { return mimeContent; }
        }

        private static bool IsOutlookMsg(byte[] content)
        {
            // Requires at least eight bytes and compares each with a fixed signature. Null or
            // shorter input is never treated as MSG.
            return content != null && content.Length >= 8 &&
                   content[0] == 0xD0 && content[1] == 0xCF && content[2] == 0x11 && content[3] == 0xE0 &&
                   content[4] == 0xA1 && content[5] == 0xB1 && content[6] == 0x1A && content[7] == 0xE1;
        }

        private static byte[] ConvertMsgToMime(byte[] msgContent)
        {
            // Loads the bytes with Rebex and saves them as MIME. On any error the input array is
            // returned unchanged, so non-null input always yields non-null bytes.
            try
            {
                var rebexMsg = new MailMessage();
                using (var ms = new MemoryStream(msgContent))
                {
                    rebexMsg.Load(ms);
                    using (var msConv = new MemoryStream())
                    {
                        rebexMsg.Save(msConv, MailFormat.Mime);
                        return msConv.ToArray();
                    }
                }
            }
            catch { return msgContent; }
        }

        /// <summary>
        /// Directly imports the bytes of a PDF attachment or renders image bytes into the target PDF document using PDFium.
        /// </summary>
        private static bool AppendAttachmentAsPdfPages(PdfDocument targetDoc, EmailAttachment att, int insertPageIndex)
        {
            // Only .bmp, .gif, .jpg, .jpeg, .png, .tif, .tiff and .pdf are handled; any other
            // extension returns false without touching the document.
            string ext = Path.GetExtension(att.FileName ?? string.Empty).ToLowerInvariant();
            bool isImage = (ext == ".bmp" || ext == ".gif" || ext == ".jpg" || ext == ".png" || ext == ".tif" || ext == ".jpeg" || ext == ".tiff");
            bool isPdf = ext == ".pdf";
            if (!isImage && !isPdf) return false;

            try
            {
                byte[] pdfBytes;
                if (isPdf)
                {
                    // PDF bytes are imported as they are. Images go through AttachmentPdfConverter
                    // with image conversion forced on, and a null or empty result counts as
                    // failure.
                    pdfBytes = att.Content;
                }
                else
                {
                    pdfBytes = AttachmentPdfConverter.ConvertToPdfIfConfigured(att.Content, att.FileName, new PdfConversionOptions { ConvertImages = true });
                    if (pdfBytes == null || pdfBytes.Length == 0) return false;
                }

                using (var sourceDoc = PdfDocument.Load(pdfBytes))
                {
                    // Pages are imported at insertPageIndex with a null page range. The caller
                    // measures how many arrived by comparing page counts, and any load or import
                    // exception returns false.
                    targetDoc.Pages.ImportPages(sourceDoc, null, insertPageIndex);
                    return true;
                }
            }
            catch
            {
                // Ignore unsupported or corrupt attachments
            }
            return false;
        }

        /// <summary>
        /// Writes outline items directly into the final PDF file using DevExpress PdfDocumentProcessor.
        /// </summary>
        private static void WriteBookmarksToPdf(string pdfPath, List<AppendedPdfEntry> entries)
        {
            try
            {
                using DevExpress.Pdf.PdfDocumentProcessor processor = new DevExpress.Pdf.PdfDocumentProcessor();
                // The final PDF is reopened from disk with DevExpress, so this must run after
                // ApplyPdfEmbedding has saved its Pdfium changes.
                processor.LoadDocument(pdfPath);

                // Only entries pointing to existing pages get a bookmark
                int docPageCount = processor.Document.Pages.Count;

                foreach (var entry in entries)
                {
                    // Entries whose PageIndex lies beyond the document are skipped instead of
                    // failing the whole outline.
                    if (entry.PageIndex >= docPageCount) continue;

                    var pBookmark = new DevExpress.Pdf.PdfBookmark();
                    pBookmark.Title = entry.Title;
                    // Each top-level bookmark fits its target page's bounding box. For PDF
                    // attachments, the source outline is cloned underneath it.
                    pBookmark.Destination = new DevExpress.Pdf.PdfFitBBoxDestination(processor.Document.Pages[entry.PageIndex]);

                    // If we have the original attachment PDF bookmarks, append them as nested sub-bookmarks
                    if (entry.PdfOutline != null && entry.PdfOutline.Length > 0)
                    {
                        AttachChildBookmarksFromPdf(entry.PdfOutline, pBookmark, processor.Document, entry.PageIndex);
                    }

                    processor.Document.Bookmarks.Add(pBookmark);
                }

                // The document is saved back to the same path and flushed. Any error in loading,
                // building or saving is swallowed.
                processor.SaveDocument(pdfPath);
                FileHelper.FlushToDisk(pdfPath);
            }
            catch
            {
                // Fallback: bookmarking is a convenience; ignore any source loading exceptions
            }
        }

        /// <summary>
        /// Loads outline/bookmarks from an embedded PDF byte stream and appends them as child nodes.
        /// </summary>
        private static void AttachChildBookmarksFromPdf(byte[] sourcePdfBytes, DevExpress.Pdf.PdfBookmark parent, DevExpress.Pdf.PdfDocument targetDoc, int targetDestPageIndex)
        {
            try
            {
                using DevExpress.Pdf.PdfDocumentProcessor sourceProcessor = new DevExpress.Pdf.PdfDocumentProcessor();
                using MemoryStream ms = new MemoryStream(sourcePdfBytes);
                // The source outline is read from the kept attachment bytes, independently of the
                // pages already imported into the target.
                sourceProcessor.LoadDocument(ms);

                // Retrieve all root outline items from the embedded attachment
                var attBookmarks = sourceProcessor.Document.Bookmarks;
                foreach (DevExpress.Pdf.PdfBookmark attBookmark in attBookmarks)
                {
                    // Only top-level source bookmarks are iterated here; CloneBookmarkRelative
                    // handles their children. Bookmarks it rejects are dropped.
                    var cloned = CloneBookmarkRelative(attBookmark, targetDoc, targetDestPageIndex);
                    if (cloned != null)
                    {
                        parent.Children.Add(cloned);
                    }
                }
            }
            catch
            {
                // Ignore unreadable PDF outlines
            }
        }

        /// <summary>
        /// Clones a PdfBookmark, changing its destination page index to a relative offset.
        /// </summary>
        private static DevExpress.Pdf.PdfBookmark CloneBookmarkRelative(DevExpress.Pdf.PdfBookmark source, DevExpress.Pdf.PdfDocument targetDoc, int targetDestPageIndex)
        {
            // A bookmark without a destination yields -1 and is dropped, which also drops its
            // entire subtree.
            int originalPageIndex = source?.Destination?.PageIndex ?? -1;
            if (originalPageIndex < 0) return null;

            // Source page indices are offset by where the attachment starts; for example, a
            // bookmark on source page 1 of an attachment inserted at page 4 targets page 5.
            int relativePageIndex = originalPageIndex + targetDestPageIndex;

            // Ensure relative index is valid in the target document
            if (relativePageIndex < 0 || relativePageIndex >= targetDoc.Pages.Count) return null;

            var clone = new DevExpress.Pdf.PdfBookmark();
            clone.Title = source.Title;
            clone.Destination = new DevExpress.Pdf.PdfFitBBoxDestination(targetDoc.Pages[relativePageIndex]);

            // Children use the same offset as the parent, because their indices are also counted
            // from the source document's first page. Rejected children are left out while their
            // siblings are kept.
            if (source.Children != null)
            {
                foreach (DevExpress.Pdf.PdfBookmark child in source.Children)
                {
                    var clonedChild = CloneBookmarkRelative(child, targetDoc, targetDestPageIndex);
                    if (clonedChild != null)
                    {
                        clone.Children.Add(clonedChild);
                    }
                }
            }

            return clone;
        }

        /// <summary>
        /// Applies the attachment filter and removes blacklisted file types.
        /// </summary>
        private static List<EmailAttachment> GetEmbeddableAttachments(List<EmailAttachment> attachments, AttachmentFilterSettings settings)
        {
            // A null filter keeps all attachments. The save blacklist is applied only when it has
            // entries, and each file name is checked with FileTypeBlacklist.IsBlocked.
            var filtered = settings == null ? attachments : AttachmentFilterHelper.ApplyFilter(attachments, settings);
            var blacklist = FileTypeBlacklist.GetSaveBlacklist();
            if (blacklist.Count > 0)
                filtered = filtered.Where(a => !FileTypeBlacklist.IsBlocked(a.FileName, blacklist)).ToList();
            return filtered;
        }

        /// <summary>
        /// Sanitizes a string for use as a file name.
        /// </summary>
        private static string SanitizeFileName(string name)
        {
            // Every character invalid in file names on the current platform becomes '_', so
            // "Q1/Q2" becomes "Q1_Q2". StorageManager.SanitizePathSegments runs after that.
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            name = StorageManager.SanitizePathSegments(name);
            // The result is cut to at most 100 characters; shorter names pass unchanged.
            return name.Length > 100 ? name.Substring(0, 100) : name;
        }

        /// <summary>
        /// Gibt den HTML-Inhalt der E-Mail zurück (ggf. inkl. eingebetteter Bilder).
        /// Kann für den Browser-basierten PDF-Druck verwendet werden.
        /// </summary>
        public static string GetHtmlForExport(EmailMessage email, bool embedImages = false)
        {
            string htmlContent = email.HtmlBody;
            // A null or whitespace-only HTML body falls back to the text body, HTML-encoded inside
            // a pre element, so characters such as '<' show literally instead of being parsed.
            if (string.IsNullOrWhiteSpace(htmlContent))
            {
                // TextBody in einfaches HTML verpacken
                string safeText = email.TextBody ?? string.Empty;
                htmlContent = "<html><body><pre style=\"font-family: sans-serif;\">" +
                              System.Net.WebUtility.HtmlEncode(safeText) +
                              "</pre></body></html>";
            }
            else
            {
                // Real HTML bodies go through HtmlSanitizer first and FontSubstitutionHelper
                // second, so font fallbacks are applied to the sanitised markup.
                htmlContent = HtmlSanitizer.Sanitize(htmlContent);
                htmlContent = FontSubstitutionHelper.ApplyOfficeCloudFontFallbacks(htmlContent);
            }

            if (embedImages)
            {
                // Ersetzt alle cid:-Referenzen im HTML durch echte Base64-Daten
                foreach (var att in email.GetInlineAttachments())
                {
                    // Inline attachments without a Content-ID or without content are skipped,
                    // leaving their cid: references untouched.
                    if (!string.IsNullOrEmpty(att.ContentId) && att.Content != null)
                    {
                        string mimeType = att.ContentType ?? "application/octet-stream";
                        string base64 = Convert.ToBase64String(att.Content);
                        string dataUri = $"data:{mimeType};base64,{base64}";
                        // Every occurrence of "cid:" followed by the Content-ID is replaced; for
                        // example, "cid:logo" with a PNG content type becomes
                        // "data:image/png;base64,...". A missing content type becomes
                        // application/octet-stream.
                        htmlContent = htmlContent.Replace($"cid:{att.ContentId}", dataUri);
                    }
                }
            }
            return htmlContent;
        }

        /// <summary>
        /// Pairs a bookmark title with the zero-based page where its content starts. PdfOutline
        /// holds the attachment's own PDF bytes when its outline should be nested.
        /// </summary>
        private sealed class AppendedPdfEntry
        {
            public AppendedPdfEntry(string title, int pageIndex)
            {
                Title = title;
                PageIndex = pageIndex;
            }

            public string Title { get; }

            public int PageIndex { get; }

            public byte[] PdfOutline { get; set; }
        }
    }
}
