using System;
using System.Reflection;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace CysaVik
{
    using System.IO;
    using Microsoft.Office.Interop.Excel;
    using Microsoft.Office.Interop.Word;

    /// <summary>
    /// kümmert sich u.a. um die Konvertierung von Dokumenten in PDF-Dateien
    /// </summary>
    public class PDFConversionManager
    {
        #region Methods

        /// <summary>
        /// konvertiert die übergebene Datei in eine PDF-Datei sofern es eine entsprechendes Dokument ist.
        /// </summary>
        /// <param name="pdfConversionOptions"></param>
        /// <param name="sourcePath">Datei, die in eine PDF-Datei gewandelt werden soll</param>
        /// <param name="outputPath">PDF-Datei</param>
        /// <param name="errorMsg">Fehlermeldung</param>
        /// <returns>TRUE, wenn das Dokument in eine PDF-Datei konvertiert werden konnte.</returns>
        public static bool TryConvertFileToPDF(PDFConversionOptions pdfConversionOptions, string sourcePath, out string outputPath, out string errorMsg)
        {
            errorMsg = string.Empty;
            outputPath = string.Empty;

            // The checks run in this order, so a path accepted by more than one predicate goes to
            // Word first, then Excel, PowerPoint and finally the image converter.
            if (pdfConversionOptions.GetSourceIsWordFile(sourcePath))
            {
                return TryConvertWordFileToPDF(pdfConversionOptions, sourcePath, out outputPath, out errorMsg);
            }

            if (pdfConversionOptions.GetSourceIsExcelFile(sourcePath))
            {
                return TryConvertExcelFileToPDF(pdfConversionOptions, sourcePath, out outputPath, out errorMsg);
            }

            if (pdfConversionOptions.GetSourceIsPowerPointFile(sourcePath))
            {
                return TryConvertPowerPointFileToPDF(pdfConversionOptions, sourcePath, out outputPath, out errorMsg);
            }

            if (pdfConversionOptions.GetSourceIsImageFile(sourcePath))
            {
                return TryConvertPictureFileToPDF(sourcePath, out outputPath, out errorMsg);
            }

            // An unsupported file type returns false with both outputPath and errorMsg still
            // empty, so callers cannot tell it apart from a failed conversion by the message
            // alone.
            return false;
        }

        /// <summary>
        /// Wandelt die Eingabedatei (Word-Datei) in eine PDF-Datei im gleichen Verzeichnis.
        /// </summary>
        /// <param name="pdfConversionOptions"></param>
        /// <param name="sourcePath">Der Pfad zur zu konvertierenden Word-Datei.</param>
        /// <param name="outputPath">Pfad der PDF-Datei</param>
        /// <param name="errorMsg">Fehlermeldung</param>
        /// <returns>TRUE, wenn die Word-Datei in eine PDF-Datei konvertiert werden konnte.</returns>
        private static bool TryConvertWordFileToPDF(PDFConversionOptions pdfConversionOptions, string sourcePath, out string outputPath, out string errorMsg)
        {
            errorMsg = string.Empty;
            var fileName = Path.GetFileName(sourcePath);

            // The PDF keeps the source file name with a pdf extension and is placed under the temp
            // path, so "C:\Docs\Report.docx" becomes "Report.pdf" in the temp location. Two
            // sources with the same base name therefore map to the same output file.
            outputPath = Path.ChangeExtension(sourcePath, "pdf");
            outputPath = AppData.GetTempPath(outputPath);

            // Test, ob Word verfügbar ist
            try
            {
                // Prüfen, ob Word überhaupt auf dem ausführenden Rechner installiert ist
                // --------------------------------------------------------------------
                // Der Versuch, nur eine Instanz von Word zu holen, führt im Falle der Realisierung
                // über einen .Net - COM/ActiveX-Wrapper (Imterop.Word.dll von Microsoft.Office.Interop.Word)
                // leider nicht zum gewünschten Erfolg - daher sie Umweg über Type.GetTypeFromProgID
                if (Type.GetTypeFromProgID("Word.Application") == null)
                {
                    // outputPath is already set here, so callers get a path even when false is
                    // returned because Word is not registered. errorMsg stays empty in that case.
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorMsg = (ex.InnerException ?? ex)!.Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            // With any converter option other than Preferred, the export step is skipped and only
            // the print-based path runs.
            if (pdfConversionOptions.Converter == PDFConversionOptions.Converters.Preferred)
            {
                if (TryConvertDocumentFileToPDFWithWord(sourcePath, outputPath, out errorMsg))
                {
                    return true;
                }

                // With Cancel, the export error message is returned unchanged. With any other
                // setting, the print fallback runs and its message replaces the first one.
                if (pdfConversionOptions.ErrorHandling == PDFConversionOptions.ErrorHandlings.Cancel)
                {
                    return false;
                }
            }

            // This is the fallback after a failed export and also the only path when the Preferred
            // converter is not chosen.
            return TryConvertDocumentFileToPDFWithWordLib(sourcePath, outputPath, out errorMsg);
        }

        /// <summary>
        /// Wandelt die Eingabedatei in eine PDF-Datei im gleichen Verzeichnis.
        /// </summary>
        /// <param name="sourcePath">Der Pfad zur zu konvertierenden Datei.</param>
        /// <param name="outputPath">Der Pfad der erstellten PDF.</param>
        /// <param name="errorMsg">Fehlermeldung</param>
        /// <returns>TRUE, wenn das Dokument in eine PDF-Datei konvertiert werden konnte.</returns>
        /// <remarks>Diese Methode unterstützt nicht ALLE Fälle von Word-Dokumenten. Laut MSDN:<br></br>
        /// Saving an Open XML file in PDF or TIFF file format is not supported. To save an Open XML file
        /// as PDF or TIFF, consider using the SaveAs2 or ExportPDF methods.
        /// (http://msdn.microsoft.com/en-us/library/microsoft.office.interop.word.document.exportasfixedformat.aspx).
        /// Dennoch behelfen wir uns erst einmal damit. Ist allerdings ein Update fällig, muss die Methode SaveAs2 verwendet
        /// werden, die im Gegensatz zur einfachen SaveAs-Methode aber eine Word-Installation der Version 2007 voraussetzt!
        /// Des weiteren ist die Verwendung von SaveAs2 immer gebunden an entsprechend Office-Anwendungen. Für den Fall einer
        /// Word-Datei ist das kein Problem, für den Fall von Excel oder Powerpoint-Dokumenten müsste man die Zuordnung entsprechend
        /// prüfen.
        /// </remarks>
        private static bool TryConvertDocumentFileToPDFWithWord(string sourcePath, string outputPath, out string errorMsg)
        {
            // converted is returned as is, so the result depends only on whether the export call
            // finished, not on whether the document could be closed afterwards.
            var converted = false;
            errorMsg = string.Empty;
            Document doc = null;

            try
            {
                var application = WordProvider.GetWordInstance();

                object oMissing = System.Reflection.Missing.Value;

                var documents = application.Documents;
                // It is necessary to use an extra variable because we need to pass this one per reference
                var originalFilePath = sourcePath;

                // The document is opened hidden, without a repair dialog and without an entry in
                // the recent files list, so automation is not blocked by UI.
                doc = documents.OpenNoRepairDialog(originalFilePath, AddToRecentFiles: false, Visible: false);

                // The pauses around open and export give Word time to finish, since these steps
                // are driven through COM calls.
                System.Threading.Thread.Sleep(AppData.GetWordPause());

                const int wdPrintPdf = 17; // see http://msdn.microsoft.com/en-us/library/microsoft.office.interop.word.document.exportasfixedformat%28v=office.12%29.aspx
                // The third argument is false, so the PDF is not opened in a viewer after export.
                // The document is exported in full, without bookmarks.
                doc.ExportAsFixedFormat(outputPath, (WdExportFormat)wdPrintPdf, false, WdExportOptimizeFor.wdExportOptimizeForPrint, WdExportRange.wdExportAllDocument, 1, 1,
                    WdExportItem.wdExportDocumentContent, false, true, WdExportCreateBookmarks.wdExportCreateNoBookmarks, true, true, false, ref oMissing);

                System.Threading.Thread.Sleep(AppData.GetWordPause());
                // This is set before closing, so a failing Close still reports success once the
                // PDF has been exported.
                converted = true;

                try
                {
                    object doNotSaveChanges = WdSaveOptions.wdDoNotSaveChanges;
                    object doNotOriginalFormat = System.Reflection.Missing.Value;
                    object doNotRouteDoc = System.Reflection.Missing.Value;

                    doc.Close(ref doNotSaveChanges, ref doNotOriginalFormat, ref doNotRouteDoc);
                }
                catch
                {
                    // If Close throws, the Word process is killed so that a hung document does not
                    // hold the instance.
                    WordProvider.KillLatestWordProcess();
                }
            }
            catch (Exception ex)
            {
                // The inner exception is preferred because it carries the COM error text.
                errorMsg = (ex.InnerException ?? ex)!.Message;

                // InnerException verwenden, da die COM-Fehlermeldung sonst nicht angezeigt wird. Gefunden im Forum http://msdn.microsoft.com/en-US/netframework/thread/9fe4e49d-069c-468a-892e-0371d0d9f715
                if (doc != null)
                {
                    try
                    {
                        object doNotSaveChanges = WdSaveOptions.wdDoNotSaveChanges;
                        object doNotOriginalFormat = System.Reflection.Missing.Value;
                        object doNotRouteDoc = System.Reflection.Missing.Value;

                        doc.Close(ref doNotSaveChanges, ref doNotOriginalFormat, ref doNotRouteDoc);
                    }
                    catch
                    {
                        //
                    }
                }

                // Every error path ends by killing the Word process, even after a successful
                // Close.
                WordProvider.KillLatestWordProcess();
            }

            return converted;
        }

        /// <summary>
        /// Fallback for Word files: macros are disabled, then the document is printed to a file at
        /// outputPath instead of exported.
        /// </summary>
        private static bool TryConvertDocumentFileToPDFWithWordLib(string sourcePath, string outputPath, out string errorMsg)
        {
            var converted = false;
            errorMsg = string.Empty;
            Document doc = null;

            try
            {
                var application = WordProvider.GetWordInstance();

                // prevent from displaying invalid data protection
                // http://blogs.msdn.com/b/dsadsi/archive/2010/03/04/how-to-deal-with-wrong-zone-errors-during-automation-applications-office-2010.aspx
                // http://office.microsoft.com/en-us/word-help/display-the-file-validation-errors-messages-when-opening-or-saving-word-documents-by-running-an-application-with-automation-HP010340112.aspx
                // the method is defined as "void DisableAutoMacros ([optional][In] ref object vargAutoMacro);".
                // Therefore we need to use the "MethodInfo" technique, which is done by using dynamic in .Net 4
                var invokeArguments = new object[] { "ARG0_PLACEHOLDER", 1 };
                var invokeArgumentNames = new string[] { "NAME0_PLACEHOLDER", "NAME1_PLACEHOLDER" };
                var application2 = application.WordBasic;
                // DisableAutoMacros is called late-bound on the WordBasic object with named
                // arguments, because its only parameter is an optional ref object.
                application2.GetType().InvokeMember("DisableAutoMacros", System.Reflection.BindingFlags.InvokeMethod, null, application2, invokeArguments, null, null, invokeArgumentNames);

                var documents = application.Documents;
                // It is necessary to use an extra variable because we need to pass this one per reference
                var stringPath = sourcePath;
                doc = documents.OpenNoRepairDialog(stringPath, AddToRecentFiles: false, Visible: false);
                // The document is activated before printing so that PrintOut acts on this
                // document.
                doc.Activate();

                System.Threading.Thread.Sleep(AppData.GetWordPause());

                // Es gibt keine direkte Powescript-Konvertierung eines Word Dokuments in ein PDF.
                // Alternativ gibt es drei Schritte:
                //      1. Speichern unter
                //      2. PDF Drucken
                //      3. Ausdruck in ein PDF umlegen
                // Hier siehe auch http://support.microsoft.com/default.aspx?scid=kb;en-us;238610&sd=tech

                var previousPrinter = application.ActivePrinter;
                application.ActivePrinter = "Microsoft Print to PDF";
                try
                {
                    doc.PrintOut(
                        Background: false, OutputFileName: outputPath, PrintToFile: true
                    );
                }
                finally
                {
                    application.ActivePrinter = previousPrinter;
                }

                // As in the export path, success is fixed before the document is closed.
                converted = true;
                System.Threading.Thread.Sleep(AppData.GetWordPause());

                try
                {
                    object doNotSaveChanges = WdSaveOptions.wdDoNotSaveChanges;
                    object doNotOriginalFormat = System.Reflection.Missing.Value;
                    object doNotRouteDoc = System.Reflection.Missing.Value;

                    doc.Close(ref doNotSaveChanges, ref doNotOriginalFormat, ref doNotRouteDoc);
                }
                catch
                {
                    WordProvider.KillLatestWordProcess();
                }
            }
            catch (Exception ex)
            {
                errorMsg = (ex.InnerException ?? ex)!.Message;

                // InnerException verwenden, da die COM-Fehlermeldung sonst nicht angezeigt wird. Gefunden im Forum http://msdn.microsoft.com/en-US/netframework/thread/9fe4e49d-069c-468a-892e-0371d0d9f715
                if (doc != null)
                {
                    try
                    {
                        object doNotSaveChanges = WdSaveOptions.wdDoNotSaveChanges;
                        object doNotOriginalFormat = System.Reflection.Missing.Value;
                        object doNotRouteDoc = System.Reflection.Missing.Value;

                        doc.Close(ref doNotSaveChanges, ref doNotOriginalFormat, ref doNotRouteDoc);
                    }
                    catch
                    {
                        //
                    }
                }

                WordProvider.KillLatestWordProcess();
            }

            return converted;
        }
        /// <summary>
        /// Wandelt die Eingabedatei (Excel-Datei) in eine PDF-Datei im gleichen Verzeichnis.
        /// </summary>
        /// <param name="pdfConversionOptions"></param>
        /// <param name="sourcePath">Der Pfad zur zu konvertierenden Excel-Datei.</param>
        /// <param name="outputPath">Pfad der PDF-Datei</param>
        /// <param name="errorMsg">Fehlermeldung</param>
        /// <returns>TRUE, wenn die Excel-Datei in eine PDF-Datei konvertiert werden konnte.</returns>
        private static bool TryConvertExcelFileToPDF(PDFConversionOptions pdfConversionOptions, string sourcePath, out string outputPath, out string errorMsg)
        {
            errorMsg = string.Empty;
            var fileName = Path.GetFileName(sourcePath);

            // Dateiname der PDF-Datei ermitteln.
            outputPath = Path.ChangeExtension(sourcePath, "pdf");
            // Same naming as for Word: source name with a pdf extension, placed in the temp path.
            outputPath = AppData.GetTempPath(outputPath);

            // Test, ob Excel verfügbar ist
            try
            {
                // Prüfen, ob Excel überhaupt auf dem ausführenden Rechner installiert ist
                if (Type.GetTypeFromProgID("Excel.Application") == null)
                {
                    // Returns false with outputPath set and errorMsg empty when Excel is not
                    // registered.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Ein Fehler bei der obigen Abfrage bedeutet in dem Sinne nicht, dass Excel nicht installiert ist
                // externe Fehleranalysen sind da aber notwendig. Auch muss der Fehler intern gemeldet werden.
                errorMsg = (ex.InnerException ?? ex)!.Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            // Same decision flow as for Word: export first, then the print fallback unless Cancel
            // is configured.
            if (pdfConversionOptions.Converter == PDFConversionOptions.Converters.Preferred)
            {
                if (TryConvertSpreadsheetFileToPDFWithExcel(sourcePath, outputPath, out errorMsg))
                {
                    return true;
                }

                if (pdfConversionOptions.ErrorHandling == PDFConversionOptions.ErrorHandlings.Cancel)
                {
                    return false;
                }
            }

            return TryConvertSpreadsheetFileToPDFWithExcelLib(sourcePath, outputPath, out errorMsg);
        }

        /// <summary>
        /// Wandelt die Eingabedatei in eine PDF-Datei im gleichen Verzeichnis.
        /// </summary>
        /// <param name="sourcePath">Der Pfad zur zu konvertierenden Datei.</param>
        /// <param name="outputPath">Der Pfad der erstellten PDF.</param>
        /// <param name="errorMsg">Fehlermeldung</param>
        /// <returns>TRUE, wenn das Dokument in eine PDF-Datei konvertiert werden konnte.</returns>
        private static bool TryConvertSpreadsheetFileToPDFWithExcel(string sourcePath, string outputPath, out string errorMsg)
        {
            // Indikator, ob die Konvertierung fehlerfrei abgeschlossen wurde.
            var converted = false;
            errorMsg = string.Empty;

            // processExisted tells whether an Excel process was already running. Only an instance
            // this method started is quit later.
            if (!ExcelProvider.TryGetNewExcelApplication(out var application, out var processExisted, out errorMsg))
            {
                // On failure, the provider's message is returned and no workbook is touched.
                return false;
            }

            // ReSharper disable once RedundantAssignment
            Microsoft.Office.Interop.Excel.Workbook book = null;

            try
            {
                // The Word pause value is also used to time Excel steps.
                System.Threading.Thread.Sleep(AppData.GetWordPause());

                book = application.Workbooks.Open(sourcePath, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

                // Showing no diplay alerts, because this will result in the dialog "This file contains links – Update…"
                // See http://blogview-3.blogspot.de/2008/08/blocking-the-update-links-warning-with.html, https://msdn.microsoft.com/en-us/library/office/ff195707.aspx
                try
                {
                    // Each setting is wrapped on its own so that one failing property does not
                    // prevent the others or the export.
                    book.Application.ScreenUpdating = false;
                }
                catch
                {
                    //
                }
                try
                {
                    // Disabling alerts suppresses prompts such as the one about updating links,
                    // which would block an unattended run.
                    book.Application.DisplayAlerts = false;
                }
                catch
                {
                    //
                }
                try
                {
                    book.Application.DisplayDocumentActionTaskPane = false;
                }
                catch
                {
                    //
                }

                System.Threading.Thread.Sleep(AppData.GetWordPause());

                // "book.SaveAs(OutPath, ReadOnlyRecommend: false)" resulted in a strange instance with two worbooks opened (the new one, and 'Book1')

                // http://msdn.microsoft.com/en-us/library/microsoft.office.interop.excel.worksheet.exportasfixedformat%28v=office.12%29.aspx
                book.ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, outputPath, Missing.Value, Missing.Value, Missing.Value,
                    Missing.Value, Missing.Value, Missing.Value, Missing.Value);

                System.Threading.Thread.Sleep(AppData.GetWordPause());
                converted = true;
            }
            catch (Exception ex)
            {
                // Errors are only recorded as a message. The cleanup below runs in every case.
                errorMsg = (ex.InnerException ?? ex)!.Message;
            }

            try
            {
                // The workbook is closed with default arguments. The null-conditional call covers
                // a failed Open.
                book?.Close(Missing.Value, Missing.Value, Missing.Value);

                // An Excel instance that was already running is left open, since it may serve
                // other callers.
                if (!processExisted)
                {
                    application.Quit();
                    if (application != null)
                    {
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(application);
                    }
                }
            }
            catch
            {
                //
            }

            return converted;
        }

        /// <summary>
        /// Fallback for Excel files: prints to the named PDF printer into outputPath instead of
        /// exporting.
        /// </summary>
        private static bool TryConvertSpreadsheetFileToPDFWithExcelLib(string sourcePath, string outputPath, out string errorMsg)
        {
            // Indikator, ob die Konvertierung fehlerfrei abgeschlossen wurde.
            var converted = false;
            errorMsg = string.Empty;

            if (!ExcelProvider.TryGetNewExcelApplication(out var application, out var processExisted, out errorMsg))
            {
                return false;
            }

            // ReSharper disable once RedundantAssignment
            Microsoft.Office.Interop.Excel.Workbook book = null;

            try
            {
                book = application.Workbooks.Open(sourcePath, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

                // Showing no diplay alerts, because this will result in the dialog "This file contains links – Update…"
                // See http://blogview-3.blogspot.de/2008/08/blocking-the-update-links-warning-with.html, https://msdn.microsoft.com/en-us/library/office/ff195707.aspx
                try
                {
                    book.Application.ScreenUpdating = false;
                }
                catch
                {
                    //
                }
                try
                {
                    book.Application.DisplayAlerts = false;
                }
                catch
                {
                    //
                }
                try
                {
                    book.Application.DisplayDocumentActionTaskPane = false;
                }
                catch
                {
                    //
                }

                System.Threading.Thread.Sleep(AppData.GetWordPause());

                // "book.SaveAs(OutPath, ReadOnlyRecommend: false)" resulted in a strange instance with two worbooks opened (the new one, and 'Book1')
                // The 'Application.ActiveWorkbook.PrintOut(PrintToFile: true)' method results in a file named Microsoft_Print_to_PDF.ps

                book.PrintOutEx(Preview: false, ActivePrinter: "Microsoft Print to PDF", PrintToFile: true, PrToFileName: outputPath);

                converted = true;
                System.Threading.Thread.Sleep(AppData.GetWordPause());
            }
            catch (Exception ex)
            {
                errorMsg = (ex.InnerException ?? ex)!.Message;
            }

            try
            {
                book?.Close(Missing.Value, Missing.Value, Missing.Value);

                // As in the export path, only a process started here is quit and released.
                if (!processExisted)
                {
                    application.Quit();
                    if (application != null)
                    {
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(application);
                    }
                }
            }
            catch
            {
                //
            }

            return converted;
        }

        /// <summary>
        /// Wandelt die Eingabedatei (Powerpoint-Datei) in eine PDF-Datei im gleichen Verzeichnis.
        /// </summary>
        /// <param name="pdfConversionOptions"></param>
        /// <param name="sourcePath">Der Pfad zur zu konvertierenden Powerpoint-Datei.</param>
        /// <param name="outputPath">Der Pfad der erstellten PDF.</param>
        /// <param name="errorMsg"></param>
        /// <returns>TRUE, wenn die Powerpoint-Datei in eine PDF-Datei konvertiert werden konnte.</returns>
        private static bool TryConvertPowerPointFileToPDF(PDFConversionOptions pdfConversionOptions, string sourcePath, out string outputPath, out string errorMsg)
        {
            errorMsg = string.Empty;
            var fileName = Path.GetFileName(sourcePath);

            outputPath = Path.ChangeExtension(sourcePath, "pdf");
            // Same naming as for the other types: source name with a pdf extension in the temp
            // path.
            outputPath = AppData.GetTempPath(outputPath);

            // Test, ob PowerPoint verfügbar ist
            try
            {
                // Prüfen, ob PowerPoint überhaupt auf dem ausführenden Rechner installiert ist
                if (Type.GetTypeFromProgID("PowerPoint.Application") == null)
                {
                    // Returns false with outputPath set and errorMsg empty when PowerPoint is not
                    // registered.
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorMsg = (ex.InnerException ?? ex)!.Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            // Same decision flow: export first, then the print fallback unless Cancel is
            // configured.
            if (pdfConversionOptions.Converter == PDFConversionOptions.Converters.Preferred)
            {
                if (TryConvertPresentationFileToPDFWithPowerPoint(sourcePath, outputPath, out errorMsg))
                {
                    return true;
                }

                if (pdfConversionOptions.ErrorHandling == PDFConversionOptions.ErrorHandlings.Cancel)
                {
                    return false;
                }
            }

            return TryConvertPresentationFileToPDFWithPowerPointLib(sourcePath, outputPath, out errorMsg);
        }

        /// <summary>
        /// Wandelt die Eingabedatei in eine PDF-Datei im gleichen Verzeichnis.
        /// </summary>
        /// <param name="sourcePath">Der Pfad zur zu konvertierenden Datei.</param>
        /// <param name="outputPath">Der Pfad der erstellten PDF.</param>
        /// <param name="errorMsg"></param>
        /// <returns>TRUE, wenn das Dokument in eine PDF-Datei konvertiert werden konnte.</returns>
        private static bool TryConvertPresentationFileToPDFWithPowerPoint(string sourcePath, string outputPath, out string errorMsg)
        {
            errorMsg = string.Empty;
            var converted = false;

            // processExistiert decides below whether PowerPoint is quit after the conversion.
            if (!PowerPointProvider.TryGetNewPowerPointApplication(out var application, out var processExistiert, out errorMsg))
            {
                return false;
            }

            // Dem PowerPoint wird einfach die Vollnamen der Dateiein übergeben
            // ReSharper disable once RedundantAssignment
            Microsoft.Office.Interop.PowerPoint.Presentation presentation = null;

            try
            {
                System.Threading.Thread.Sleep(AppData.GetWordPause());
                // The three false flags open the presentation read/write state as given without an
                // untitled copy and without a window, keeping the run headless.
                presentation = application.Presentations.Open(sourcePath, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
                System.Threading.Thread.Sleep(AppData.GetWordPause());

                // Alerts are optional, but it's better to stay hidden in MS Office 2010 with "File validation" also
                // http://blogs.msdn.com/b/dsadsi/archive/2010/03/04/how-to-deal-with-wrong-zone-errors-during-automation-applications-office-2010.aspx

                try
                {
                    // The panel and alerts are turned off separately so that a failure on one does
                    // not stop the export.
                    presentation.Application.DisplayDocumentInformationPanel = false;
                }
                catch
                {
                    //
                }
                try
                {
                    presentation.Application.DisplayAlerts = PpAlertLevel.ppAlertsNone;
                }
                catch
                {
                    //
                }

                System.Threading.Thread.Sleep(AppData.GetWordPause());

                // http://msdn.microsoft.com/en-us/library/office/ff841390.aspx

                presentation.ExportAsFixedFormat(
                    outputPath,
                    PpFixedFormatType.ppFixedFormatTypePDF,
                    PpFixedFormatIntent.ppFixedFormatIntentPrint,
                    MsoTriState.msoFalse,
                    PpPrintHandoutOrder.ppPrintHandoutVerticalFirst,
                    PpPrintOutputType.ppPrintOutputSlides,
                    MsoTriState.msoFalse, null, PpPrintRangeType.ppPrintAll, string.Empty,
                    false, true, true, true, false, Missing.Value);

                System.Threading.Thread.Sleep(AppData.GetWordPause());
                converted = true;
            }
            catch (Exception ex)
            {
                errorMsg = (ex.InnerException ?? ex)!.Message;
            }

            try
            {
                // The presentation is closed before any Quit. Errors here are ignored so that the
                // result stays as set above.
                presentation?.Close();

                // A PowerPoint instance that was already running is not quit.
                if (!processExistiert)
                {
                    application.Quit();
                }
            }
            catch
            {
                //
            }

            return converted;
        }

        /// <summary>
        /// Fallback for PowerPoint files: prints through the named PDF printer into outputPath.
        /// </summary>
        private static bool TryConvertPresentationFileToPDFWithPowerPointLib(string sourcePath, string outputPath, out string errorMsg)
        {
            errorMsg = string.Empty;
            var converted = false;

            if (!PowerPointProvider.TryGetNewPowerPointApplication(out var application, out var processExistiert, out errorMsg))
            {
                return false;
            }

            // ReSharper disable once RedundantAssignment
            Microsoft.Office.Interop.PowerPoint.Presentation presentation = null;

            try
            {
                System.Threading.Thread.Sleep(AppData.GetWordPause());
                presentation = application.Presentations.Open(sourcePath, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
                System.Threading.Thread.Sleep(AppData.GetWordPause());

                // Alerts are optional, but it's better to stay hidden in MS Office 2010 with "File validation" also
                // http://blogs.msdn.com/b/dsadsi/archive/2010/03/04/how-to-deal-with-wrong-zone-errors-during-automation-applications-office-2010.aspx

                try
                {
                    presentation.Application.DisplayDocumentInformationPanel = false;
                }
                catch
                {
                    //
                }
                try
                {
                    presentation.Application.DisplayAlerts = PpAlertLevel.ppAlertsNone;
                }
                catch
                {
                    //
                }

                // The printer is set on the presentation's print options before PrintOut, so this
                // run uses it regardless of the system default.
                presentation.PrintOptions.ActivePrinter = "Microsoft Print to PDF";
                presentation.PrintOptions.HighQuality = MsoTriState.msoTrue;

                // Only the target file is given, so all slides are printed with the options set
                // above.
                presentation.PrintOut(
                    PrintToFile: outputPath
                );

                converted = true;
                System.Threading.Thread.Sleep(AppData.GetWordPause());
            }
            catch (Exception ex)
            {
                errorMsg = (ex.InnerException ?? ex)!.Message;
            }

            try
            {
                presentation?.Close();

                if (!processExistiert)
                {
                    application.Quit();
                }
            }
            catch
            {
                //
            }

            return converted;
        }

        /// <summary>
        /// Wandelt die Eingabedatei (Bilddatei) in eine PDF-Datei im gleichen Verzeichnis.
        /// </summary>
        /// <param name="sourcePath">Der Pfad zur zu konvertierenden Bilddatei.</param>
        /// <param name="outputPath">Der Pfad der erstellten PDF.</param>
        /// <param name="errorMsg"></param>
        /// <returns>TRUE, wenn die Bilddatei in eine PDF-Datei konvertiert werden konnte.</returns>
        private static bool TryConvertPictureFileToPDF(string sourcePath, out string outputPath, out string errorMsg)
        {
            // Unlike the other paths, errorMsg is null rather than empty after a successful image
            // conversion.
            errorMsg = null;
            var fileName = Path.GetFileName(sourcePath);

            // Dateiname der PDF-Datei ermitteln.
            outputPath = Path.ChangeExtension(sourcePath, "pdf");
            // Same naming as for documents: source name with a pdf extension in the temp path.
            outputPath = AppData.GetTempPath(outputPath);

            try
            {
                PDFImageConverter.ConvertImage(sourcePath, outputPath);
                // Success means only that the converter did not throw.
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = (ex.InnerException ?? ex)!.Message;
                return false;
            }
        }
        #endregion Methods
    }
}
