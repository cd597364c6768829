using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace CysaVik;

/// <summary>
/// Hilfsfunktionen fuer den Diagnose-Report.
/// </summary>
public static class DiagnosticsLogExcerpt
{
   /// <summary>
   /// Standard-Zeitfenster (in Stunden) fuer den Log-Auszug aus dem Diagnose-Report.
   /// </summary>
   public const int cDefaultWindowHours = 48;

   /// <summary>
   /// Standard-Obergrenze an Zeilen pro Protokolldatei im Report.
   /// </summary>
   public const int cDefaultMaxLinesPerFile = 3000;

   /// <summary>
   /// Protokolldateien des aktiven Logs.
   /// </summary>
   public static readonly string[] LogFileNames =
   [
      SharedGlobalStrings.TagesprotokollName,
      SharedGlobalStrings.DauerhafteFehlerDateiName
   ];

   /// <summary>
   /// Erzeugt den rohen Protokoll-Auszug fuer den Diagnose-Bericht.
   /// </summary>
   /// <param name="appDataDirectory">Pfad des AEP-Datenverzeichnisses.</param>
   /// <param name="nowLocal">Aktueller Zeitpunkt.</param>
   /// <param name="window">Maximales Alter der Zeilen nach dem Zeitstempel des Protokolls.</param>
   /// <param name="maxLinesPerFile">Obergrenze pro Protokolldatei.</param>
   /// <returns>Der Rohlog-Text als Reportsektion.</returns>
   public static string BuildReportSections (string appDataDirectory, DateTime nowLocal, TimeSpan window, int maxLinesPerFile)
   {
      StringBuilder raw = new();

      // Lower bound of the window, for example 10:00 minus the default 48 hours gives 10:00 two
      // days earlier.
      DateTime since = nowLocal - window;

      foreach (string fileName in LogFileNames)
      {
         raw.Append(SharedGlobalStrings.DiagnoseProtokoll).Append(fileName).Append(SharedGlobalStrings.DiagnoseAuszugUeberschreibung).Append(Environment.NewLine);
         // The hour count in the header is truncated by the int cast, so a 1.5 hour window is
         // shown as 1.
         raw.Append(SharedGlobalStrings.DiagnoseBereich).Append(since.ToString(SharedGlobalStrings.kblZeitstempelFormat, CultureInfo.InvariantCulture)).Append(SharedGlobalStrings.DiagnoseBis).Append(((int)window.TotalHours).ToString(CultureInfo.InvariantCulture)).Append(SharedGlobalStrings.DiagnoseStunden).Append(maxLinesPerFile.ToString(CultureInfo.InvariantCulture)).Append(SharedGlobalStrings.DiagnoseZeilenProDateiMax).Append(Environment.NewLine);

         // A read error is written into this file's section, and the loop still goes on to the
         // next log file.
         try
         {
            // A null directory becomes an empty string, so Path.Combine returns just the bare file
            // name.
            List<string>? lines = ExtractRecentLines(Path.Combine(appDataDirectory ?? string.Empty, fileName), since, maxLinesPerFile);

            // Null means neither the file nor its rotation exists. An empty list means a file
            // exists but no timestamped line falls inside the window.
            if (lines == null)
            {
               raw.Append(SharedGlobalStrings.DiagnoseNichtVorhanden).Append(Environment.NewLine);
            } else if (lines.Count == 0)
            {
               raw.Append(SharedGlobalStrings.DiagnoseKeineZeitgestempeltenZeilen).Append(Environment.NewLine);
            } else
            {
               foreach (string line in lines)
               {
                  raw.Append(line).Append(Environment.NewLine);
               }
            }
         }
         catch (Exception ex)
         {
            raw.Append(SharedGlobalStrings.DiagnoseLesefehler).Append(ex.Message).Append(')').Append(Environment.NewLine);
         }

         raw.Append(SharedGlobalStrings.DiagnoseEnde).Append(fileName).Append(SharedGlobalStrings.DiagnoseAuszugUeberschreibung).Append(Environment.NewLine).Append(Environment.NewLine);
      }

      return raw.ToString();
   }

