using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik {

/// <summary>
/// Moves an email to another folder, either inside the same account or into a different account
/// </summary>
public class TaskExecutorMoveEmail : ITaskExecutor {

public TaskExecutorMoveEmail() {
}

public async Task<List<TaskData>> ExecuteAsync( ProcessingContext context, TaskExecutionContext services, CancellationToken ct = default( CancellationToken ) ) {
	// Settings of a different task type produce no task data at all rather than an error.
	var settings = context.CurrentTask as TaskSettingsMoveEmail;
	if ( settings == null )
		return new List<TaskData>();

	var task = new TaskDataMoveEmail();
	task.TaskSettingsId = settings.Id;
	task.SourceFolder = context.Email.FolderPath;

	if ( services.EmailProvider == null ) {
		task.ProcessStatus = TaskProcessStatus.Error;
		task.ErrorMessage = SharedGlobalStrings.KeinEmailProviderVerfuegbar;
		return new List<TaskData>() { task };
	}

	if ( !services.EmailProvider.Capabilities.SupportsMove ) {
		task.ProcessStatus = TaskProcessStatus.Error;
		task.ErrorMessage = SharedGlobalStrings.ProviderUnterstuetztKeinVerschieben;
		return new List<TaskData>() { task };
	}

	// Resolve the placeholders of the dynamic sub folder and combine it with the base folder
	string dynamic = PlaceholderReplacer.Replace( settings.DynamicSubFolder, context, false, false );

	// Combining with an empty dynamic part yields only the base folder; an all-blank result is
	// treated as no target.
	var baseFolder = FolderPathPlaceholderSplitter.Combine( settings.BaseFolder, dynamic );
	if ( string.IsNullOrWhiteSpace( baseFolder ) ) {
		task.ProcessStatus = TaskProcessStatus.Error;
		task.ErrorMessage = SharedGlobalStrings.KeinZielordnerAngegeben;
		return new List<TaskData>() { task };
	}

	// Cross-account move: destination lives in a different account than the
	// source profile.
	var emailAccounts = EmailAccounts.LoadCached();
	if ( settings.EmailAccountId != Guid.Empty
		&& context.EmailAccountId != Guid.Empty
		&& emailAccounts.ResolveAccountId( settings.EmailAccountId ) != emailAccounts.ResolveAccountId( context.EmailAccountId ) ) {
		// Accounts are compared after ResolveAccountId, so two ids that resolve to the same
		// account take the in-mailbox path below; an empty id on either side also stays
		// in-mailbox.
		return await ExecuteCrossAccountMoveAsync( settings, context, services, task, baseFolder, ct );
	}

	// Check if email is already in target folder
	if ( string.Equals( context.Email.FolderPath, baseFolder, StringComparison.OrdinalIgnoreCase ) )
		return new List<TaskData>();

	// Verify destination folder exists before attempting move
	// If not and configured, skip the task
	if ( settings.DestinationFolderMustExist ) {
		try {
			var destInfo = await services.EmailProvider.GetFolderAsync( baseFolder, ct );
			if ( destInfo == null ) {
				// Mark folder as unreachable so other tasks won't hit it again
				UnreachableFolders.Instance.Register( context.EmailAccountId, context.EmailAccountDisplayName, baseFolder, string.Format( SharedGlobalStrings.ZielordnerExistiertNicht, baseFolder ) );
				// The status for a missing folder comes from the settings, so this branch is not
				// necessarily an error.
				task.ProcessStatus = settings.ProcessStatusIfDestinationFolderNotExists;
				task.ErrorMessage = string.Format( SharedGlobalStrings.ZielordnerExistiertNicht, baseFolder );
				return new List<TaskData>() { task };
			}
		} catch ( Exception ex ) {
			// If folder lookup fails, treat as not exists: register unreachable and skip
			UnreachableFolders.Instance.Register( context.EmailAccountId, context.EmailAccountDisplayName, baseFolder, MissingFolderErrorDetector.BuildFriendlyMessage( ( ex.InnerException ?? ex ).Message ) );
			task.ProcessStatus = settings.ProcessStatusIfDestinationFolderNotExists;
			task.ErrorMessage = string.Format( SharedGlobalStrings.ZielordnerExistiertNicht, baseFolder );
			return new List<TaskData>() { task };
		}
	} else {
		// Auto-create nested folders if needed (for base paths)
		try {
			// A failed create is only logged; the move below still runs and reports its own error
			// if the folder is really absent.
			await services.EmailProvider.EnsureFolderExistsAsync( baseFolder, ct );
		} catch ( Exception ex ) {
			ErrorLog.Instance.Add( new ErrorLogItem( ex, $"Zielordner {baseFolder} konnte nicht erstellt werden - Fallback" ) );
		}
	}

	// 1.) Backup the original location before the provider move.
	string originalFolderPath = context.Email.FolderPath;
	string originalUniqueId = context.Email.UniqueId;

	// 2.) Move message via IEmailProvider
	// MessageNotFoundException means the mail is no longer at the source.
	bool alreadyMoved = false;
	try {
		string newUniqueId = await services.EmailProvider.MoveMessageAsync( originalFolderPath, originalUniqueId, baseFolder, context.Email.MessageId, ct );
		// 3.) Update runtime context so subsequent tasks operate on the new location
		context.Email.FolderPath = baseFolder;
		// A null id from the provider becomes an empty string; later tasks must accept an empty
		// UniqueId.
		context.Email.UniqueId = newUniqueId ?? string.Empty;

		task.DestinationFolder = baseFolder;
		// MoveEmail operates inside the current provider/account context, so the
		// destination account is always the execution provider's own account.
		task.DestinationAccountAddress = ResolveAccountAddress( context );
		task.DestinationAccountId = context.EmailAccountId;
		task.ProcessStatus = TaskProcessStatus.Success;
		// A successful move proves the folder reachable, clearing any earlier registration for
		// this account.
		UnreachableFolders.Instance.Unregister( context.EmailAccountId, baseFolder );

		// Mark email as processed to prevent reprocessing in new folder
		if ( settings.DoNotProcessAgain && services.EmailInfos != null ) {
			// Falls back to the deferred profile id when no profile is loaded.
			var profileId = context.Profile?.General.Id ?? context.DeferredProfileId;
			//If the provider did not return a new UniqueId, stamp the original
			//location instead so no email is stamped with an empty UniqueId.
			bool haveNewUid = !string.IsNullOrEmpty( context.Email.UniqueId );
			// Stamping falls back to the original folder and id when the provider returned no new
			// UniqueId, so no entry is written with an empty id.
			string stampFolder = haveNewUid ? baseFolder : originalFolderPath;
			string stampUid = haveNewUid ? context.Email.UniqueId : originalUniqueId;
			if ( !services.EmailInfos.MarkProcessedByProfile( context.Email.MessageId, stampUid, context.EmailAccountId, stampFolder, profileId ) )
				UINotificationItems.Instance.AddWarning( string.Format( SharedGlobalStrings.DoNotProcessAgainNichtAnwendbar, context.Profile?.General.Name ?? SharedGlobalStrings.P_Unknown ), string.Empty, SharedGlobalStrings.P_DoNotProcessAgain );
		}
	} catch ( MessageNotFoundException ) {
		// Nothing at the source to move: the result depends only on whether the destination folder
		// is missing, and otherwise no task data is returned.
		alreadyMoved = true;
	} catch ( Exception ex ) {
		string message = ( ex.InnerException ?? ex ).Message;
		// Only errors that look like a missing folder mark it unreachable; other failures, such as
		// a full quota, leave the registry unchanged.
		if ( MissingFolderErrorDetector.LooksLikeMissingFolderError( message ) )
			UnreachableFolders.Instance.Register( context.EmailAccountId, context.EmailAccountDisplayName, baseFolder, MissingFolderErrorDetector.BuildFriendlyMessage( message ) );
		task.ProcessStatus = TaskProcessStatus.Error;
		task.ErrorMessage = QuotaExceededErrorDetector.BuildTaskErrorMessage( message );
		ErrorLog.Instance.Add( new ErrorLogItem( ex, string.Empty ) );
	}

	if ( alreadyMoved ) {
		// The message is gone at the source: only a missing destination folder is reported
		if ( await IsDestinationFolderMissingAsync( services.EmailProvider, baseFolder, ct ) ) {
			UnreachableFolders.Instance.Register( context.EmailAccountId, context.EmailAccountDisplayName, baseFolder, string.Format( SharedGlobalStrings.ZielordnerExistiertNicht, baseFolder ) );
			task.ProcessStatus = settings.ProcessStatusIfDestinationFolderNotExists;
			task.ErrorMessage = string.Format( SharedGlobalStrings.ZielordnerExistiertNicht, baseFolder );
			return new List<TaskData>() { task };
		}
		return new List<TaskData>();
	}

	return new List<TaskData>() { task };
}

/// <summary>
/// Returns true only when the folder lookup succeeds and finds no folder; a failing lookup counts as not missing.
/// </summary>
static async Task<bool> IsDestinationFolderMissingAsync( IEmailProvider provider, string folder, CancellationToken ct ) {
	if ( provider == null || string.IsNullOrWhiteSpace( folder ) )
		return false;
	try {
		return await provider.GetFolderAsync( folder, ct ) == null;
	} catch {
		return false;
	}
}

/// <summary>
/// Falls back to the display name when the account id is no longer in the cached list.
/// </summary>
static string ResolveAccountAddress( ProcessingContext context ) {
	if ( context.EmailAccountId == Guid.Empty )
		return string.Empty;
	EmailAccountSettings account = EmailAccounts.LoadCached().GetById( context.EmailAccountId );
	if ( account == null )
		return context.EmailAccountDisplayName ?? string.Empty;
	return ResolveAccountAddress( account );
}

/// <summary>
/// Precedence: shared mailbox address, then username, then display name, then empty.
/// </summary>
static string ResolveAccountAddress( EmailAccountSettings account ) {
	if ( account == null )
		return string.Empty;
	if ( !string.IsNullOrEmpty( account.SharedMailboxAddress ) )
		return account.SharedMailboxAddress;
	if ( !string.IsNullOrEmpty( account.Username ) )
		return account.Username;
	return account.DisplayName ?? string.Empty;
}

/// <summary>
/// Cross-account move: round-trip the message as MIME from the source provider
/// to the destination provider and delete it at the source. The runtime
/// <c>context.Email.FolderPath</c> is then stamped with the destination folder so
/// subsequent steps in the same profile see the email in its new home.
/// </summary>
static async Task<List<TaskData>> ExecuteCrossAccountMoveAsync(
	TaskSettingsMoveEmail settings, ProcessingContext context,
	TaskExecutionContext services, TaskDataMoveEmail task,
	string baseFolder, CancellationToken ct ) {
	// Both source and destination must support the MIME roundtrip; the source is checked first
	// because it must deliver the raw bytes.
	if ( !services.EmailProvider.Capabilities.SupportsMimeRoundtrip ) {
		task.ProcessStatus = TaskProcessStatus.Error;
		task.ErrorMessage = string.Format( SharedGlobalStrings.CrossAccountProviderUnterstuetztKeinMime, context.EmailAccountDisplayName ?? string.Empty );
		return new List<TaskData>() { task };
	}

	// Resolve destination account by id.
	EmailAccountSettings dest = services.EmailAccounts?.GetById( settings.EmailAccountId );
	if ( dest == null ) {
		task.ProcessStatus = TaskProcessStatus.Error;
		task.ErrorMessage = string.Format( SharedGlobalStrings.CrossAccountZielkontoNichtGefunden, settings.EmailAccountId );
		return new List<TaskData>() { task };
	}
	string destAddress = ResolveAccountAddress( dest );

	// Cross-account move requires the destination provider to support the
	// MIME roundtrip contract.
	if ( !EmailProviderCapabilities.GetForProvider( dest.ProviderType ).SupportsMimeRoundtrip ) {
		task.ProcessStatus = TaskProcessStatus.Error;
		task.ErrorMessage = string.Format( SharedGlobalStrings.CrossAccountProviderUnterstuetztKeinAnhaengen, destAddress );
		return new List<TaskData>() { task };
	}

	// Backoff guard: destination account recently failed, so skip until the backoff expires.
	TimeSpan suspendedRemaining;
	if ( AccountUnreachableBackoff.Instance.IsSuspended( dest.Id, out suspendedRemaining ) ) {
		// Rounds down to whole minutes but reports at least 1, e.g. 30 seconds remaining shows as
		// 1 minute.
		int minutes = System.Math.Max( 1, (int)suspendedRemaining.TotalMinutes );
		task.ProcessStatus = TaskProcessStatus.Error;
		task.ErrorMessage = string.Format( SharedGlobalStrings.CrossAccountZielkontoNichtErreichbar, destAddress, minutes );
		return new List<TaskData>() { task };
	}

	// Dispatch to destination provider via the pool.
	IEmailProvider destProvider = null;
	try {
		// The provider comes from a pool keyed by destination account and is reused across calls
		// until invalidated.
		destProvider = await CrossAccountProviderPool.GetOrCreateAsync( dest, services.CreateEmailProvider, services.EncryptionPassPhrase, ct );

		// Resolve / create destination folder path
		if ( settings.DestinationFolderMustExist ) {
			var destInfo = await destProvider.GetFolderAsync( baseFolder, ct );
			if ( destInfo == null ) {
				UnreachableFolders.Instance.Register( dest.Id, destAddress, baseFolder, string.Format( SharedGlobalStrings.ZielordnerExistiertNicht, baseFolder ) );
				task.ProcessStatus = settings.ProcessStatusIfDestinationFolderNotExists;
				task.ErrorMessage = string.Format( SharedGlobalStrings.ZielordnerExistiertNicht, baseFolder );
				return new List<TaskData>() { task };
			}
		} else {
			try {
				await destProvider.EnsureFolderExistsAsync( baseFolder, ct );
			} catch( Exception ex ) {
				ErrorLog.Instance.Add( new ErrorLogItem( ex, $"Ziel-Ordner {baseFolder} konnte nicht erstellt werden - Fallback" ) );
			}
		}

		// Backup the original location before the destination append so the
		// source message can still be stamped by DoNotProcessAgain below.
		string originalFolderPath = context.Email.FolderPath;
		string originalUniqueId = context.Email.UniqueId;

		// MIME roundtrip — source.GetMessageMime -> destination.AppendMimeMessage.
		long guardSize;
		// Checked before any data is read, so an oversized mail never reaches the destination.
		if ( CrossAccountMailSizeGuard.IsTooLarge( context.Email, out guardSize ) ) {
			task.ProcessStatus = TaskProcessStatus.Error;
			task.ErrorMessage = string.Format( SharedGlobalStrings.CrossAccountMailZuGross, guardSize, 100 );
			return new List<TaskData>() { task };
		}

		// The message is fully read into memory before anything is written, so a failed read
		// leaves both accounts untouched; the size guard above keeps this buffer bounded.
		byte[] mimeBytes = await services.EmailProvider.GetMessageMimeAsync( originalFolderPath, originalUniqueId, ct );
		// Only the Read, Replied and Flagged bits are carried over; every other flag is dropped at
		// the destination.
		var destFlags = context.Email.Flags
			& ( EmailMessageFlags.Read | EmailMessageFlags.Replied | EmailMessageFlags.Flagged );
		string newUniqueId = await destProvider.AppendMimeMessageAsync( baseFolder, mimeBytes, destFlags, ct );

		// Delete from source — the provider handles its own retry/soft-delete logic.
		await services.EmailProvider.DeleteMessageAsync( originalFolderPath, originalUniqueId, ct );

		// Stamp runtime context with the destination so remaining tasks in this
		// profile operate on the new location.
		context.Email.FolderPath = baseFolder;
		context.Email.UniqueId = newUniqueId ?? string.Empty;

		task.DestinationFolder = baseFolder;
		task.DestinationAccountAddress = destAddress;
		task.DestinationAccountId = dest.Id;
		task.ProcessStatus = TaskProcessStatus.Success;
		UnreachableFolders.Instance.Unregister( dest.Id, baseFolder );

		if ( settings.DoNotProcessAgain && services.EmailInfos != null ) {
			int profileId = context.Profile?.General.Id ?? context.DeferredProfileId;
			//Stamp the source location in the source account.
			if ( !services.EmailInfos.MarkProcessedByProfile( context.Email.MessageId, originalUniqueId, context.EmailAccountId, originalFolderPath, profileId ) )
				UINotificationItems.Instance.AddWarning( string.Format( SharedGlobalStrings.DoNotProcessAgainNichtAnwendbar, context.Profile?.General.Name ?? SharedGlobalStrings.P_Unknown ), string.Empty, SharedGlobalStrings.P_DoNotProcessAgain );

			// Also stamp the new location in the destination account.
			if ( !string.IsNullOrEmpty( newUniqueId ) )
				services.EmailInfos.MarkProcessedByProfile( context.Email.MessageId, newUniqueId, dest.Id, baseFolder, profileId );
		}
	} catch ( Exception ex ) {
		string message = ( ex.InnerException ?? ex ).Message;
		// Registered under the destination account, since folder errors in this block come from
		// the destination.
		if ( MissingFolderErrorDetector.LooksLikeMissingFolderError( message ) )
			UnreachableFolders.Instance.Register( dest.Id, destAddress, baseFolder, MissingFolderErrorDetector.BuildFriendlyMessage( message ) );
		// Drop the cached pair on any failure — the next attempt will reconnect.
		try { CrossAccountProviderPool.Invalidate( dest.Id ); } catch { /* pool owns its own lifecycle */ }
		task.ProcessStatus = TaskProcessStatus.Error;
		task.ErrorMessage = QuotaExceededErrorDetector.BuildTaskErrorMessage( message );
		ErrorLog.Instance.Add( new ErrorLogItem( ex, string.Empty ) );
	}

	return new List<TaskData>() { task };
}

}
}
