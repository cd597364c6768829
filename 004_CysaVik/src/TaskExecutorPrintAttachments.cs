using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik;

/// <summary>
/// Prints the attachments that pass the task's filters. PDF attachments are printed as they are;
/// text, HTML, RTF and Word files are laid out by the rich-edit server, exported to a temporary
/// PDF and printed from it, as TaskExecutorPrintMessage does with the message body.
/// </summary>
public class TaskExecutorPrintAttachments : ITaskExecutor
{
    public TaskExecutorPrintAttachments()
    {
    }

    public async Task<List<TaskData>> ExecuteAsync(ProcessingContext context, TaskExecutionContext services,
        CancellationToken ct = default)
    {
        if (context.CurrentTask is not TaskSettingsPrintAttachments taskSettingsPrintAttachments)
        {
            // Settings of another task type produce no result entries.
            return [];
        }

        var results = new List<TaskData>();
        try
        {
            string targetPrinter = PrinterHelper.GetPrinterName(taskSettingsPrintAttachments.PrinterDefinitionId);
            bool isPdfPrinter = PrinterHelper.IsPdfPrinter(targetPrinter);
            PrintSettings printSettings = taskSettingsPrintAttachments.AttachmentPrintSettings;

            List<EmailAttachment> attachments = AttachmentFilterHelper.ApplyFilter(
                context.Email?.GetRegularAttachments() ?? new List<EmailAttachment>(), taskSettingsPrintAttachments.AttachmentFilter);
            if (taskSettingsPrintAttachments.ProcessInlineAttachments && context.Email != null)
            {
                attachments.AddRange(AttachmentFilterHelper.ApplyFilter(context.Email.GetInlineAttachments(), taskSettingsPrintAttachments.InlineAttachmentFilter));
            }

            var printedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (EmailAttachment attachment in attachments)
            {
                if (ct.IsCancellationRequested) break;
                if (attachment?.Content == null || attachment.Content.Length == 0) continue;
                if (!IsPrintable(attachment.GetFileExtension())) continue;
                if (printSettings.PrintOnlyOneAttachmentPerName && !printedNames.Add(attachment.FileName ?? string.Empty)) continue;

                context.CurrentAttachment = attachment;
                var resultPrintAttachment = new TaskDataPrintAttachments
                {
                    TaskSettingsId = taskSettingsPrintAttachments.Id,
                    FileName = attachment.FileName ?? string.Empty,
                    PrinterName = targetPrinter
                };

                try
                {
                    var printerSettings = CreatePrinterSettings(targetPrinter, printSettings);
                    if (isPdfPrinter)
                    {
                        // A PDF printer writes to the configured folder, or to a numbered temp
                        // file when no folder is set.
                        string resolvedPath = !string.IsNullOrEmpty(printSettings.PrintToFileFolder)
                            ? StorageManager.GetStoragePath(printSettings.PrintToFileFolder, printSettings.PrintToFileNamePattern, ".pdf", context, false)
                            : Path.Combine(AppData.GetTempDirectory(), "AEP_PrintAttachment.pdf");
                        if (!string.IsNullOrEmpty(resolvedPath))
                        {
                            resolvedPath = StorageManager.GetFinalPath(resolvedPath,
                                !string.IsNullOrEmpty(printSettings.PrintToFileFolder) ? printSettings.PrintToFileExistsAction : FileExistsAction.AddNumber, context);
                            string? directory = Path.GetDirectoryName(resolvedPath);
                            if (!string.IsNullOrEmpty(directory))
                            {
                                Directory.CreateDirectory(directory);
                            }

                            printerSettings.PrintToFile = true;
                            printerSettings.PrintFileName = resolvedPath;
                            resultPrintAttachment.PrintToFileDestination = resolvedPath;
                        }
                    }

                    resultPrintAttachment.PagesPrinted = PrintAttachment(attachment, printerSettings, taskSettingsPrintAttachments);
                    resultPrintAttachment.ProcessStatus = TaskProcessStatus.Success;
                }
                catch (Exception ex)
                {
                    resultPrintAttachment.ProcessStatus = TaskProcessStatus.Error;
                    resultPrintAttachment.ErrorMessage = (ex.InnerException ?? ex).Message;
                }

                results.Add(resultPrintAttachment);
            }
            context.CurrentAttachment = null;
        }
        catch (Exception ex)
        {
            results.Add(new TaskDataPrintAttachments
            {
                TaskSettingsId = taskSettingsPrintAttachments.Id,
                ProcessStatus = TaskProcessStatus.Error,
                ErrorMessage = (ex.InnerException ?? ex).Message
            });
        }

        // No printable attachment passed the filters.
        if (results.Count == 0)
        {
            results.Add(new TaskDataPrintAttachments
            {
                TaskSettingsId = taskSettingsPrintAttachments.Id,
                ProcessStatus = TaskProcessStatus.NoMatch
            });
        }

        return await Task.FromResult(results);
    }

