/*
 * Turns a processed email into one row of a SQL Server table and reports the outcome as a single
 * TaskDataSaveToDatabase. ExecuteAsync checks the settings, syncs the table's columns, and fills
 * the column values from the message. It then asks SQLServerEntryWriter whether an entry already
 * exists and inserts or overwrites it. Column values are stored on the settings' MessageDataTable,
 * the same settings object handed to the writer afterwards. Schema sync results are kept in static
 * dictionaries shared by all instances and guarded by one lock.
 */
using System.IO;
using System.IO.Compression;
using System.Globalization;
using System.Text;

namespace CysaVik;

public class TaskExecutorSaveToDatabase : ITaskExecutor
{
	/// <summary>
	/// Time of the last successful column sync per cache key; a key synced less than five minutes
	/// ago is not synced again.
	/// </summary>
	private static readonly Dictionary<string, DateTime> _schemaSyncCache = new Dictionary<string, DateTime>( StringComparer.OrdinalIgnoreCase );
	/// <summary>
	/// Time of the last failed sync that returned an error message; such a key is not retried for
	/// thirty seconds.
	/// </summary>
	private static readonly Dictionary<string, DateTime> _schemaSyncRetryCache = new Dictionary<string, DateTime>( StringComparer.OrdinalIgnoreCase );
	private static readonly object _schemaSyncSync = new object();
	private static readonly TimeSpan _schemaSyncSuccessTtl = TimeSpan.FromMinutes( 5 );
	private static readonly TimeSpan _schemaSyncFailureRetryTtl = TimeSpan.FromSeconds( 30 );

	/// <summary>
	/// Returns an empty list when the current task is of another type; otherwise it always returns
	/// exactly one TaskData, whose status is Error, Skipped or Success.
	/// </summary>
	public async Task<List<TaskData>> ExecuteAsync( ProcessingContext context, TaskExecutionContext services, CancellationToken ct = default )
	{
		if( context.CurrentTask is not TaskSettingsSaveToDatabase task )
		{
			return new List<TaskData>();
		}

		SQLServerSettings settings = task.SQLServerSettings;

		TaskDataSaveToDatabase taskData = new TaskDataSaveToDatabase
		{
			TaskSettingsId = task.Id,
			ServerName = settings.GetEffectiveServerInfo().GetFullNameForDisplay(),
			DatabaseName = settings.DatabaseName,
			TableName = settings.TableName
		};

		// An unconfigured connection is reported as an error before any database access or schema
		// sync.
		if( !settings.GetIsConfigured() )
		{
			taskData.ProcessStatus = TaskProcessStatus.Error;
			taskData.ErrorMessage = SharedGlobalStrings.Task_SqlServerNichtKonfiguriert;
			return new List<TaskData> { taskData };
		}

		try
		{
			// A sync that returns false is not reported here; only an exception from it reaches
			// the catch below.
			EnsureSchemaSyncOnce( settings );

			int attachmentCount = PopulateColumnValues( settings.MessageDataTable, context, task );
			bool hasAttachmentColumns = settings.MessageDataTable.PrimaryAttachment.Enabled
				|| settings.MessageDataTable.NameOfPrimaryAttachment.Enabled
				|| settings.MessageDataTable.AttachmentsAsZIPFile.Enabled;

			// Skips the message when attachment columns are enabled but no attachment passed the
			// filters. For example, with PrimaryAttachment enabled, PrimaryAttachmentIsOptional
			// false and zero matches, the status is Skipped and nothing is written.
			if( attachmentCount == 0 && hasAttachmentColumns && !task.PrimaryAttachmentIsOptional )
			{
				taskData.ProcessStatus = TaskProcessStatus.Skipped;
				taskData.ErrorMessage = SharedGlobalStrings.StatusKeinPassenderAnhang;
				return new List<TaskData> { taskData };
			}

			string messageId = context.Email?.MessageId ?? string.Empty;
			SQLServerEntryWriter writer = new SQLServerEntryWriter( settings, messageId );

			(bool checkSucceeded, bool entryExists, string msg) = await writer.TryGetEntryAlreadyExistsAsync( ct ).ConfigureAwait( false );

			bool overwrite = false;

			// Outcomes of the check: if the entry exists and the option is Cancel, the message is
			// skipped; if it exists under any other option, it is overwritten; if the check failed
			// with a message, that is an error; if it failed without a message, a plain insert is
			// attempted.
			if( checkSucceeded )
			{
				if( entryExists )
				{
					if( task.EntryExistsOption == TaskSettingsSaveToDatabase.EntryExistsOptions.Cancel )
					{
						taskData.ProcessStatus = TaskProcessStatus.Skipped;
						taskData.ErrorMessage = SharedGlobalStrings.Task_EintragExistiertBereits;
						return new List<TaskData> { taskData };
					}

					overwrite = true;
				}
			}
			else if( !string.IsNullOrEmpty( msg ) )
			{
				taskData.ProcessStatus = TaskProcessStatus.Error;
				taskData.ErrorMessage = msg;
				return new List<TaskData> { taskData };
			}

			(bool success, string errorMessage) = await writer.TryWriteEntryAsync( overwrite, ct ).ConfigureAwait( false );

			if( success )
			{
				taskData.ProcessStatus = TaskProcessStatus.Success;
			}
			else
			{
				taskData.ProcessStatus = TaskProcessStatus.Error;
				taskData.ErrorMessage = errorMessage;
			}
		}
		catch( Exception ex )
		{
			taskData.ProcessStatus = TaskProcessStatus.Error;
			// Prefers the inner exception's message, since wrapped exceptions often carry the
			// useful text there.
			taskData.ErrorMessage = ( ex.InnerException ?? ex ).Message;
		}

		return new List<TaskData> { taskData };
	}

