/*
 * Expands mapping placeholders in a text pattern into values from the application's options.
 * ReplaceMappings first turns placeholders that name a mapping into placeholders that carry its
 * GUID. It then resolves CSV mappings by filtering the rows of a managed list against properties
 * of the e-mail in the ProcessingContext, and resolves simple mappings to their stored value.
 * Managed-list rows come from memory or, when empty, are read live from a CSV or Excel file. All
 * lookups go through the shared Options.Instance, and warnings or read errors go to
 * ErrorLog.Instance without interrupting the replacement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using static CysaVik.CSVFilterMapping;

namespace CysaVik
{
	public class MappingReplacer
	{
		public static string ReplaceMappings(string input, ProcessingContext? context, bool sanitizePathSegments = false)
		{
			if (string.IsNullOrEmpty(input))
				return input ?? string.Empty;

			// Names are converted to GUID placeholders first, so the two GUID-based passes below
			// see every mapping in one form; CSV mappings are then resolved before simple
			// mappings.
			string tmp = ReplaceMappingNamesWithIds(input);
			tmp = ReplaceCSVMappings(tmp, context, sanitizePathSegments);
			tmp = ReplaceSimpleMappings(tmp, sanitizePathSegments);
			return tmp;
		}

		// =====================================================================
		// CSV-Mapping-Ersetzung
		// =====================================================================

		public static string ReplaceCSVMappings(string input, ProcessingContext? context, bool sanitizePathSegments = false)
		{
			if (string.IsNullOrEmpty(input))
				return input ?? string.Empty;

			string result = input;
			var regex = new Regex(AE.Resources.CSVMappingSchluesselRegex);
			var matches = regex.Matches(result);

			foreach (Match match in matches)
			{
				// Group 1 of the placeholder regex must parse as a GUID; placeholders with unknown
				// or unparsable IDs stay in the text unchanged.
				if (Guid.TryParse(match.Groups[1].Value, out Guid mappingId))
				{
					CSVMapping? mapping = Options.Instance.CSVMappings.Items.FirstOrDefault(m => m.Id == mappingId);
					if (mapping != null)
					{
						// The context is passed on even when null; GetEmailPropertyValue then
						// yields empty strings, and the no-match status is only written when a
						// context exists.
						string value = EvaluateCSVMapping(mapping, context!);

						// Unzulässige Dateinamen-Zeichen werden ersetzt, außer wenn der Platzhalter am Pattern-Anfang steht,
						// dann ist der Wert der gesamte (ggf. absolute) Pfad und muss unverändert bleiben.
						if (sanitizePathSegments)
						{
							// The check runs against the text as already partly replaced, not
							// against the original input.
							bool atPatternStart = GetIsAtPatternStart(result, match.Value);
							value = SanitizeMappingValueForPath(value, atPatternStart);
						}

						// Replace swaps every occurrence of the placeholder text at once, so a
						// repeated placeholder is handled by its first match and later identical
						// matches change nothing.
						result = result.Replace(match.Value, value);
					}
				}
			}

			return result;
		}


		/// <summary>
		/// Prüft, ob das Pattern mit dem Platzhalter beginnt.
		/// </summary>
		public static bool GetIsAtPatternStart(string pattern, string placeholder)
		{
			// Ordinal comparison, so the placeholder must be the literal first characters of the
			// pattern.
			return pattern.StartsWith(placeholder, StringComparison.Ordinal);
		}


		/// <param name="atPatternStart">Wenn der Platzhalteranfang am Ppattern Anfagn ist, dann nicht sanitizen</param>
		public static string SanitizeMappingValueForPath(string value, bool atPatternStart)
		{
			if (atPatternStart || string.IsNullOrEmpty(value))
				return value ?? string.Empty;

			// Only characters that are illegal in a file name are changed, and slashes are kept so
			// a value can still form subfolders; on Windows, for example, "A:B/C" becomes "A-B/C".
			char[] invalidChars = Path.GetInvalidFileNameChars();
			string sanitized = value;
			foreach (char invalidChar in invalidChars)
			{
				if (invalidChar == '\\' || invalidChar == '/')
					continue;

				sanitized = sanitized.Replace(invalidChar, '-');
			}

			return sanitized;
		}


		// =====================================================================
		// Simple-Mapping-Ersetzung
		// =====================================================================

		public static string ReplaceSimpleMappings(string input, bool sanitizePathSegments = false)
		{
			if (string.IsNullOrEmpty(input))
				return input ?? string.Empty;

			string result = input;
			var regex = new Regex(AE.Resources.SimpleMappingSchluesselRegex);
			var matches = regex.Matches(result);

			foreach (Match match in matches)
			{
				if (Guid.TryParse(match.Groups[1].Value, out Guid mappingId))
				{
					// The simple mapping contributes its stored Value directly, with null treated
					// as an empty string; no managed list or e-mail is involved.
					SimpleMapping? mapping = Options.Instance.SimpleMappings.Items.FirstOrDefault(m => m.Id == mappingId);
					if (mapping != null)
					{
						// Wert zunächst holen und ggf. Platzhalter am Anfang prüfen, bevor ersetzt wird.
						// Reihenfolge wichtig: input[...] muss noch den ungeschützten Placeholder enthalten.
						string replacement = mapping.Value ?? string.Empty;
						if (sanitizePathSegments)
						{
							bool atPatternStart = GetIsAtPatternStart(result, match.Value);
							replacement = SanitizeMappingValueForPath(replacement, atPatternStart);
						}

						result = result.Replace(match.Value, replacement);
					}
				}
			}

			return result;
		}

		// =====================================================================
		// CSV-Mapping-Auswertung
		// =====================================================================

		public static string EvaluateCSVMapping(CSVMapping mapping, ProcessingContext context)
		{
			// Without a managed list there is nothing to filter, so the result is an empty string
			// and no status is set.
			ManagedList? managedList = Options.Instance.ManagedLists.GetById(mapping.ManagedListId);
			if (managedList == null)
				return string.Empty;

			// Daten aus der Managed List holen
			List<string[]>? rows = managedList.Rows;

			// Falls In-Memory-Daten leer, aber Dateipfad vorhanden: Daten live aus Datei lesen
			if ((rows == null || rows.Count == 0) && !string.IsNullOrEmpty(managedList.FilePath))
			{
				// This file read happens on every evaluation in which the in-memory rows are
				// empty, not once per list.
				rows = LoadManagedListFromFile(managedList);
			}

			if (rows == null)
				rows = new List<string[]>();

			string? result = null;
			int matchCount = 0;
			var collectedResults = new List<string>();

			// A row qualifies only if every filter matches (logical AND); the first failing filter
			// ends the checks for that row.
			foreach (string[] row in rows)
			{
				bool filterMatches = true;

				foreach (CSVFilterMapping filter in mapping.FilterMappings)
				{
					string filterValue = GetEmailPropertyValue(filter, context);

					// Subject-Prefixe entfernen, falls aktiviert
					if (mapping.Options.RemovePrefixesFromSubject
						&& IsSubjectProperty(filter.EmailProperty))
					{
						filterValue = RemoveSubjectPrefixes(filterValue,
							mapping.Options.UnwantedSubjectPrefixes);
					}

					string? compareValue = GetManagedListColumnValue(managedList, row, filter.ColumnId);

					// CompareValues returns false whenever the list cell is empty, so a row with
					// an empty filter column never qualifies.
					if (!CompareValues(filterValue, compareValue, filter, mapping.Options.IgnoreCaseOfFilterValues))
					{
						filterMatches = false;
						break;
					}
				}

				if (filterMatches)
				{
					// The first qualifying row decides the result; later qualifying rows only
					// raise matchCount and feed the warning. Example: values "A", "B" and "" with
					// DeterminedValueMayBeEmpty off give matchCount 2, result "A" and a warning
					// listing 'A'; 'B'.
					string candidateResult = GetManagedListColumnValue(managedList, row, mapping.ResultColumnId) ?? string.Empty;

					// Nur verwenden, wenn nicht leer oder DeterminedValueMayBeEmpty
					if (!string.IsNullOrEmpty(candidateResult) || mapping.Options.DeterminedValueMayBeEmpty)
					{
						matchCount++;
						// At most five values are kept for the warning text; the rest are only
						// counted and signalled by " ...".
						if (collectedResults.Count < 5)
							collectedResults.Add(candidateResult ?? string.Empty);

						if (result == null)
						{
							// An accepted empty value is substituted with EmptyValueReplacement
							// only when ReplaceEmptyValue is set.
							if (string.IsNullOrEmpty(candidateResult) && mapping.Options.ReplaceEmptyValue)
							{
								result = mapping.Options.EmptyValueReplacement ?? string.Empty;
							}
							else
							{
								result = candidateResult ?? string.Empty;
							}
						}
					}
				}
			}

			// Several qualifying rows are ambiguous, so a warning with mapping name, count,
			// sender, subject and the first values is logged, while the first value is still used.
			if (matchCount > 1)
			{
				try
				{
					string sender = context?.Email?.Sender?.Address ?? string.Empty;
					string subject = context?.Email?.Subject ?? string.Empty;
					string searchTerms = string.Join("; ", collectedResults.Select(r => $"'{r}'"));
					if (matchCount > collectedResults.Count)
						searchTerms += " ...";
					ErrorLog.Instance.Add(new ErrorLogItem
					{
						ExceptionMessage = string.Format(SharedGlobalStrings.MappingMehrfachtrefferWarnung,
							mapping.Name, matchCount, sender, subject, searchTerms)
					});
				}
				catch
				{
					// Logging darf die Ersetzung nicht beeinträchtigen
				}
			}

			// Wert mit gefilttertem Ergebnis gefunden?
			if (result != null)
				return result;

			// Ergebnis nicht vorhanden: Setze Status und ggf. Ersatzwert...
			if (context != null)
			{
				// Success is never written here, so a status already set by an earlier mapping is
				// not reset to Success.
				if (mapping.Options.ResultingStatusIfValueIsNotContained != TaskProcessStatus.Success)
					context.MappingNoMatchStatus = mapping.Options.ResultingStatusIfValueIsNotContained;
			}

			// With no qualifying row, the same replacement setting as for empty values decides
			// between the replacement text and an empty string.
			if (mapping.Options.ReplaceEmptyValue)
				return mapping.Options.EmptyValueReplacement ?? string.Empty;

			return string.Empty;
		}

		/// <summary>
		/// Liest eine ManagedList live aus der Datei (CSV oder XLS/XLSX).
		/// </summary>
		private static List<string[]>? LoadManagedListFromFile(ManagedList managedList)
		{
			try
			{
				// Zentrale Laufwerks-Aufloesung fuer Shared- und SYSTEM-Kontext.
				string filePath = DriveMappingResolver.Instance.Resolve(managedList.FilePath);

				// A missing file is logged with the original and resolved path and yields no rows
				// instead of an exception.
				if (!System.IO.File.Exists(filePath))
				{
					var detail = DriveMappingResolver.DescribePathForLog(managedList.FilePath, filePath);
					ErrorLog.Instance.Add(new ErrorLogItem
					{
						ExceptionMessage = string.Format(SharedGlobalStrings.NachschlagetabellenDateiNichtGefunden, managedList.Name, detail)
					});
					return new List<string[]>();
				}

				// The lower-cased extension selects the reader; every extension other than .xls
				// and .xlsx is read as delimited text.
				var extension = Path.GetExtension(filePath).ToLowerInvariant();

				if (extension == ".xls" || extension == ".xlsx")
				{
					return LoadManagedListFromExcel(managedList, filePath);
				}

				// CSV (oder andere Textdatei)
				return LoadManagedListFromCsv(managedList, filePath);
			}
			catch (Exception ex)
			{
				// Failures while logging are swallowed so that a read error can never escape the
				// evaluation; the caller then sees an empty row list.
				try
				{
					ErrorLog.Instance.Add(new ErrorLogItem(new InvalidOperationException(SharedGlobalStrings.FehlerBeiDemLesenDerNachschlagetabelle + managedList.FilePath + SharedGlobalStrings.MitDerFehlermeldung + ex.Message), string.Empty));
				}
				catch
				{
				}
				return new List<string[]>();
			}
		}

		private static List<string[]> LoadManagedListFromCsv(ManagedList managedList, string filePath)
		{
			System.Text.Encoding encoding;
			try
			{
				// Registering the code-pages provider makes legacy code pages such as Windows-1252
				// available; an unknown or invalid code page falls back to UTF-8.
				System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
				encoding = System.Text.Encoding.GetEncoding(managedList.CsvEncodingCodePage);
			}
			catch
			{
				encoding = System.Text.Encoding.UTF8;
			}

			// An unset separator defaults to a semicolon, which also keeps ParseCsvLine from
			// receiving an empty separator.
			string separator = string.IsNullOrEmpty(managedList.CsvSeparator) ? ";" : managedList.CsvSeparator;
			var rows = new List<string[]>();

			using (var reader = new System.IO.StreamReader(filePath, encoding))
			{
				bool isFirstLine = true;
				string? line;
				while ((line = reader.ReadLine()) != null)
				{
					// Only the very first physical line is treated as header, even if it is blank.
					if (isFirstLine && managedList.FirstRowIsHeader)
					{
						isFirstLine = false;
						continue;
					}
					isFirstLine = false;

					// Blank lines after the header are dropped rather than producing rows of empty
					// cells.
					if (string.IsNullOrWhiteSpace(line))
						continue;

					string[] csvColumns = ParseCsvLine(line, separator);
					string[] mappedRow = MapRowColumns(managedList, csvColumns);
					rows.Add(mappedRow);
				}
			}

			return rows;
		}

		private static List<string[]> LoadManagedListFromExcel(ManagedList managedList, string filePath)
		{
			var xlsFile = new FlexCel.XlsAdapter.XlsFile(filePath, false);
			// Sheet indices are 1-based in this library, so the first sheet is read; rows and
			// columns below are 1-based as well.
			xlsFile.ActiveSheet = 1;
			int rowCount = xlsFile.RowCount;
			int colCount = xlsFile.ColCount;
			// Unlike the CSV reader, every row up to RowCount is added, including rows whose cells
			// are all empty.
			int startRow = managedList.FirstRowIsHeader ? 2 : 1;
			var rows = new List<string[]>();

			for (int r = startRow; r <= rowCount; r++)
			{
				var excelValues = new string[colCount];
				for (int c = 1; c <= colCount; c++)
				{
					// Cell c is stored at index c - 1, so FileColumnIndex refers to zero-based
					// Excel columns.
					excelValues[c - 1] = xlsFile.GetCellValue(r, c)?.ToString() ?? string.Empty;
				}
				string[] mappedRow = MapRowColumns(managedList, excelValues);
				rows.Add(mappedRow);
			}

			return rows;
		}

		/// <summary>
		/// Erzeugt ein Row-Array, das der Spalten-Layout der ManagedList entspricht.
		/// Statische Spalten werden durch ihren FixedValue ersetzt.
		/// </summary>
		private static string[] MapRowColumns(ManagedList managedList, string[] dataValues)
		{
			// The row always has one entry per defined column, regardless of how many values the
			// file line had.
			var result = new string[managedList.Columns.Count];
			for (int i = 0; i < managedList.Columns.Count; i++)
			{
				ManagedListColumn managedListColumn = managedList.Columns[i];
				switch (managedListColumn.DataSource)
				{
					case ManagedListColumn.ColumnDataSource.Static:
						result[i] = managedListColumn.FixedValue ?? string.Empty;
						break;
					case ManagedListColumn.ColumnDataSource.File:
						// An index outside the data yields an empty string; for example,
						// FileColumnIndex 3 on a line with two fields gives "".
						result[i] = (managedListColumn.FileColumnIndex >= 0 && managedListColumn.FileColumnIndex < dataValues.Length)
							? dataValues[managedListColumn.FileColumnIndex]
							: string.Empty;
						break;
					default:
						result[i] = string.Empty;
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Hilfsmethode: Liefert den Zellwert einer Zeile aus einer ManagedList anhand der Spalten-ID.
		/// </summary>
		private static string? GetManagedListColumnValue(ManagedList managedList, string[] row, Guid columnId)
		{
			// An unknown column ID gives an empty string, which CompareValues treats as no match.
			int colIndex = managedList.GetColumnIndex(columnId);
			if (colIndex < 0)
				return string.Empty;

			// Statische Spalten aus der Column-Definition holen
			if (colIndex < managedList.Columns.Count && managedList.Columns[colIndex].DataSource == ManagedListColumn.ColumnDataSource.Static)
			{
				return managedList.Columns[colIndex].FixedValue ?? string.Empty;
			}

			// Dateispalten aus der Row holen
			if (colIndex < row.Length)
				return row[colIndex] ?? string.Empty;

			return string.Empty;
		}

		/// <summary>
		/// Zeilenweiser CSV-Parser: trennt eine Zeile an Separator-Boundaries als String-Array.
		/// Behandelt fuehrende und abschliessende Felder korrekt (z.B. ";A;B;" -> ["", "A", "B", ""]).
		/// </summary>
		public static string[] ParseCsvLine(string line, string separator)
		{
			if (string.IsNullOrEmpty(line))
				return Array.Empty<string>();

			var result = new List<string>();
			int pos = 0;
			int len = line.Length;
			int sepLen = separator.Length;

			// Using <= lets the loop run once more after a trailing separator, which produces the
			// final empty field.
			while (pos <= len)
			{
				// Quoted field?
				if (pos < len && line[pos] == '"')
				{
					pos++; // skip leading quote
					var sb = new System.Text.StringBuilder();
					while (pos < len)
					{
						if (line[pos] == '"')
						{
							// A doubled quote inside a quoted field is an escaped quote. Example:
							// "a""b";c gives a"b and c.
							if (pos + 1 < len && line[pos + 1] == '"')
							{
								sb.Append('"');
								pos += 2;
								continue;
							}
							// end of quoted field
							pos++; // skip closing quote
							break;
						}
						sb.Append(line[pos]);
						pos++;
					}
					result.Add(sb.ToString());
					// after closing quote, skip separator if present
					if (pos < len && pos + sepLen <= len && line.Substring(pos, sepLen) == separator)
					{
						pos += sepLen;
						continue;
					}
					// Text directly after a closing quote starts a new field. Example: "a"x;b
					// gives a, x and b.
					if (pos < len)
					{
						// unexpected char after quoted field; treat as field boundary
						continue;
					}
					// A quoted field that ends the line, or an unterminated quote that runs to the
					// end, finishes parsing without adding an empty field.
					break;
				}

				// Unquoted field: read until next separator or end of line
				int sepIdx = line.IndexOf(separator, pos, StringComparison.Ordinal);
				// No further separator means the rest of the line is the last field; when pos
				// equals the length this adds "".
				if (sepIdx < 0)
				{
					result.Add(line.Substring(pos));
					break;
				}
				result.Add(line.Substring(pos, sepIdx - pos));
				pos = sepIdx + sepLen;
			}

			return result.ToArray();
		}

		/// <summary>
		/// Ersetzt Mapping-Namen in Eingabetext durch GUID-Placeholders.
		/// </summary>
		/// <param name="input">Eingabetext mit Mapping-Platzhaltern als Namen</param>
		/// <returns>Text mit Mapping-Platzhaltern als GUIDs</returns>
		public static string ReplaceMappingNamesWithIds(string input)
		{
			if (string.IsNullOrEmpty(input))
				return input ?? string.Empty;

			string result = input;

			// CSV-Mapping-Namen durch GUID-Platzhalter ersetzen
			var csvRegex = new Regex(AE.Resources.CSVMappingNameRegex);
			foreach (Match match in csvRegex.Matches(result))
			{
				string mappingNamePlaceholder = match.Groups[1].Value;
				// Captured values that already parse as GUIDs are skipped, so text already in ID
				// form passes through unchanged.
				if (!Guid.TryParse(mappingNamePlaceholder, out _))
				{
					// Names are compared with ==, so case-sensitively, and the first mapping with
					// that name wins.
					var mapping = Options.Instance.CSVMappings.Items.FirstOrDefault(m => m.Name == mappingNamePlaceholder);
					if (mapping != null)
					{
						// Produces the CSV form {?{GUID}?}, which the CSV key regex is then
						// expected to find.
						result = result.Replace(match.Value, $"{{?{{{mapping.Id}}}?}}");
					}
				}
			}

			// Simple-Mapping-Namen durch GUID-Platzhalter ersetzen
			var simpleRegex = new Regex(AE.Resources.SimpleMappingNameRegex);
			foreach (Match match in simpleRegex.Matches(result))
			{
				string mappingNamePlaceholder = match.Groups[1].Value;
				if (!Guid.TryParse(mappingNamePlaceholder, out _))
				{
					var mapping = Options.Instance.SimpleMappings.Items.FirstOrDefault(m => m.Name == mappingNamePlaceholder);
					if (mapping != null)
					{
						// Produces the simple form {{GUID}}.
						result = result.Replace(match.Value, $"{{{{{mapping.Id}}}}}");
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Ersetzt GUID-Placeholders durch Mapping-Namen (für Logging etc.)
		/// </summary>
		public static string ReplaceMappingIdsWithNames(string input)
		{
			if (string.IsNullOrEmpty(input))
				return input ?? string.Empty;

			string result = input;

			// CSV-Mappings
			var csvRegex = new Regex(AE.Resources.CSVMappingSchluesselRegex);
			foreach (Match match in csvRegex.Matches(result))
			{
				if (Guid.TryParse(match.Groups[1].Value, out Guid mappingId))
				{
					var mapping = Options.Instance.CSVMappings.Items.FirstOrDefault(m => m.Id == mappingId);
					if (mapping != null)
					{
						result = result.Replace(match.Value, $"{{?{{{mapping.Name}}}?}}");
					}
				}
			}

			// Simple-Mappings
			var simpleRegex = new Regex(AE.Resources.SimpleMappingSchluesselRegex);
			foreach (Match match in simpleRegex.Matches(result))
			{
				if (Guid.TryParse(match.Groups[1].Value, out Guid mappingId))
				{
					var mapping = Options.Instance.SimpleMappings.Items.FirstOrDefault(m => m.Id == mappingId);
					if (mapping != null)
					{
						result = result.Replace(match.Value, $"{{{{{mapping.Name}}}}}");
					}
				}
			}

			return result;
		}

		// =====================================================================
		// Hilfsmethoden fuer die Filterberpruefung
		// =====================================================================

		/// <summary>
		/// Liefert den aktuell im Context vorhandenen Email-Property-Wert.
		/// </summary>
		private static string GetEmailPropertyValue(CSVFilterMapping filter, ProcessingContext context)
		{
			if (context?.Email == null)
				return string.Empty;

			switch (filter.EmailProperty)
			{
				case EmailProperties.SenderAddress:
					// SenderAddressOrDomain and RecipientAddressOrDomain return the full address;
					// CompareValues then tries both the address and its domain part.
					return context.Email.Sender?.Address ?? string.Empty;

				case EmailProperties.SenderDomain:
					return context.Email.Sender?.GetDomain() ?? string.Empty;

				case EmailProperties.SenderAddressOrDomain:
					return context.Email.Sender?.Address ?? string.Empty;

				case EmailProperties.RecipientAddress:
					// Recipient properties use only the primary recipient; other recipients are
					// never compared.
					return context.Email.GetPrimaryRecipient()?.Address ?? string.Empty;

				case EmailProperties.RecipientDomain:
					return context.Email.GetPrimaryRecipient()?.GetDomain() ?? string.Empty;

				case EmailProperties.RecipientAddressOrDomain:
					return context.Email.GetPrimaryRecipient()?.Address ?? string.Empty;

				case EmailProperties.Subject:
					return context.Email.Subject ?? string.Empty;

				case EmailProperties.SubjectPart:
					// Part and regex properties return the whole subject or body text;
					// CompareValues decides how the list value is applied to it.
					return context.Email.Subject ?? string.Empty;

				case EmailProperties.SubjectRegex:
					return context.Email.Subject ?? string.Empty;

				case EmailProperties.BodyPart:
					return context.Email.GetBodyText() ?? string.Empty;

				case EmailProperties.BodyRegex:
					return context.Email.GetBodyText() ?? string.Empty;

				case EmailProperties.ParentFolderNameOfLevel:
					return GetFolderPathLevel(context.Email.FolderPath, filter.ParentFolderNameLevel, filter.LevelDirection);

				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Vergleicht einen Suchwert mit dem Filterwert entsprechend der konfigurierten Filterlogik.
		/// </summary>
		private static bool CompareValues(string filterValue, string? compareValue, CSVFilterMapping filter, bool ignoreCase)
		{
			// The list cell is the reference value, so an empty cell can never act as a wildcard.
			if (string.IsNullOrEmpty(compareValue))
				return false;

			var comparisonContent = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;

			switch (filter.EmailProperty)
			{
				case EmailProperties.SenderAddress:
				case EmailProperties.SenderDomain:
				case EmailProperties.RecipientAddress:
				case EmailProperties.RecipientDomain:
				case EmailProperties.Subject:
				case EmailProperties.ParentFolderNameOfLevel:
					return string.Equals(filterValue, compareValue, comparisonContent);

				case EmailProperties.SenderAddressOrDomain:
				case EmailProperties.RecipientAddressOrDomain:
					if (string.Equals(filterValue, compareValue, comparisonContent)) return true;
					string domainPart = filterValue.Contains('@')
						? filterValue.Substring(filterValue.IndexOf('@') + 1)
						: filterValue;
					return string.Equals(domainPart, compareValue, comparisonContent);

				case EmailProperties.SubjectPart:
				case EmailProperties.BodyPart:
					// The list cell is the search text and the e-mail text the haystack: the cell
					// "Invoice" matches the subject "Re: Invoice 42".
					return filterValue.IndexOf(compareValue, comparisonContent) >= 0;

				case EmailProperties.SubjectRegex:
				case EmailProperties.BodyRegex:
					try
					{
						var regexOptions = ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None;
						// The list cell is used as the regular expression; an invalid pattern is
						// treated as no match instead of failing the evaluation.
						return Regex.IsMatch(filterValue, compareValue, regexOptions);
					}
					catch
					{
						return false;
					}

				default:
					return false;
			}
		}

		/// <summary>
		/// Prueft, ob die EmailProperty eine Subject-Property ist.
		/// </summary>
		public static bool IsSubjectProperty(EmailProperties prop)
		{
			// These three kinds are the ones to which subject prefix removal applies.
			return prop == EmailProperties.Subject
				|| prop == EmailProperties.SubjectPart
				|| prop == EmailProperties.SubjectRegex;
		}

		/// <summary>
		/// Entfernt alle gelisteten Prefixe vom Anfang des Subjects (wiederholend).
		/// Prefix-Liste mit Semikolon getrennt: "prefix1;prefix2;prefix3".
		/// </summary>
		public static string RemoveSubjectPrefixes(string subject, string prefixList)
		{
			if (string.IsNullOrEmpty(subject) || string.IsNullOrEmpty(prefixList))
				return subject ?? string.Empty;

			// The subject is trimmed before prefixes are removed, but returned untrimmed when
			// either argument is empty.
			string result = subject.Trim();
			string[] prefixes = prefixList.Split(';', StringSplitOptions.RemoveEmptyEntries);

			bool removed = true;
			// Passes repeat until a full pass removes nothing. Example: "RE: FW: Test" with
			// "RE:;FW:" loses "RE:" and then "FW:" in the same pass, a second pass finds nothing,
			// and "Test" is returned.
			while (removed)
			{
				removed = false;
				foreach (string prefixRaw in prefixes)
				{
					string prefix = prefixRaw.Trim();
					if (prefix.Length == 0)
						continue;
					// Prefixes match case-insensitively, so "re:" also removes "RE:".
					if (result.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
					{
						result = result.Substring(prefix.Length).TrimStart();
						removed = true;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Liefert den Namen einer Ordnerebene.
		/// </summary>
		private static string GetFolderPathLevel(string fullPath, int level, LevelDirections direction)
		{
			if (string.IsNullOrEmpty(fullPath) || level < 1)
				return string.Empty;

			// Pfade mit Slash ("Archiv/Inbox/Unterordner") werden an '/' getrennt,
			// alle anderen an Punkten ("Archiv.Inbox.Unterordner").
			char separator = fullPath.Contains('/') ? '/' : '.';
			string[] parts = fullPath.Split(separator);

			// Reversing lets level 1 mean the deepest folder. Example: "Archiv/Inbox/Unter" gives
			// "Archiv" for level 1 from the top and "Unter" for level 1 from the bottom.
			if (direction == LevelDirections.FromTheBottom)
				Array.Reverse(parts);

			// A level beyond the number of parts, such as level 4 for three folders, gives an
			// empty string.
			if (level <= parts.Length)
				return parts[level - 1].Trim();

			return string.Empty;
		}
	}
}
