using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace CysaVik
{
	/// <summary>
	/// The parts of the V3 import that Import/ConvertProfile and ImportTasks call and no part
	/// declared: the account and printer maps over all profiles, the task assembly of one profile,
	/// and the archive, move, delete and importance sections.
	/// </summary>
	public partial class ProfileImporterV3
	{
		/// <summary>
		/// Accounts and printers found in all profiles, each with the id it gets in the import.
		/// </summary>
		private sealed class ImportMaps
		{
			public Dictionary<string, Guid> AccountIds = new Dictionary<string, Guid>( StringComparer.OrdinalIgnoreCase );

			public Dictionary<string, Guid> PrinterIds = new Dictionary<string, Guid>( StringComparer.OrdinalIgnoreCase );

			/// <summary>
			/// The account created for an id: named after its anchor; Microsoft 365 names become
			/// Graph accounts, the others IMAP accounts.
			/// </summary>
			public EmailAccountSettings CreateAccount( Guid id )
			{
				string anchor = AccountIds.FirstOrDefault( entry => entry.Value == id ).Key ?? string.Empty;
				return new EmailAccountSettings
				{
					Id = id,
					DisplayName = anchor,
					ProviderType = Microsoft365AccountHeuristic.LooksLikeMicrosoft365Account( anchor ) ? EmailProviderType.Graph : EmailProviderType.Imap
				};
			}

			public PrinterDefinition CreatePrinterDefinition( Guid id )
			{
				string printerName = PrinterIds.FirstOrDefault( entry => entry.Value == id ).Key ?? string.Empty;
				return new PrinterDefinition
				{
					Id = id,
					DisplayName = printerName,
					SystemPrinterName = printerName
				};
			}
		}

		/// <summary>
		/// The account anchors of the monitored sections of all profiles.
		/// </summary>
		private Dictionary<string, Guid> ExtractAccountsFromProfiles( JArray profiles )
		{
			var accountMap = new Dictionary<string, Guid>( StringComparer.OrdinalIgnoreCase );
			foreach (JObject profile in profiles.OfType<JObject>())
			{
				if (profile[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732358)] is not JObject monitoredSection)
					continue;
				foreach (var entry in ExtractV3AccountsFromMonitoredAccounts( new JArray( monitoredSection ) ))
				{
					if (!accountMap.ContainsKey( entry.Key ))
						accountMap[entry.Key] = entry.Value;
				}
			}
			return accountMap;
		}

		/// <summary>
		/// The printer names of the print sections of all profiles.
		/// </summary>
		private Dictionary<string, Guid> ExtractPrintersFromProfiles( JArray profiles )
		{
			var printerMap = new Dictionary<string, Guid>( StringComparer.OrdinalIgnoreCase );
			foreach (JObject printerDefinition in profiles.Descendants().OfType<JProperty>()
				.Where( property => property.Name == StringDecryptor.Decrypt(458638053) )
				.Select( property => property.Value ).OfType<JObject>())
			{
				string printerName = printerDefinition.Value<string>( StringDecryptor.Decrypt(458638072) ) ?? string.Empty;
				if (!string.IsNullOrEmpty( printerName ) && !printerMap.ContainsKey( printerName ))
					printerMap[printerName] = Guid.NewGuid();
			}
			return printerMap;
		}

		/// <summary>
		/// The tasks of one profile: the task sections (ImportTasks) plus the print tasks of the
		/// section that holds the print settings.
		/// </summary>
		private Tasks ImportAllTasks( JObject v3Profile, Dictionary<string, Guid> accountMap, Dictionary<string, Guid> printerMap, List<string> warnings )
		{
			Tasks tasks = ImportTasks( v3Profile, accountMap, accountMap, warnings );
			JObject printSection = v3Profile.DescendantsAndSelf().OfType<JObject>()
				.FirstOrDefault( section => section[StringDecryptor.Decrypt(458732506)] != null && section[StringDecryptor.Decrypt(458638053)] != null );
			if (printSection != null)
				tasks.List.AddRange( InitializeTaskSettings( printSection, printerMap ) );
			return tasks;
		}

		/// <summary>
		/// The archive section: an active archive moves the mail to its archive folder.
		/// </summary>
		private List<TaskSettings> ImportArchiveTasks( JObject archiveJson, Dictionary<string, Guid> archiveFolderIds )
		{
			var tasks = new Tasks();
			ImportMoveTask( archiveJson, tasks, archiveFolderIds, new List<string>() );
			return tasks.List;
		}

		/// <summary>
		/// An active move section becomes a move task to its destination; the destination's
		/// account is looked up in <paramref name="moveFolderIds"/>.
		/// </summary>
		private void ImportMoveTask( JObject moveJson, Tasks tasks, Dictionary<string, Guid> moveFolderIds, List<string> warnings )
		{
			if (moveJson.Value<bool?>( EncodedStrings.Get(458641157) ) != true)
				return;
			var destination = TryNormalizeMoveCopyDest( moveJson.Value<string>( EncodedStrings.Get(458732470) ) ?? string.Empty, moveFolderIds );
			var folder = FolderPathPlaceholderSplitter.Split( destination.subPath );
			tasks.List.Add( new TaskSettingsMoveEmail
			{
				Active = true,
				BaseFolder = folder.basePath,
				DynamicSubFolder = folder.dynamicPath,
				EmailAccountId = destination.accountId
			} );
		}

		/// <summary>
		/// An active delete section becomes a delete task.
		/// </summary>
		private void ImportDeleteTask( JObject deleteJson, Tasks tasks, List<string> warnings )
		{
			if (deleteJson.Value<bool?>( EncodedStrings.Get(458641157) ) != true)
				return;
			tasks.List.Add( new TaskSettingsDeleteEmail { Active = true } );
		}

		/// <summary>
		/// The importance filter: any value other than "none" adds an importance criterion.
		/// </summary>
		private void AddImportanceCriterion( FilterSet filterSet, JObject importanceJson )
		{
			if (importanceJson == null)
				return;
			string state = importanceJson.Value<string>( EncryptedStrings.Get(458637369) ) ?? EncryptedStrings.Get(458637386);
			if (state == EncryptedStrings.Get(458637386))
				return;
			if (!Enum.TryParse( state, true, out EmailImportance importance ))
				return;
			filterSet.Criteria.Add( new FilterCriteria
			{
				Property = FilterProperty.Importance,
				Operator = FilterOperator.Equals,
				ImportanceSettings = new FilterImportanceSettings { Importance = importance }
			} );
		}
	}
}