	/// <summary>
	/// The check, the sync and the cache updates all happen inside one lock, so concurrent tasks
	/// cannot alter the same table at once. This also serializes syncs for different keys. A
	/// failure with an empty error message records nothing, so the next call tries again at once.
	/// </summary>
	private static void EnsureSchemaSyncOnce( SQLServerSettings settings )
	{
		string cacheKey = BuildSchemaSyncCacheKey( settings );

		lock( _schemaSyncSync )
		{
			if( _schemaSyncCache.TryGetValue( cacheKey, out DateTime lastSuccess )
				&& DateTime.UtcNow - lastSuccess < _schemaSyncSuccessTtl )
			{
				return;
			}

			// Example: a sync fails at time t; a call at t+20s returns without syncing, and a call
			// at t+31s tries again.
			if( _schemaSyncRetryCache.TryGetValue( cacheKey, out DateTime lastFailure )
				&& DateTime.UtcNow - lastFailure < _schemaSyncFailureRetryTtl )
			{
				return;
			}

			if( SQLServerTableManager.TryAddOrUpdateColumns( settings, out string errorMessage ) )
			{
				_schemaSyncCache[cacheKey] = DateTime.UtcNow;
				// A success clears any earlier failure, so a later failure starts a fresh
				// thirty-second window.
				_schemaSyncRetryCache.Remove( cacheKey );
				return;
			}

			if( !string.IsNullOrEmpty( errorMessage ) )
			{
				_schemaSyncRetryCache[cacheKey] = DateTime.UtcNow;
			}
		}
	}

	/// <summary>
	/// The key combines the connection, the database, the table and the ordinally sorted
	/// identifiers of the enabled columns. Enabling or disabling a column changes the key and
	/// forces a new sync, while the order returned by GetColumns does not matter. Settings without
	/// a connection id fall back to a "Legacy|" key built from the server name.
	/// </summary>
	public static string BuildSchemaSyncCacheKey( SQLServerSettings settings )
	{
		string connectionKey = settings.DatabaseConnectionId != Guid.Empty
			? settings.DatabaseConnectionId.ToString( "D" )
			: "Legacy|" + settings.ServerInfo?.GetFullName();

		List<string> columnsSnapshot = settings.MessageDataTable
			.GetColumns()
			.Where( c => c.Enabled )
			.Select( c => c.Identifier )
			.OrderBy( c => c, StringComparer.Ordinal )
			.ToList();

		string schemaSnapshot = string.Join( "|", columnsSnapshot );
		return connectionKey + "|" + settings.DatabaseName + "|" + settings.TableName + "|" + schemaSnapshot;
	}

	/// <summary>
	/// After this call, the next save for each key runs the column sync again.
	/// </summary>
	public static void ResetSchemaSyncCache()
	{
		lock( _schemaSyncSync )
		{
			_schemaSyncCache.Clear();
			_schemaSyncRetryCache.Clear();
		}
	}

