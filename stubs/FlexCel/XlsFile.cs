// Stand-in for FlexCel.XlsAdapter.XlsFile, written from its callers (ExcelFileReader, MappingReplacer, OptionsFilterListProvider, ReportGenerator,
// 005 Nachschlagetabelle*); hands on to NPOI, which reads .xls and .xlsx and writes the report as .xlsx. Rows, columns and sheets count from 1.
using FlexCel.Core;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace FlexCel.XlsAdapter
{
    public class XlsFile
    {
        private readonly IWorkbook _workbook;
        private readonly List<TFlxFormat> _formats = new List<TFlxFormat> { new TFlxFormat() };
        private readonly Dictionary<int, ICellStyle> _styles = new Dictionary<int, ICellStyle>();
        private readonly Dictionary<int, List<(int Col, double Adjustment)>> _autofitCols = new Dictionary<int, List<(int, double)>>();
        private int _activeSheet = 1;

        /// <summary>Opens an existing .xls or .xlsx file.</summary>
        public XlsFile(string fileName)
            : this(fileName, false)
        {
        }

        public XlsFile(string fileName, bool allowOverwritingFiles)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                _workbook = WorkbookFactory.Create(stream);
        }

        /// <summary>Creates a new workbook with the given number of empty sheets.</summary>
        public XlsFile(int sheetCount, TExcelFileFormat fileFormat, bool allowOverwritingFiles)
        {
            _workbook = new XSSFWorkbook();
            for (int i = 1; i <= sheetCount; i++)
                _workbook.CreateSheet("Sheet" + i);
        }

        private ISheet Sheet => _workbook.GetSheetAt(_activeSheet - 1);

        public int ActiveSheet
        {
            get => _activeSheet;
            set => _activeSheet = value;
        }

        public string SheetName
        {
            get => Sheet.SheetName;
            set => _workbook.SetSheetName(_activeSheet - 1, value.Length > 31 ? value.Substring(0, 31) : value);
        }

        public int RowCount => Sheet.PhysicalNumberOfRows == 0 ? 0 : Sheet.LastRowNum + 1;

        public int ColCount
        {
            get
            {
                int max = 0;
                for (int r = Sheet.FirstRowNum; r <= Sheet.LastRowNum; r++)
                    max = Math.Max(max, Sheet.GetRow(r)?.LastCellNum ?? 0);
                return max;
            }
        }

        /// <summary>How many cells the row holds; an empty cell between filled ones is not counted.</summary>
        public int ColCountInRow(int row) => Sheet.GetRow(row - 1)?.Cells.Count ?? 0;

        /// <summary>The column (1-based) of the row's index-th held cell (1-based).</summary>
        public int ColFromIndex(int row, int index) => Sheet.GetRow(row - 1).Cells[index - 1].ColumnIndex + 1;

        /// <summary>The cell's value: string, double, bool, or null for an empty cell (formulas give their last result).</summary>
        public object? GetCellValue(int row, int col)
        {
            ICell? cell = Sheet.GetRow(row - 1)?.GetCell(col - 1);
            if (cell == null)
                return null;
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Numeric:
                    return cell.NumericCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                case CellType.Error:
                    return FormulaError.ForInt(cell.ErrorCellValue).String;
                default:
                    return null;
            }
        }

        // ---- writing ----

        public TFlxFormat GetDefaultFormat => _formats[0].Clone();

        public int AddFormat(TFlxFormat format)
        {
            _formats.Add(format.Clone());
            return _formats.Count - 1;
        }

        public TFlxFormat GetCellVisibleFormatDef(int row, int col)
        {
            ICell? cell = Sheet.GetRow(row - 1)?.GetCell(col - 1);
            int index = cell == null ? 0 : _styles.FirstOrDefault(s => s.Value.Index == cell.CellStyle.Index).Key;
            return _formats[index].Clone();
        }

        public void SetCellValue(int row, int col, object? value)
        {
            SetCellValue(row, col, value, -1);
        }

        public void SetCellValue(int row, int col, object? value, int formatIndex)
        {
            ICell cell = GetOrCreateCell(row, col);
            switch (value)
            {
                case null:
                    cell.SetBlank();
                    break;
                case string s:
                    cell.SetCellValue(s);
                    break;
                case DateTime d:
                    cell.SetCellValue(d);
                    break;
                case bool b:
                    cell.SetCellValue(b);
                    break;
                case IConvertible c when value is not char:
                    cell.SetCellValue(c.ToDouble(System.Globalization.CultureInfo.InvariantCulture));
                    break;
                default:
                    cell.SetCellValue(value.ToString());
                    break;
            }
            if (formatIndex >= 0)
                cell.CellStyle = GetStyle(formatIndex);
        }

        /// <summary>Applies the chosen parts of the format to every cell of the range, keeping the rest of each cell's format.</summary>
        public void SetCellFormat(int row1, int col1, int row2, int col2, TFlxFormat format, TFlxApplyFormat apply)
        {
            for (int r = row1; r <= row2; r++)
            {
                for (int c = col1; c <= col2; c++)
                {
                    TFlxFormat merged = GetCellVisibleFormatDef(r, c);
                    if (apply.Format) merged.Format = format.Format;
                    if (apply.Font) merged.Font = format.Font.Clone();
                    if (apply.HAlignment) merged.HAlignment = format.HAlignment;
                    if (apply.WrapText) merged.WrapText = format.WrapText;
                    if (apply.FillPattern.Pattern) merged.FillPattern.Pattern = format.FillPattern.Pattern;
                    if (apply.FillPattern.FgColor) merged.FillPattern.FgColor = format.FillPattern.FgColor;
                    if (apply.FillPattern.BgColor) merged.FillPattern.BgColor = format.FillPattern.BgColor;
                    GetOrCreateCell(r, c).CellStyle = GetStyle(AddFormat(merged));
                }
            }
        }

        public void MergeCells(int row1, int col1, int row2, int col2)
        {
            Sheet.AddMergedRegion(new CellRangeAddress(row1 - 1, row2 - 1, col1 - 1, col2 - 1));
        }

        public void MarkColForAutofit(int col, bool autofit, double adjustment)
        {
            if (!_autofitCols.TryGetValue(_activeSheet, out var cols))
                _autofitCols[_activeSheet] = cols = new List<(int, double)>();
            cols.RemoveAll(c => c.Col == col);
            if (autofit)
                cols.Add((col, adjustment));
        }

        /// <summary>Sizes the marked columns of the active sheet to their longest text (merged cells not counted).</summary>
        public void AutofitMarkedRowsAndCols(bool keepHeightAutomatic, bool ignoreStrings, double adjustment)
        {
            if (!_autofitCols.TryGetValue(_activeSheet, out var cols))
                return;
            var formatter = new DataFormatter();
            foreach (var (col, colAdjustment) in cols)
            {
                int maxChars = 0;
                for (int r = Sheet.FirstRowNum; r <= Sheet.LastRowNum; r++)
                {
                    ICell? cell = Sheet.GetRow(r)?.GetCell(col - 1);
                    if (cell == null || IsMerged(r, col - 1))
                        continue;
                    string text = formatter.FormatCellValue(cell);
                    foreach (string line in text.Split('\n'))
                        maxChars = Math.Max(maxChars, line.Length);
                }
                int width = (int)((maxChars + 2) * 256 * colAdjustment * adjustment);
                Sheet.SetColumnWidth(col - 1, Math.Min(255 * 256, Math.Max(width, 8 * 256)));
            }
        }

        public void Save(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                _workbook.Write(stream, false);
        }

        private bool IsMerged(int row, int col)
        {
            for (int i = 0; i < Sheet.NumMergedRegions; i++)
            {
                if (Sheet.GetMergedRegion(i).IsInRange(row, col))
                    return true;
            }
            return false;
        }

        private ICell GetOrCreateCell(int row, int col)
        {
            IRow r = Sheet.GetRow(row - 1) ?? Sheet.CreateRow(row - 1);
            return r.GetCell(col - 1) ?? r.CreateCell(col - 1);
        }

        private ICellStyle GetStyle(int formatIndex)
        {
            if (_styles.TryGetValue(formatIndex, out var existing))
                return existing;
            TFlxFormat format = _formats[formatIndex];
            var style = (XSSFCellStyle)_workbook.CreateCellStyle();
            if (!string.IsNullOrEmpty(format.Format))
                style.DataFormat = _workbook.CreateDataFormat().GetFormat(format.Format);
            var font = (XSSFFont)_workbook.CreateFont();
            font.IsBold = (format.Font.Style & TFlxFontStyles.Bold) != 0;
            if (format.Font.Color.Rgb != null)
                font.SetColor(new XSSFColor(format.Font.Color.Rgb));
            style.SetFont(font);
            if (format.FillPattern.Pattern == TFlxPatternStyle.Solid)
            {
                style.FillPattern = FillPattern.SolidForeground;
                if (format.FillPattern.FgColor.Rgb != null)
                    style.SetFillForegroundColor(new XSSFColor(format.FillPattern.FgColor.Rgb));
            }
            style.Alignment = format.HAlignment == THFlxAlignment.center ? HorizontalAlignment.Center : HorizontalAlignment.General;
            style.WrapText = format.WrapText;
            _styles[formatIndex] = style;
            return style;
        }
    }
}
