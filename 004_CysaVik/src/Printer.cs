/*
 * Prints an email message or one of its attachments on the printer named in the task's print
 * settings. Each file type takes its own route: Word, Excel, PowerPoint, an image print path, or a
 * direct PDF print. Print checks the profile's mail and attachment filters and then calls
 * PrintMessage or PrintAttachment. Those write the content to a time-stamped temporary file, check
 * the printer, and convert Office and text files to PDF before PrintPdfFile sends them to the
 * spooler. Results go back through taskData.ProcessStatus, ErrorMessage and AttachmentFileName
 * rather than return values. Each path logs exceptions, can show them in a message box, and
 * deletes its temporary files afterwards.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using CysaVik;
using Decryption;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Controls.WinForms;
using Redemption;
using Excel = Microsoft.Office.Interop.Excel;
using Outlook = Microsoft.Office.Interop.Outlook;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Exception = System.Exception;

namespace CysaVik
{
    /// <summary>
    /// All members are static and the class keeps no fields, so each job's inputs and results live
    /// entirely in the TaskObjects and TaskDataPrint passed in.
    /// </summary>
    public class Printer
    {
        /// <summary>
        /// Returns true only when the chosen path leaves ProcessStatus at Success. A mail rejected
        /// by the profile filter is marked NoMatch without printing. So is an attachment rejected
        /// by its attachment filter or by ChangesFileExtension. A task type other than Message or
        /// Attachment leaves the status as it came in.
        /// </summary>
        public static bool Print(TaskObjects taskObjects, TaskDataPrint taskData)
        {
            // The mail-level filter runs for both messages and attachments; an attachment must
            // also pass the attachment filter below.
            bool isValid = taskObjects.Profile.Filter.IsValidMail(taskObjects.EmailInfo);
            if (isValid)
            {
                if (taskData.Type == TaskDataPrint.Types.Message)
                {
                    PrintMessage(taskObjects, taskData);
                }
                
                else if (taskData.Type == TaskDataPrint.Types.Attachment)
                {
                    // IsInlineAttachment selects which filter judges the attachment: the inline
                    // one for inline attachments, the regular one for all others.
                    AttachmentFilter filter = taskObjects.IsInlineAttachment ? taskObjects.Profile.TaskPrint.AttachmentFilters.FilterInline : taskObjects.Profile.TaskPrint.AttachmentFilters.FilterRegular;
                    // The RDO attachment is checked when the mail came through the RDO object
                    // model, otherwise the Outlook item and attachment are used. Either result is
                    // and-ed into isValid, so the earlier mail check still counts.
                    if (taskObjects.EMailRDO != null)
                    {
                        isValid &= filter.GetIsValidAttachmentRDO(taskObjects.AttachmentRDO);
                    }
                    else
                    {
                        isValid &= filter.GetIsValidAttachmentO(taskObjects.EMail, taskObjects.Attachment);
                    }
                    // ChangesFileExtension is true only for a non-blank extension that is not in
                    // its list. An attachment whose extension is listed, or which has none,
                    // therefore ends here as NoMatch.
                    if (isValid && ChangesFileExtension(taskData))
                    {
                        PrintAttachment(taskObjects, taskData);
                    }
                    else
                    {
                        taskData.ProcessStatus = TaskData.TaskProcessStatus.NoMatch;
                    }

                }

            }
            else
            {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.NoMatch;
            }
            // Runs for every outcome, including NoMatch, before the final status is read.
            OutlookHelper.Collect();
            return taskData.ProcessStatus == TaskData.TaskProcessStatus.Success;
        }

        /// <summary>
        /// Converts the mail to an HTML file via SaveMsgToWord, opens it hidden in Word, fixes the
        /// page layout, exports it to PDF and prints that PDF through PrintPdfFile. On success the
        /// status becomes Success, unless PrintPdfFile reported NoMatch for the page range, and
        /// AttachmentFileName receives the subject. Failures are logged, copied to ErrorMessage and
        /// set the status to Error. The temporary files are removed in every case.
        /// </summary>
        public static void PrintMessage(TaskObjects taskObjects, TaskDataPrint taskData)
        {
            // The high-resolution timestamp makes the temp names unique per call. The same suffix
            // is reused at the end to find the directories to delete. For a timestamp of 123456,
            // the Word file name ends in _123456 followed by MessageFileExtension.
            string extension = $"_{Stopwatch.GetTimestamp()}";
            string wordTempFile = AppData.GetTempPath($"{extension}{FileHelper.MessageFileExtension}");
            // The PDF path is the Word temp path with the PDF extension appended, so the two files
            // differ only by that trailing extension.
            string pdfTempFile = $"{wordTempFile}{FileHelper.PdfFileExtension}";

            try
            {
                SaveMsgToWord(taskObjects, wordTempFile, taskData);
                
                // A fresh PrinterSettings holds the system defaults. They are captured into
                // defaultPageSettings first so they can be written back after the task's settings
                // are applied, whether the printer turns out valid or not.
                PagePrintSettings defaultPageSettings = new PagePrintSettings();
                PrinterSettings printerSettings = new PrinterSettings();
                defaultPageSettings.AssignFromPageSettings(printerSettings);

                taskData.PrintSettings.AssignToPageSettings(printerSettings);

                // IsValid is false when PrinterName does not name an installed printer. The name
                // is read before the defaults are restored, so the message shows the printer the
                // task asked for.
                if (!printerSettings.IsValid)
                {
                    string error = printerSettings.PrinterName;
                    defaultPageSettings.AssignToPageSettings(printerSettings);
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                    if (Options.Instance.Processing.ShowMessages)
                    {
                        MessageBox.Show(string.Format(Resources.Printer_InvalidPrinterSelected, error));
                    }
                    return;
                }
                else
                {
                    try
                    {
                        Microsoft.Office.Interop.Word.Application wordApp = WordProvider.GetWordInstance();
                        Microsoft.Office.Interop.Word._Document document = null;
                        try
                        {
                            // The file is opened hidden and kept off the recent-files list. The
                            // pause lets Word finish loading before the page setup is changed.
                            document = wordApp.Documents.OpenNoRepairDialog(wordTempFile, AddToRecentFiles: false, Visible: false);
                            Thread.Sleep(AppData.GetWordPause());
                            // Message layout is fixed to A4 with 0.4-inch margins on every side,
                            // which InchesToPoints turns into 28.8 points, plus zero header and
                            // footer distance. The background fill is hidden.
                            document.PageSetup.PaperSize = Microsoft.Office.Interop.Word.WdPaperSize.wdPaperA4;
                            document.PageSetup.TopMargin = wordApp.InchesToPoints(0.4f);
                            document.PageSetup.LeftMargin = wordApp.InchesToPoints(0.4f);
                            document.PageSetup.BottomMargin = wordApp.InchesToPoints(0.4f);
                            document.PageSetup.RightMargin = wordApp.InchesToPoints(0.4f);
                            document.PageSetup.HeaderDistance = wordApp.InchesToPoints(0);
                            document.PageSetup.FooterDistance = wordApp.InchesToPoints(0);
                            document.Background.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                            // Custom message fonts are applied only when the task turns them on;
                            // otherwise the HTML's own fonts are kept.
                            if (taskData.UseCustomMessageFontSettings)
                            {
                                SetFontProperties(document, taskData.MessageFontSettings);
                            }

                            // Orientation is written only when it differs from the current one, so
                            // an unchanged document is not re-laid out.
                            Microsoft.Office.Interop.Word.WdOrientation orientation = taskData.PrintSettings.Landscape ? Microsoft.Office.Interop.Word.WdOrientation.wdOrientLandscape : Microsoft.Office.Interop.Word.WdOrientation.wdOrientPortrait;
                            if (document.PageSetup.Orientation != orientation)
                            {
                                document.PageSetup.Orientation = orientation;
                            }

                            // Adds page numbers to the primary footer of the first section, with
                            // firstPage true so the first page is numbered as well. Both arguments
                            // are object variables passed by ref, as this interop method requires.
                            Microsoft.Office.Interop.Word.PageNumbers pageNumbers = document.Sections[1].Footers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].PageNumbers;
                            object pageNumberAlignment = 1;
                            object firstPage = true;
                            pageNumbers.Add(ref pageNumberAlignment, ref firstPage);

                            // When enabled, a two-row, one-column table is inserted at the very
                            // start of the document. Row one holds the first recipient's name at
                            // 14 points with only a 3-point bottom border, forming a name-and-line
                            // heading, and row two is left empty. With no recipients,
                            // FirstOrDefault and the null-conditional pass null as the text.
                            if (Options.Instance.Other.PrintRecipientNameAndLine)
                            {
                                object start = 0, end = 0;
                                Microsoft.Office.Interop.Word.Range headerRange = document.Range(ref start, ref end);
                                Microsoft.Office.Interop.Word.Table headerTable = document.Tables.Add(headerRange, 2, 1);
                                headerTable.LeftPadding = 0f;
                                headerTable.Cell(1, 1).Range.Font.Size = 14f;
                                headerTable.Cell(1, 1).Range.Text = taskObjects.EmailInfo.Recipients.FirstOrDefault()?.Name;
                                headerTable.Cell(1, 1).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderLeft].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                                headerTable.Cell(1, 1).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderRight].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                                headerTable.Cell(1, 1).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderTop].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                                headerTable.Cell(1, 1).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderBottom].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleSingle;
                                headerTable.Cell(1, 1).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderBottom].LineWidth = Microsoft.Office.Interop.Word.WdLineWidth.wdLineWidth300pt;
                                headerTable.Cell(2, 1).Range.Text = "";
                            }

                            try
                            {
                                // Shrinks every inline image wider than the printable width,
                                // keeping its aspect ratio. On portrait A4, 595.3 points wide with
                                // two 28.8-point margins, the usable width is about 537.7 points.
                                // An 800-point picture therefore gets 537.7 / 800 * 100, about
                                // 67.2, for both ScaleWidth and ScaleHeight. Landscape pages use
                                // the wider width because this runs after the orientation change.
                                // Any failure in the loop is ignored and the export goes ahead.
                                foreach (Microsoft.Office.Interop.Word.InlineShape shape in document.InlineShapes)
                                {
                                    float pageWidth = document.PageSetup.PageWidth - document.PageSetup.LeftMargin - document.PageSetup.RightMargin;
                                    if (shape.Width > pageWidth)
                                    {
                                        float scale = pageWidth / shape.Width * 100;
                                        shape.ScaleWidth = scale;
                                        shape.ScaleHeight = scale;
                                    }
                                }
                            }
                            catch
                            {
                            }

                            Thread.Sleep(AppData.GetWordPause());
                            // Exports the whole document to a print-optimized PDF without
                            // bookmarks. PrintPdfFile prints this file later, outside Word.
                            document.ExportAsFixedFormat(pdfTempFile, Microsoft.Office.Interop.Word.WdExportFormat.wdExportFormatPDF, false,
                                Microsoft.Office.Interop.Word.WdExportOptimizeFor.wdExportOptimizeForPrint,
                                Microsoft.Office.Interop.Word.WdExportRange.wdExportAllDocument, 1, 1,
                                Microsoft.Office.Interop.Word.WdExportItem.wdExportDocumentContent,
                                false, true, Microsoft.Office.Interop.Word.WdExportCreateBookmarks.wdExportCreateNoBookmarks,
                                true, true, false);

                            Thread.Sleep(AppData.GetWordPause());
                            // If Close throws, the most recent Word process is killed instead of
                            // rethrowing, and the export still counts as done.
                            try
                            {
                                document.Close(Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges);
                            }
                            catch
                            {
                                WordProvider.KillLatestWordProcess();
                            }
                        }
                        catch (Exception ex)
                        {
                            ErrorLog.Instance.Add(new ErrorLogItem(ex));
                            if (document != null)
                            {
                                try
                                {
                                    document.Close(Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges);
                                }
                                catch
                                {
                                }
                            }
                            WordProvider.KillLatestWordProcess();
                            throw;
                        }

                        // Printing happens only after the document is closed. PrintPdfFile sets
                        // NoMatch when the page range cannot be mapped onto the PDF, and that
                        // status is kept; any other result counts as Success.
                        PrintPdfFile(taskObjects, pdfTempFile, taskData);
                        if (taskData.ProcessStatus != TaskData.TaskProcessStatus.NoMatch)
                        {
                            taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                        }
                        // The subject is read from whichever object model supplied the mail and
                        // returned as the job's display name.
                        if (taskObjects.EMailRDO != null)
                        {
                            taskData.AttachmentFileName = taskObjects.EMailRDO.Subject;
                        }
                        else
                        {
                            taskData.AttachmentFileName = taskObjects.EMail.Subject;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The inner exception's message is preferred when present, otherwise the
                        // exception's own message is used.
                        taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                        ErrorLog.Instance.Add(new ErrorLogItem(ex));
                        taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                        if (Options.Instance.Processing.ShowMessages)
                        {
                            MessageBox.Show((ex.InnerException ?? ex).Message);
                        }
                    }

                    // Writes the captured defaults back into printerSettings, both after a
                    // successful print and after a handled failure.
                    defaultPageSettings.AssignToPageSettings(printerSettings);
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the Word block, such as errors from SaveMsgToWord, with
                // the same logging, message and Error status as the inner catch.
                taskData.ErrorMessage =(ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                if (Options.Instance.Processing.ShowMessages)
                {
                    MessageBox.Show((ex.InnerException ?? ex).Message);
                }
            }
            OutlookHelper.Collect();

            try
            {
                // Cleanup runs whatever the outcome: the two temp files are deleted first, then
                // any directory found under the suffix-based pattern.
                FileHelper.DeleteFile(wordTempFile);
                FileHelper.DeleteFile(pdfTempFile);

                // remove directories with extension in name (these are the ones that the file is copied into)
                foreach (string directory in Directory.EnumerateDirectories(AppData.GetTempDirectory(), extension + FileHelper.MessageFileExtension))
                {
                    // Each matching directory is deleted recursively. A failure on one is ignored,
                    // so the rest are still tried.
                    try
                    {
                        Directory.Delete(directory, true);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        /// <summary>
        /// Writes the attachment, or the zip entry being processed, to a time-stamped temp file and
        /// checks the printer. It then dispatches on the lower-cased extension: PDF directly,
        /// Word-type files, spreadsheets and presentations through their Office applications,
        /// images through PrintImageFile, anything else through PrintFileWithWord. The status
        /// becomes Success when the dispatch returns without throwing and Error on any exception.
        /// The temp file is deleted afterwards.
        /// </summary>
        public static void PrintAttachment(TaskObjects taskObjects, TaskDataPrint taskData)
        {
            string attachmentName = taskData.AttachmentFileName;
            // For an entry extracted from a zip, the entry's name replaces the attachment's name.
            if (taskObjects.ZipItemInfo != null)
            {
                attachmentName = taskObjects.ZipItemInfo.Name;
            }
            // GetFileName drops any folder part and the timestamp prefix keeps names unique. For
            // example, a zip entry docs/report.pdf with timestamp 98765 becomes 98765report.pdf,
            // keeping the extension the dispatcher relies on.
            attachmentName = Stopwatch.GetTimestamp() + Path.GetFileName(attachmentName);
            string attachmentFilePath = AppData.GetTempPath(attachmentName);
           
            // Without an extension there is nothing to dispatch on. The method returns before
            // writing anything and leaves ProcessStatus unchanged.
            if (!Path.HasExtension(attachmentFilePath))
            {
                return;
            }
            try
            {
                // Any file already at the path is removed before the new content is written.
                FileHelper.DeleteFile(attachmentFilePath);
                //extract and/or save attachment
                if (taskObjects.ZipItemInfo != null)
                {
                    // The zip entry's bytes are copied to disk, and Flush(true) pushes them
                    // through to the file before a printing path reopens it.
                    using (MemoryStream m = new MemoryStream(taskObjects.ZipItemInfo.Content))
                    {
                        using (FileStream file = new FileStream(attachmentFilePath, FileMode.Create, FileAccess.Write))
                        {
                            m.WriteTo(file);
                            file.Flush(true);
                        }
                    }
                }
                else if (taskObjects.AttachmentRDO != null)
                {
                    taskObjects.AttachmentRDO.SaveAsFile(attachmentFilePath);
                }
                else
                {
                    taskObjects.Attachment.SaveAsFile(attachmentFilePath);
                }
                // A save that leaves no file behind becomes an exception, which the outer catch
                // turns into Error.
                if (!File.Exists(attachmentFilePath))
                {
                    throw new Exception(Resources.Printer_AttachmentNotExisting + ": " + attachmentFilePath);
                }
                // Same pattern as in PrintMessage: the defaults are captured, the task's settings
                // are applied to check the printer, and the defaults are restored afterwards.
                PagePrintSettings defaultPageSettings = new PagePrintSettings();
                PrinterSettings printerSettings = new PrinterSettings();
                defaultPageSettings.AssignFromPageSettings(printerSettings);

                taskData.PrintSettings.AssignToPageSettings(printerSettings);
                    
                if (!printerSettings.IsValid)
                {
                    string error = printerSettings.PrinterName;
                    defaultPageSettings.AssignToPageSettings(printerSettings);
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                    if (Options.Instance.Processing.ShowMessages)
                    {
                        MessageBox.Show(string.Format(Resources.Printer_InvalidPrinterSelected, error));
                    }
                    return;
                }
                else
                {
                    try
                    {
                        // Case labels are compared with the lower-cased extension. They only match
                        // if the FileHelper constants are lower-case and carry the leading dot
                        // that Path.GetExtension returns.
                        switch (Path.GetExtension(attachmentFilePath).ToLower())
                        {
                            case FileHelper.PdfFileExtension:
                                PrintPdfFile(taskObjects, attachmentFilePath, taskData);
                                break;
                            // Message files take the Word route here, together with documents,
                            // RTF, ODT and HTML. PrintWordFile then chooses between direct
                            // printing and PDF conversion.
                            case FileHelper.MessageFileExtension:
                            case FileHelper.DocFileExtension:
                            case FileHelper.DocxFileExtension:
                            case FileHelper.DocmFileExtension:
                            case FileHelper.RtfFileExtension:
                            case FileHelper.OdtFileExtension:
                            case FileHelper.HtmlFileExtension:
                                PrintWordFile(taskObjects, attachmentFilePath, taskData);
                                break;
                            case FileHelper.XlsFileExtension:
                            case FileHelper.XlsxFileExtension:
                            case FileHelper.XlsmFileExtension:
                            case FileHelper.OdsFileExtension:
                                PrintExcelFile(taskObjects, attachmentFilePath, taskData);
                                break;
                            case FileHelper.PptFileExtension:
                            case FileHelper.PptxFileExtension:
                            case FileHelper.PowerpointMacroEnabledFileExtension:
                            case FileHelper.OdpFileExtension:
                                PrintPowerPoint(taskObjects, attachmentFilePath, taskData);
                                break;
                            case FileHelper.PngFileExtension:
                            case FileHelper.ExifFileExtension:
                            case FileHelper.GifFileExtension:
                            case FileHelper.JpgFileExtension:
                            case FileHelper.JpegFileExtension:
                            case FileHelper.TiffFileExtension:
                            case FileHelper.TifFileExtension:
                            case FileHelper.BmpFileExtension:
                            {
                                // For images, the system default printer is switched to the task's
                                // printer for the print and switched back afterwards. On failure
                                // it is restored before rethrowing; on success, after a
                                // three-second wait. It is switched, and later restored, only when
                                // the default differs and SetDefaultPrinter found a matching
                                // printer.
                                string defaultPrinter = GetDefaultPrinterName();

                                bool setDefaultToTaskPrinter = defaultPrinter != taskData.PrinterName && SetDefaultPrinter(taskData.PrinterName);
                                try
                                {
                                    PrintImageFile(taskObjects, attachmentFilePath, taskData);
                                    Thread.Sleep(3000);
                                }
                                catch (Exception)
                                {
                                    if (setDefaultToTaskPrinter)
                                    {
                                        SetDefaultPrinter(defaultPrinter);
                                    }
                                    throw;
                                }

                                if (setDefaultToTaskPrinter)
                                {
                                    SetDefaultPrinter(defaultPrinter);
                                }
                            }
                            break;
                            // Unlisted extensions are tried as plain text through Word. IsTextType
                            // throws for empty or mostly non-text files, which lands in the catch
                            // below as Error.
                            default:
                                PrintFileWithWord(taskObjects, attachmentFilePath, taskData);
                                break;
                        }

                        // Reached whenever the dispatched method returns without throwing.
                        taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                    }
                    catch (Exception ex)
                    {
                        taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                        ErrorLog.Instance.Add(new ErrorLogItem(ex));
                        taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                        if (Options.Instance.Processing.ShowMessages)
                        {
                            MessageBox.Show((ex.InnerException ?? ex).Message);
                        }
                    }
                    
                    // Puts the system defaults captured before the check back into
                    // printerSettings.
                    defaultPageSettings.AssignToPageSettings(printerSettings);
                }
            }
            catch (Exception ex)
            {
                taskData.ErrorMessage =(ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                if (Options.Instance.Processing.ShowMessages)
                {
                    MessageBox.Show((ex.InnerException ?? ex).Message);
                }
            }
            OutlookHelper.Collect();

            try
            {
                // The deletion is skipped when no file was written, for example when the save
                // itself failed.
                if (File.Exists(attachmentFilePath))
                {
                    // For a PDF attachment the PDF library is released before its temp file is
                    // deleted.
                    if (Path.GetExtension(attachmentFilePath).ToLower() == FileHelper.PdfFileExtension)
                    {
                        PdfCommon.Release();
                    }
                    FileHelper.DeleteFile(attachmentFilePath);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        /// <summary>
        /// Takes the attachment's lower-cased extension and returns true only if it is non-blank
        /// and not in the list below. For example, report.xyz gives true, report.docx gives false,
        /// and a name without an extension gives false. The array is built anew on each call.
        /// </summary>
        private static bool ChangesFileExtension(TaskDataPrint taskData)
        {
            string extension = Path.GetExtension(taskData.AttachmentFileName).ToLower();
            string[] recognizedExtensions =
            {
                FileHelper.MessageFileExtension,
                FileHelper.DocFileExtension,
                FileHelper.DocxFileExtension,
                FileHelper.DocmFileExtension,
                FileHelper.DotFileExtension,
                FileHelper.XlsFileExtension,
                FileHelper.XlsxFileExtension,
                FileHelper.XlsbFileExtension,
                FileHelper.XlsmFileExtension,
                FileHelper.XltxFileExtension,
                FileHelper.XltFileExtension,
                FileHelper.CsvFileExtension,
                FileHelper.PptFileExtension,
                FileHelper.PptxFileExtension,
                FileHelper.PpsxFileExtension,
                FileHelper.PotxFileExtension,
                FileHelper.PowerpointMacroEnabledFileExtension,
                FileHelper.PotmFileFileExtension,
                FileHelper.PptmFileExtension,
                FileHelper.PpsmFileExtension,
                FileHelper.PngFileExtension,
                FileHelper.ExifFileExtension,
                FileHelper.GifFileExtension,
                FileHelper.IcoFileExtension,
                FileHelper.JpgFileExtension,
                FileHelper.JpegFileExtension,
                FileHelper.PcxFileExtension,
                FileHelper.TiffFileExtension,
                FileHelper.TifFileExtension,
                FileHelper.BmpFileExtension,
                FileHelper.RtfFileExtension,
                FileHelper.TxtFileExtension,
                FileHelper.XmlFileExtension,
                FileHelper.OdpFileExtension,
                FileHelper.OdsFileExtension,
                FileHelper.OdtFileExtension
            };
            return !string.IsNullOrWhiteSpace(extension) && !recognizedExtensions.Contains(extension);
        }

        /// <summary>
        /// Saves the mail to a time-stamped temp file with the text extension, reloads it, and
        /// writes it as HTML to pathToWordFile, the file PrintMessage opens in Word. A decrypted
        /// copy is used when the RDO mail has one; otherwise the RDO or Outlook item saves itself.
        /// </summary>
        private static void SaveMsgToWord(TaskObjects taskObjects, string pathToWordFile, TaskDataPrint taskData)
        {
            string tempPath = AppData.GetTempPath(Path.ChangeExtension(Stopwatch.GetTimestamp().ToString(), FileHelper.TxtFileExtension));
            if (taskObjects.EMailRDO != null && !string.IsNullOrEmpty(taskObjects.PathToDecryptedEmail))
            {
                File.Copy(taskObjects.PathToDecryptedEmail, tempPath, true);
            }
            else if (taskObjects.EMailRDO != null)
            {
                taskObjects.EMailRDO.SaveAs(tempPath);
            }
            else
            {
                taskObjects.EMail.SaveAs(tempPath);
            }

            // With embedded images enabled, the temp file is loaded as a message through the RDO
            // session and saved as HTML with images embedded. The loaded message is then deleted,
            // and FileWriterHTMLHelper post-processes the HTML file.
            if (Options.Instance.Processing.EmbedImagesInHTMLFiles)
            {
                IRDOMail mail = ((IRDOSession)OutlookProvider.GetOutlookInstance(true).Session).GetMessageFromMsgFile(tempPath, false);
                mail.SaveAs(pathToWordFile, rdoSaveAsType.olHTMLEmbeddedImages);
                mail.Delete();

                FileWriterHTMLHelper.ReintegrateHeaderIntoBody(pathToWordFile);
            }
            else
            {
                // Otherwise Outlook creates an item from the temp file as a template and one MAPI
                // property is set to 0, with any error there ignored. The item is then saved as
                // Outlook HTML; dynamic is used because the item's type is only known at run time.
                object objectToTemplate = OutlookProvider.GetOutlookInstance(true).OutlookApplication.CreateItemFromTemplate(tempPath);
                try
                {
                    ((dynamic)objectToTemplate).PropertyAccessor.SetProperty("http://schemas.microsoft.com/mapi/proptag/0x0E070003", 0);
                }
                catch
                {
                }
                ((dynamic)objectToTemplate).SaveAs(pathToWordFile, Microsoft.Office.Interop.Outlook.OlSaveAsType.olHTML);
            }
            // The temp source is handed to the helper's non-waiting delete instead of being
            // removed here.
            FileHelper.DeleteFilesWithoutWaiting(new[] {tempPath});
        }

        /// <summary>
        /// Looks up installed printers through WMI and calls SetDefaultPrinter on the first one
        /// whose Name matches case-insensitively. Returns true as soon as that call is made and
        /// false when no name matches; the WMI method's own result is not checked.
        /// </summary>
        public static bool SetDefaultPrinter(string defaultPrinterName)
        {
            bool result = false;

            using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_Printer"))
            {
                using (ManagementObjectCollection managementObjects = managementObjectSearcher.Get())
                {
                    foreach (ManagementObject managementObject in managementObjects)
                    {
                        if (string.Compare(managementObject["Name"].ToString(), defaultPrinterName, true) == 0)
                        {
                            managementObject.InvokeMethod("SetDefaultPrinter", null, null);
                            return true;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the Name of the first WMI printer whose Default property is true, or null when
        /// none is marked default. The as-casts make a missing or non-boolean Default count as not
        /// default.
        /// </summary>
        public static string GetDefaultPrinterName()
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(new ObjectQuery("SELECT * FROM Win32_Printer"));
            foreach (ManagementObject printer in searcher.Get())
            {
                if (printer["Default"] as bool? == true)
                {
                    return printer["Name"] as string;
                }
            }

            return null;
        }

        /// <summary>
        /// ConvertWordFilesToPDF chooses the route. The PDF route prints through PrintPdfFile with
        /// its size mode and scaling; the other prints with Word's own PrintOut.
        /// </summary>
        private static void PrintWordFile(TaskObjects taskObjects, string wordFile, TaskDataPrint taskData)
        {
            if (taskData.PrintSettings.ConvertWordFilesToPDF)
            {
                PrintDocOrDotxTransferFileToPdfWithWord(taskObjects, wordFile, taskData);
            }
            else
            {
                PrintWordFileWithWord(taskObjects, wordFile, taskData);
            }
        }

        /// <summary>
        /// Prints a Word-readable file directly from Word with the task's printer, orientation,
        /// copies, collation and page range. Any margin below 0.2 inch is first raised to that
        /// minimum. Errors close the document, kill the latest Word process and rethrow to
        /// PrintAttachment.
        /// </summary>
        private static void PrintWordFileWithWord(TaskObjects taskObjects, string wordFile, TaskDataPrint taskData)
        {
            Microsoft.Office.Interop.Word._Document document = null;
            try
            {
                Microsoft.Office.Interop.Word.Application wordApp = WordProvider.GetWordInstance();

                // These are passed as named arguments to a late-bound call on the WordBasic
                // object: the task's printer name and a DoNotSetAsSysDefault value of 1. The call
                // happens before the document is opened.
                object[] printerSetupArguments = new object[]
                {
                    taskData.PrintSettings.PrinterName,
                    1
                };

                string[] printerSetupArgumentNames = new string[]
                {
                    "Printer",
                    "DoNotSetAsSysDefault"
                };
                object wdo = wordApp.WordBasic;
                wdo.GetType().InvokeMember("Com_addInsState", System.Reflection.BindingFlags.InvokeMethod, null, wdo, printerSetupArguments, null, null, printerSetupArgumentNames);

                Microsoft.Office.Interop.Word.Documents wordDocuments = wordApp.Documents;
                // Optional Open parameters are passed as Missing so Word uses its defaults. Only
                // the path, the hidden window and staying off the recent-files list are set, each
                // as a ref object as this interop signature demands.
                object open_File_name = wordFile;
                object open_Confirm_Conversions = System.Type.Missing;
                object open_Read_Only = System.Type.Missing;
                object open_Add_To_Recent_Files = false;
                object open_Password_Document = System.Type.Missing;
                object open_Password_Template = System.Type.Missing;
                object open_Revert = System.Type.Missing;
                object open_Write_Password_Document = System.Type.Missing;
                object open_Write_Password_Template = System.Type.Missing;
                object open_Format = System.Type.Missing;
                object open_Encoding = System.Type.Missing;
                object open_Visible = false;
                object open_Open_And_Repair = System.Type.Missing;
                object open_Document_Direction = System.Type.Missing;
                object open_No_Encoding_Dialog = System.Type.Missing;
                object open_XMLTransform = System.Type.Missing;
                document = wordDocuments.OpenNoRepairDialog(ref open_File_name, ref open_Confirm_Conversions, ref open_Read_Only, ref open_Add_To_Recent_Files, ref open_Password_Document, ref open_Password_Template, ref open_Revert, ref open_Write_Password_Document, ref open_Write_Password_Template, ref open_Format, ref open_Encoding, ref open_Visible, ref open_Open_And_Repair, ref open_Document_Direction, ref open_No_Encoding_Dialog, ref open_XMLTransform); // refreshes reference to document
                document.Activate();
                Thread.Sleep(AppData.GetWordPause()); // sleep to wait until doc is open before trying to print

                #region Printing
                // 0.2 inch is 14.4 points. Each margin below that is raised to it and larger
                // margins are kept, while header and footer distances are forced to zero. A
                // failure while adjusting page setup is only logged, and printing goes on with the
                // layout as it stands.
                float minPageMargin = 0.2f;
                Microsoft.Office.Interop.Word.WdPrintOutRange wdPrintOutRange = Microsoft.Office.Interop.Word.WdPrintOutRange.wdPrintAllDocument;
                int fromPage = 0;
                int toPage = 0;
                object pagesArgument = System.Reflection.Missing.Value;

                try
                {
                    if (document.PageSetup.TopMargin < wordApp.InchesToPoints(minPageMargin))
                    {
                        document.PageSetup.TopMargin = wordApp.InchesToPoints(minPageMargin);
                    }
                    if (document.PageSetup.LeftMargin < wordApp.InchesToPoints(minPageMargin))
                    {
                        document.PageSetup.LeftMargin = wordApp.InchesToPoints(minPageMargin);
                    }
                    if (document.PageSetup.BottomMargin < wordApp.InchesToPoints(minPageMargin))
                    {
                        document.PageSetup.BottomMargin = wordApp.InchesToPoints(minPageMargin);
                    }
                    if (document.PageSetup.RightMargin < wordApp.InchesToPoints(minPageMargin))
                    {
                        document.PageSetup.RightMargin = wordApp.InchesToPoints(minPageMargin);
                    }
                    if (document.PageSetup.HeaderDistance != wordApp.InchesToPoints(0))
                    {
                        document.PageSetup.HeaderDistance = wordApp.InchesToPoints(0);
                    }
                    if (document.PageSetup.FooterDistance != wordApp.InchesToPoints(0))
                    {
                        document.PageSetup.FooterDistance = wordApp.InchesToPoints(0);
                    }

                    Microsoft.Office.Interop.Word.WdOrientation orientation = taskData.PrintSettings.Landscape ? Microsoft.Office.Interop.Word.WdOrientation.wdOrientLandscape : Microsoft.Office.Interop.Word.WdOrientation.wdOrientPortrait;
                    if (document.PageSetup.Orientation != orientation)
                    {
                        document.PageSetup.Orientation = orientation;
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }

                // A restricted range needs Word's page count, which ComputeStatistics supplies,
                // and GetPageRange maps the task's range onto it. If it cannot, the job is NoMatch
                // and the method returns before PrintOut.
                if (taskData.PrintSettings.PageRange.Range != PagePrintSettings.PageRangeOptions.All)
                {
                    wdPrintOutRange = Microsoft.Office.Interop.Word.WdPrintOutRange.wdPrintFromTo;
                    int pageCount = (int) document.ComputeStatistics(Microsoft.Office.Interop.Word.WdStatistic.wdStatisticPages, ref pagesArgument);
                    if (!taskData.PrintSettings.PageRange.GetPageRange(pageCount, out fromPage, out toPage))
                    {
                        taskData.ProcessStatus = TaskData.TaskProcessStatus.NoMatch;
                        return;
                    }
                }

                // wdPrintAllDocument has the value 0, so a full print passes From and To as
                // Missing; otherwise they are the page numbers as strings. Vertical or horizontal
                // duplex is requested as Word's manual duplex.
                document.PrintOut(Range: wdPrintOutRange,
                                From: (int) wdPrintOutRange == 0 ? pagesArgument : fromPage.ToString(),
                                To: (int) wdPrintOutRange == 0 ? pagesArgument : toPage.ToString(),
                                Copies: taskData.PrintSettings.Copies,
                                Collate: taskData.PrintSettings.Collate,
                                ManualDuplexPrint: (taskData.PrintSettings.Duplex == Duplex.Vertical || taskData.PrintSettings.Duplex == Duplex.Horizontal));
                #endregion

                // After the print command a pause precedes closing without saving; if Close
                // throws, the latest Word process is killed.
                Thread.Sleep(AppData.GetWordPause());
                try
                {
                    document.Close(Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges);
                }
                catch
                {
                    WordProvider.KillLatestWordProcess();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                if (document != null)
                {
                    try
                    {
                        document.Close(Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges);
                    }
                    catch
                    {
                    }
                }
                WordProvider.KillLatestWordProcess();
                throw;
            }
        }

        /// <summary>
        /// Opens the file hidden in Word, applies only the task's orientation, exports it to a PDF
        /// beside the original and prints that PDF. PrintPdfFile runs after the try block, so its
        /// errors reach PrintAttachment without Word being killed.
        /// </summary>
        private static void PrintDocOrDotxTransferFileToPdfWithWord(TaskObjects taskObjects, string wordFile, TaskDataPrint taskData)
        {
            string tempPdfFile = wordFile + FileHelper.PdfFileExtension;
            Microsoft.Office.Interop.Word._Document document = null;
            try
            {
                Microsoft.Office.Interop.Word.Documents wordDocuments = WordProvider.GetWordInstance().Documents;
                object open_File_name = wordFile;
                object open_Confirm_Conversions = System.Type.Missing;
                object open_Read_Only = System.Type.Missing;
                object open_Add_To_Recent_Files = false;
                object open_Password_Document = System.Type.Missing;
                object open_Password_Template = System.Type.Missing;
                object open_Revert = System.Type.Missing;
                object open_Write_Password_Document = System.Type.Missing;
                object open_Write_Password_Template = System.Type.Missing;
                object open_Format = System.Type.Missing;
                object open_Encoding = System.Type.Missing;
                object open_Visible = false;
                object open_Open_And_Repair = System.Type.Missing;
                object open_Document_Direction = System.Type.Missing;
                object open_No_Encoding_Dialog = System.Type.Missing;
                object open_XMLTransform = System.Type.Missing;
                document = wordDocuments.OpenNoRepairDialog(ref open_File_name, ref open_Confirm_Conversions, ref open_Read_Only, ref open_Add_To_Recent_Files, ref open_Password_Document, ref open_Password_Template, ref open_Revert, ref open_Write_Password_Document, ref open_Write_Password_Template, ref open_Format, ref open_Encoding, ref open_Visible, ref open_Open_And_Repair, ref open_Document_Direction, ref open_No_Encoding_Dialog, ref open_XMLTransform); // refreshes reference to document
                Thread.Sleep(AppData.GetWordPause()); // sleep to wait until doc is open before trying to print
                try
                {
                    // An orientation failure is logged and the export still runs with the
                    // document's own orientation.
                    Microsoft.Office.Interop.Word.WdOrientation orientation = taskData.PrintSettings.Landscape ? Microsoft.Office.Interop.Word.WdOrientation.wdOrientLandscape : Microsoft.Office.Interop.Word.WdOrientation.wdOrientPortrait;
                    if (document.PageSetup.Orientation != orientation)
                    {
                        document.PageSetup.Orientation = orientation;
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }

                document.ExportAsFixedFormat(tempPdfFile, Microsoft.Office.Interop.Word.WdExportFormat.wdExportFormatPDF, false,
                                            Microsoft.Office.Interop.Word.WdExportOptimizeFor.wdExportOptimizeForPrint,
                                            Microsoft.Office.Interop.Word.WdExportRange.wdExportAllDocument, 1, 1,
                                            Microsoft.Office.Interop.Word.WdExportItem.wdExportDocumentContent,
                                            false, true, Microsoft.Office.Interop.Word.WdExportCreateBookmarks.wdExportCreateNoBookmarks,
                                            true, true, false);

                Thread.Sleep(AppData.GetWordPause());
                try
                {
                    document.Close(Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges);
                }
                catch
                {
                    WordProvider.KillLatestWordProcess();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                if (document != null)
                {
                    try
                    {
                        document.Close(Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges);
                    }
                    catch
                    {
                    }
                }
                WordProvider.KillLatestWordProcess();
                throw;
            }

            PrintPdfFile(taskObjects, tempPdfFile, taskData);
        }

        /// <summary>
        /// Converts a workbook to PDF through Excel and prints it. When Excel is not registered the
        /// method returns without printing. When no Excel application can be obtained, the
        /// provider's message is placed in ErrorMessage.
        /// </summary>
        private static void PrintExcelFile(TaskObjects taskObjects, string excelFile, TaskDataPrint taskData)
        {
            string pdfFile = excelFile + FileHelper.PdfFileExtension;
            {
                try
                {
                    // A failure of the registration lookup itself is logged, and processing goes
                    // on to the provider.
                    if (Type.GetTypeFromProgID("Excel.Application") == null) // if MS Excel is not installed
                    {
                        return;
                    }
                }
                catch (Exception ex)
                {
                    taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }

                Excel.Application excelApp;
                bool instanceAlreadyExisted;
                string msg;

                // instanceAlreadyExisted tells whether the application was running already. Only
                // an instance started here is quit and released in finally.
                if (ExcelProvider.TryGetNewExcelApplication(out excelApp, out instanceAlreadyExisted, out msg))
                {
                    Excel.Workbook openedXLS = null;
                    bool exportSuccess = false;
                    try
                    {
                        Thread.Sleep(AppData.GetWordPause());
                        openedXLS = excelApp.Workbooks.Open(excelFile);

                        // Screen updating, alerts and the document action pane are switched off
                        // one at a time, each in its own try, so a property the running Excel
                        // rejects does not stop the export.
                        try
                        {
                            openedXLS.Application.ScreenUpdating = false;
                        }
                        catch
                        {
                        }

                        try
                        {
                            openedXLS.Application.DisplayAlerts = false;
                        }
                        catch
                        {
                        }

                        try
                        {
                            openedXLS.Application.DisplayDocumentActionTaskPane = false;
                        }
                        catch
                        {
                        }

                        Thread.Sleep(AppData.GetWordPause());
                        // Each worksheet gets the task orientation and is scaled to one page wide
                        // with no limit on height. Zoom must be false for the FitToPages settings
                        // to apply. OfType skips sheets that are not worksheets, such as chart
                        // sheets.
                        foreach (Excel.Worksheet worksheet in openedXLS.Worksheets.OfType<Excel.Worksheet>())
                        {
                            Excel.XlPageOrientation orientation = taskData.PrintSettings.Landscape ? Excel.XlPageOrientation.xlLandscape : Excel.XlPageOrientation.xlPortrait;
                            if ((int) worksheet.PageSetup.Orientation != (int) orientation)
                            {
                                worksheet.PageSetup.Orientation = orientation;
                            }
                            worksheet.PageSetup.Zoom = false;
                            worksheet.PageSetup.FitToPagesWide = 1;
                            worksheet.PageSetup.FitToPagesTall = false;
                        }

                        Thread.Sleep(AppData.GetWordPause());
                        // exportSuccess is set only after the export returns. The PDF is printed
                        // from finally only when that flag is set and the file exists, so a failed
                        // export skips printing but still closes the workbook before the exception
                        // propagates.
                        openedXLS.ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF, pdfFile);
                        Thread.Sleep(AppData.GetWordPause());
                        exportSuccess = true;
                    }
                    finally
                    {
                        if (openedXLS != null)
                        {
                            openedXLS.Close();
                        }

                        if (!instanceAlreadyExisted)
                        {
                            excelApp.Quit();
                            if (excelApp != null)
                            {
                                Marshal.FinalReleaseComObject(excelApp);
                            }
                        }

                        if (exportSuccess && File.Exists(pdfFile))
                        {
                            PrintPdfFile(taskObjects, pdfFile, taskData);
                            // The intermediate PDF is removed right after it is printed.
                            FileHelper.DeleteFile(pdfFile);
                        }
                    }
                }
                else
                {
                    taskData.ErrorMessage = msg;
                }
            }
        }

        /// <summary>
        /// Initializes the PDF library, loads the whole file into memory and prints it through the
        /// library's PrintDocument wrapper with a StandardPrintController, which shows no progress
        /// dialog. Printer settings always come from the task. Page settings, size mode and scaling
        /// apply only when page settings are not ignored. The print document and the PDF are
        /// disposed after Print returns.
        /// </summary>
        private static void PrintPdfFile(TaskObjects taskObjects, string pdfFile, TaskDataPrint taskData)
        {
            PdfCommon.Initialize(Cryptography.DecryptFromByteArray(Cryptography.GetBytesFromHexString("<PDF_LIBRARY_LICENSE_KEY_HEX>"), "<PDF_LIBRARY_LICENSE_DECRYPTION_KEY>"), null, null);
            PdfDocument doc = PdfDocument.Load(System.IO.File.ReadAllBytes(pdfFile));
            PdfPrintDocument pdfPrintDocument = new PdfPrintDocument(doc);
            PrintController controller = new StandardPrintController();
            pdfPrintDocument.PrintController = controller;
            pdfPrintDocument.DocumentName = Path.GetFileName(pdfFile);
            taskData.PrintSettings.AssignToPageSettings(pdfPrintDocument.PrinterSettings);
            if (!Options.Instance.Presets.IgnorePageSettings)
            {
                taskData.PrintSettings.AssignToPageSettings(pdfPrintDocument.DefaultPageSettings);
            }
            pdfPrintDocument.AutoRotate = taskData.PrintSettings.AutoRotateOption == PagePrintSettings.AutoRotateOptions.DoAutoRotate;
            pdfPrintDocument.AutoCenter = taskData.PrintSettings.AutoCenterContent;
            PagePrintSettings.PrintSizeModeOptions printSizeModeOptions = taskData.PrintSettings.PrintSizeModeOption;
            int scalingInPercent = taskData.PrintSettings.ScalingInPercent;
            if (!Options.Instance.Presets.IgnorePageSettings)
            {
                switch (printSizeModeOptions)
                {
                    case PagePrintSettings.PrintSizeModeOptions.Fit:
                        pdfPrintDocument.PrintSizeMode = PrintSizeMode.Fit;
                        break;

                    case PagePrintSettings.PrintSizeModeOptions.ActualSize:
                        pdfPrintDocument.PrintSizeMode = PrintSizeMode.ActualSize;
                        break;

                    // CustomScale passes ScalingInPercent as the wrapper's Scale; any other option
                    // value leaves the size mode unset.
                    case PagePrintSettings.PrintSizeModeOptions.CustomScale:
                        pdfPrintDocument.PrintSizeMode = PrintSizeMode.CustomScale;
                        pdfPrintDocument.Scale = scalingInPercent;
                        break;
                }
            }

            // A restricted range is mapped onto the PDF's page count: with 12 pages, a range that
            // GetPageRange resolves to 3..5 prints pages 3 to 5. If it cannot be mapped, NoMatch
            // is set and nothing prints. An All range is still sent as SomePages from 1 to the
            // page count.
            if (taskData.PrintSettings.PageRange.Range != PagePrintSettings.PageRangeOptions.All)
            {
                int from = 0, to = 0;
                if (taskData.PrintSettings.PageRange.GetPageRange(doc.Pages.Count, out from, out to))
                {
                    pdfPrintDocument.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.SomePages;
                    pdfPrintDocument.PrinterSettings.FromPage = from;
                    pdfPrintDocument.PrinterSettings.ToPage = to;
                }
                else
                {
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.NoMatch;
                    return;
                }
            }
            else
            {
                pdfPrintDocument.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.SomePages;
                pdfPrintDocument.PrinterSettings.FromPage = 1;
                pdfPrintDocument.PrinterSettings.ToPage = doc.Pages.Count;
            }
            pdfPrintDocument.Print();
            pdfPrintDocument.Dispose();
            doc.Dispose();
        }

        /// <summary>
        /// Prints an image file with GDI+ using zero margins and page-relative coordinates. The
        /// size mode is applied inside the PrintPage handler, QueryPageSettings picks landscape per
        /// page when auto-rotate is on, and a multi-page image prints one job per frame.
        /// </summary>
        private static void PrintImageFile(TaskObjects taskObjects, string imageFile, TaskDataPrint taskData)
        {
            PrintDocument doc = new PrintDocument();
            PrintController controller = new StandardPrintController();
            doc.PrintController = controller;
            taskData.PrintSettings.AssignToPageSettings(doc.PrinterSettings);
            if (!Options.Instance.Presets.IgnorePageSettings)
            {
                taskData.PrintSettings.AssignToPageSettings(doc.DefaultPageSettings);
            }

            doc.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            doc.OriginAtMargins = false;

            doc.DocumentName = taskData.AttachmentFileName;

            // The bytes are read into memory first, so the image is built from a stream rather
            // than from the file on disk.
            Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(imageFile)));
            try
            {
                int widthInPixels = image.Width;
                int heightInPixels = image.Height;
                // The original size is kept so each frame can start again from it, because the
                // handler rewrites the working size.
                int originalWidthInPixels = widthInPixels;
                int originalHeightInPixels = heightInPixels;

                bool autoRotate = taskData.PrintSettings.AutoRotateOption == PagePrintSettings.AutoRotateOptions.DoAutoRotate;
                bool centering = taskData.PrintSettings.AutoCenterContent;
                PagePrintSettings.PrintSizeModeOptions printSizeModeOptions = taskData.PrintSettings.PrintSizeModeOption;
                int scalingInPercent = taskData.PrintSettings.ScalingInPercent;
                // The handler rewrites the captured widthInPixels and heightInPixels in place. The
                // QueryPageSettings handler and every later page of the same print job therefore
                // see the scaled values, not the image's own size.
                doc.PrintPage += delegate (object obj, PrintPageEventArgs args)
                {
                    // Paper size is in hundredths of an inch, and width and height are swapped for
                    // landscape. The usable area subtracts four times the hard margin on each
                    // axis. Portrait A4 is 827 by 1169, so a hard margin of 20 by 20 leaves 747 by
                    // 1089.
                    float printPageWidth = args.PageSettings.Landscape ? args.PageSettings.PaperSize.Height : args.PageSettings.PaperSize.Width;
                    float printPageHeight = args.PageSettings.Landscape ? args.PageSettings.PaperSize.Width : args.PageSettings.PaperSize.Height;
                    float usablePrintPageWidth = printPageWidth - args.PageSettings.HardMarginX * 4;
                    float usablePrintPageHeight = printPageHeight - args.PageSettings.HardMarginY * 4;

                    if (!Options.Instance.Presets.IgnorePageSettings)
                    {
                        if (!taskData.PrintSettings.PrintImagesInActualSize) // always prints actual size - ignores page settings
                        {
                            switch (printSizeModeOptions)
                            {
                                case PagePrintSettings.PrintSizeModeOptions.Fit:
                                    // Fit scales the image to the page height, not the width. A
                                    // 2000 by 1000 image on portrait A4 becomes 2338 by 1169. That
                                    // does not fit the usable area, so it goes to the else branch
                                    // below.
                                    widthInPixels = (int) (widthInPixels * (printPageHeight / heightInPixels));
                                    heightInPixels = (int) printPageHeight;
                                    break;

                                case PagePrintSettings.PrintSizeModeOptions.ActualSize:
                                    //do not change anything
                                    break;

                                case PagePrintSettings.PrintSizeModeOptions.CustomScale:
                                    // CustomScale multiplies both sides by the percentage, so 150
                                    // percent turns 400 by 300 into 600 by 450.
                                    widthInPixels = (int) (widthInPixels * (scalingInPercent / 100f));
                                    heightInPixels = (int) (heightInPixels * (scalingInPercent / 100f));
                                    break;
                            }
                        }
                    }

                    float x;
                    float y;
                    // When the working size fits the usable area it is drawn at that size, centred
                    // in the usable area or placed at the hard-margin corner. With centering and a
                    // margin of 20, a 600 by 450 image on 747 by 1089 lands at x = 20 + 73.5 =
                    // 93.5 and y = 20 + 319.5 = 339.5.
                    if (widthInPixels <= usablePrintPageWidth && heightInPixels <= usablePrintPageHeight)
                    {
                        x = centering ? args.PageSettings.HardMarginX + (usablePrintPageWidth - widthInPixels) / 2 : args.PageSettings.HardMarginX;
                        y = centering ? args.PageSettings.HardMarginY + (usablePrintPageHeight - heightInPixels) / 2 : args.PageSettings.HardMarginY;

                        // image fits on (printable part) of page --> print image, do not manipulate
                        RectangleF rect = new RectangleF(x, y, widthInPixels, heightInPixels);
                        args.Graphics.DrawImage(image, rect);
                    }
                    else
                    {
                        // With shrinking on, the draw area is the image size divided by the larger
                        // of its width and height ratios to the full page; CustomScale forces that
                        // ratio to 1. Four hard margins per axis are then subtracted again. For
                        // example, 2338 by 1169 on 827 by 1169 gives ratio 2.83 and an area of 827
                        // by 413.5. With a margin of 20 the rectangle is 747 by 333.5.
                        if (taskData.PrintSettings.ShrinkOversizedImages)
                        {
                            float scaleX = widthInPixels / printPageWidth;
                            float scaleY = heightInPixels / printPageHeight;
                            float scaleXorY = Math.Max(scaleX, scaleY);
                            if (printSizeModeOptions == PagePrintSettings.PrintSizeModeOptions.CustomScale)
                            {
                                scaleXorY = 1; //this means print may be oversized
                            }
                            usablePrintPageWidth = widthInPixels / scaleXorY;
                            usablePrintPageHeight = heightInPixels / scaleXorY;
                        }

                        RectangleF rect = new RectangleF(args.PageSettings.HardMarginX, args.PageSettings.HardMarginY, usablePrintPageWidth - args.PageSettings.HardMarginX * 4, usablePrintPageHeight - args.PageSettings.HardMarginY * 4);
                        args.Graphics.DrawImage(image, rect);
                    }
                };

                doc.QueryPageSettings += delegate (object obj, QueryPageSettingsEventArgs args)
                {
                    // Runs before each page. When page settings are honoured, images are not
                    // forced to actual size and the mode is Fit, landscape is chosen whenever the
                    // working size is wider than tall. In every other case the working width must
                    // also exceed the page's current width.
                    if (autoRotate)
                    {
                        float printPageWidth = args.PageSettings.Landscape ? args.PageSettings.PaperSize.Height : args.PageSettings.PaperSize.Width;

                        if (!Options.Instance.Presets.IgnorePageSettings && !taskData.PrintSettings.PrintImagesInActualSize && taskData.PrintSettings.PrintSizeModeOption == PagePrintSettings.PrintSizeModeOptions.Fit)
                        {
                            args.PageSettings.Landscape = widthInPixels > heightInPixels;
                        }
                        else
                        {
                            args.PageSettings.Landscape = widthInPixels > printPageWidth && widthInPixels > heightInPixels; // alternative image is height on width
                        }
                    }
                };

                // If counting page frames throws, the error is recorded in ErrorMessage and
                // logged, and the image prints as a single frame.
                var frameCount = 1;
                try
                {
                    frameCount = image.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page);
                }
                catch (Exception ex)
                {
                    taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }

                if (frameCount == 1)
                {
                    doc.Print();
                }
                else
                {
                    // Each frame is a separate print job. The frame is selected and the working
                    // size reset to the original. With auto-rotate, the default orientation
                    // follows the frame's aspect before printing.
                    for (int i = 0; i < frameCount; i++)
                    {
                        image.SelectActiveFrame(System.Drawing.Imaging.FrameDimension.Page, i);
                        widthInPixels = originalWidthInPixels;
                        heightInPixels = originalHeightInPixels;
                        if (autoRotate)
                        {
                            doc.DefaultPageSettings.Landscape = widthInPixels > heightInPixels;
                        }
                        doc.Print();
                    }
                }
            }
            finally
            {
                if (image != null) image.Dispose();
            }
            doc.Dispose();
        }

        /// <summary>
        /// Treats an unrecognised file as text: IsTextType either accepts it or throws. Word then
        /// opens it hidden, applies the plain-text font settings and orientation, and exports a PDF
        /// beside it, which PrintPdfFile prints. This path opens with Documents.Open rather than
        /// OpenNoRepairDialog.
        /// </summary>
        private static void PrintFileWithWord(TaskObjects taskObjects, string attachmentFilePath, TaskDataPrint taskData)
        {
            if (!IsTextType(attachmentFilePath))
            {
                return;
            }
            string wordTempPath = $"{attachmentFilePath}{FileHelper.PdfFileExtension}";
            Microsoft.Office.Interop.Word._Document document = null;
            try
            {
                Microsoft.Office.Interop.Word.Documents wordDocuments = WordProvider.GetWordInstance().Documents;
                object open_File_name = attachmentFilePath;
                object open_Confirm_Conversions = System.Type.Missing;
                object open_Read_Only = System.Type.Missing;
                object open_Add_To_Recent_Files = false;
                object open_Password_Document = System.Type.Missing;
                object open_Password_Template = System.Type.Missing;
                object open_Revert = System.Type.Missing;
                object open_Write_Password_Document = System.Type.Missing;
                object open_Write_Password_Template = System.Type.Missing;
                object open_Format = System.Type.Missing;
                object open_Encoding = System.Type.Missing;
                object open_Visible = false;
                object open_Open_And_Repair = System.Type.Missing;
                object open_Document_Direction = System.Type.Missing;
                object open_No_Encoding_Dialog = System.Type.Missing;
                object open_XMLTransform = System.Type.Missing;
                document = wordDocuments.Open(ref open_File_name, ref open_Confirm_Conversions, ref open_Read_Only, ref open_Add_To_Recent_Files, ref open_Password_Document, ref open_Password_Template, ref open_Revert, ref open_Write_Password_Document, ref open_Write_Password_Template, ref open_Format, ref open_Encoding, ref open_Visible, ref open_Open_And_Repair, ref open_Document_Direction, ref open_No_Encoding_Dialog, ref open_XMLTransform); // refreshes reference to document
                Thread.Sleep(AppData.GetWordPause());
                SetFontProperties(document, taskData.PlainTextFontSettings);

                Microsoft.Office.Interop.Word.WdOrientation orientation = taskData.PrintSettings.Landscape ? Microsoft.Office.Interop.Word.WdOrientation.wdOrientLandscape : Microsoft.Office.Interop.Word.WdOrientation.wdOrientPortrait;
                if (document.PageSetup.Orientation != orientation)
                {
                    document.PageSetup.Orientation = orientation;
                }

                document.ExportAsFixedFormat(wordTempPath, Microsoft.Office.Interop.Word.WdExportFormat.wdExportFormatPDF, false,
                                            Microsoft.Office.Interop.Word.WdExportOptimizeFor.wdExportOptimizeForPrint,
                                            Microsoft.Office.Interop.Word.WdExportRange.wdExportAllDocument, 1, 1,
                                            Microsoft.Office.Interop.Word.WdExportItem.wdExportDocumentContent,
                                            false, true, Microsoft.Office.Interop.Word.WdExportCreateBookmarks.wdExportCreateNoBookmarks,
                                            true, true, false);

                Thread.Sleep(AppData.GetWordPause());
                try
                {
                    document.Close(Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges);
                }
                catch
                {
                    WordProvider.KillLatestWordProcess();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                if (document != null)
                {
                    try
                    {
                        document.Close(Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges);
                    }
                    catch
                    {
                    }
                }
                WordProvider.KillLatestWordProcess();
                throw;
            }

            PrintPdfFile(taskObjects, wordTempPath, taskData);
        }

        /// <summary>
        /// A file whose name maps to text/plain is accepted without being read. Otherwise the whole
        /// file is read as text and blank content throws. A file over 1000 characters is also
        /// rejected when fewer than 55 percent of its characters are letters, digits or spaces. For
        /// example, 2000 characters with 1000 such characters gives 0.5 and throws, while a
        /// non-blank 900-character file passes. In every remaining case it returns true.
        /// </summary>
        private static bool IsTextType(string fileName)
        {
            if (MimeMapping.GetMimeMapping(fileName).ToLower() == "text/plain")
            {
                return true;
            }

            string text = File.ReadAllText(fileName);
            if (string.IsNullOrWhiteSpace(text))
            {
                throw new Exception(Resources.Printer_FileIsEmpty);
            }
            int alphanumeric = text.Count(c => char.IsLetterOrDigit(c) || c == ' ');
            int total = text.Count();
            float ratio = (float)alphanumeric / (float)total;
            if (total > 1000 && ratio < 0.55f)
            {
                throw new Exception(Resources.Printer_UnrecognizableOrCorruptedFileLoaded); // consider it to be an unrecognizable or corrupted file
            }
            return true;
        }

        /// <summary>
        /// Converts a presentation to PDF through PowerPoint and prints the PDF. If PowerPoint is
        /// not registered it returns without printing; if no application can be obtained, the
        /// provider's message goes to ErrorMessage. Before printing, the presentation is closed and
        /// an instance started here is quit, and a failed export propagates after that cleanup.
        /// </summary>
        private static void PrintPowerPoint(TaskObjects taskObjects, string attachmentFilePath, TaskDataPrint taskData)
        {
            string pdfFile = attachmentFilePath + FileHelper.PdfFileExtension;
            try
            {
                if (Type.GetTypeFromProgID("PowerPoint.Application") == null) // if MS Power Point is not installed
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            PowerPoint.Application app;
            bool instanceAlreadyExisted;
            string msg;

            if (PowerPointProvider.TryGetNewPowerPointApplication(out app, out instanceAlreadyExisted, out msg))
            {
                PowerPoint.Presentation openXLS = null;
                try
                {
                    Thread.Sleep(AppData.GetWordPause());
                    // The three tri-state arguments open the file writable, titled and without a
                    // window, so no presentation window appears.
                    openXLS = app.Presentations.Open(attachmentFilePath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                    Thread.Sleep(AppData.GetWordPause());
                    // The task orientation is applied separately to slides and notes pages, each
                    // only when it differs.
                    Microsoft.Office.Core.MsoOrientation orientation = taskData.PrintSettings.Landscape ? Microsoft.Office.Core.MsoOrientation.msoOrientationHorizontal : Microsoft.Office.Core.MsoOrientation.msoOrientationVertical;
                    if (openXLS.PageSetup.SlideOrientation != orientation)
                    {
                        openXLS.PageSetup.SlideOrientation = orientation;
                    }
                    if (openXLS.PageSetup.NotesOrientation != orientation)
                    {
                        openXLS.PageSetup.NotesOrientation = orientation;
                    }

                    openXLS.PrintOptions.PrintInBackground = Microsoft.Office.Core.MsoTriState.msoTrue;
                    openXLS.PrintOptions.FitToPage = Microsoft.Office.Core.MsoTriState.msoTrue;
                    try
                    {
                        openXLS.Application.DisplayDocumentInformationPanel = false;
                    }
                    catch
                    {
                    }

                    try
                    {
                        openXLS.Application.DisplayAlerts = PowerPoint.PpAlertLevel.ppAlertsNone;
                    }
                    catch
                    {
                    }

                    Thread.Sleep(AppData.GetWordPause());
                    // Exports all slides, one per page, to a print-intent PDF that PrintPdfFile
                    // prints after cleanup.
                    openXLS.ExportAsFixedFormat(pdfFile, PowerPoint.PpFixedFormatType.ppFixedFormatTypePDF, PowerPoint.PpFixedFormatIntent.ppFixedFormatIntentPrint, Microsoft.Office.Core.MsoTriState.msoFalse, PowerPoint.PpPrintHandoutOrder.ppPrintHandoutVerticalFirst, PowerPoint.PpPrintOutputType.ppPrintOutputSlides, Microsoft.Office.Core.MsoTriState.msoFalse, null,
                                                PowerPoint.PpPrintRangeType.ppPrintAll, string.Empty, false, true, true, true, false, Type.Missing);

                    Thread.Sleep(AppData.GetWordPause());
                }
                finally
                {
                    if (openXLS != null)
                    {
                        openXLS.Close();
                    }
                    // An application that was already running is left open; only one started for
                    // this job is quit.
                    if (!instanceAlreadyExisted)
                    {
                        app.Quit();
                    }
                }

                PrintPdfFile(taskObjects, pdfFile, taskData);
            }
            else
            {
                taskData.ErrorMessage = msg;
            }
        }

        /// <summary>
        /// Applies the settings to the whole document content and also selects it in Word. The size
        /// is used only when above zero and the name only when not blank. Style flags can switch
        /// bold, italic, strikeout and underline on but never off, so an empty style keeps the
        /// document's own styling.
        /// </summary>
        private static void SetFontProperties(Microsoft.Office.Interop.Word._Document document, BasicFontSettings fontProperties)
        {
            object start = document.Content.Start;
            object end = document.Content.End;
            Microsoft.Office.Interop.Word.Range range = document.Range(ref start, ref end);
            range.Select();

            if (fontProperties.Size > 0f)
            {
                range.Font.Size = fontProperties.Size;
            }
            if (!string.IsNullOrWhiteSpace(fontProperties.Name))
            {
                range.Font.Name = fontProperties.Name;
            }
            if (fontProperties.Style.HasFlag(System.Drawing.FontStyle.Bold))
            {
                range.Font.Bold = 1;
            }
            if (fontProperties.Style.HasFlag(System.Drawing.FontStyle.Italic))
            {
                range.Font.Italic = 1;
            }
            if (fontProperties.Style.HasFlag(System.Drawing.FontStyle.Strikeout))
            {
                range.Font.StrikeThrough = 1;
            }
            if (fontProperties.Style.HasFlag(System.Drawing.FontStyle.Underline))
            {
                range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
            }
        }
    }
}