	/// <summary>
	/// Writes every column's value, but builds the MSG, EML, primary attachment and ZIP bytes only
	/// for enabled columns. Returns the number of attachments left after filtering. A null email
	/// leaves the table untouched and returns 0.
	/// </summary>
	public static int PopulateColumnValues( MessageDataTable table, ProcessingContext context, TaskSettingsSaveToDatabase settings )
	{
		EmailMessage? email = context.Email;

		if( email == null )
		{
			return 0;
		}

		table.MessageId.Value = email.MessageId;
		table.SenderAddress.Value = email.Sender.Address;
		table.SenderName.Value = GetAddressFromSenderName( email.Sender );
		table.RecipientAddresses.Value = string.Join( "; ", email.To.Select( a => a.Address ) );
		table.RecipientNames.Value = string.Join( "; ", email.To.Select( GetAddressFromSenderName ) );
		table.CCRecipientAddresses.Value = string.Join( "; ", email.Cc.Select( a => a.Address ) );
		table.CCRecipientNames.Value = string.Join( "; ", email.Cc.Select( GetAddressFromSenderName ) );
		table.Subject.Value = email.Subject;
		table.TransmissionDate.Value = email.ReceivedDate;
		table.MessageText.Value = BuildMessageText( email, settings.RemoveHeaderFromMessageText );

		table.ProfileName.Value = context.Profile?.General?.Name ?? string.Empty;

		// Conversion failures are logged and leave the column null instead of failing the task.
		table.MSGFile.Value = table.MSGFile.Enabled ? GetMessageAsMsgBytes( email ) : null;
		table.EmlFile.Value = table.EmlFile.Enabled ? GetMessageAsEmlBytes( email ) : null;

		List<EmailAttachment> attachmentsToReturn = GetAttachmentsFrom( email, settings );
		EmailAttachment? firstAttachment = attachmentsToReturn.FirstOrDefault();

		// The primary attachment is the first one after the filters, with regular attachments
		// ordered before inline ones.
		table.NameOfPrimaryAttachment.Value = firstAttachment?.FileName ?? string.Empty;
		table.PrimaryAttachment.Value = table.PrimaryAttachment.Enabled ? firstAttachment?.Content : null;
		table.AttachmentsAsZIPFile.Value = table.AttachmentsAsZIPFile.Enabled ? ZipAttachmentsFrom( attachmentsToReturn ) : null;
		return attachmentsToReturn.Count;
	}

	/// <summary>
	/// Gives the display name, or the address when the name is blank; a null address yields an
	/// empty string.
	/// </summary>
	private static string GetAddressFromSenderName( EmailAddress em )
	{
		if( em == null )
		{
			return string.Empty;
		}

		if( string.IsNullOrWhiteSpace( em.Name ) )
		{
			return em.Address;
		}

		return em.Name;
	}

	/// <summary>
	/// With removeHeader the body is returned alone; otherwise a header of sender, sent time, To,
	/// Cc and subject lines comes before the body.
	/// </summary>
	public static string BuildMessageText( EmailMessage email, bool removeHeader )
	{
		if( email == null )
		{
			return string.Empty;
		}

		string body = email.GetBodyText() ?? string.Empty;

		if( removeHeader )
		{
			return body;
		}

		StringBuilder sb = new StringBuilder();
		sb.Append( SharedGlobalStrings.Von ).Append( ": " ).AppendLine( FormatAddress( email.Sender ) );
		
		// UTC times are shown as local time; Local and Unspecified values are used unchanged.
		DateTime sentDate = email.ReceivedDate.Kind == DateTimeKind.Utc
			? email.ReceivedDate.ToLocalTime()
			: email.ReceivedDate;
		// The day name comes from the current culture, but the date and time layout is fixed.
		sb.Append( SharedGlobalStrings.Gesendet ).Append( ": " )
			.AppendLine( sentDate.ToString( "dddd, dd.MM.yyyy HH:mm:ss", CultureInfo.CurrentCulture ) );

		// The To and Cc lines are left out when the list is null or empty.
		if( email.To != null && email.To.Count > 0 )
		{
			sb.Append( SharedGlobalStrings.An ).Append( ": " )
				.AppendLine( string.Join( "; ", email.To.Select( FormatAddress ) ) );
		}

		if( email.Cc != null && email.Cc.Count > 0 )
		{
			sb.Append( SharedGlobalStrings.Kopie ).Append( ": " )
				.AppendLine( string.Join( "; ", email.Cc.Select( FormatAddress ) ) );
		}

		sb.Append( SharedGlobalStrings.Betreff ).Append( ": " ).AppendLine( email.Subject ?? string.Empty );
		// A blank line separates the header from the body.
		sb.AppendLine();
		sb.Append( body );
		return sb.ToString();
	}

