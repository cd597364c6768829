/*
 * Builds a six-sheet Excel workbook with FlexCel from processed-message records, then either saves
 * it to a folder or sends it by e-mail with HTML and plain-text summaries. GenerateReport is the
 * only public entry point. It captures the period and a date format, fills sheet 1 through
 * GenerateOverview and sheets 2 to 6 through GenerateDetails and GeneratePendingProcesses, and
 * then hands off to one output method. GenerateOverview also computes the status counts and
 * per-email action totals and stores them in fields that GenerateHtmlReport and GenerateTextReport
 * read later, so it must run before the e-mail path. Period filtering for the counts and detail
 * sheets goes through IsWithinRange, using the dates captured at the start of each run.
 */
using FlexCel.Core;
using FlexCel.XlsAdapter;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace CysaVik
{
    /// <summary>
    /// Keeps per-run state in fields that GenerateReport sets up and clears, so overlapping calls
    /// on the shared Instance would use the same fields.
    /// </summary>
    public class ReportGenerator
    {
        /// <summary>
        /// Only Unrestricted is tested in this class, to switch the period caption and the file
        /// name; for every value the dates come from settings.GetStartDate and GetEndDate.
        /// </summary>
        public enum Periods { Today, Yesterday, LastXDays, FromTo, Unrestricted };

        public static readonly ReportGenerator Instance = new ReportGenerator();
        /// <summary>
        /// Workbook of the current run. It is non-null only between its creation in GenerateReport
        /// and the reset at the end or in the catch, which is why the helpers use the
        /// null-forgiving operator.
        /// </summary>
        XlsFile? m_xlsFile;
        /// <summary>
        /// Inclusive lower bound for IsWithinRange, also printed in the period caption and in file
        /// names.
        /// </summary>
        DateTime m_startDate;
        /// <summary>
        /// Inclusive upper bound for IsWithinRange, also printed in the period caption and in file
        /// names.
        /// </summary>
        DateTime m_endDate;
        /// <summary>
        /// Period caption shown on the overview sheet and in both mail bodies, built once per run.
        /// </summary>
        string m_strPeriodText = string.Empty;
        /// <summary>
        /// Snapshot of EmailInfoSource, so every sheet and every total iterates the same records.
        /// </summary>
        List<EmailInfo> m_emailInfos = [];
        /// <summary>
        /// FlexCel format index for date-and-time cells. It is registered in GenerateReport before
        /// any sheet writes a date, and it stays 0 until then.
        /// </summary>
        int m_iFormatAppointmentTimeAndDate = 0;
        (int success, int error, int notOverwritten, int noMatches, int postponed) m_totalsItems;
        /// <summary>
        /// Per-email action counters, replaced by GenerateOverview and read afterwards by the HTML
        /// and text builders.
        /// </summary>
        EmailTotals m_totalsEmails = new EmailTotals();

        /// <summary>
        /// Replaceable delegate that supplies the records; the default reads EmailInfos.Instance,
        /// and GenerateReport turns a null result into an empty list.
        /// </summary>
        public Func<IEnumerable<EmailInfo>> EmailInfoSource { get; set; } = () => EmailInfos.Instance.GetEmailInfosEnumerated();

        /// <summary>
        /// Erstellt einen Bericht aus den vorhandenen Nachrichteninformationen.
        /// </summary>
        /// <param name="settings">Berichtseinstellungen.</param>
        public void GenerateReport(ReportSettings settings)
        {
            // Any failure in building, saving or sending is logged to ErrorLog and not rethrown,
            // so the caller gets neither an exception nor a report.
            try
            {
                // The dates are captured first because the period caption, every range check and
                // the output file names depend on them.
                m_startDate = settings.GetStartDate();
                m_endDate = settings.GetEndDate();

                // Unrestricted shows a fixed label instead of dates. Otherwise start and end are
                // formatted with OriginalCultureInfo and joined by the Bis separator.
                m_strPeriodText = (settings.Period == Periods.Unrestricted) ? SharedGlobalStrings.Unbegrenzt : $"{m_startDate.ToString(CommonStrings.Default.DateFormat, AppData.OriginalCultureInfo)}{SharedGlobalStrings.Bis}{m_endDate.ToString(CommonStrings.Default.DateFormat, AppData.OriginalCultureInfo)}";
                // ToList reads the source once; the null-conditional plus ?? turns a null sequence
                // into an empty list, which gives zero counts and sheets with headers only.
                m_emailInfos = EmailInfoSource()?.ToList() ?? [];
                // Six sheets, matching the ActiveSheet indices 1 to 6 used below; the third
                // argument lets Save overwrite an existing file.
                m_xlsFile = new XlsFile(6, TExcelFileFormat.v2019, true);
                TFlxFormat format = m_xlsFile.GetDefaultFormat;
                format.Format = BuildExcelDateTimeFormat(AppData.OriginalCultureInfo);
                // AddFormat returns the index that every date cell on sheets 2 to 6 later passes
                // to SetCellValue; the pattern comes from the same culture as the period caption.
                m_iFormatAppointmentTimeAndDate = m_xlsFile.AddFormat(format);
                // The new workbook starts on sheet 1, so the overview is named and filled without
                // switching ActiveSheet.
                m_xlsFile.SheetName = SharedGlobalStrings.Uebersicht;
                // Must run before either output method, because it fills m_totalsItems and
                // m_totalsEmails, which the mail bodies read.
                GenerateOverview();
                // Autofit runs after the content is written, so the columns marked inside the
                // generator fit the text just placed.
                m_xlsFile.AutofitMarkedRowsAndCols(true, false, 1);

                m_xlsFile.ActiveSheet = 2;
                m_xlsFile.SheetName = SharedGlobalStrings.ErfolgreicheVerarbeitung;
                // Each detail sheet keeps only items of one status. GenerateDetails appends a
                // row-count suffix to the sheet name, so the name must be set before the call.
                GenerateDetails(TaskProcessStatus.Success);
                m_xlsFile.AutofitMarkedRowsAndCols(true, false, 1);

                m_xlsFile.ActiveSheet = 3;
                m_xlsFile.SheetName = SharedGlobalStrings.StatusFehler;
                GenerateDetails(TaskProcessStatus.Error);
                m_xlsFile.AutofitMarkedRowsAndCols(true, false, 1);

                m_xlsFile.ActiveSheet = 4;
                m_xlsFile.SheetName = SharedGlobalStrings.StatusNichtUeberschrieben;
                GenerateDetails(TaskProcessStatus.NotOverwritten);
                m_xlsFile.AutofitMarkedRowsAndCols(true, false, 1);

                m_xlsFile.ActiveSheet = 5;
                m_xlsFile.SheetName = SharedGlobalStrings.StatusKeinTreffer;
                GenerateDetails(TaskProcessStatus.NoMatch);
                m_xlsFile.AutofitMarkedRowsAndCols(true, false, 1);

                m_xlsFile.ActiveSheet = 6;
                m_xlsFile.SheetName = SharedGlobalStrings.AusstehendeVerarbeitungen;
                // Delayed items get their own sheet, and GeneratePendingProcesses appends its row
                // count to the name set just above.
                GeneratePendingProcesses();
                m_xlsFile.AutofitMarkedRowsAndCols(true, false, 1);

                // Switching back makes the saved file open on the overview sheet.
                m_xlsFile.ActiveSheet = 1;

                // Any target other than StorageDirectory goes to e-mail.
                if (settings.OutputTarget == ReportSettings.OutputTargets.StorageDirectory)
                {
                    GenerateStorageDirectory(settings);
                }
                else
                {
                    GenerateEmailMessage(settings);
                }

                // Dropping the workbook and the record list lets their memory go between runs; the
                // totals fields keep the last run's values.
                m_xlsFile = null;
                m_emailInfos = null;
            }
            catch (Exception ex)
            {
                m_xlsFile = null;
                m_emailInfos = null;
                // The context string is empty; the exception itself carries the detail.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Application name plus current version, used as the first line of the overview sheet and
        /// of both mail bodies.
        /// </summary>
        private static string ComposeFooterText() =>
            $"{CommonStrings.Default.ApplicationName} {UpdateManager.GetCurrentVersion()}";

        /// <summary>
        /// Saves the workbook into settings.StorageDirectory and can then open it with the program
        /// the shell associates with the extension.
        /// </summary>
        private void GenerateStorageDirectory(ReportSettings settings)
        {
            // Creates the folder and any missing parents, and does nothing if the folder already
            // exists.
            Directory.CreateDirectory(settings.StorageDirectory);

            // Base name. Without AddDateToFileName, every run writes the same path and replaces
            // the previous report.
            string strFileName = CommonStrings.Default.ApplicationName + SharedGlobalStrings.Bericht;

            // With dates, the name gets today's date in the current culture's default format, then
            // in parentheses either the unlimited label or the period's start and end formatted
            // with DateTimeFormat.
            if (settings.AddDateToFileName)
            {
                if (settings.Period == Periods.Unrestricted)
                {
                    strFileName +=
                        $"{SharedGlobalStrings.Bis}{DateTime.Now.ToString(CommonStrings.Default.DateFormat)}({SharedGlobalStrings.Unbegrenzt})";
                }
                else
                {
                    strFileName +=
                        $"{SharedGlobalStrings.Bis}{DateTime.Now.ToString(CommonStrings.Default.DateFormat)}({SharedGlobalStrings.Zeitraum} {m_startDate.ToString(CommonStrings.Default.DateTimeFormat)}{SharedGlobalStrings.Bis}{m_endDate.ToString(CommonStrings.Default.DateTimeFormat)})";
                }
            }

            // The extension comes from CommonStrings and is added before the name is combined with
            // the folder.
            string strPath = Path.Combine(settings.StorageDirectory, strFileName + CommonStrings.Default.ExcelExtension);

            // An I/O failure here propagates to the catch in GenerateReport and is logged there.
            m_xlsFile!.Save(strPath);
            if (settings.OpenReportAfterCreating)
            {
                // Launch errors, such as no program being registered for the extension, are
                // ignored, since the file is already saved at this point.
                try
                {
                    using Process proc = new();
                    // UseShellExecute is needed to open a document file rather than an executable.
                    proc.StartInfo = new ProcessStartInfo()
                    {
                        FileName = strPath,
                        UseShellExecute = true
                    };
                    proc.Start();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Saves the workbook to a temporary file, sends it with HTML and text bodies through
        /// ReportSender, and then deletes the file.
        /// </summary>
        private void GenerateEmailMessage(ReportSettings settings)
        {
            // This name always carries today's date and the period's start and end, including for
            // Unrestricted runs, unlike the storage-folder name.
            string fileName = $"{CommonStrings.Default.ApplicationName}{SharedGlobalStrings.Bericht}{SharedGlobalStrings.Bis}{DateTime.Now.ToString(CommonStrings.Default.DateFormat)} " +
                              $"({SharedGlobalStrings.Zeitraum} {m_startDate.ToString(CommonStrings.Default.DateTimeFormat)}{SharedGlobalStrings.Bis}{m_endDate.ToString(CommonStrings.Default.DateTimeFormat)})";

            // AppData.GetTempPath supplies the full path for the temporary copy.
            string path = AppData.GetTempPath(fileName + CommonStrings.Default.ExcelExtension);
            m_xlsFile!.Save(path);

            try
            {
                // Both bodies are built from the totals that GenerateOverview stored earlier in
                // this run.
                ReportSender.Instance.SendReport(path, GenerateHtmlReport(), GenerateTextReport());
            }
            finally
            {
                // Runs even when sending throws, so the temporary file is removed before the
                // exception reaches the catch in GenerateReport.
                FileHelper.DeleteFile(path);
            }
        }

        /// <summary>
        /// Erstellt den HTML-Teil der Nachricht, die per E-Mail gesendet wird.
        /// </summary>
        private string GenerateHtmlReport()
        {
            // Builds two tables: first the five status counts, then the twenty action counts, both
            // taken from the fields GenerateOverview filled in this run.
            var t = m_totalsItems;
            // The style block is the builder's starting content, so it comes before all other
            // markup.
            StringBuilder html = new(CommonStrings.Default.HtmlReportStyle);
            // Every caption passes through EncodeTextForHtml, so characters such as < or & in
            // localized strings or in the period caption cannot break the markup.
            html.Append($"<b>{EncodeTextForHtml(ComposeFooterText())}</b><br>");
            html.Append($"<b>{EncodeTextForHtml(SharedGlobalStrings.UebersichtDerVerarbeitetenNachrichten)}</b><br>");
            html.Append($"<b>{EncodeTextForHtml(SharedGlobalStrings.Zeitraum)}: {EncodeTextForHtml(m_strPeriodText)}</b><br>");
            html.Append(CommonStrings.Default.HtmlReportTabelle);

            // Nachrichten je Status
            int rowIndex = 0;
            // rowIndex drives the alternate shading: rows 0, 2 and 4 get the background colour,
            // while rows 1 and 3 get an empty bgcolor.
            AppendTotalRowHtml(html, ComposeStatusHeader(SharedGlobalStrings.ErfolgreicheVerarbeitung), t.success, rowIndex++);
            AppendTotalRowHtml(html, ComposeStatusHeader(SharedGlobalStrings.StatusFehler), t.error, rowIndex++);
            AppendTotalRowHtml(html, ComposeStatusHeader(SharedGlobalStrings.StatusNichtUeberschrieben), t.notOverwritten, rowIndex++);
            AppendTotalRowHtml(html, ComposeStatusHeader(SharedGlobalStrings.StatusKeinTreffer), t.noMatches, rowIndex++);
            AppendTotalRowHtml(html, ComposeStatusHeader(SharedGlobalStrings.AusstehendeVerarbeitungen), t.postponed, rowIndex++);
            html.Append("</table>");

            // Nummern für E-Mails
            var e = m_totalsEmails;
            html.Append("<br />");
            html.Append(CommonStrings.Default.HtmlReportTabelle);
            // Reset so the second table also starts its shading on a coloured row.
            rowIndex = 0;
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.EMailsGespeichert} {CommonStrings.Default.EmailProcessed}", e.Saved, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.EMailsGedruckt} {CommonStrings.Default.EmailProcessed}", e.Printed, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.EMailsWeitergeleitet} {CommonStrings.Default.EmailProcessed}", e.Forwarded, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.EMailsVerschoben} {CommonStrings.Default.EmailProcessed}", e.Moved, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.EMailsKopiert} {CommonStrings.Default.EmailProcessed}", e.Copied, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.EMailsGeloescht} {CommonStrings.Default.EmailProcessed}", e.Deleted, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.EMailsAlsGelesenMarkiert} {CommonStrings.Default.EmailProcessed}", e.MarkedAsRead, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.EMailsGekennzeichnet} {CommonStrings.Default.EmailProcessed}", e.Flagged, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.EMailsKategorisiert} {CommonStrings.Default.EmailProcessed}", e.Categorized, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.EMailsBeantwortetFehlenderAnhang} {CommonStrings.Default.EmailProcessed}", e.ReplyMissingAttachment, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.EMailsBeantwortetAnhangAnzahl} {CommonStrings.Default.EmailProcessed}", e.ReplyAttachmentCount, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.EMailsBeantwortetErfolgreicheVerarbeitung} {CommonStrings.Default.EmailProcessed}", e.ReplyProcessingSuccessful, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.BetreffPraefixeGesetzt} {CommonStrings.Default.EmailProcessed}", e.SubjectPrefixSet, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.LesebestaetigungenGesendet} {CommonStrings.Default.EmailProcessed}", e.ReadReceiptsSent, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.AnhaengeGespeichert} {CommonStrings.Default.EmailProcessed}", e.AttachmentsSaved, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.AnhaengeGedruckt} {CommonStrings.Default.EmailProcessed}", e.AttachmentsPrinted, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.AnhaengeErsetzt} {CommonStrings.Default.EmailProcessed}", e.AttachmentsReplaced, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.DateienHeruntergeladen} {CommonStrings.Default.EmailProcessed}", e.FilesDownloaded, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.DBEintraegeErzeugt} {CommonStrings.Default.EmailProcessed}", e.DbEntriesCreated, rowIndex++);
            AppendTotalRowHtml(html, $"{SharedGlobalStrings.BestaetigungslinksAngeklickt} {CommonStrings.Default.EmailProcessed}", e.LinksConfirmed, rowIndex++);

            html.Append(CommonStrings.Default.HtmlReportTabelleEnde);

            return html.ToString();

            // Writes one two-cell row. The label is HTML-encoded, the integer needs no encoding
            // and is right-aligned, and only even rowIndex values get ColorBackGroundRow.
            static void AppendTotalRowHtml(StringBuilder htmlBuilder, string cellText, int value, int rowIndex)
            {
                string encodedText = EncodeTextForHtml(cellText);
                string backgroundColor = rowIndex % 2 == 0 ? CommonStrings.Default.ColorBackGroundRow : string.Empty;
                htmlBuilder.Append(CommonStrings.Default.HtmlReportTabelleZeileStart);
                htmlBuilder.Append($"<td bgcolor=\"{backgroundColor}\">{encodedText}</td>");
                htmlBuilder.Append($"<td bgcolor=\"{backgroundColor}\" align=\"right\">{value}</td>");
                htmlBuilder.Append(CommonStrings.Default.HtmlReportTabelleZeileEnde);
            }
        }

        /// <summary>
        /// Null becomes an empty string before encoding, so a missing caption yields an empty cell
        /// instead of an exception.
        /// </summary>
        private static string EncodeTextForHtml(string? text)
        {
            return System.Net.WebUtility.HtmlEncode(text ?? string.Empty);
        }

        /// <summary>
        /// Erstellt den TXT-Teil der Nachricht, die per E-Mail gesendet wird.
        /// </summary>
        private string GenerateTextReport()
        {
            // Uses the same captions and order as the HTML tables, one caption-and-value line per
            // count, with blank lines separating the header, the status block and the action
            // block.
            var t = m_totalsItems;
            StringBuilder sb = new();
            sb.AppendLine(ComposeFooterText());
            sb.AppendLine(SharedGlobalStrings.UebersichtDerVerarbeitetenNachrichten);
            sb.AppendLine($"{SharedGlobalStrings.Zeitraum}: {m_strPeriodText}");
            sb.AppendLine();

            AppendTotalRowText(sb, ComposeStatusHeader(SharedGlobalStrings.ErfolgreicheVerarbeitung), t.success);
            AppendTotalRowText(sb, ComposeStatusHeader(SharedGlobalStrings.StatusFehler), t.error);
            AppendTotalRowText(sb, ComposeStatusHeader(SharedGlobalStrings.StatusNichtUeberschrieben), t.notOverwritten);
            AppendTotalRowText(sb, ComposeStatusHeader(SharedGlobalStrings.StatusKeinTreffer), t.noMatches);
            AppendTotalRowText(sb, ComposeStatusHeader(SharedGlobalStrings.AusstehendeVerarbeitungen), t.postponed);

            // Nummern für E-Mails
            var e = m_totalsEmails;
            sb.AppendLine();
            AppendTotalRowText(sb, $"{SharedGlobalStrings.EMailsGespeichert} {CommonStrings.Default.EmailProcessed}", e.Saved);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.EMailsGedruckt} {CommonStrings.Default.EmailProcessed}", e.Printed);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.EMailsWeitergeleitet} {CommonStrings.Default.EmailProcessed}", e.Forwarded);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.EMailsVerschoben} {CommonStrings.Default.EmailProcessed}", e.Moved);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.EMailsKopiert} {CommonStrings.Default.EmailProcessed}", e.Copied);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.EMailsGeloescht} {CommonStrings.Default.EmailProcessed}", e.Deleted);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.EMailsAlsGelesenMarkiert} {CommonStrings.Default.EmailProcessed}", e.MarkedAsRead);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.EMailsGekennzeichnet} {CommonStrings.Default.EmailProcessed}", e.Flagged);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.EMailsKategorisiert} {CommonStrings.Default.EmailProcessed}", e.Categorized);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.EMailsBeantwortetFehlenderAnhang} {CommonStrings.Default.EmailProcessed}", e.ReplyMissingAttachment);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.EMailsBeantwortetAnhangAnzahl} {CommonStrings.Default.EmailProcessed}", e.ReplyAttachmentCount);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.EMailsBeantwortetErfolgreicheVerarbeitung} {CommonStrings.Default.EmailProcessed}", e.ReplyProcessingSuccessful);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.BetreffPraefixeGesetzt} {CommonStrings.Default.EmailProcessed}", e.SubjectPrefixSet);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.LesebestaetigungenGesendet} {CommonStrings.Default.EmailProcessed}", e.ReadReceiptsSent);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.AnhaengeGespeichert} {CommonStrings.Default.EmailProcessed}", e.AttachmentsSaved);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.AnhaengeGedruckt} {CommonStrings.Default.EmailProcessed}", e.AttachmentsPrinted);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.AnhaengeErsetzt} {CommonStrings.Default.EmailProcessed}", e.AttachmentsReplaced);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.DateienHeruntergeladen} {CommonStrings.Default.EmailProcessed}", e.FilesDownloaded);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.DBEintraegeErzeugt} {CommonStrings.Default.EmailProcessed}", e.DbEntriesCreated);
            AppendTotalRowText(sb, $"{SharedGlobalStrings.BestaetigungslinksAngeklickt} {CommonStrings.Default.EmailProcessed}", e.LinksConfirmed);

            return sb.ToString();

            // Caption and value are joined by a single space.
            static void AppendTotalRowText(StringBuilder sb, string cellText, int value)
            {
                sb.AppendLine($"{cellText} {value}");
            }
        }

        /// <summary>
        /// Erzeugt die gesamte Übersicht in der Excel-Datei
        /// </summary>
        private void GenerateOverview()
        {
            // Sheet layout: rows 1 to 3 hold header captions merged across columns A and B, row 4
            // is empty, rows 5 to 9 hold the five status counts, row 10 is empty, and rows 11 to
            // 30 hold the twenty e-mail action counts.
            int iRow;
            int iFirstCol = 1;
            int iSecondCol = 2;

            // Column A gets the width factor 1.11 and column B gets 1.5; both take effect when
            // GenerateReport calls AutofitMarkedRowsAndCols.
            m_xlsFile!.MarkColForAutofit(iFirstCol, true, 1.11);
            m_xlsFile.MarkColForAutofit(iSecondCol, true, 1.5);

            #region Head
            // Starts from the visible format of cell A1 on the still-empty sheet and turns it into
            // a bold, centred heading with light text on a darkened theme fill.
            var formatHead = m_xlsFile.GetCellVisibleFormatDef(iFirstCol, 1);
            formatHead.Font.Color = TExcelColor.FromTheme(TThemeColor.Background1);
            formatHead.Font.Style = TFlxFontStyles.Bold;
            formatHead.FillPattern.Pattern = TFlxPatternStyle.Solid;
            formatHead.FillPattern.FgColor = TExcelColor.FromTheme(TThemeColor.Foreground2, -0.25);
            formatHead.FillPattern.BgColor = TExcelColor.Automatic;
            formatHead.HAlignment = THFlxAlignment.center;
            var iDefaultFormatIndex = m_xlsFile.AddFormat(formatHead);

            // Light theme fill used to stripe every other overview row.
            var formatValue = m_xlsFile.GetDefaultFormat;
            formatValue.FillPattern.Pattern = TFlxPatternStyle.Solid;
            formatValue.FillPattern.FgColor = TExcelColor.FromTheme(TThemeColor.Foreground2, 0.8);
            formatValue.FillPattern.BgColor = TExcelColor.Automatic;
            var formatDefaultValueIndex = m_xlsFile.AddFormat(formatValue);
            // Merging A and B for the three header rows lets each centred caption span both
            // columns.
            m_xlsFile.MergeCells(1, 1, 1, 2);
            m_xlsFile.MergeCells(2, 1, 2, 2);
            m_xlsFile.MergeCells(3, 1, 3, 2);

            iRow = 1;
            // iRow++ inside each call writes rows 1, 2 and 3 in turn.
            m_xlsFile.SetCellValue(iRow++, iFirstCol, ComposeFooterText(), iDefaultFormatIndex);
            m_xlsFile.SetCellValue(iRow++, iFirstCol, SharedGlobalStrings.UebersichtDerVerarbeitetenNachrichten, iDefaultFormatIndex);
            m_xlsFile.SetCellValue(iRow++, iFirstCol, $"{SharedGlobalStrings.Zeitraum}: {m_strPeriodText}", iDefaultFormatIndex);
            #endregion

            #region Details Nachrichten
            // Skipping a row leaves a blank line between the header and the counts.
            iRow++;
            var itemTotals = CalculateTotalItems();
            // Stored for the mail bodies, which are built after the workbook is finished.
            m_totalsItems = itemTotals;
            // Rows alternate between the striped format and no explicit format (WriteOverviewRow's
            // default of 0), starting with striped.
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, ComposeStatusHeader(SharedGlobalStrings.ErfolgreicheVerarbeitung), itemTotals.success, formatDefaultValueIndex);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, ComposeStatusHeader(SharedGlobalStrings.StatusFehler), itemTotals.error);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, ComposeStatusHeader(SharedGlobalStrings.StatusNichtUeberschrieben), itemTotals.notOverwritten, formatDefaultValueIndex);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, ComposeStatusHeader(SharedGlobalStrings.StatusKeinTreffer), itemTotals.noMatches);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, ComposeStatusHeader(SharedGlobalStrings.AusstehendeVerarbeitungen), itemTotals.postponed, formatDefaultValueIndex);
            #endregion

            #region Details E-Mails
            iRow++;
            // Computed separately from the status counts because it counts each e-mail once per
            // action, not each processed item.
            var emailTotals = ComputeEmailTotals();
            m_totalsEmails = emailTotals;
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.EMailsGespeichert} {CommonStrings.Default.EmailProcessed}", emailTotals.Saved, formatDefaultValueIndex);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.EMailsGedruckt} {CommonStrings.Default.EmailProcessed}", emailTotals.Printed);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.EMailsWeitergeleitet} {CommonStrings.Default.EmailProcessed}", emailTotals.Forwarded, formatDefaultValueIndex);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.EMailsVerschoben} {CommonStrings.Default.EmailProcessed}", emailTotals.Moved);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.EMailsKopiert} {CommonStrings.Default.EmailProcessed}", emailTotals.Copied, formatDefaultValueIndex);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.EMailsGeloescht} {CommonStrings.Default.EmailProcessed}", emailTotals.Deleted);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.EMailsAlsGelesenMarkiert} {CommonStrings.Default.EmailProcessed}", emailTotals.MarkedAsRead, formatDefaultValueIndex);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.EMailsGekennzeichnet} {CommonStrings.Default.EmailProcessed}", emailTotals.Flagged);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.EMailsKategorisiert} {CommonStrings.Default.EmailProcessed}", emailTotals.Categorized, formatDefaultValueIndex);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.EMailsBeantwortetFehlenderAnhang} {CommonStrings.Default.EmailProcessed}", emailTotals.ReplyMissingAttachment);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.EMailsBeantwortetAnhangAnzahl} {CommonStrings.Default.EmailProcessed}", emailTotals.ReplyAttachmentCount, formatDefaultValueIndex);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.EMailsBeantwortetErfolgreicheVerarbeitung} {CommonStrings.Default.EmailProcessed}", emailTotals.ReplyProcessingSuccessful);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.BetreffPraefixeGesetzt} {CommonStrings.Default.EmailProcessed}", emailTotals.SubjectPrefixSet, formatDefaultValueIndex);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.LesebestaetigungenGesendet} {CommonStrings.Default.EmailProcessed}", emailTotals.ReadReceiptsSent);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.AnhaengeGespeichert} {CommonStrings.Default.EmailProcessed}", emailTotals.AttachmentsSaved, formatDefaultValueIndex);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.AnhaengeGedruckt} {CommonStrings.Default.EmailProcessed}", emailTotals.AttachmentsPrinted);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.AnhaengeErsetzt} {CommonStrings.Default.EmailProcessed}", emailTotals.AttachmentsReplaced, formatDefaultValueIndex);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.DateienHeruntergeladen} {CommonStrings.Default.EmailProcessed}", emailTotals.FilesDownloaded);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.DBEintraegeErzeugt} {CommonStrings.Default.EmailProcessed}", emailTotals.DbEntriesCreated, formatDefaultValueIndex);
            WriteOverviewRow(iRow++, iFirstCol, iSecondCol, $"{SharedGlobalStrings.BestaetigungslinksAngeklickt} {CommonStrings.Default.EmailProcessed}", emailTotals.LinksConfirmed);
            #endregion
        }

        /// <summary>
        /// Gibt den einheitlichen Text für die Status-Überschriften des Übersichtsblatts zurück.
        /// </summary>
        private static string ComposeStatusHeader(string statusCoreText)
        {
            // Wraps the label in literal double quotes after the shared prefix, so prefix P and
            // label S produce P followed by S in double quotes.
            return SharedGlobalStrings.NachrichtenMitStatus + "\"" + statusCoreText + "\"";
        }

        /// <summary>
        /// Schreibt eine Zeile in das Übersichtsblatt.
        /// </summary>
        /// <param name="iRow">Zeile.</param>
        /// <param name="firstColumn">Erste Spalte.</param>
        /// <param name="secondColumn">Zweite Spalte.</param>
        /// <param name="headText">Text für die Überschrift.</param>
        /// <param name="value">Wert in der zweiten Spalte.</param>
        private void WriteOverviewRow(int iRow, int firstColumn, int secondColumn, string headText, int value, int format = 0)
        {
            // A format index of 0 means none here: those cells are written without a format
            // argument and keep the sheet default.
            if (format > 0)
            {
                m_xlsFile!.SetCellValue(iRow, firstColumn, headText, format);
                m_xlsFile.SetCellValue(iRow, secondColumn, value, format);
            }
            else
            {
                m_xlsFile!.SetCellValue(iRow, firstColumn, headText);
                m_xlsFile.SetCellValue(iRow, secondColumn, value);
            }
        }

        /// <summary>
        /// Erstellt die Tabelle mit den Nachrichten, deren Verarbeitung verzögert wird.
        /// </summary>
        private void GeneratePendingProcesses()
        {
            // Lists one row per delayed profile of each record. lastColumn must equal the number
            // of entries in columnNames, because it bounds the stripe fill on each row.
            const int lastColumn = 5;

            #region Tabelle
            string[] columnNames = [ SharedGlobalStrings.Profil, 
                                     SharedGlobalStrings.Von, 
                                     SharedGlobalStrings.Betreff, 
                                     SharedGlobalStrings.Empfangen, 
                                     SharedGlobalStrings.VerzoegertBis]; 
            // Bold header with a lighter theme fill than the overview heading.
            var formatTableHead = m_xlsFile!.GetCellVisibleFormatDef(1, 1);
            formatTableHead.Font.Style = TFlxFontStyles.Bold;
            formatTableHead.FillPattern.Pattern = TFlxPatternStyle.Solid;
            formatTableHead.FillPattern.FgColor = TExcelColor.FromTheme(TThemeColor.Foreground2, 0.6);
            formatTableHead.FillPattern.BgColor = TExcelColor.Automatic;
            var iTableHeadFormatIndex = m_xlsFile.AddFormat(formatTableHead);
            // The row format and the apply mask are built once and reused for every striped row.
            var formatTableRow = CreateRowFormat();
            var formatApplyTable = CreateRowApplyFormat();

            for (int i = 0; i < columnNames.Length; i++)
            {
                // The header goes in row 1, columns 1 to 5, and each column is marked for autofit
                // with factor 1.11.
                m_xlsFile.SetCellValue(1, i + 1, columnNames[i], iTableHeadFormatIndex);
                m_xlsFile.MarkColForAutofit(i + 1, true, 1.11);
            }
            #endregion

            int iRow = 2;
            int iRowInTable = 0;

            // Maps profile Id to name. GroupBy keeps the first profile's name when several share
            // an Id, so ToDictionary cannot throw on duplicate keys.
            var profileLookup = Profiles.Load().List
                .GroupBy(p => p.General.Id)
                .ToDictionary(g => g.Key, g => g.First().General.Name);

            // No period filter is applied here: every loaded record with delayed profile IDs is
            // listed.
            foreach (var emailInfo in m_emailInfos)
            {
                // Records without delayed profiles produce no row.
                if (!emailInfo.ProfileIdsForDelayedProcessing.Any())
                    continue;

                // One row per pair of record and profile, so a message delayed for three profiles
                // adds three rows.
                foreach (var profileId in emailInfo.ProfileIdsForDelayedProcessing)
                {
                    // An unknown Id falls back to the Profil label, a space and the Id; for
                    // example, Id 7 gives the label followed by " 7".
                    string strProfileName = profileLookup.TryGetValue(profileId, out var name)
                        ? name
                        : SharedGlobalStrings.Profil + " " + profileId;
                    // Takes the first postponed entry for this profile in ProcessedItems order. If
                    // there is none, the time becomes DateTime.MinValue.
                    var latestProcessInfos = emailInfo.ProcessedItems.FirstOrDefault(x =>
                        x.ProcessType == ProcessedItem.ItemProcessType.Postponed && x.ProfileId == profileId);
                    var proccessingTime = latestProcessInfos?.EarliestProcessingTime ?? DateTime.MinValue;

                    m_xlsFile!.SetCellValue(iRow, 1, strProfileName);
                    m_xlsFile.SetCellValue(iRow, 2, $"{emailInfo.SenderName} <{emailInfo.SenderAddress}>");
                    m_xlsFile.SetCellValue(iRow, 3, emailInfo.Subject);
                    m_xlsFile.SetCellValue(iRow, 4, ToLocalDateTime(emailInfo.ReceivedDate), m_iFormatAppointmentTimeAndDate);
                    // ToLocalDateTime writes MinValue through unchanged.
                    m_xlsFile.SetCellValue(iRow, 5, ToLocalDateTime(proccessingTime), m_iFormatAppointmentTimeAndDate);

                    // Jede zweite Zeile leicht abtönen
                    if (iRowInTable % 2 == 0)
                    {
                        // Only the fill is applied (see CreateRowApplyFormat), so the date format
                        // in columns 4 and 5 is kept. Stripes start on the first data row, because
                        // iRowInTable is 0 there.
                        m_xlsFile.SetCellFormat(iRow, 1, iRow, lastColumn, formatTableRow, formatApplyTable);
                    }

                    iRow++;
                    iRowInTable++;
                }
            }

            // Appends the row count; for example, three pending rows add (3) to the sheet name,
            // and an empty table adds (0).
            m_xlsFile.SheetName += $"({iRowInTable})";
        }

        /// <summary>
        /// Default format with the light theme fill, paired with CreateRowApplyFormat so only the
        /// fill is copied onto cells.
        /// </summary>
        private TFlxFormat CreateRowFormat()
        {
            var tableRowFormat = m_xlsFile!.GetDefaultFormat;
            tableRowFormat.FillPattern.Pattern = TFlxPatternStyle.Solid;
            tableRowFormat.FillPattern.FgColor = TExcelColor.FromTheme(TThemeColor.Foreground2, 0.8);
            tableRowFormat.FillPattern.BgColor = TExcelColor.Automatic;
            return tableRowFormat;
        }

        /// <summary>
        /// Apply mask with every member switched off except the fill pattern, so SetCellFormat
        /// changes only the background and keeps any number format or wrap setting already on the
        /// cells.
        /// </summary>
        private static TFlxApplyFormat CreateRowApplyFormat()
        {
            var tableRowFormatApply = new TFlxApplyFormat();
            tableRowFormatApply.SetAllMembers(false);
            tableRowFormatApply.FillPattern.SetAllMembers(true);
            return tableRowFormatApply;
        }

        /// <summary>
        /// Joins one cell's task entries with " / ", and a null or empty list gives an empty cell.
        /// Entries that did not succeed get their status text in ": (...) " as a prefix, error
        /// entries also get " - " and their message, and trailing spaces are trimmed. Example: a
        /// success entry with value A and an error entry with status text S, value B and message M
        /// give "A / : (S) B - M"; an error entry with no value or message gives ": (S)".
        /// </summary>
        private static string ConvertTaskDataListToString<T>(List<T> taskData, Func<T, string> selector) where T : TaskData
        {
            if (taskData == null || taskData.Count == 0)
            {
                return string.Empty;
            }

            return string.Join(" / ", taskData.Select(td =>
            {
                string status = td.ProcessStatus != TaskProcessStatus.Success
                    ? ": (" + td.GetProcessStatusText() + ") "
                    : string.Empty;
                // A null from the selector is treated as empty text.
                string value = selector(td) ?? string.Empty;
                string error = td.ProcessStatus == TaskProcessStatus.Error && !string.IsNullOrEmpty(td.ErrorMessage)
                    ? " - " + td.ErrorMessage
                    : string.Empty;

                return (status + value + error).TrimEnd();
            }));
        }
        /// <summary>
        /// Fills one detail sheet with every display item of the given status inside the period,
        /// one row per item. Postponed items are skipped because they belong to the pending sheet.
        /// </summary>
        private void GenerateDetails(TaskProcessStatus status)
        {
            // Seven common columns are followed by seventeen action columns, 24 in all, and the
            // Error sheet adds a 25th for the message. The header order must match the order of
            // writes in the loop below.
            var columnHeaders = new List<string>
                {
                    SharedGlobalStrings.Profil, SharedGlobalStrings.Verarbeitet, SharedGlobalStrings.Datum,
                    SharedGlobalStrings.Von, SharedGlobalStrings.An, SharedGlobalStrings.Ordner, SharedGlobalStrings.Betreff
                };

            columnHeaders.AddRange([
                SharedGlobalStrings.GespeicherteAnhaenge, SharedGlobalStrings.HeruntergeladeneDateien,
                SharedGlobalStrings.ErzeugteDBEintraege, SharedGlobalStrings.AngeklickteLinks, SharedGlobalStrings.GespeicherteNachrichten,
                SharedGlobalStrings.GedruckteNachrichten, SharedGlobalStrings.WeitergeleiteteNachrichten, SharedGlobalStrings.VerschobeneNachrichten,
                SharedGlobalStrings.KopierteNachrichten, SharedGlobalStrings.AutomatischeAntworten, SharedGlobalStrings.ErsetzteAnhaenge,
                SharedGlobalStrings.AlsGelesenMarkiert, SharedGlobalStrings.GesetzteKategorien, SharedGlobalStrings.GeloeschteNachrichten,
                SharedGlobalStrings.GekennzeichneteNachrichten, SharedGlobalStrings.BetreffPraefix, SharedGlobalStrings.LesebestaetigungGesendet
            ]);

            if (status == TaskProcessStatus.Error)
            {
                columnHeaders.Add(SharedGlobalStrings.StatusFehler);
            }

            // Same header styling as the pending sheet.
            var detailsFormatHead = m_xlsFile!.GetCellVisibleFormatDef(1, 1);
            detailsFormatHead.Font.Style = TFlxFontStyles.Bold;
            detailsFormatHead.FillPattern.Pattern = TFlxPatternStyle.Solid;
            detailsFormatHead.FillPattern.FgColor = TExcelColor.FromTheme(TThemeColor.Foreground2, 0.6);
            detailsFormatHead.FillPattern.BgColor = TExcelColor.Automatic;
            var detailsHeadFormatIndex = m_xlsFile.AddFormat(detailsFormatHead);
            // Wrap-text format for the action columns, whose joined lists can be long.
            var detailsValueFormat = m_xlsFile.GetDefaultFormat;
            detailsValueFormat.WrapText = true;
            var detailsWrapTextFormatIndex = m_xlsFile.AddFormat(detailsValueFormat);
            var detailsRowFormat = CreateRowFormat();
            var detailsApplyFormat = CreateRowApplyFormat();

            for (int col = 0; col < columnHeaders.Count; col++)
            {
                m_xlsFile.SetCellValue(1, col + 1, columnHeaders[col], detailsHeadFormatIndex);
                // Detail columns use the autofit factor 1.15.
                m_xlsFile.MarkColForAutofit(col + 1, true, 1.15);
            }

            int iRow = 2;
            int iRowInTable = 0;

            // Items come from LogDisplayAggregator, each paired with its source record.
            // CalculateTotalItems iterates the same sequence with the same filters, so each
            // overview status count equals the row count of the matching sheet.
            foreach (var (processedItems, emailInfo) in LogDisplayAggregator.EnumerateDisplayItemsAcross(m_emailInfos))
            {
                // An item is skipped if it is out of the period, has another status, or is
                // postponed.
                if (!IsWithinRange(processedItems.ProcessedDate) || processedItems.Status != status || processedItems.ProcessType == ProcessedItem.ItemProcessType.Postponed)
                    continue;

                int iCol = 1;

                // Gemeinsame Felder bis E-Mail-Header
                m_xlsFile.SetCellValue(iRow, iCol++, processedItems.ProfileName);
                // The processed time and the received time both go through ToLocalDateTime and the
                // shared date format.
                m_xlsFile.SetCellValue(iRow, iCol++, ToLocalDateTime(processedItems.ProcessedDate), m_iFormatAppointmentTimeAndDate);
                m_xlsFile.SetCellValue(iRow, iCol++, ToLocalDateTime(emailInfo.ReceivedDate), m_iFormatAppointmentTimeAndDate);
                m_xlsFile.SetCellValue(iRow, iCol++, $"{emailInfo.SenderName} <{emailInfo.SenderAddress}>");
                m_xlsFile.SetCellValue(iRow, iCol++, emailInfo.RecipientAddress);
                // The folder path is formatted against the cached folder list for the record's
                // account.
                m_xlsFile.SetCellValue(iRow, iCol++, OutlookFolderDisplayName.Format(emailInfo.FolderPath, AvailableFolderCache.Get(emailInfo.EmailAccountId)));
                m_xlsFile.SetCellValue(iRow, iCol++, emailInfo.Subject);

                // Aktions-spezifische Felder
                m_xlsFile.SetCellValue(iRow, iCol++, ConvertTaskDataListToString(processedItems.DataListSaveAttachments, static td => td.DestinationPath), detailsWrapTextFormatIndex);
                m_xlsFile.SetCellValue(iRow, iCol++, ConvertTaskDataListToString(processedItems.DataListDownload, static td => td.DestinationPath), detailsWrapTextFormatIndex);
                m_xlsFile.SetCellValue(iRow, iCol++, ConvertTaskDataListToString(processedItems.DataListSaveToDatabase, static td => td.ToString()), detailsWrapTextFormatIndex);
                m_xlsFile.SetCellValue(iRow, iCol++, ConvertTaskDataListToString(processedItems.DataListConfirm, static td => td.Link), detailsWrapTextFormatIndex);
                m_xlsFile.SetCellValue(iRow, iCol++, ConvertTaskDataListToString(processedItems.DataListSaveEmails, static td => td.DestinationPath), detailsWrapTextFormatIndex);
                m_xlsFile.SetCellValue(iRow, iCol++, ConvertTaskDataListToString(processedItems.DataListPrint, static td => td.ToString()), detailsWrapTextFormatIndex);
                m_xlsFile.SetCellValue(iRow, iCol++, ConvertTaskDataListToString(processedItems.DataListForward, static td => string.Join("; ", td.SentToRecipients)), detailsWrapTextFormatIndex);
                m_xlsFile.SetCellValue(iRow, iCol++, ConvertTaskDataListToString(processedItems.DataListMoveEmail, static td => td.ToString()), detailsWrapTextFormatIndex);
                m_xlsFile.SetCellValue(iRow, iCol++, ConvertTaskDataListToString(processedItems.DataListCopyEmail, static td => td.ToString()), detailsWrapTextFormatIndex);
                m_xlsFile.SetCellValue(iRow, iCol++, ConvertTaskDataListToString(processedItems.DataListReply, static td => td.ToString()), detailsWrapTextFormatIndex);
                m_xlsFile.SetCellValue(iRow, iCol++, ConvertTaskDataListToString(processedItems.DataListReplaceAttachments, static td => td.OriginalAttachmentName), detailsWrapTextFormatIndex);
                m_xlsFile.SetCellValue(iRow, iCol++, ConvertTaskDataListToString(processedItems.DataListMarkAsRead, static _ => CommonStrings.Ja), detailsWrapTextFormatIndex);
                m_xlsFile.SetCellValue(iRow, iCol++, ConvertTaskDataListToString(processedItems.DataListSetCategory, static td => string.Join("; ", td.AppliedCategories)), detailsWrapTextFormatIndex);
                // A delete entry shows the trash label when the message was moved to trash, and Ja
                // otherwise.
                m_xlsFile.SetCellValue(iRow, iCol++, ConvertTaskDataListToString(processedItems.DataListDeleteEmail, static td => td.MovedToTrash ? SharedGlobalStrings.OrdnerPapierkorb : CommonStrings.Ja), detailsWrapTextFormatIndex);
                // An unflagged entry gives empty text, which still shows a status prefix when it
                // did not succeed.
                m_xlsFile.SetCellValue(iRow, iCol++, ConvertTaskDataListToString(processedItems.DataListFlagEmail, static td => td.Flagged ? CommonStrings.Ja : string.Empty), detailsWrapTextFormatIndex);
                m_xlsFile.SetCellValue(iRow, iCol++, ConvertTaskDataListToString(processedItems.DataListAddSubjectPrefix, static td => td.NewSubject), detailsWrapTextFormatIndex);
                m_xlsFile.SetCellValue(iRow, iCol++, ConvertTaskDataListToString(processedItems.DataListSendReadReceipt, static td => td.SentTo), detailsWrapTextFormatIndex);

                if (status == TaskProcessStatus.Error)
                {
                    // Only the Error sheet has this 25th column.
                    m_xlsFile.SetCellValue(iRow, iCol++, processedItems.ErrorMessage, detailsWrapTextFormatIndex);
                }

                if (iRowInTable % 2 == 0)
                {
                    // The stripe spans all header columns, including the error column when
                    // present.
                    m_xlsFile.SetCellFormat(iRow, 1, iRow, columnHeaders.Count, detailsRowFormat, detailsApplyFormat);
                }

                iRow++;
                iRowInTable++;
            }

            // Adds the same row-count suffix as on the pending sheet.
            m_xlsFile.SheetName += $"({iRowInTable})";
        }

        /// <summary>
        /// Turns the culture's short date and time patterns into an Excel number format. The .NET
        /// tt marker becomes AM/PM first, then everything is lowercased, because Excel tells months
        /// from minutes by their position and switches to 12-hour display from the AM/PM marker.
        /// The marker is uppercased again at the end. Example: "dd.MM.yyyy" and "HH:mm" give
        /// "dd.mm.yyyy hh:mm", while "M/d/yyyy" and "h:mm tt" give "m/d/yyyy h:mm AM/PM".
        /// </summary>
        public static string BuildExcelDateTimeFormat(CultureInfo culture)
        {
            DateTimeFormatInfo dtfi = culture.DateTimeFormat;

            // Ergebnis z. B.: "dd.mm.yyyy hh:mm"
            return $"{dtfi.ShortDatePattern} {dtfi.ShortTimePattern}"
                .Replace("tt", "AM/PM")
                .ToLowerInvariant()
                .Replace("am/pm", "AM/PM");
        }

        /// <summary>
        /// DateTime.MinValue marks a missing time and is returned unchanged; any other value goes
        /// through AsLocal.
        /// </summary>
        private static DateTime ToLocalDateTime(DateTime dt) =>
            dt == DateTime.MinValue ? dt : dt.AsLocal();

        /// <summary>
        /// Prüft ob der übergebene Wert innerhalb der konfigurierten Zeitspanne liegt.
        /// </summary>
        /// <param name="value">Zu prüfende Zeit</param>
        private bool IsWithinRange(DateTime value) =>
            value.AsUtc() >= m_startDate.AsUtc() && value.AsUtc() <= m_endDate.AsUtc();

        /// <summary>
        /// Zählt die Verarbeitungen je Status; zurückgestellte Verarbeitungen werden getrennt gezählt.
        /// </summary>
        private (int success, int error, int notOverwritten, int noMatches, int postponed) CalculateTotalItems()
        {
            // Makes one pass over the display items in the period. Postponed items are counted
            // regardless of their status, the rest go to one of four status counters, and any
            // other status is counted nowhere. Example: items Success, Error, a postponed one with
            // status Error, and one outside the period give (1, 1, 0, 0, 1).
            int iTotalSuccess = 0;
            int iTotalError = 0;
            int iNotOverwritten = 0;
            int iNoMatches = 0;
            int iTotalPostponed = 0;

            foreach (var (processedItems, _) in LogDisplayAggregator.EnumerateDisplayItemsAcross(m_emailInfos))
            {
                if (!IsWithinRange(processedItems.ProcessedDate))
                    continue;

                if (processedItems.ProcessType == ProcessedItem.ItemProcessType.Postponed)
                {
                    iTotalPostponed++;
                    continue;
                }

                switch (processedItems.Status)
                {
                    case TaskProcessStatus.Success:
                        iTotalSuccess++;
                        break;
                    case TaskProcessStatus.Error:
                        iTotalError++;
                        break;
                    case TaskProcessStatus.NotOverwritten:
                        iNotOverwritten++;
                        break;
                    case TaskProcessStatus.NoMatch:
                        iNoMatches++;
                        break;
                }
            }

            return (iTotalSuccess, iTotalError, iNotOverwritten, iNoMatches, iTotalPostponed);
        }

        /// <summary>
        /// Counts e-mails, not processed items. For each record it keeps only the newest in-range,
        /// non-postponed item per ProfileId, and a later item with an equal date does not replace
        /// the earlier one because the comparison is strict. Each action flag then counts the
        /// e-mail once if any kept item has a successful entry for that action, even across several
        /// profiles.
        /// </summary>
        private EmailTotals ComputeEmailTotals()
        {
            var emailTotals = new EmailTotals();

            foreach (var emailInfo in m_emailInfos)
            {
                var latestProcessedPerRule = new Dictionary<int, ProcessedItem>();
                foreach (var processedItem in emailInfo.ProcessedItems)
                {
                    if (processedItem.ProcessType == ProcessedItem.ItemProcessType.Postponed || !IsWithinRange(processedItem.ProcessedDate))
                        continue;

                    if (!latestProcessedPerRule.TryGetValue(processedItem.ProfileId, out var existingItem) ||
                        processedItem.ProcessedDate > existingItem.ProcessedDate)
                    {
                        latestProcessedPerRule[processedItem.ProfileId] = processedItem;
                    }
                }

                // Records with nothing in the period add nothing.
                if (latestProcessedPerRule.Count == 0)
                    continue;

                var latestProcessedItems = latestProcessedPerRule.Values;
                if (latestProcessedItems.Any(x => x.DataListSaveEmails.Any(xx => xx.ProcessStatus == TaskProcessStatus.Success)))
                    emailTotals.Saved++;

                // This counts only message prints; attachment prints are counted below by their
                // type.
                if (latestProcessedItems.Any(x => x.DataListPrint.Any(xx => xx.ProcessStatus == TaskProcessStatus.Success && xx is TaskDataPrintMessage)))
                    emailTotals.Printed++;

                if (latestProcessedItems.Any(x => x.DataListForward.Any(xx => xx.ProcessStatus == TaskProcessStatus.Success)))
                    emailTotals.Forwarded++;

                if (latestProcessedItems.Any(x => x.DataListMoveEmail.Any(xx => xx.ProcessStatus == TaskProcessStatus.Success)))
                    emailTotals.Moved++;

                if (latestProcessedItems.Any(x => x.DataListCopyEmail.Any(xx => xx.ProcessStatus == TaskProcessStatus.Success)))
                    emailTotals.Copied++;

                if (latestProcessedItems.Any(x => x.DataListDeleteEmail.Any(xx => xx.ProcessStatus == TaskProcessStatus.Success)))
                    emailTotals.Deleted++;

                if (latestProcessedItems.Any(x => x.DataListMarkAsRead.Any(xx => xx.ProcessStatus == TaskProcessStatus.Success)))
                    emailTotals.MarkedAsRead++;

                if (latestProcessedItems.Any(x => x.DataListFlagEmail.Any(xx => xx.ProcessStatus == TaskProcessStatus.Success)))
                    emailTotals.Flagged++;

                if (latestProcessedItems.Any(x => x.DataListSetCategory.Any(xx => xx.ProcessStatus == TaskProcessStatus.Success)))
                    emailTotals.Categorized++;

                if (latestProcessedItems.Any(x => x.DataListAddSubjectPrefix.Any(xx => xx.ProcessStatus == TaskProcessStatus.Success)))
                    emailTotals.SubjectPrefixSet++;

                if (latestProcessedItems.Any(x => x.DataListSendReadReceipt.Any(xx => xx.ProcessStatus == TaskProcessStatus.Success)))
                    emailTotals.ReadReceiptsSent++;

                // Saved, printed and replaced attachments and downloads add the number of distinct
                // names or URLs per e-mail, ignoring case; for example, two profiles saving a.pdf
                // and A.PDF add 1.
                emailTotals.AttachmentsSaved += latestProcessedItems.SelectMany(x => x.DataListSaveAttachments).Where(x => x.ProcessStatus == TaskProcessStatus.Success)
                        .Select(x => x.OriginalAttachmentName).Distinct(StringComparer.OrdinalIgnoreCase).Count();

                emailTotals.AttachmentsPrinted += latestProcessedItems.SelectMany(x => x.DataListPrint).Where(x => x.ProcessStatus == TaskProcessStatus.Success && x is TaskDataPrintAttachments)
                        .Select(x => x.FileName).Distinct(StringComparer.OrdinalIgnoreCase).Count();

                emailTotals.AttachmentsReplaced += latestProcessedItems.SelectMany(x => x.DataListReplaceAttachments).Where(x => x.ProcessStatus == TaskProcessStatus.Success)
                        .Select(x => x.OriginalAttachmentName).Distinct(StringComparer.OrdinalIgnoreCase).Count();

                emailTotals.FilesDownloaded += latestProcessedItems.SelectMany(x => x.DataListDownload).Where(x => x.ProcessStatus == TaskProcessStatus.Success)
                        .Select(x => x.Url).Distinct(StringComparer.OrdinalIgnoreCase).Count();

                // Database entries are not deduplicated: each successful entry adds 1.
                emailTotals.DbEntriesCreated += latestProcessedItems.SelectMany(x => x.DataListSaveToDatabase).Count(x => x.ProcessStatus == TaskProcessStatus.Success);

                // Links are deduplicated with case-sensitive ordinal comparison, unlike the names
                // above.
                emailTotals.LinksConfirmed += latestProcessedItems.SelectMany(x => x.DataListConfirm).Where(x => x.ProcessStatus == TaskProcessStatus.Success)
                        .Select(x => x.Link).Distinct(StringComparer.Ordinal).Count();

                // Replies are split by trigger condition, so one e-mail can raise more than one of
                // these three counters.
                if (latestProcessedItems.Any(x => x.DataListReply.Any(xx => xx is { ProcessStatus: TaskProcessStatus.Success, TriggerCondition: ReplyTriggerCondition.AttachmentMissing })))
                    emailTotals.ReplyMissingAttachment++;

                if (latestProcessedItems.Any(x => x.DataListReply.Any(xx => xx is { ProcessStatus: TaskProcessStatus.Success, TriggerCondition: ReplyTriggerCondition.AttachmentCount })))
                    emailTotals.ReplyAttachmentCount++;

                if (latestProcessedItems.Any(x => x.DataListReply.Any(xx => xx is { ProcessStatus: TaskProcessStatus.Success, TriggerCondition: ReplyTriggerCondition.ProcessingSuccessful })))
                    emailTotals.ReplyProcessingSuccessful++;
            }

            return emailTotals;
        }

        /// <summary>
        /// Mutable set of counters, one field per row of the overview's e-mail block and of both
        /// mail bodies; every field starts at 0.
        /// </summary>
        private sealed class EmailTotals
        {
            public int Saved;
            public int Printed;
            public int Forwarded;
            public int Moved;
            public int Copied;
            public int Deleted;
            public int MarkedAsRead;
            public int Flagged;
            public int Categorized;
            public int ReplyMissingAttachment;
            public int ReplyAttachmentCount;
            public int ReplyProcessingSuccessful;
            public int SubjectPrefixSet;
            public int ReadReceiptsSent;
            public int AttachmentsSaved;
            public int AttachmentsPrinted;
            public int AttachmentsReplaced;
            public int FilesDownloaded;
            public int DbEntriesCreated;
            public int LinksConfirmed;
        }
    }
}