    private static bool IsPrintable(string extension)
    {
        return GetDocumentFormat(extension) != null
            || string.Equals(extension, ".pdf", StringComparison.OrdinalIgnoreCase)
            || AttachmentFilterHelper.IsImageExtension(extension);
    }

    private static DevExpress.XtraRichEdit.DocumentFormat? GetDocumentFormat(string extension)
    {
        return (extension ?? string.Empty).ToLowerInvariant() switch
        {
            ".txt" or ".log" or ".csv" => DevExpress.XtraRichEdit.DocumentFormat.PlainText,
            ".htm" or ".html" => DevExpress.XtraRichEdit.DocumentFormat.Html,
            ".rtf" => DevExpress.XtraRichEdit.DocumentFormat.Rtf,
            ".docx" => DevExpress.XtraRichEdit.DocumentFormat.OpenXml,
            ".doc" => DevExpress.XtraRichEdit.DocumentFormat.Doc,
            _ => null
        };
    }

    private static System.Drawing.Printing.PrinterSettings CreatePrinterSettings(string targetPrinter, PrintSettings printSettings)
    {
        var printerSettings = new System.Drawing.Printing.PrinterSettings
        {
            PrinterName = targetPrinter,
            Copies = printSettings.Copies,
            Collate = printSettings.Collate,
            DefaultPageSettings = { Color = printSettings.Color },
        };
        // Off leaves the printer's own duplex setting untouched.
        if (printSettings.Duplex != PrintSettings.DuplexOptions.Default)
        {
            printerSettings.Duplex = printSettings.Duplex switch
            {
                PrintSettings.DuplexOptions.Simplex => System.Drawing.Printing.Duplex.Simplex,
                PrintSettings.DuplexOptions.Horizontal => System.Drawing.Printing.Duplex.Horizontal,
                PrintSettings.DuplexOptions.Vertical => System.Drawing.Printing.Duplex.Vertical,
                _ => System.Drawing.Printing.Duplex.Default,
            };
        }
        return printerSettings;
    }