   /// <summary>
   /// Liefert die Zeilen eines Protokolls, deren Zeitstempel nicht aelter als
   /// <paramref name="since"/> ist. Zeilen ohne eigenen Zeitstempel folgen dem letzten
   /// bekannten Stempel. <c>null</c>, wenn weder Datei noch Rotation existieren.
   /// </summary>
   /// <param name="path">Pfad der Protokolldatei.</param>
   /// <param name="since">Fruehester noch einzubeziehender Zeitstempel.</param>
   /// <param name="maxLines">Maximale Anzahl der zurueckgegebenen Zeilen.</param>
   /// <returns>
   /// Die extrahierten Zeilen, <c>null</c> wenn weder Datei noch Rotation existieren.
   /// </returns>
   public static List<string>? ExtractRecentLines (string path, DateTime since, int maxLines)
   {
      // The rotated file shares the same base path with an extra extension appended.
      string rotationPath = path + SharedGlobalStrings.DiagRotationErweiterung;
      bool mainExists = File.Exists(path);
      bool rotationExists = File.Exists(rotationPath);

      if (!mainExists && !rotationExists)
      {
         return null;
      }

      List<string> result = [];

      // Rotation (Aelteres) zuerst, damit die Zeilen chronologisch bleiben
      if (rotationExists)
      {
         CollectRecentLines(rotationPath, since, result);
      }

      if (mainExists)
      {
         CollectRecentLines(path, since, result);
      }

      // The cap keeps the newest lines and is off when maxLines is zero or less. For example, 3500
      // collected lines with a cap of 3000 drop the oldest 500, and the prepended marker makes
      // 3001 entries.
      if (maxLines > 0 && result.Count > maxLines)
      {
         int dropped = result.Count - maxLines;
         result.RemoveRange(0, dropped);
         result.Insert(0, SharedGlobalStrings.DiagnosePraefixAeltereZeilen + dropped.ToString(CultureInfo.InvariantCulture) + SharedGlobalStrings.DiagnoseSuffixAeltereZeilen);
      }

      return result;
   }

   /// <summary>
   /// Liest den Zeitstempel am Anfang einer <c>[yyyy-MM-dd HH:mm:ss]</c>-Eintragszeile.
   /// Gibt <c>false</c>, wenn die Zeile kein Eintrag beginnt (z. B. Fortsetzung einer Fehlermeldung).
   /// </summary>
   /// <param name="line">Die zu pruefende Protokollzeile.</param>
   /// <param name="timestamp">Der extrahierte Zeitstempel, wenn das Parsen erfolgreich war.</param>
   /// <returns><c>true</c>, wenn ein gueltiger Zeitstempel am Zeilenanfang gefunden wurde.</returns>
   public static bool TryParseTimestamp (string? line, out DateTime timestamp)
   {
      timestamp = default;

      // The entry layout is fixed: '[' at index 0, a 19-character stamp, and ']' at index 20, so
      // shorter lines cannot be entries.
      if (line == null || line.Length < 21 || line[0] != '[' || line[20] != ']')
      {
         return false;
      }

      // The 19-character substring must match kblZeitstempelFormat exactly. The invariant culture
      // keeps parsing independent of the machine locale.
      return DateTime.TryParseExact(line.Substring(1, 19), SharedGlobalStrings.kblZeitstempelFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out timestamp);
   }

   /// <summary>
   /// Liest eine einzelne Protokolldatei mit geteiltem Leserecht (der Writer haelt sie
   /// offen) und uebernimmt Zeilen ab dem ersten Eintrag im Fenster.
   /// </summary>
   /// <param name="path">Pfad der zu lesenden Datei.</param>
   /// <param name="since">Untere Zeitgrenze fuer die Uebernahme der Zeilen.</param>
   /// <param name="result">Sammler fuer die zurueckgegebenen Zeilen.</param>
   private static void CollectRecentLines (string path, DateTime since, List<string> result)
   {
      using FileStream fileStream = new(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
      using StreamReader reader = new(fileStream, Encoding.UTF8, detectEncodingFromByteOrderMarks: true);

      // The window state starts false for every file, so lines that appear before the file's first
      // timestamp are never taken.
      bool inWindow = false;
      string? line = null;

      while ((line = reader.ReadLine()) != null)
      {
         // Lines without their own stamp, such as continuation lines, keep the decision made for
         // the last stamped entry.
         if (TryParseTimestamp(line, out DateTime ts))
         {
            // Each new entry can switch the state on or off, so an out-of-order older stamp
            // excludes the lines that follow it.
            inWindow = ts >= since;
         }

         if (inWindow)
         {
            result.Add(line);
         }
      }
   }
}
