/*
 * Turns a named filter list from the global options into a list of string values, read from one
 * column of a delimited text file or of the first worksheet of a spreadsheet. GetListEntries finds
 * the list, resolves its path and builds a key from the file's size, last write time and reading
 * settings. When the cached key for that list name matches, the cached values are returned;
 * otherwise the file is loaded again and the entry is replaced. A missing file or a read failure
 * is logged and yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CysaVik
{
   /// <summary>
   /// Adapter between <see cref="Options.FilterLists"/> and the
   /// <see cref="FilterTextMatcher.IFilterListProvider"/> contract used at runtime.
   /// </summary>
   /// <remarks>
   /// <para>Liest pro FilterList die konfigurierte Datei und liefert je nach
   /// <see cref="FilterList.ColumnIndex"/> alle Spaltenwerte als Filterliste – egal ob
   /// die Datei eine einfache Werteliste (Spalte 1 reicht) oder mehrspaltig ist.</para>
   /// <para>Das Ergebnis wird je Liste zwischengespeichert und nur neu geladen, wenn
   /// sich der Datei-Zeitstempel oder die relevanten Parameter (Spaltenindex/Trenner)
   /// geändert haben.</para>
   /// </remarks>
   public class OptionsFilterListProvider : FilterTextMatcher.IFilterListProvider
   {
      /// <summary>
      /// Entries are keyed by list name with ordinal comparison, so names that differ only in case
      /// get separate entries.
      /// </summary>
      private readonly Dictionary<string, CacheEntry> _cache = new Dictionary<string, CacheEntry>(StringComparer.Ordinal);

      public OptionsFilterListProvider()
      {
      }

      /// <summary>Liefert die Filterwerte für die benannte Liste.</summary>
      public List<string> GetListEntries(string listName)
      {
         // Any null link in the options chain, or no exact name match, gives null here and so an
         // empty result.
         FilterList filterList = Options.Instance?.FilterLists?.Items?.FirstOrDefault(item => item.Name == listName);

         if (filterList == null || string.IsNullOrWhiteSpace(filterList.Path))
            return new List<string>();

         string resolvedPath = DriveMappingResolver.Instance.Resolve(filterList.Path);

         if (!File.Exists(resolvedPath))
         {
            ErrorLog.Instance.Add(new ErrorLogItem { ExceptionMessage = string.Format(SharedGlobalStrings.FilterListenDateiNichtGefunden, filterList.Name, DriveMappingResolver.DescribePathForLog(filterList.Path, resolvedPath)) });
            return new List<string>();
         }

         try
         {
            FileInfo fileInfo = new FileInfo(resolvedPath);
            // The column index is 1-based, and values below 1 are clamped, so 0 or -3 both read
            // the first column.
            int columnIndex = filterList.ColumnIndex < 1 ? 1 : filterList.ColumnIndex;

            // Length and last write time make a rewritten file miss the cache. Record equality
            // compares every member by value, so changing any reading setting also forces a
            // reload.
            Key key = new Key(resolvedPath, fileInfo.Length, fileInfo.LastWriteTimeUtc, columnIndex, filterList.ListSeparator ?? string.Empty, filterList.FirstRowIsHeader, filterList.EncodingType, filterList.Codepage);

            // On a hit the cached list object itself is returned, so callers receive the same
            // instance each time.
            if (_cache.TryGetValue(filterList.Name, out CacheEntry entry) && entry.Schluessel.Equals(key))
               return entry.Werte;

            List<string> values = filterList.IsXlsx ? LadeXlsx(filterList, resolvedPath, columnIndex) : LadeTextdatei(filterList, resolvedPath, columnIndex);

            _cache[filterList.Name] = new CacheEntry { Schluessel = key, Werte = values };
            return values;
         }
         catch (Exception ex)
         {
            // The inner exception's message is preferred when there is one.
            ErrorLog.Instance.Add(new ErrorLogItem { ExceptionMessage = string.Format(SharedGlobalStrings.FilterListenDateiNichtLesbar, filterList.Name, DriveMappingResolver.DescribePathForLog(filterList.Path, resolvedPath), (ex.InnerException ?? ex).Message) });
            return new List<string>();
         }
      }

      // ------------------------------------------------------------------
      // Laden
      // ------------------------------------------------------------------
      private static List<string> LadeTextdatei(FilterList filterList, string path, int columnIndex)
      {
         string content;

         // FileShare.ReadWrite allows reading while another process still has the file open for
         // writing.
         using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
         using (StreamReader reader = new StreamReader(stream, EncodingUtils.GetEncoding(filterList.EncodingType, filterList.Codepage)))
         {
            content = reader.ReadToEnd();
         }

         // alle gängigen Zeilenumbrüche unterstützen
         List<string> lines = content.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();

         // Blank lines were already dropped, so the first non-empty line is treated as the header.
         if (filterList.FirstRowIsHeader && lines.Count > 0)
            lines.RemoveAt(0);

         string separator = filterList.ListSeparator ?? string.Empty;

         // With no separator, each remaining line is taken whole, whatever the column index.
         if (string.IsNullOrEmpty(separator))
            return lines;

         int columnOffset = columnIndex - 1;
         List<string> result = new List<string>(lines.Count);

         foreach (string line in lines)
         {
            // A line without the separator counts as a single column. For example, with column 2
            // the line "abc" is skipped.
            if (!line.Contains(separator))
            {
               if (columnOffset == 0)
                  result.Add(line);
               continue;
            }

            string[] fields = MappingReplacer.ParseCsvLine(line, separator);

            // Rows too short to reach the column are skipped, and empty fields are dropped.
            if (columnOffset < fields.Length)
            {
               string value = fields[columnOffset];

               if (!string.IsNullOrEmpty(value))
                  result.Add(value);
            }
         }

         return result;
      }

      private static List<string> LadeXlsx(FilterList filterList, string path, int columnIndex)
      {
         FlexCel.XlsAdapter.XlsFile xls = new FlexCel.XlsAdapter.XlsFile(path, false);
         xls.ActiveSheet = 1;

         int rowCount = xls.RowCount;
         int firstRow = filterList.FirstRowIsHeader ? 2 : 1;

         // Math.Max prevents a negative capacity. With a header and zero rows, 0 - 2 + 1 = -1
         // becomes 0.
         List<string> result = new List<string>(Math.Max(0, rowCount - firstRow + 1));

         for (int row = firstRow; row <= rowCount; row++)
         {
            // Cells are converted with ToString, and null cells become empty and are skipped. The
            // separator setting plays no part for spreadsheets.
            string value = xls.GetCellValue(row, columnIndex)?.ToString() ?? string.Empty;

            if (!string.IsNullOrEmpty(value))
               result.Add(value);
         }

         return result;
      }

      private sealed record Key(string Path, long Length, DateTime LastWriteTimeUtc, int ColumnIndex, string ListSeparator, bool FirstRowIsHeader, EncodingUtils.EncodingTypes EncodingType, int Codepage);

      /// <summary>
      /// Pairs the key the values were loaded under with the values themselves.
      /// </summary>
      private sealed class CacheEntry
      {
         public Key Schluessel;
         public List<string> Werte;
      }
   }
}