    private static int PrintAttachment(EmailAttachment attachment, System.Drawing.Printing.PrinterSettings printerSettings, TaskSettingsPrintAttachments taskSettings)
    {
        string extension = attachment.GetFileExtension();
        string pdfPath = Path.Combine(AppData.GetTempDirectory(), $"aep_print_attachment_{Guid.NewGuid()}.pdf");
        try
        {
            if (string.Equals(extension, ".pdf", StringComparison.OrdinalIgnoreCase))
            {
                File.WriteAllBytes(pdfPath, attachment.Content);
            }
            else
            {
                using var server = new DevExpress.XtraRichEdit.RichEditDocumentServer();
                DevExpress.XtraRichEdit.DocumentFormat? format = GetDocumentFormat(extension);
                if (format != null)
                {
                    server.LoadDocument(attachment.Content, format.Value);
                }
                else
                {
                    // Images are placed in a small HTML page so they go through the same layout.
                    string html = "<html><body><img src=\"data:" + (attachment.ContentType ?? "image") + ";base64,"
                        + Convert.ToBase64String(attachment.Content) + "\"/></body></html>";
                    server.LoadDocument(System.Text.Encoding.UTF8.GetBytes(html), DevExpress.XtraRichEdit.DocumentFormat.Html);
                }

                // Plain text gets the configured font.
                if (format == DevExpress.XtraRichEdit.DocumentFormat.PlainText && !string.IsNullOrEmpty(taskSettings.PlainTextFontSettings?.Name))
                {
                    var doc = server.Document;
                    var props = doc.BeginUpdateCharacters(doc.Range);
                    props.FontName = taskSettings.PlainTextFontSettings.Name;
                    props.FontSize = taskSettings.PlainTextFontSettings.Size > 0 ? taskSettings.PlainTextFontSettings.Size : 11;
                    doc.EndUpdateCharacters(props);
                }

                RichEditPrintPageSetup.Apply(server, printerSettings, taskSettings.AttachmentPrintSettings, syncPaperSizeToPrinter: true);
                if (taskSettings.AttachmentPrintSettings.ShrinkOversizedImages)
                {
                    ShrinkOversizedImages(server);
                }
                server.ExportToPdf(pdfPath);
            }

            return PrintPdfViaDevExpress(pdfPath, printerSettings, taskSettings.AttachmentPrintSettings,
                attachment.FileName, printJobSettingsPathsAlreadyFinalized: true);
        }
        finally
        {
            // The temporary PDF is removed whether export or printing succeeds or throws.
            FileHelper.DeleteFile(pdfPath);
        }
    }

    /// <summary>
    /// Scales images that are wider than the printable width of the first section down to that
    /// width, keeping their aspect ratio.
    /// </summary>
    public static void ShrinkOversizedImages(DevExpress.XtraRichEdit.RichEditDocumentServer server)
    {
        var document = server.Document;
        if (document.Sections.Count == 0) return;
        var section = document.Sections[0];
        float printableWidth = section.Page.Width - section.Margins.Left - section.Margins.Right;
        if (printableWidth <= 0) return;

        foreach (var image in document.Images)
        {
            if (image.Size.Width > printableWidth)
            {
                float factor = printableWidth / image.Size.Width;
                image.ScaleX *= factor;
                image.ScaleY *= factor;
            }
        }
    }

    /// <summary>
    /// Prints a PDF file on the printer of <paramref name="printerSettings"/> and returns the
    /// number of pages sent. Unless the print-to-file path is already final, an existing file of
    /// that name gets a numbered name.
    /// </summary>
    public static int PrintPdfViaDevExpress(string pdfPath, System.Drawing.Printing.PrinterSettings printerSettings,
        PrintSettings printSettings, string? documentTitle, bool printJobSettingsPathsAlreadyFinalized)
    {
        if (!printJobSettingsPathsAlreadyFinalized && printerSettings.PrintToFile && !string.IsNullOrEmpty(printerSettings.PrintFileName))
        {
            printerSettings.PrintFileName = StorageManager.GetFinalPath(printerSettings.PrintFileName, FileExistsAction.AddNumber, null);
        }

        using var processor = new DevExpress.Pdf.PdfDocumentProcessor();
        processor.LoadDocument(pdfPath);
        if (!string.IsNullOrEmpty(documentTitle))
        {
            processor.Document.DocumentInfo.Title = documentTitle;
        }

        var pdfPrinterSettings = new DevExpress.Pdf.PdfPrinterSettings(printerSettings);
        // Fit to page unless the settings ask for the actual size.
        pdfPrinterSettings.ScaleMode = printSettings != null && printSettings.PrintImagesInActualSize
            ? DevExpress.Pdf.PdfPrintScaleMode.ActualSize
            : DevExpress.Pdf.PdfPrintScaleMode.Fit;
        processor.Print(pdfPrinterSettings);
        return processor.Document.Pages.Count;
    }
}
