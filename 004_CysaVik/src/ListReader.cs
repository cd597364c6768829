/*
 * Turns a managed list from the options into rows that pair the values of each filter column with
 * one result value. The caller enters through TryGetListFromCSVMapping. This calls GetManagedList,
 * which relies on TryGetDataString to refresh Excel-managed lists and write the mapped list as
 * tab-separated text. CsvHelper then reads that text back, and fields are picked by column
 * position. While the text is built, each cell's separators are turned into semicolons. Cells
 * whose column uses a shortcut-mapping data source then have each token swapped for its looked-up
 * result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CsvHelper;
using CsvHelper.Configuration;

namespace CysaVik
{
    public class ListReader
    {
        /// <summary>
        /// Reports failure as false plus errorMsg and logs the exception; on failure the out list
        /// stays empty.
        /// </summary>
        public static bool TryGetListFromCSVMapping(CSVMapping csvMapping, out List<(List<CSVFilterValue> filterValues, string resultData)> list, out string errorMsg, List<ManagedList> managedLists = null)
        {
            list = new List<(List<CSVFilterValue>, string)>();
            errorMsg = string.Empty;

            try
            {
                list = GetManagedList(csvMapping, managedLists);
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred, so the wrapped cause is what the
                // caller sees.
                errorMsg = (ex.InnerException ?? ex).Message;
                CysaVik.ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            return string.IsNullOrEmpty(errorMsg);
        }

        public static List<(List<CSVFilterValue> filterValues, string resultData)> GetManagedList(CSVMapping csvMapping, List<ManagedList> managedLists = null)
        {
            List<(List<CSVFilterValue> filterValues, string resultData)> result = new List<(List<CSVFilterValue> filterValues, string resultData)>();

            if (!TryGetDataString(csvMapping, out var data, out string errorMsg, managedLists))
            {
                throw new Exception(errorMsg);
            }

            // The tab delimiter matches the tab join in GetRow, so each field lines up with one
            // managed column.
            using (var sr = new StreamReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(data))))
            using (var csvReader = new CsvReader(sr, new Configuration { CultureInfo = CultureInfo.CurrentCulture, Delimiter = "\t" }))
            {
                int row = 0;

                try
                {
                    while (csvReader.Read())
                    {
                        // Incremented before parsing the fields, so a failure names the row being
                        // read, counted from 1.
                        row++;
                        // GetColumnIndex repeats the list lookup for every field; it finds the
                        // list because TryGetDataString already checked that it exists.
                        var values = csvMapping.FilterMappings.Select(fm => new CSVFilterValue { FilterMapping = fm, FilterValue = csvReader.GetField(GetColumnIndex(fm.ColumnIdEmailProperty, csvMapping, managedLists)) }).ToList();

                        var resultData = csvReader.GetField(GetColumnIndex(csvMapping.ResultColumnId, csvMapping, managedLists));

                        result.Add((values, resultData));
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(Strings.CouldNotReadOutdata + "\t" + csvMapping.Name + ": " + Strings.InRow + " " + row.ToString() + ": " + (ex.InnerException ?? ex).Message);
                }
            }

            return result;
        }

        private static bool TryGetDataString(CSVMapping csvMapping, out string result, out string errorMsg, List<ManagedList> managedLists = null)
        {
            result = string.Empty;
            errorMsg = string.Empty;

            // Every Excel-managed list in the searched set is refreshed, not only the mapped one,
            // and the first failed refresh stops the read with that error.
            var mlsToSearch = managedLists ?? Options.Instance.ManagedLists.Items;
            foreach (var managedList in mlsToSearch.Where(ml => ml.ManageWithExcel))
            {
                if (!managedList.TryUpdateFromExcelFile(out errorMsg))
                {
                    return false;
                }
            }

            var list = mlsToSearch.FirstOrDefault(o => o.Id == csvMapping.List.ManagedListId);

            if (list == null)
            {
                errorMsg = Strings.CouldNotFindListInOptions + ": " + csvMapping.Name;
                return false;
            }

            var stb = new StringBuilder();

            try
            {
                // The number of lines comes from the first column's row count. A list with no
                // columns makes First throw, which is reported below as an invalid list. The same
                // happens when GetRow indexes past the end of a shorter column.
                var firstColumn = Serializer.GetObjectCopy(list.Columns).First();

                if (firstColumn.Rows.Count > 0)
                {
                    for (var r = 0; r < firstColumn.Rows.Count; r++)
                    {
                        var line = GetRow(list, r);
                        stb.AppendLine(line);
                    }
                }

                result = stb.ToString();

                return true;
            }
            catch (Exception ex)
            {
                errorMsg = Strings.ManagedListIsNotValid + "\t" + csvMapping.Name + ": " + (ex.InnerException ?? ex).Message;
                return false;
            }
        }

        private static string GetRow(ManagedList managedList, int row)
        {
            var strings = new string[managedList.Columns.Count];

            for (int c = 0; c < managedList.Columns.Count; c++)
            {
                // Null cells become empty strings, so the tab join still produces one field per
                // column.
                var rowValue = managedList.Columns[c].Rows[row] ?? string.Empty;

                // A cell holding a double quote has its quotes turned into semicolons and its
                // separator left alone. Otherwise each separator becomes a semicolon: with
                // separator "," the cell "a,b" becomes "a;b".
                if (rowValue.Contains("\""))
                {
                    // Separators were replaced with semicolons when updating from Excel.
                    // This just takes care of when a semicolon is part of the text itself.
                    rowValue = rowValue.Replace("\"", ";");
                }
                else
                {
                    rowValue = rowValue.Replace(managedList.Separator ?? string.Empty, ";");
                }

                var col = managedList.Columns[c];
                strings[c] = GetRowValueFromDataSource(col.DataSourceId, rowValue);
            }

            return string.Join("\t", strings);
        }

        private static string GetRowValueFromDataSource(Guid managedColumnDataSourceId, string originalRowValue)
        {
            var dataSource = Options.Instance.ManagedColumnDataSources.Items.FirstOrDefault(o=> o.Id == managedColumnDataSourceId);

            // Only shortcut-mapping data sources translate values; a missing or other data source
            // passes the cell through as is.
            if (dataSource == null || dataSource.SourceType != ManagedColumnDataSource.SourceTypes.ShortcutMapping)
            {
                return originalRowValue;
            }

            // The shortcut list is always looked up in the options, even when the caller supplied
            // its own lists.
            var managedList = Options.Instance.ManagedLists.Items.FirstOrDefault(o=> o.Id == dataSource.ShortcutMapping.ManagedListId);

            if (managedList == null)
            {
                throw new Exception(Strings.ShortcutMappingContainsNoValidListId + ": " + dataSource.Name);
            }

            var shortcutColumn = managedList.Columns.FirstOrDefault(o=> o.Id == dataSource.ShortcutMapping.ShortcutColumnId);
            var resultColumn = managedList.Columns.FirstOrDefault(o => o.Id == dataSource.ShortcutMapping.ResultColumnId);

            if (shortcutColumn == null || resultColumn == null)
            {
                throw new Exception(Strings.ShortcutMappingContainsNoValidColumnIds + ": " + dataSource.Name);
            }

            var values = shortcutColumn.Rows.Select(o => (o ?? string.Empty).Trim()).ToList();
            var results = resultColumn.Rows.Select(o => (o ?? string.Empty).Trim()).ToList();

            // Both columns are padded with empty strings to the same length, so any index found in
            // values is valid in results.
            while (values.Count < results.Count)
            {
                values.Add(string.Empty);
            }

            while (results.Count < values.Count)
            {
                results.Add(string.Empty);
            }

            // Empty tokens are dropped and the rest are trimmed. With values [A, B] and results
            // [Apple, Banana], the cell "A; B;;C" gives [A, B, C], then "Apple;Banana;C".
            // Unmatched tokens stay as they are.
            var ss = originalRowValue.Split(new string[] {";"}, StringSplitOptions.RemoveEmptyEntries).Select(o => o.Trim()).ToArray();

            for (int i = 0; i < ss.Length; i++)
            {
                // IndexOf returns the first match, so a duplicated shortcut value always maps to
                // its first row's result.
                var index = values.IndexOf(ss[i]);

                if (index > -1)
                {
                    ss[i] = results[index];

                    // The looked-up result gets the same quote-or-separator handling as the
                    // original cell.
                    if (ss[i].Contains("\""))
                    {
                        // Separators were replaced with semicolons when updating from Excel.
                        // This just takes care of when a semicolon is part of the text itself.
                        ss[i] = ss[i].Replace("\"", ";");
                    }
                    else
                    {
                        ss[i] = ss[i].Replace(managedList.Separator ?? string.Empty, ";");
                    }
                }
            }

            return string.Join(";", ss);
        }

        /// <summary>
        /// Gives the position of the column with this id inside the mapped list. That position is
        /// the field index in each tab-separated line.
        /// </summary>
        private static int GetColumnIndex(Guid columnId, CSVMapping csvMapping, List<ManagedList> managedLists = null)
        {
            var mlsToSearch = managedLists ?? Options.Instance.ManagedLists.Items;
            var managedList = mlsToSearch.FirstOrDefault(o=> o.Id == csvMapping.List.ManagedListId);

            var mc = managedList.Columns.FirstOrDefault(o=> o.Id == columnId);
            return managedList.Columns.IndexOf(mc);
        }
    }
}
