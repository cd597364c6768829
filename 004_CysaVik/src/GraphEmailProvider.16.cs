using System.Text.Json;
using System.Threading;
using Rebex.Net;

namespace CysaVik;

/// <summary>
/// IEmailProvider implementation backed by the Microsoft Graph API.
/// </summary>
public partial class GraphEmailProvider : IEmailProvider, IDisposable
{
	/// <summary>
	/// Returns null when the id is null or empty, when no message matches, or when the lookup
	/// reports the item as not found; other lookup failures surface as
	/// FolderSearchIncompleteException.
	/// </summary>
	public async Task<EmailMessage?> GetMessageByMessageIdAsync(string messageId, CancellationToken cancellationToken)
	{
		if (string.IsNullOrEmpty(messageId))
			return null!;

		// Graph's internetMessageId carries the angle brackets; add them when the stored id lacks them.
		var normalised = messageId.Trim();
		// An id already starting with "<" is used as given, so "abc@x" becomes "<abc@x>".
		var bracketed = normalised.StartsWith("<") ? normalised : "<" + normalised + ">";

		// Graph OData filter requires single-quote escaping
		var escaped = bracketed.Replace("'", "''");

		var url = GraphBaseUrl() + "/messages"
				+ "?$filter=" + Uri.EscapeDataString($"internetMessageId eq '{escaped}'");

		string? graphId = null;
		string? parentFolderId = null;

		try
		{
			var json = await GetJsonAsync(url, cancellationToken);
			using var doc = JsonDocument.Parse(json);
			if (doc.RootElement.TryGetProperty("value", out var valueArr)
				&& valueArr.ValueKind == JsonValueKind.Array
				&& valueArr.GetArrayLength() > 0)
			{
				var first = valueArr[0];
				if (first.TryGetProperty("id", out var idEl))
				{
					graphId = idEl.GetString();
					// Only the first match is used; when several stored messages share the header
					// id, the rest are ignored.
					if (valueArr[0].TryGetProperty("parentFolderId", out var folderIdEl))
						parentFolderId = folderIdEl.GetString();
				}
			}
		}
		catch (Exception ex) when (IsItemNotFoundException(ex))
		{
			return null!;
		}
		catch (OperationCanceledException)
		{
			throw; // Don't wrap cancellation
		}
		catch (Exception ex)
		{
			// Any other failure means the search could not finish, which callers must not read as
			// "message absent".
			throw new FolderSearchIncompleteException(ex);
		}

		if (string.IsNullOrEmpty(graphId))
			return null!;

		// The folder is unknown here; the message is looked up by its Graph id alone.
		var email = await GetFullMessageAsync(string.Empty, graphId, cancellationToken);

		// Resolve the display name of the message's parent folder for FolderPath.
		if (email is null || string.IsNullOrEmpty(parentFolderId))
			return email;

		// The folder-name lookup runs only after the message itself was loaded, so its failure
		// never loses the message.
		try
		{
			var meta = await GetJsonAsync(
				$"{GraphBaseUrl()}/mailFolders/{parentFolderId}?$select=displayName",
				cancellationToken);
			using var metaDoc = JsonDocument.Parse(meta);
			if (metaDoc.RootElement.TryGetProperty("displayName", out var folderNameEl))
			{
				email.FolderPath = folderNameEl.GetString() ?? string.Empty;
			}
		}
		catch
		{
			// Non-fatal — leave FolderPath as-is if the lookup fails
		}

		return email;
	}

	public async Task MarkSafeAsync(string emailId, EmailMessageFlags flags, CancellationToken cancellationToken)
	{
		// Both properties are always sent: a flag missing from the mask clears it, so isRead
		// becomes false and the status "notFlagged".
		var isRead = (flags & EmailMessageFlags.Read) == EmailMessageFlags.Read;
		var flagStatus = (flags & EmailMessageFlags.Flagged) == EmailMessageFlags.Flagged
			? "flagged"
			: "notFlagged";

		var patch = new
		{
			isRead = isRead,
			flag = new { flagStatus = flagStatus }
		};

		var bodyJson = JsonSerializer.Serialize(patch);
		var url = $"{GraphBaseUrl()}/messages/{emailId}";

		await PatchJsonAsync(url, bodyJson, cancellationToken);
	}

	public async Task ClearFlagsAsync(string emailId, EmailMessageFlags flags, CancellationToken cancellationToken)
	{
		// Nothing to send when none of the requested flags maps to a Graph property.
		var bodyJson = BuildFlagPatchJson(flags, false, false);
		if (bodyJson is null)
			return;

		var url = $"{GraphBaseUrl()}/messages/{emailId}";

		await PatchJsonAsync(url, bodyJson, cancellationToken);
	}

	// ── private helpers ───────────────────────────────────────────────────────

	private async Task<T> WithTokenRetryAsync<T>(Func<Task<T>> action, CancellationToken ct)
	{
		// Fails before any request when the account is already known to be unreachable.
		ThrowIfAccountUnreachable();

		try
		{
			return await action().ConfigureAwait(false);
		}
		catch (Exception ex) when (GraphErrorClassifier.IsTerminalAccountError(ex, out var reason))
		{
			// The account's authentication is permanently broken: apply the cooldown and
			// report the account as unreachable.
			ApplyTerminalAccountCooldown(reason, ex);
			// Terminal errors are matched before the token-expiry filter, so a broken account is
			// never retried.
			throw new AccountTerminalUnreachableException(AccountAddress(), reason, ex);
		}
		catch (Exception ex) when (IsAuthExpiredException(ex) && TryAcquireAccountToken())
		{
			// Token renewed — reload the account and retry once
			await HotSwapAccountAsync(ct).ConfigureAwait(false);
			// A second failure here propagates unwrapped; there is no further retry.
			return await action().ConfigureAwait(false);
		}
		catch (Exception ex) when (IsMailboxMoveInProgressException(ex))
		{
			// Graph reports the mailbox is being moved; skip this cycle without
			// treating it as a failure.
			HandleMailboxMoveInProgress();
			// Reported as a cooldown so the caller skips this cycle instead of counting an error.
			throw new AccountAuthCooldownException(SharedGlobalStrings.GraphMailboxMoveInProgressCycleSkipped, ex);
		}
	}

	private sealed class ResolvedGraphFolder
	{
		public GraphFolderId? FolderId { get; init; }

		public string DisplayName { get; init; } = string.Empty;

		public string FullPath { get; init; } = string.Empty;

		public string[] Segments { get; init; } = Array.Empty<string>();

		public string[] ParentSegments { get; init; } = Array.Empty<string>();
	}
}
