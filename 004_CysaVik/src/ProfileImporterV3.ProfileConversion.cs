/*
 * Turns the text of a V3.x profile file into v4 Profile objects and a ProfileImportResult carrying
 * warnings and an overall status. Import parses the JSON, finds the profile array, builds account
 * and printer id maps from all profiles first, then converts each profile with ConvertProfile.
 * ConvertProfile converts each section in its own try, so a failing section costs only that
 * section plus a warning. The fields oConnections, bConnectionsChanged and sCurrentProfileName are
 * shared with the other conversion methods: connections are loaded at the start of Import and
 * saved at the end only when the flag is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CysaVik
{
	/// <summary>
	/// Import-Service fuer V3.x-Profildateien.
	/// Liest die Profilliste als JObject-Baum und baut daraus v4-Profile.
	/// </summary>
	public partial class ProfileImporterV3
	{
		/// <summary>
		/// Maps the strings in one array of the PDF section to conversion flags and reports
		/// unsupported entries through warnings. A null section, a missing key, a non-array value
		/// or an empty array all return default options.
		/// </summary>
		PdfConversionOptions ConvertPdfConversionOptions(JObject pdfSection, List<string> warnings)
		{
			var options = new PdfConversionOptions();
			if (pdfSection == null)
				return options;

			var extensions = pdfSection[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638485)] as JArray;
			if (extensions == null || extensions.Count == 0)
				return options;

			var hasPowerPoint = false;
			foreach (var token in extensions)
			{
				// Comparisons use string ==, so they are exact and case-sensitive. Entries
				// matching none of the compared strings are ignored, and several entries can set
				// several flags.
				var extension = token.Value<string>() ?? string.Empty;
				if (extension == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638508)
					|| extension == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638588))
				{
					options.ConvertWordDocuments = true;
				}
				else if (extension == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638518))
				{
					options.ConvertRtfDocuments = true;
				}
				else if (extension == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638520)
					|| extension == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638599))
				{
					options.ConvertExcelDocuments = true;
				}
				else if (extension == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638530)
					|| extension == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638548)
					|| extension == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638558)
					|| extension == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638560)
					|| extension == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638602))
				{
					options.ConvertImages = true;
				}
				else if (extension == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638570)
					|| extension == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638621))
				{
					// These entries set no option. Because the flag is checked after the loop, any
					// number of such entries yields a single warning.
					hasPowerPoint = true;
				}
			}

			if (hasPowerPoint)
				AddEntry(warnings, SharedGlobalStrings.Import_PdfPowerPointNichtUnterstuetzt);

			// A missing value becomes empty. A matching value only adds a warning and leaves the
			// options unchanged.
			var converter = (pdfSection.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638624)) ?? string.Empty);
			if (converter == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638640))
				AddEntry(warnings, SharedGlobalStrings.Import_PdfNativeAppsKonverterNichtUnterstuetzt);

			return options;
		}

		/// <summary>
		/// Importiert eine V3.x-Profildatei (JSON-String mit dem V3.x-Format).
		/// </summary>
		/// <param name="v3ProfilesJson">
		/// Inhalt einer V3.x-Profildatei: entweder ein JSON-Array von Profilen
		/// oder ein Root-Objekt, das die Profilliste als Array enthaelt.
		/// </param>
		public ProfileImportResult Import(string v3ProfilesJson)
		{
			// Later steps only ever set Failed or PartialSuccess, so the starting status stands
			// unless something goes wrong.
			var result = new ProfileImportResult();

			// Datenbankverbindungen laden
			oConnections = DatabaseConnections.Load();
			// Reset on every call so that only changes made during this import decide whether the
			// connections are saved at the end.
			bConnectionsChanged = false;

			// Any exception not caught per profile lands in the outer catch, including JSON syntax
			// errors and failures in the account or printer extraction. That catch marks the whole
			// import Failed, and the connections are not saved because Save sits inside this try.
			try
			{
				// Profile parsen
				var root = JToken.Parse(v3ProfilesJson);
				JArray profiles;
				// Two shapes are accepted: a bare array, or an object whose fixed key holds an
				// array. Anything else fails with the same warning as an empty list.
				if (root is JArray)
				{
					profiles = (JArray)root;
				}
				else if (root is JObject && ((JObject)root)[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732309)] is JArray)
				{
					profiles = (JArray)((JObject)root)[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732309)];
				}
				else
				{
					result.Warnings.Add(SharedGlobalStrings.Import_KeineProfileInV3Datei);
					result.ImportStatus = ProfileImportResult.ImportStatuses.Failed;
					return result;
				}

				if (profiles.Count == 0)
				{
					result.Warnings.Add(SharedGlobalStrings.Import_KeineProfileInV3Datei);
					result.ImportStatus = ProfileImportResult.ImportStatuses.Failed;
					return result;
				}

				var maps = new ImportMaps();

				// EmailAccounts auflisten
				maps.AccountIds = ExtractAccountsFromProfiles(profiles);
				// Ids equal to Guid.Empty are skipped. DistinctBy keeps one account per Id because
				// several map keys can point to the same Guid; for example, three keys mapping to
				// two Guids create two accounts.
				result.CreatedEmailAccounts.AddRange(maps.AccountIds.Values
					.Where(id => id != Guid.Empty)
					.Select(id => maps.CreateAccount(id))
					.DistinctBy(account => account.Id)
					.ToList());

				// PrinterDefinitions auflisten
				maps.PrinterIds = ExtractPrintersFromProfiles(profiles);
				// Unlike accounts, printer ids are not filtered for Guid.Empty before creating
				// definitions.
				result.CreatedPrinterDefinitions.AddRange(maps.PrinterIds.Values
					.Select(maps.CreatePrinterDefinition)
					.DistinctBy(printer => printer.Id)
					.ToList());

				// Profile konvertieren
				foreach (JObject v3Profile in profiles)
				{
					try
					{
						var profile = ConvertProfile(
							v3Profile,
							maps.AccountIds,
							maps.PrinterIds,
							result.Warnings);

						// Path warnings are gathered only for profiles that converted without
						// throwing.
						result.Warnings.AddRange(profile.CollectPathWarnings());
						result.ImportedProfiles.Add(profile);
					}
					catch (Exception ex)
					{
						// Reads the name through the same nested keys as ConvertProfile. The
						// null-conditional steps fall back to the placeholder when either level is
						// missing.
						var profileName = v3Profile[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732381)]?[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732415)]?.ToString() ?? SharedGlobalStrings.Import_UnbekanntFallback;
						// Keeps at most the first five stack lines, trimmed and with blank ones
						// dropped, joined by a fixed separator.
						var stackExcerpt = ex.StackTrace != null
							? string.Join(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458702193), ex.StackTrace.Split('\n').Take(5).Select(line => line.Trim()).Where(line => !string.IsNullOrEmpty(line)))
							: string.Empty;
						var innerSuffix = ex.InnerException != null
							? string.Format(SharedGlobalStrings.Import_InnerExceptionSuffix,
								ex.InnerException.GetType().Name, ex.InnerException.Message)
							: string.Empty;
						result.Warnings.Add(string.Format(SharedGlobalStrings.Import_FehlerBeimImportVonProfil,
							profileName,
							ex.GetType().Name,
							ex.Message,
							innerSuffix,
							stackExcerpt));
						// One failing profile does not stop the loop. The remaining profiles are
						// still converted.
						result.ImportStatus = ProfileImportResult.ImportStatuses.PartialSuccess;
					}
				}

				// Example: with three profiles that all throw, nothing is imported and the status
				// is Failed despite the earlier PartialSuccess. Section warnings added inside
				// ConvertProfile also turn Success into PartialSuccess here.
				if (result.ImportedProfiles.Count == 0)
					result.ImportStatus = ProfileImportResult.ImportStatuses.Failed;
				else if (result.Warnings.Count > 0 && result.ImportStatus == ProfileImportResult.ImportStatuses.Success)
					result.ImportStatus = ProfileImportResult.ImportStatuses.PartialSuccess;

				// Runs after the status is settled, so warnings added here do not change it.
				EmitV3PstDateiwarnungen(result);

				// Runs last so duplicates from every earlier step are merged.
				MergeDuplicateEntries(result.Warnings);

				// Datenbankverbindungen nur bei Bedarf speichern
				if (bConnectionsChanged)
					oConnections.Save();
			}
			catch (Exception ex)
			{
				// Reports only the message; no partial profiles are discarded, but the status
				// becomes Failed.
				result.Warnings.Add(string.Format(SharedGlobalStrings.Import_FehlerBeimParsenV3JsonDatei, ex.Message));
				result.ImportStatus = ProfileImportResult.ImportStatuses.Failed;
			}

			return result;
		}

		// =====================================================================
		// Profil-Konvertierung: JObject(V3) -> Profile (v4)
		// =====================================================================
		public Profile ConvertProfile(
			JObject v3Profile,
			Dictionary<string, Guid> accountMap,
			Dictionary<string, Guid> printerMap,
			List<string> warnings)
		{
			var profile = new Profile();
			var profileName = v3Profile[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732381)]?[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732415)]?.ToString() ?? SharedGlobalStrings.Import_UnbekanntFallback;
			// Stored in a field so other conversion methods can refer to the profile being
			// converted.
			sCurrentProfileName = profileName;

			// General
			try
			{
				// If this block throws, profile.General keeps whatever new Profile() set, and the
				// remaining sections still run.
				var generalSection = v3Profile[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732381)] as JObject;
				if (generalSection != null)
					profile.General = ConvertGeneral(generalSection, warnings);
			}
			catch (Exception ex)
			{
				warnings.Add(string.Format(SharedGlobalStrings.Import_GeneralAbschnittFehler, profileName, ex.Message));
			}

			// MonitoredAccounts (nutzt accountMap)
			try
			{
				// Account references in this section are resolved through accountMap, which Import
				// built from all profiles beforehand.
				var monitoredSection = v3Profile[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732358)] as JObject;
				if (monitoredSection != null)
					profile.MonitoredAccounts = BuildMonitoredAccounts(monitoredSection, accountMap);
			}
			catch (Exception ex)
			{
				warnings.Add(string.Format(SharedGlobalStrings.Import_MonitoredFoldersAbschnittUebersprungen, profileName, ex.Message));
			}

			// Filter
			try
			{
				var filterSection = v3Profile[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458731572)] as JObject;
				if (filterSection != null)
					profile.Filter = BuildFilterSet(filterSection, warnings);
			}
			catch (Exception ex)
			{
				// Unlike the excerpt in Import, blank lines are not removed here.
				var stackExcerpt = ex.StackTrace != null
					? string.Join(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458702193), ex.StackTrace.Split('\n').Take(5).Select(line => line.Trim()))
					: string.Empty;
				warnings.Add(string.Format(SharedGlobalStrings.Import_FilterAbschnittUebersprungen, profileName, ex.Message, stackExcerpt));
			}

			// Tasks
			try
			{
				// Receives the whole profile object rather than a single section, along with both
				// id maps.
				profile.Tasks = ImportAllTasks(v3Profile, accountMap, printerMap, warnings);
			}
			catch (Exception ex)
			{
				var stackExcerpt = ex.StackTrace != null
					? string.Join(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458702193), ex.StackTrace.Split('\n').Take(5).Select(line => line.Trim()))
					: string.Empty;
				warnings.Add(string.Format(SharedGlobalStrings.Import_TasksAbschnittUebersprungen, profileName, ex.Message, stackExcerpt));
			}

			// NotificationSettings
			try
			{
				var notificationSection = v3Profile[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638657)] as JObject;
				if (notificationSection != null)
				{
					profile.NotificationSettings = ImportNotificationSettings(notificationSection);
					// Applied after ImportNotificationSettings, so a true flag here overrides what
					// that call set. Recipients default to empty when the key is missing.
					if (notificationSection.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638683)) ?? false)
					{
						profile.NotificationSettings.NotifyOnMissingAttachments = true;
						profile.NotificationSettings.RecipientsOnMissingAttachments = notificationSection.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638724)) ?? string.Empty;
					}
				}
			}
			catch (Exception ex)
			{
				warnings.Add(string.Format(SharedGlobalStrings.Import_NotificationOptionsAbschnittUebersprungen, profileName, ex.Message));
			}

			return profile;
		}

		/// <summary>
		/// Copies the general section field by field. Missing booleans default to false, except
		/// Active, which defaults to true; missing strings become empty.
		/// </summary>
		General ConvertGeneral(JObject generalSection, List<string> warnings)
		{
			var general = new General();
			general.Id = generalSection.Value<int>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458733433));
			general.Active = generalSection.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732506)) ?? true;
			general.Name = generalSection.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732415)) ?? string.Empty;
			general.Comment = generalSection.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732527)) ?? string.Empty;
			general.ShowColor = generalSection.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638753)) ?? false;
			general.StopProcessingAfterApplying = generalSection.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732541)) ?? false;

			// Parsed with the invariant culture. A missing or unparseable value leaves
			// CreationTime as General initialised it.
			if (DateTime.TryParse(generalSection.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638769)), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var creationTime))
				general.CreationTime = creationTime;

			general.Color = ConvertV3Color(generalSection[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458731551)]);

			// EmbeddedMessageHandlings: als String (V3.x speichert als String)
			var embeddedHandlingText = generalSection.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638796));
			// Enum.TryParse without ignoreCase matches member names case-sensitively and also
			// accepts numeric strings. An unknown text keeps the default handling.
			if (!string.IsNullOrEmpty(embeddedHandlingText) && Enum.TryParse<General.EmbeddedMessageHandlings>(embeddedHandlingText, out var embeddedHandling))
				general.EmbeddedMessageHandling = embeddedHandling;

			// V3.x: PostponementOptions-Sektion im General-Block
			if (generalSection[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638818)] is JObject postponementSection)
			{
				general.Postponement.PostponeProcessing = postponementSection.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458638845)) ?? false;
				// A missing value gives 5. The unit below stays at its initial value when the text
				// is missing or not a member name.
				general.Postponement.PostponementValue = postponementSection.Value<int?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637846)) ?? 5;
				var unitText = postponementSection.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637870));
				if (!string.IsNullOrEmpty(unitText) && Enum.TryParse<PostponementOptions.PostponementUnits>(unitText, out var unit))
					general.Postponement.PostponementUnit = unit;
			}

			return general;
		}
	}
}
