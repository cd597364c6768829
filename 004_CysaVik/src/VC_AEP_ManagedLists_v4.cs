/*
 * Models a user-managed table. A list holds column definitions and rows of string cells and can be
 * tied to a file, CSV by default. A cell is found by column id, whose position in Columns gives
 * the index into each row array.
 */
using System;
using System.Collections.Generic;

namespace CysaVik
{
    public class ManagedList
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public string Name { get; set; } = string.Empty;
        public List<ManagedListColumn> Columns { get; set; } = new List<ManagedListColumn>();
        public List<string[]> Rows { get; set; } = new List<string[]>();
        public bool FirstRowIsHeader { get; set; } = false;
        public string FilePath { get; set; } = string.Empty;
        public bool FileIsCSV { get; set; } = true;
        public string CsvSeparator { get; set; } = GlobalStrings.TrennzeichenSemikolon;
        /// <summary>
        /// Code page 65001 is UTF-8.
        /// </summary>
        public int CsvEncodingCodePage { get; set; } = 65001;

        /// <summary>
        /// Linear search by id that returns the first matching position, or -1 when no column has
        /// that id.
        /// </summary>
        public int GetColumnIndex(Guid columnId)
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                if (Columns[i].Id == columnId) return i;
            }
            return -1;
        }

        public string GetCellValue(string[] row, Guid columnId)
        {
            int index = GetColumnIndex(columnId);
            // Rows may be shorter than Columns; an unknown column, a too-short row or a null cell
            // all read as an empty string. The row itself must not be null.
            if (index < 0 || index >= row.Length) return string.Empty;
            return row[index] ?? string.Empty;
        }
    }

    public class ManagedListColumn
    {
        /// <summary>
        /// Values of DataSource: entered per row, a fixed value, or a column of the list file.
        /// </summary>
        public static class ColumnDataSource
        {
            public const int Variable = 0;
            public const int Static = 1;
            public const int File = 2;
        }

        public Guid Id { get; set; } = Guid.NewGuid();
        public string Name { get; set; } = string.Empty;
        /// <summary>
        /// Holds one of the ColumnDataSource constants; the default 0 is Variable.
        /// </summary>
        public int DataSource { get; set; } = 0;
        public string FixedValue { get; set; } = string.Empty;
        public int FileColumnIndex { get; set; } = 0;
    }
}
