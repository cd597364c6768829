/*
 * Converts an Outlook email to a PDF. It first saves the email as HTML to a temporary path, then
 * Word opens that HTML, fixes page setup and oversized shapes and tables, and exports a PDF to the
 * target path. If the profile's PDF options ask for any embedding or appending, the PDF is loaded
 * into the PDF library and handed to an RDO- or Outlook-object-based writer, which shares a name
 * dictionary used by GetUniqueName. taskData.FullPath points at the temporary HTML during the
 * conversion and is put back at the end. ProcessStatus ends as Success only when the whole chain
 * completes and a PDF path remains.
 */
using DebenuPDFLibraryDLL1212;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace CysaVik
{
    public class FileWriterForPDF : FileWriterForEmail
    {
        /// <summary>
        /// Chosen once per process, so every PDF writer shares one temp subfolder under the app
        /// temp directory (see GetTempPath).
        /// </summary>
        private static readonly string _tempFolderName = Guid.NewGuid().ToString();

        public FileWriterForPDF()
        {
        }

        public static void SaveEmailAsPDFFile(TaskObjects taskObjects, IGetTaskDataFullname taskData)
        {
            // Keeps the caller's target path, because FullPath is overwritten with the temp HTML
            // path below; it is restored at the end or becomes empty when embedding fails.
            string originalPath = taskData.FullPath;

            try
            {
                // The timestamp prefix makes the temp name unique per call, e.g.
                // "123456_Email.html", and lets the cleanup below find only this call's folders.
                string uniqueKey = string.Format("{0}_", Stopwatch.GetTimestamp());
                string tempPath = AppData.GetTempPath(uniqueKey + @"Email.html");

                taskData.FullPath = tempPath;
                FileWriterForEmail.SaveEmailAsFileType(taskObjects, taskData, TaskSaveEmails.FileTypes.olHTML);

                if (taskData.ProcessStatus == TaskData.TaskProcessStatus.Success)
                {
                    // Status is lowered to Error so that any exception in the Word or PDF steps
                    // leaves it failed; only a non-empty result from ProcessPDFObjects sets
                    // Success again.
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                    // FullPath now holds the temp HTML path set above, and the PDF is written to
                    // the caller's original path.
                    SaveWord(taskObjects, taskData.FullPath, originalPath);

                    FileHelper.DeleteFile(tempPath);
                    // Folders starting with this call's prefix plus "Email" are removed next to
                    // the HTML file; a folder that cannot be deleted is skipped silently.
                    foreach (string path in Directory.EnumerateDirectories(AppData.GetTempDirectory(), uniqueKey + @"Email*"))
                    {
                        try
                        {
                            Directory.Delete(path, true);
                        }
                        catch
                        {
                        }
                    }

                    // Returns the same path, or an empty string after the PDF was deleted because
                    // embedding failed.
                    originalPath = ProcessPDFObjects(taskObjects, taskData, originalPath);
                    if (!string.IsNullOrEmpty(originalPath))
                    {
                        taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                    }
                }
            }
            catch (Exception ex)
            {
                taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            // Runs after both success and caught failure, so the caller never keeps the temp HTML
            // path.
            taskData.FullPath = originalPath;
            FileHelper.SetFileDate(taskData.FullPath, taskObjects.EmailInfo.ReceivedDate);

            OutlookHelper.Collect();
        }

        /// <summary>
        /// Does nothing and returns path unchanged unless at least one embed or append option is
        /// set. If the library unlock fails, an exception is thrown, or the writer reports
        /// toDeletePath, the PDF at path is deleted and an empty string is returned, which
        /// SaveEmailAsPDFFile treats as failure.
        /// </summary>
        private static string ProcessPDFObjects(TaskObjects taskObjects, IGetTaskDataFullname taskData, string path)
        {
            PDFOptions pdfOptions = taskObjects.Profile.TaskSaveEmails.PDFOptions;
            if (pdfOptions.EmbedEmail || pdfOptions.EmbedEmbeddedEmails || pdfOptions.EmbedAttachments || pdfOptions.EmbedInlineAttachments || pdfOptions.AppendAttachmentsAsPages || pdfOptions.AppendInlineAttachmentsAsPages)
            {
                bool toDeletePath = false;
                try
                {
                    // The constructor argument differs by process bitness.
                    PDFLibrary pdf = Environment.Is64BitProcess ? new PDFLibrary(@"IO64EyDgvwHg7RpOJTKAsqlvRsZyYmCc8IQzk4w_tCNMdTH") : new PDFLibrary(@"SO81B3y1fu01LBnOqu8nvoF7LYrgEZMX4eAupv18xaONUn0");
                    // The library is used only when UnlockKey returns 1; any other result discards
                    // the PDF.
                    if (pdf.UnlockKey(Decryption.Cryptography.DecryptFromByteArray(Decryption.Cryptography.GetBytesFromHexString(@"DE00764D433EE0C0BC4C163E60C2FD719AEA74BE5662BC432985D093CD042814E0466E20BE80D1A72D493E97F17860116FDCBDC993967F98A368622ED308075E8E150255B02F0715429B03BAA0744D789A460F714C996C96CF19421F04F6761D2860C3E4273A07128C3FE45BB7C950270CAB547043E1BFDAAFB8E5B95123"), @"SO81B3y1fu01LBnOqu8nvoF7LYrgEZMX4eAupv18xaONUn0")) == 1)
                    {
                        // The shared temp folder must exist before the writers put extracted
                        // objects into it.
                        Directory.CreateDirectory(GetTempPath());

                        pdf.LoadFromFile(path, string.Empty);

                        // Passed to the writer, which hands it to GetUniqueName so repeated file
                        // names within this email get numbered suffixes.
                        var names = new Dictionary<string, List<int>>();
                        try
                        {
                            // The RDO object is preferred. If neither EMailRDO nor EMail is set,
                            // nothing is embedded, toDeletePath stays false, and the PDF is kept.
                            if (taskObjects.EMailRDO != null)
                            {
                                new FileWriterForPdfRDO(taskObjects, pdf, path, names).EmbedObjects(out toDeletePath);
                            }
                            else if (taskObjects.EMail != null)
                            {
                                new FileWriterForPdfO(taskObjects, pdf, path, names).EmbedObjects(out toDeletePath);
                            }
                        }
                        catch (Exception ex)
                        {
                            taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                            ErrorLog.Instance.Add(new ErrorLogItem(ex));
                            toDeletePath = true;
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Strings.sybnUpZ7gkuHgWEuirLKe3E1n0_bV4e51nlgk3VBFGypTh9);
                        toDeletePath = true;
                    }
                }
                catch (Exception ex)
                {
                    taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    System.Windows.Forms.MessageBox.Show(Strings.S5JS1v3LwgD1SdiQjwCZ5GAj8BM3BEJtyPWFonl3yzAW61);
                    toDeletePath = true;
                }

                if (toDeletePath)
                {
                    FileHelper.DeleteFile(path);
                    path = string.Empty;
                }
            }

            return path;
        }

        protected static string GetTempPath()
        {
            return Path.Combine(AppData.GetTempDirectory(), _tempFolderName);
        }

        /// <summary>
        /// Builds the HTML file name from the subject; an empty or whitespace subject gives the
        /// email prefix plus "No Subject.html".
        /// </summary>
        protected static string GetEmailFileName(string subject)
        {
            if (string.IsNullOrWhiteSpace(subject))
            {
                return OfficeHelper.GetEmailPrefix() + @"No Subject.html";
            }

            //fix to prevent Windows error Filename cannot be longer than 255 characters problem for long subject emails
            string fileNameAddition = string.Empty;
            subject = subject.Trim();
            // Subjects longer than 126 characters are cut to 121. If the cut ends on whitespace,
            // one space is kept in fileNameAddition, because the trims below would otherwise
            // remove it.
            if (subject.Length > 121 + @".html".Length)
            {
                subject = subject.Substring(0, 121);
                fileNameAddition = char.IsWhiteSpace(subject.Last()) ? @" " : string.Empty;
                subject = subject.Trim();
            }

            //Fix for Outlook denial of file save if it contains any other character apart from the letters (A-Z and a-z), numbers (0-9), spaces ( ), underscores (_), hyphens (-), plus sign (+), and period (.) characters
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                // Each invalid character becomes '-', e.g. "Re: a/b" becomes "Re- a-b".
                subject = subject.Replace(c, '-');
            }

            //fix for Windows denial of deleting file ending with ' ' or '.' with FileHelper.DeleteFile
            subject = subject.TrimEnd(' ', '.').Trim();

            // The kept space goes before ".html", so the name itself never ends in a space.
            return subject + fileNameAddition + @".html";
        }

        /// <summary>
        /// The first use of a name (compared case-insensitively) returns it unchanged, and later
        /// uses get " (n)" before the extension, with n counting from 1. For example "a.pdf",
        /// "A.PDF", "a.pdf" give "a.pdf", "A (1).PDF", "a (2).pdf". Because the key also has its
        /// invalid characters replaced, "a:b" and "a/b" count as the same name.
        /// </summary>
        protected static string GetUniqueName(string fileName, Dictionary<string, List<int>> names)
        {
            string key = fileName.ToUpper(); //this is necessary because the key is also used for subfolder name in embedded e-mails and subfolders are not case sensitive
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                key = key.Replace(c, '-');
            }

            if (!names.ContainsKey(key))
            {
                names.Add(key, new List<int>());
            }
            // The list only counts: its length is the number of times this key has been requested.
            names[key].Add(1);

            string newFileName = names[key].Count == 1 ? fileName : string.Format("{0} ({1}){2}", Path.GetFileNameWithoutExtension(fileName), names[key].Count - 1, Path.GetExtension(fileName));
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                newFileName = newFileName.Replace(c, '-');
            }
            return newFileName;
        }

        /// <summary>
        /// Opens the HTML invisibly in Word, reopens it as UTF-8 when needed, sets page layout,
        /// shrinks oversized content and exports a PDF to path. On failure it closes the document,
        /// kills the latest Word process, deletes the temp HTML and rethrows so the caller records
        /// the error.
        /// </summary>
        private static void SaveWord(TaskObjects taskObjects, string emailTempPath, string path)
        {
            dynamic word = null;
            dynamic doc = null;

            try
            {
                word = WordProvider.GetWordInstance();
                doc = word.Documents.OpenNoRepairDialog(emailTempPath, AddToRecentFiles: false, Format: WdOpenFormat.wdOpenFormatWebPages, Visible: false);
                // The configured pause gives Word time between automation calls, before the text
                // check and around the export.
                Thread.Sleep(AppData.GetWordPause());

                bool isSupportedType = false;
                try
                {
                    // If the document text contains any of these strings, it is closed and
                    // reopened below with explicit UTF-8 encoding. If this check throws, the
                    // latest Word process is killed and isSupportedType stays false, so no reopen
                    // happens.
                    if ((new[] { Strings.xu37dKwe2X53ddKGig7WpHWB4WSk_BgmKWhi, Strings.unpJwAKsPKrJOKxTcMh_BhZRsm9O, Strings.unSXti0TQ0WNMg0sFQSDWobVlzWA, Strings.unDvNaqjpQCyE_O88XeJDovm2P, Strings.v3r5QJrqohC3IpCp1Lf2jEc, Strings.utDGteoFv6G8fs0CTn_U9ODEQ, Strings.unJ4EY7aODPp_ZO6W1zNGh1u3pSQ }.Any(x => doc.Content.Text.Contains(x))))
                    {
                        isSupportedType = true;
                        doc.Close(WdSaveOptions.wdDoNotSaveChanges);
                    }
                }
                catch
                {
                    WordProvider.KillLatestWordProcess();
                }

                if (isSupportedType)
                {
                    doc = word.Documents.OpenNoRepairDialog(emailTempPath, AddToRecentFiles: false, Format: WdOpenFormat.wdOpenFormatWebPages, Encoding: Microsoft.Office.Core.MsoEncoding.msoEncodingUTF8, Visible: false);
                }

                // A4 and fixed margins are set first: 0.45 inch is 32.4 points and 0.5 inch is 36
                // points, with no header or footer distance.
                doc.PageSetup.PaperSize = WdPaperSize.wdPaperA4;
                doc.PageSetup.TopMargin = word.InchesToPoints(0.45f);
                doc.PageSetup.LeftMargin = word.InchesToPoints(0.5f);
                doc.PageSetup.BottomMargin = word.InchesToPoints(0.45f);
                doc.PageSetup.RightMargin = word.InchesToPoints(0.5f);
                doc.PageSetup.HeaderDistance = word.InchesToPoints(0f);
                doc.PageSetup.FooterDistance = word.InchesToPoints(0f);

                // The profile's paper size replaces A4 unless it equals 40; orientation is always
                // taken from the profile.
                if (taskObjects.Profile.TaskSaveEmails.PDFOptions.PaperSize != 40)
                {
                    doc.PageSetup.PaperSize = (WdPaperSize)taskObjects.Profile.TaskSaveEmails.PDFOptions.PaperSize;
                }
                doc.PageSetup.Orientation = (WdOrientation)taskObjects.Profile.TaskSaveEmails.PDFOptions.Orientation;

                try
                {
                    // A failure while setting the font is ignored, and the export continues.
                    if (Options.Instance.Processing.UseArialForPDFFiles)
                    {
                        object start = doc.Content.Start;
                        object end = doc.Content.End;
                        doc.Range(ref start, ref end).Font.Name = @"Arial";
                    }
                }
                catch
                {
                }

                try
                {
                    foreach (Shape shape in doc.Shapes)
                    {
                        try
                        {
                            var pageWidth = doc.PageSetup.PageWidth - doc.PageSetup.LeftMargin - doc.PageSetup.RightMargin;
                            // Floating shapes wider than the usable width (page width minus left
                            // and right margins) are made inline and scaled by percentage. For
                            // example, A4 portrait is about 595 points, leaving 523 points; a
                            // 700-point shape gets a scale of 523/700*100, about 74.7.
                            if (shape.Width > pageWidth && shape.WrapFormat.Type != WdWrapType.wdWrapInline)
                            {
                                float scale = pageWidth / shape.Width * 100F;
                                var inlineShape = shape.ConvertToInlineShape();
                                inlineShape.ScaleWidth = scale;
                                inlineShape.ScaleHeight = scale;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    foreach (InlineShape shape in doc.InlineShapes)
                    {
                        try
                        {
                            var pageWidth = doc.PageSetup.PageWidth - doc.PageSetup.LeftMargin - doc.PageSetup.RightMargin;
                            // ScaleWidth is a percentage, so Width*100/ScaleWidth recovers the
                            // unscaled width, and the new scale is computed from that width.
                            var width = shape.Width * 100 / shape.ScaleWidth;
                            if (width > pageWidth)
                            {
                                float scale = pageWidth / width * 100F;

                                shape.ScaleWidth = scale;
                                shape.ScaleHeight = scale;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    foreach (Table table in doc.Tables)
                    {
                        try
                        {
                            var pageWidth = doc.PageSetup.PageWidth - doc.PageSetup.LeftMargin - doc.PageSetup.RightMargin;
                            var changeTable = false;
                            // A row whose cell widths add up to at least the usable width marks
                            // the table; one such row is enough for the table to be auto-fit to
                            // the window.
                            foreach (Row row in table.Rows)
                            {
                                float width = 0;
                                foreach (Cell cell in row.Cells)
                                {
                                    width += cell.Width;
                                }
                                //If any of the rows is wider than the page set, adjust the cell widths
                                if (width >= pageWidth)
                                {
                                    changeTable = true;
                                    break;
                                }
                            }
                            if (changeTable)
                            {
                                table.AutoFitBehavior(WdAutoFitBehavior.wdAutoFitWindow);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch
                {
                }

                Thread.Sleep(AppData.GetWordPause());
                // Writes the whole document content to path as a PDF optimised for print. The file
                // is not opened, document properties and bookmarks are left out, structure tags
                // are included, non-embeddable fonts are rendered as bitmaps, and the output is
                // not PDF/A.
                doc.ExportAsFixedFormat(path, WdExportFormat.wdExportFormatPDF, false, WdExportOptimizeFor.wdExportOptimizeForPrint, WdExportRange.wdExportAllDocument, 1, 1, WdExportItem.wdExportDocumentContent, false, true, WdExportCreateBookmarks.wdExportCreateNoBookmarks, true, true, false);
                Thread.Sleep(AppData.GetWordPause());
                try
                {
                    doc.Close(WdSaveOptions.wdDoNotSaveChanges);
                }
                catch
                {
                    WordProvider.KillLatestWordProcess();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                if (doc != null)
                {
                    try
                    {
                        doc.Close(WdSaveOptions.wdDoNotSaveChanges);
                    }
                    catch
                    {
                    }
                }
                WordProvider.KillLatestWordProcess();

                FileHelper.DeleteFile(emailTempPath);

                // Rethrows so SaveEmailAsPDFFile logs the error and leaves ProcessStatus as Error.
                throw;
            }
        }

        /// <summary>
        /// Returns 0 for PDF files and 1 for anything else, so an ascending sort puts PDFs first;
        /// both extensions go through the same FileHelper formatting before comparison.
        /// </summary>
        protected static int GetFileTypePriority(string fileName)
        {
            return FileHelper.GetFileExtensionFormatted(Path.GetExtension(fileName)) != FileHelper.GetFileExtensionFormatted(@".pdf") ? 1 : 0;
        }
    }
}
