using System;
using System.IO;
using FlexCel.Core;
using FlexCel.XlsAdapter;
using CysaVik;

namespace AutomaticEmailProcessor.ViewModels;

/// <summary>
/// Wrapper für Nachschlagetabelle ManagedList (reference: file path)
/// </summary>
public class NachschlagetabelleListItem
{
    public CSVMapping Mapping { get; set; }
    public ManagedList List { get; set; }
    public string MatchDescription { get; set; } = string.Empty;
    
    public string Name => Mapping?.Name ?? string.Empty;
    
    /// <summary>
    /// Computed on every read and may open the file each time, so bindings that read it often
    /// repeat the file access.
    /// </summary>
    public int RowCount => GetRowCount();
    
    /// <summary>
    /// Gibt die Anzahl der Zeilen in der Tabelle zurück
    /// </summary>
    private int GetRowCount()
    {
        // Zuerst auf die im Speicher geladenen Zeilen prüfen
        if (List?.Rows != null && List.Rows.Count > 0)
        {
            // In-memory rows win only when non-empty; an empty loaded list falls through to
            // counting the file.
            return List.Rows.Count;
        }
        
        // Andernfalls: Aus der Datei lesen
        if (List != null && !string.IsNullOrEmpty(List.FilePath) && File.Exists(List.FilePath))
        {
            // Any read or parse failure yields 0, so a broken file looks the same as an empty one.
            try
            {
                // Dateiformat basierend auf Erweiterung bestimmen
                var extension = Path.GetExtension(List.FilePath).ToLowerInvariant();
                if (extension == ".xls" || extension == ".xlsx")
                {
                    // XLS/XLSX Datei mit FlexCel laden
                    var xls = new XlsFile(List.FilePath, false);
                    // Only the first sheet is counted; rows on other sheets are ignored.
                    xls.ActiveSheet = 1;
                    var rowCount = xls.RowCount;
                    // Falls FirstRowIsHeader, die Kopfzeile abziehen
                    return (List.FirstRowIsHeader && rowCount > 0) ? rowCount - 1 : rowCount;
                }
                else
                {
                    // CSV/TXT Datei mit StreamReader lesen
                    var lineCount = 0;
                    // Every line counts, including blank ones, so a trailing empty line raises the
                    // total.
                    using (var reader = new StreamReader(List.FilePath))
                    {
                        while (reader.ReadLine() != null)
                        {
                            lineCount++;
                        }
                        // Falls FirstRowIsHeader, die erste Zeile abziehen
                        if (List.FirstRowIsHeader && lineCount > 0)
                        {
                            // The header is subtracted only when at least one line exists, so an
                            // empty file gives 0, never -1.
                            lineCount--;
                        }
                        return lineCount;
                    }
                }
            }
            catch
            {
                return 0;
            }
        }
        
        // Null list, missing path or missing file all give 0.
        return 0;
    }
}
