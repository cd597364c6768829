using AutomaticEmailProcessor.ViewModels;
using CysaVik;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Tests
{
    public class LookupTableTests
    {
        [Fact]
        public void LookupTableEditorImportsTheRowsOfAnExcelFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            using (var workbook = new XSSFWorkbook())
            {
                var sheet = workbook.CreateSheet("Kunden");
                string[][] cells = { new[] { "Kunde", "Ordner" }, new[] { "4711", "Meier" }, new[] { "4712", "Schulz" } };
                for (int r = 0; r < cells.Length; r++)
                {
                    var row = sheet.CreateRow(r);
                    for (int c = 0; c < cells[r].Length; c++)
                        row.CreateCell(c).SetCellValue(cells[r][c]);
                }
                using (var stream = File.Create(path))
                    workbook.Write(stream);
            }
            // The editor registers the code-page encodings first, as the runner does at its start.
            var editor = new NachschlagetabelleEditViewModel { FilePath = path, FirstRowIsHeader = true };

            editor.ReadFileColumns();
            editor.MatchColumns[0].DataSource = ColumnDataSource.FileColumn;
            editor.MatchColumns[0].FileColumnIndex = 0;
            editor.ResultColumn.DataSource = ColumnDataSource.FileColumn;
            editor.ResultColumn.FileColumnIndex = 1;

            Assert.Equal(new[] { "1 (Kunde)", "2 (Ordner)" }, editor.FileColumnOptions);
            Assert.Equal(2, editor.ImportFromFile());
            Assert.Equal(new[] { "4712", "Schulz" }, editor.Rows[1].Values);
        }
    }
}
