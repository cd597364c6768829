/*
 * Prints one email message. ExecuteAsync only acts when the current task is a print-message
 * setting. It picks the printer and chooses the HTML body over the plain text. It then builds
 * System.Drawing PrinterSettings and, for PDF printers, sends the output to a file. PrintMail
 * loads the content into a DevExpress RichEditDocumentServer, can prepend a header and apply a
 * whole-document font, exports a temporary PDF and passes it to the shared PDF print routine in
 * TaskExecutorPrintAttachments. The outcome is one TaskDataPrintMessage holding the status,
 * printer, destination file, page count or error text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik;

public class TaskExecutorPrintMessage : ITaskExecutor
{
    public TaskExecutorPrintMessage()
    {
    }

    /// <summary>
    /// A matching task yields a one-element list and any other task yields an empty list;
    /// exceptions raised inside the try are recorded on the result as Error rather than thrown.
    /// </summary>
    public async Task<List<TaskData>> ExecuteAsync(ProcessingContext context, TaskExecutionContext services,
        CancellationToken ct = default)
    {
        if (context.CurrentTask is TaskSettingsPrintMessage taskSettingsPrintMessage)
        {
            TaskDataPrintMessage resultPrintMail = new TaskDataPrintMessage();
            resultPrintMail.TaskSettingsId = taskSettingsPrintMessage.Id;
            // A null or empty subject falls back to the shared default print name.
            resultPrintMail.FileName = !string.IsNullOrEmpty(context.Email?.Subject)
                ? context.Email.Subject
                : SharedGlobalStrings.DefaultPrintMessageName;

            try
            {
                string targetPrinter = PrinterHelper.GetPrinterName(taskSettingsPrintMessage.PrinterDefinitionId);
                bool isPdfPrinter = PrinterHelper.IsPdfPrinter(targetPrinter);

                resultPrintMail.PrinterName = targetPrinter;

                bool hasHtmlBody = !string.IsNullOrEmpty(context.Email?.HtmlBody);
                // When an HTML body exists, the export HTML is used and hasHtmlBody tells
                // PrintMail to parse it as HTML; otherwise the text body is used, or an empty
                // string if there is none.
                string htmlOrText = (hasHtmlBody && context.Email != null)
                    ? EmailSaver.GetHtmlForExport(context.Email, true)
                    : context.Email?.TextBody ?? string.Empty;

                // With nothing to print, the result is NoMatch rather than an error, and
                // PrinterName has already been recorded.
                if (string.IsNullOrEmpty(htmlOrText))
                {
                    resultPrintMail.ProcessStatus = TaskProcessStatus.NoMatch;
                    return [resultPrintMail];
                }

                var printerSettings = new System.Drawing.Printing.PrinterSettings
                {
                    PrinterName = targetPrinter,
                    Copies = taskSettingsPrintMessage.MessagePrintSettings.Copies,
                    Collate = taskSettingsPrintMessage.MessagePrintSettings.Collate,
                    DefaultPageSettings = { Color = taskSettingsPrintMessage.MessagePrintSettings.Color },
                };
                // Default leaves the printer's own duplex setting untouched; the other options map
                // one to one, and any unlisted value falls back to Duplex.Default.
                if (taskSettingsPrintMessage.MessagePrintSettings.Duplex != PrintSettings.DuplexOptions.Default)
                {
                    printerSettings.Duplex = taskSettingsPrintMessage.MessagePrintSettings.Duplex switch
                    {
                        PrintSettings.DuplexOptions.Simplex => System.Drawing.Printing.Duplex.Simplex,
                        PrintSettings.DuplexOptions.Horizontal => System.Drawing.Printing.Duplex.Horizontal,
                        PrintSettings.DuplexOptions.Vertical => System.Drawing.Printing.Duplex.Vertical,
                        _ => System.Drawing.Printing.Duplex.Default,
                    };
                }
                // For a PDF printer with a configured folder, the file path comes from the folder,
                // the name pattern and a .pdf extension. It is then passed through the configured
                // file-exists action, and its directory is created before printing. If the pattern
                // resolves to an empty path, no print-to-file target is set.
                if (isPdfPrinter && !string.IsNullOrEmpty(taskSettingsPrintMessage.MessagePrintSettings.PrintToFileFolder))
                {
                    string resolvedPath = StorageManager.GetStoragePath(taskSettingsPrintMessage.MessagePrintSettings.PrintToFileFolder, taskSettingsPrintMessage.MessagePrintSettings.PrintToFileNamePattern, ".pdf", context, false);
                    if (!string.IsNullOrEmpty(resolvedPath))
                    {
                        resolvedPath = StorageManager.GetFinalPath(resolvedPath, taskSettingsPrintMessage.MessagePrintSettings.PrintToFileExistsAction, context);
                        string? directory = System.IO.Path.GetDirectoryName(resolvedPath);
                        if (!string.IsNullOrEmpty(directory))
                        {
                            System.IO.Directory.CreateDirectory(directory);
                        }

                        printerSettings.PrintToFile = true;
                        printerSettings.PrintFileName = resolvedPath;
                        resultPrintMail.PrintToFileDestination = resolvedPath;
                    }
                }
                else if (isPdfPrinter)
                {
                    // Without a configured folder, a PDF printer writes to a fixed name in the
                    // temp directory, and AddNumber keeps it from overwriting an earlier file.
                    string defaultPdfPath = System.IO.Path.Combine(AppData.GetTempDirectory(), "AEP_PrintMessage.pdf");
                    defaultPdfPath = StorageManager.GetFinalPath(defaultPdfPath, FileExistsAction.AddNumber, null);

                    printerSettings.PrintToFile = true;
                    printerSettings.PrintFileName = defaultPdfPath;
                    resultPrintMail.PrintToFileDestination = defaultPdfPath;
                }

                // The header shows the subject with the prefixes of active add-prefix tasks in the
                // profile already applied.
                string subjectOverride = GetSubjectIncludingPendingPrefixes(context);
                string recipientNameOverride = TaskExecutorSaveEmail.ResolveRecipientDisplayName(context, services);

                resultPrintMail.PagesPrinted = PrintMail(context.Email, htmlOrText, hasHtmlBody,
                    printerSettings, taskSettingsPrintMessage, subjectOverride, recipientNameOverride);

                resultPrintMail.ProcessStatus = TaskProcessStatus.Success;
            }
            catch (Exception ex)
            {
                resultPrintMail.ProcessStatus = TaskProcessStatus.Error;
                // The inner exception's message is preferred, so a wrapped failure reports its
                // underlying cause.
                resultPrintMail.ErrorMessage = (ex.InnerException ?? ex).Message;
            }

            // No work here is awaited, so the list is wrapped in a completed task.
            return await Task.FromResult(new List<TaskData> { resultPrintMail });
        }
        else
        {
            return [];
        }
    }

    /// <summary>
    /// Walks every active AddSubjectPrefix task in the profile's list order and resolves its
    /// placeholders. Each prefix is prepended only when the subject does not already start with it,
    /// ignoring case. For example, "Invoice" with prefixes "[A] " then "[B] " becomes "[A] Invoice"
    /// and then "[B] [A] Invoice". A null context or task list returns the raw subject, or an empty
    /// string.
    /// </summary>
    public static string GetSubjectIncludingPendingPrefixes(ProcessingContext context)
    {
        string subject = context?.Email?.Subject ?? string.Empty;
        var pendingTasks = context?.Profile?.Tasks?.List;
        if (pendingTasks == null) return subject;

        foreach (var addSubjectPrefix in pendingTasks.OfType<TaskSettingsAddSubjectPrefix>().Where(addSubjectPrefix => addSubjectPrefix.Active))
        {
            if (!string.IsNullOrEmpty(addSubjectPrefix.Prefix))
            {
                string resolvedPrefix = PlaceholderReplacer.Replace(addSubjectPrefix.Prefix, context);
                if (!subject.StartsWith(resolvedPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    subject = resolvedPrefix + subject;
                }
            }
        }

        return subject;
    }

    private static int PrintMail(EmailMessage? message, string messageContent, bool isHtml, System.Drawing.Printing.PrinterSettings printerSettings, TaskSettingsPrintMessage taskSettings, string subjectOverride, string recipientNameOverride)
    {
        // The document server is disposed when the method returns, including after a failed print.
        using var server = new DevExpress.XtraRichEdit.RichEditDocumentServer();
        if (isHtml)
        {
            server.LoadDocument(System.Text.Encoding.UTF8.GetBytes(messageContent),
                DevExpress.XtraRichEdit.DocumentFormat.Html);
        }
        else
        {
            server.LoadDocument(System.Text.Encoding.UTF8.GetBytes(messageContent),
                DevExpress.XtraRichEdit.DocumentFormat.PlainText);
        }

        // The header is inserted before the font step, so a custom font also covers the header
        // text, because Range spans the whole document.
        if (taskSettings.PrintMessageHeader && message != null)
        {
            InsertMessageHeader(server, message, subjectOverride, recipientNameOverride);
        }

        // Custom font for the whole document (applied after load)
        if (taskSettings.UseCustomMessageFontSettings)
        {
            var font = taskSettings.MessageFontSettings;
            if (!string.IsNullOrEmpty(font.Name))
            {
                var doc = server.Document;
                var range = doc.Range;
                var props = doc.BeginUpdateCharacters(range);
                props.FontName = font.Name;
                // A size of zero or less falls back to 11.
                props.FontSize = font.Size > 0 ? font.Size : 11;
                props.Bold = font.Bold;
                props.Italic = font.Italic;
                props.Underline = font.Underline ? DevExpress.XtraRichEdit.API.Native.UnderlineType.Single : DevExpress.XtraRichEdit.API.Native.UnderlineType.None;
                doc.EndUpdateCharacters(props);
            }
        }

        // Page setup is applied with the paper size synced to the printer before images are
        // shrunk, presumably so the shrink step works against the final page dimensions.
        RichEditPrintPageSetup.Apply(server, printerSettings, taskSettings.MessagePrintSettings, syncPaperSizeToPrinter: true);
        TaskExecutorPrintAttachments.ShrinkOversizedImages(server);

        // A GUID in the file name keeps concurrent runs from sharing a temporary PDF; the finally
        // block deletes the file whether printing succeeds or throws.
        string pdfPath = System.IO.Path.Combine(AppData.GetTempDirectory(), $"aep_print_message_{Guid.NewGuid()}.pdf");
        try
        {
            server.ExportToPdf(pdfPath);

            // The PDF title is the subject cut to its first 100 characters with trailing spaces
            // trimmed, or null when the subject is blank; a 130-character subject keeps only
            // characters 0 to 99.
            string? pdfTitle = !string.IsNullOrWhiteSpace(message?.Subject)
                ? (message.Subject.Length > 100 ? message.Subject[..100].TrimEnd() : message.Subject)
                : null;
            // The returned value becomes PagesPrinted; the print-to-file path in printerSettings
            // was already finalized above through GetFinalPath.
            return TaskExecutorPrintAttachments.PrintPdfViaDevExpress(pdfPath, printerSettings,
                taskSettings.MessagePrintSettings, pdfTitle, printJobSettingsPathsAlreadyFinalized: true);
        }
        finally
        {
            FileHelper.DeleteFile(pdfPath);
        }
    }

    /// <summary>
    /// Inserts a header block at the top of the message body. The header HTML is built by
    /// <see cref="EmailHeaderRenderer"/> and inserted as a separate HTML document at position 0.
    /// </summary>
    public static void InsertMessageHeader(DevExpress.XtraRichEdit.RichEditDocumentServer server, EmailMessage email,
        string? subjectOverride = null, string? recipientNameOverride = null)
    {
        // The recipient is the override when it is not blank, otherwise the first To entry's name,
        // then its address, then an empty string.
        string recipientName = recipientNameOverride;
        if (string.IsNullOrWhiteSpace(recipientName))
        {
            var firstTo = email.To.FirstOrDefault();
            recipientName = string.IsNullOrEmpty(firstTo?.Name) ? firstTo?.Address ?? string.Empty : firstTo.Name;
        }

        string headerHtml = EmailHeaderRenderer.BuildHtml(email, recipientName,
            new EmailHeaderOptions { SubjectOverride = subjectOverride });

        // The header is parsed as its own HTML document, and its content is inserted at position 0
        // so it comes before the loaded body.
        using var headerServer = new DevExpress.XtraRichEdit.RichEditDocumentServer();
        headerServer.LoadDocument(System.Text.Encoding.UTF8.GetBytes(headerHtml),
            DevExpress.XtraRichEdit.DocumentFormat.Html);

        var doc = server.Document;
        var startPos = doc.CreatePosition(0);
        doc.InsertDocumentContent(startPos, headerServer.Document.Range);
    }
}