	private static string FormatAddress( EmailAddress? address )
	{
		if( address == null )
		{
			return string.Empty;
		}

		string addr = address.Address ?? string.Empty;
		string name = address.Name ?? string.Empty;

		// A name that differs from the address gives "Name <address>"; a blank name, or one equal
		// to the address ignoring case, gives the address alone.
		if( !string.IsNullOrWhiteSpace( name ) && !string.Equals( name, addr, StringComparison.OrdinalIgnoreCase ) )
		{
			return $"{name} <{addr}>";
		}

		return addr;
	}

	/// <summary>
	/// Regular attachments come first, then inline ones only when ProcessInlineAttachments is set;
	/// a null filter result adds nothing.
	/// </summary>
	private static List<EmailAttachment> GetAttachmentsFrom( EmailMessage email, TaskSettingsSaveToDatabase _parent )
	{
		List<EmailAttachment> attachments = new List<EmailAttachment>();

		List<EmailAttachment>? ap = AttachmentFilterHelper.ApplyFilter( email.GetRegularAttachments(), _parent.AttachmentFilter );

		if( ap != null )
		{
			attachments.AddRange( ap );
		}

		if( _parent.ProcessInlineAttachments )
		{
			List<EmailAttachment>? iap = AttachmentFilterHelper.ApplyFilter( email.GetInlineAttachments(), _parent.InlineAttachmentFilter );

			if( iap != null )
			{
				attachments.AddRange( iap );
			}
		}

		return attachments;
	}

	private static byte[]? GetMessageAsEmlBytes( EmailMessage email )
	{
		try
		{
			return EmailSaver.GetEmlBytes( email, false );
		}
		catch( Exception ex )
		{
			ErrorLog.Instance.Add( new ErrorLogItem( ex, string.Empty ) );
		}

		return null;
	}

	private static byte[]? GetMessageAsMsgBytes( EmailMessage email )
	{
		try
		{
			return EmailSaver.GetMsgBytes( email, false );
		}
		catch( Exception ex )
		{
			ErrorLog.Instance.Add( new ErrorLogItem( ex, string.Empty ) );
		}

		return null;
	}

	/// <summary>
	/// Attachments with null or empty content are skipped, and null is returned when no entry was
	/// written. leaveOpen keeps the stream readable after the archive is disposed, and that
	/// disposal finishes the archive before ToArray runs. Any error is logged and gives null.
	/// </summary>
	private static byte[]? ZipAttachmentsFrom( List<EmailAttachment> attachments )
	{
		if( attachments == null || attachments.Count == 0 )
		{
			return null;
		}

		try
		{
			using MemoryStream ms = new MemoryStream();
			int entryCount = 0;

			using( ZipArchive archive = new ZipArchive( ms, ZipArchiveMode.Create, leaveOpen: true ) )
			{
				HashSet<string> usedFileNames = new HashSet<string>( StringComparer.OrdinalIgnoreCase );

				foreach( EmailAttachment attachment in attachments )
				{
					if( attachment?.Content == null || attachment.Content.LongLength == 0 )
					{
						continue;
					}

					// Attachments without a file name are stored as "attachment.bin", made unique
					// like any other name.
					string entryName = MakeUniqueZipEntryName( attachment.FileName ?? "attachment.bin", usedFileNames );
					usedFileNames.Add( entryName );

					ZipArchiveEntry entry = archive.CreateEntry( entryName, CompressionLevel.Fastest );
					using Stream entryStream = entry.Open();
					entryStream.Write( attachment.Content, 0, attachment.Content.Length );
					entryCount++;
				}
			}

			return entryCount == 0 ? null : ms.ToArray();
		}
		catch( Exception ex )
		{
			ErrorLog.Instance.Add( new ErrorLogItem( ex, string.Empty ) );
		}

		return null;
	}

	/// <summary>
	/// Appends _1, _2 and so on before the extension until the name is unused, compared
	/// case-insensitively through the set's comparer. For example, with "report.pdf" and
	/// "report_1.pdf" already used, it returns "report_2.pdf".
	/// </summary>
	private static string MakeUniqueZipEntryName( string fileName, HashSet<string> usedFileNames )
	{
		if( !usedFileNames.Contains( fileName ) )
		{
			return fileName;
		}

		string name = Path.GetFileNameWithoutExtension( fileName );
		string extension = Path.GetExtension( fileName );

		for( int i = 1; i < int.MaxValue; i++ )
		{
			string candidate = $"{name}_{i}{extension}";

			if( !usedFileNames.Contains( candidate ) )
			{
				return candidate;
			}
		}

		return fileName + Guid.NewGuid().ToString( "N" );
	}
}
