/*
 * Loads a spreadsheet with FlexCel and returns its cell texts column by column. Failure is
 * reported through the return value and an error message instead of an exception.
 */
using FlexCel.Core;
using FlexCel.XlsAdapter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    public class ExcelFileReader
    {
        public static bool TryGetValuesFromFile(string path, out List<List<String>> columnValues, out string errorMsg)
        {
            columnValues = new List<List<string>>();
            errorMsg = String.Empty;
            bool success = false;
            try
            {
                XlsFile xlsFile = new XlsFile(path);

                // All content from first sheet in excel file
                // contains complete range including border cells and formatted cells
                var values = new List<List<String>>();
                List<String> line = new List<String>();
                // Every column gets its own copy of a row-length list of empty strings, so cells
                // FlexCel does not report stay empty and the grid is RowCount by ColCount.
                Enumerable.Range(0, xlsFile.RowCount).ToList().ForEach(l => line.Add(String.Empty));
                Enumerable.Range(0, xlsFile.ColCount).ToList().ForEach(l => values.Add(line.ToList()));
                for (int row = 1; row <= xlsFile.RowCount; row++)
                {
                    for (int colIndex = 1; colIndex <= xlsFile.ColCountInRow(row); colIndex++)
                    {
                        // FlexCel rows and columns are 1-based, and ColFromIndex maps the n-th
                        // used cell of a row to its real column; e.g. a value at row 3, column B
                        // lands in values[1][2].
                        int col = xlsFile.ColFromIndex(row, colIndex);
                        var value = xlsFile.GetCellValue(row, col)?.ToString() ?? String.Empty;
                        values[col - 1][row - 1] = value.Replace("\n", String.Empty).Replace("\r", String.Empty).Replace("\t", String.Empty); // e.g. value = "0670_00323_013.xhtm\n" - remove final carriage return and line break
                    }
                }
                columnValues = values;
                success = true;
            }
            catch (Exception e)
            {
                // On failure columnValues stays an empty list, and the message comes from the
                // inner exception if there is one, else from the exception itself.
                errorMsg = (e.InnerException ?? e).Message;
            }
            return success;
        }
    }
}
