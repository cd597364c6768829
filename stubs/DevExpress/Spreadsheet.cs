// Stand-in for DevExpress.Spreadsheet (Workbook), written from its caller (AttachmentPdfConverter); reads .xls/.xlsx with NPOI and
// exports the cell text, one line per row, into a PDF through the RichEdit stand-in's writer.
using DevExpress.Internal;
using NPOI.SS.UserModel;

namespace DevExpress.Spreadsheet
{
    public enum DocumentFormat
    {
        Xlsx,
        Xls
    }

    public class WorkbookProperties
    {
        public string Title { get; set; } = string.Empty;
    }

    public class SpreadsheetFont
    {
        public string? Name { get; set; }
    }

    public class CellRange
    {
        public SpreadsheetFont Font { get; } = new SpreadsheetFont();
    }

    public class Worksheet
    {
        internal Worksheet(ISheet sheet)
        {
            Sheet = sheet;
        }

        internal ISheet Sheet { get; }
        internal CellRange? UsedRange { get; private set; }

        /// <summary>The range of cells in use, or null for an empty sheet.</summary>
        public CellRange? GetUsedRange()
        {
            if (Sheet.PhysicalNumberOfRows == 0)
                return null;
            return UsedRange ??= new CellRange();
        }
    }

    public class Workbook : IDisposable
    {
        private IWorkbook? _workbook;

        public WorkbookProperties DocumentProperties { get; } = new WorkbookProperties();
        public List<Worksheet> Worksheets { get; } = new List<Worksheet>();

        public void LoadDocument(Stream stream, DocumentFormat format)
        {
            _workbook = WorkbookFactory.Create(stream);
            Worksheets.Clear();
            for (int i = 0; i < _workbook.NumberOfSheets; i++)
                Worksheets.Add(new Worksheet(_workbook.GetSheetAt(i)));
        }

        public void ExportToPdf(Stream stream)
        {
            var document = new XtraRichEdit.API.Native.Document();
            document.DocumentProperties.Title = DocumentProperties.Title;
            var formatter = new DataFormatter();
            foreach (var worksheet in Worksheets)
            {
                ISheet sheet = worksheet.Sheet;
                document.AddText(sheet.SheetName);
                for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum && sheet.PhysicalNumberOfRows > 0; r++)
                {
                    IRow? row = sheet.GetRow(r);
                    if (row == null)
                    {
                        document.AddText(string.Empty);
                        continue;
                    }
                    var cells = new List<string>();
                    for (int c = 0; c < row.LastCellNum; c++)
                    {
                        ICell? cell = row.GetCell(c);
                        cells.Add(cell == null ? string.Empty : formatter.FormatCellValue(cell));
                    }
                    document.AddText(string.Join("\t", cells).TrimEnd('\t'));
                }
                document.AddText(string.Empty);
                string? fontName = worksheet.UsedRange?.Font.Name;
                if (fontName != null)
                    document.EndUpdateCharacters(new XtraRichEdit.API.Native.CharacterProperties { FontName = fontName });
            }
            TextPdfWriter.Write(document, stream);
        }

        public void Dispose()
        {
            _workbook?.Close();
        }
    }
}
