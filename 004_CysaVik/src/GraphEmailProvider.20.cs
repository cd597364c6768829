/*
 * Stores a raw MIME message in a mailbox folder through Graph, patches a message's extended
 * properties, and pages through message listings. StoreInOutboxAsync uploads the message, sets its
 * read and submit-time properties, resolves the folder and moves the message there, then
 * optionally flags it. If the property patch or the move fails, the uploaded copy is deleted.
 * FetchMessagesAsync starts from a stored delta URL or a built URL, follows nextLink pages, skips
 * tombstones, and saves the final deltaLink under RemoteFolder.Id and the platform message id.
 */
#nullable enable

using Rebex;
using Rebex.Mail;
using Rebex.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace CysaVik
{
	public partial class GraphEmailProvider : IEmailProvider, IDisposable
	{
		/// <summary>
		/// Uploads a MIME message via Graph, sets its read state and submit time, moves it into
		/// the target folder and applies the flag when requested. Returns the id of the moved message.
		/// </summary>
		public async Task<string> StoreInOutboxAsync(byte[] mimeBytes, string folderPath, EmailMessageFlags flags, CancellationToken ct)
		{
			if (mimeBytes is null || mimeBytes.Length == 0)
			{
				throw new ArgumentException("MIME data must not be empty.", nameof(mimeBytes));
			}

			mimeBytes = StripDraftMarkerHeaders(mimeBytes);

			// Determine send-time for Outlook "Entworfen um" field
			DateTime mimeDate = DateTime.MinValue;
			// A parse failure is swallowed, so mimeDate stays MinValue and no submit-time
			// properties are sent.
			try
			{
				var tmpMsg = new MailMessage();
				tmpMsg.Load(new MemoryStream(mimeBytes));
				mimeDate = tmpMsg.Date.UniversalTime;
			}
			catch { }

			// Dates on or before 1990-01-01 UTC count as missing, which covers the MinValue left
			// by a failed parse.
			bool hasValidMimeDate = mimeDate > new DateTime(1990, 1, 1, 0, 0, 0, DateTimeKind.Utc);

			// The MIME bytes, after the header stripping above, are posted as base64 text to
			// create the message.
			string base64 = Convert.ToBase64String(mimeBytes);
			var created = await GraphPostAsync($"{GetBaseUrl()}/messages", base64, "text/plain", ct);

			string id;
			using (var createdDoc = JsonDocument.Parse(created))
			{
				var createdRoot = createdDoc.RootElement;
				if (!createdRoot.TryGetProperty("id", out var idProp) || idProp.ValueKind != JsonValueKind.String)
				{
					throw new InvalidOperationException("Graph did not return an id for the uploaded message.");
				}

				// The ValueKind check above guarantees a string, so the empty fallback only
				// satisfies the nullable annotation.
				id = idProp.GetString() ?? string.Empty;
			}

			// The property value is "1" when Read is requested and "0" otherwise, and it is always
			// sent.
			int flagCode = 0;
			if ((flags & EmailMessageFlags.Read) == EmailMessageFlags.Read)
			{
				flagCode |= 1;
			}

			var flagList = new List<object>
			{
				new { id = "PR_MESSAGE_FLAGS", value = flagCode.ToString() }
			};

			if (hasValidMimeDate)
			{
				// mimeDate comes from UniversalTime, so the literal Z suffix is accurate; the
				// format has seven fractional digits.
				string graphDate = mimeDate.ToString("yyyy-MM-dd'T'HH:mm:ss.fffffffZ");
				flagList.Add(new { id = "MAPI_CLIENT_SUBMIT_TIME", value = graphDate });
				// Both submit properties receive the same timestamp string.
				flagList.Add(new { id = "PROP_ID_SECURE_SUBMIT_FLAGS", value = graphDate });
			}

			string flagBody = JsonSerializer.Serialize(new { singleValueExtendedProperties = flagList });

			string movedJson;
			try
			{
				await GraphPatchAsync($"{GetBaseUrl()}/messages/{id}", flagBody, ct);

				// The folder is resolved only after the patch succeeds, so a resolve failure also
				// triggers the delete below.
				string destinationId = await ResolveFolderIdAsync(folderPath, ct);
				string moveBody = JsonSerializer.Serialize(new { destinationId });
				movedJson = await GraphPostJsonAsync($"{GetBaseUrl()}/messages/{id}/move", moveBody, ct);
			}
			catch (Exception ex)
			{
				// Remove the uploaded message so no orphan stays behind
				await TryDeleteMessageAsync(id, ct);

				if (IsIrresolvableConflict(ex))
				{
					// The message from the inner exception is preferred when one exists, and the
					// original exception is kept as the cause.
					throw new InvalidOperationException(string.Concat(SharedGlobalStrings.GraphKopieKonflikt, ": ", (ex.InnerException ?? ex).Message), ex);
				}

				throw;
			}

			// The move response's id is preferred because the moved message may carry a new id; an
			// unparsable response falls back to the upload id.
			string resultId = id;
			try
			{
				using var movedDoc = JsonDocument.Parse(movedJson);
				var movedRoot = movedDoc.RootElement;
				if (movedRoot.TryGetProperty("id", out var movedId) && movedId.ValueKind == JsonValueKind.String)
				{
					resultId = movedId.GetString() ?? id;
				}
			}
			catch { }

			// A flagging failure is only logged, because the message is already stored and its id
			// is still returned.
			if ((flags & EmailMessageFlags.Flagged) == EmailMessageFlags.Flagged)
			{
				try
				{
					await SetMessageFlagsAsync(folderPath, resultId, flags, ct);
				}
				catch (Exception ex)
				{
					ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
				}
			}

			return resultId;
		}



	public async Task MarkOutboxMessagesSubmittedAsync(string messageId, List<string> ids, CancellationToken ct)
	{
		// The list is serialized as a property named ids in the PATCH body.
		var body = JsonSerializer.Serialize(new { ids });
		await GraphPatchAsync($"{GetBaseUrl()}/messages/{messageId}", body, ct);
	}





	public async Task<List<EmailMessageInfo>> FetchMessagesAsync(string platformMessageId, string? deltaUrl, int pageSize, EmailFetchOptions? options, CancellationToken ct)
		{
			// A stored delta URL takes precedence over building a fresh query.
			string? url = !string.IsNullOrEmpty(deltaUrl) ? deltaUrl : BuildMessagesUrl(platformMessageId, options);

			var results = new List<EmailMessageInfo>();
			string? deltaLinkCaptured = null;

			while (!string.IsNullOrEmpty(url))
			{
				ct.ThrowIfCancellationRequested();
				IPCData.ResetLastHeartbeat();

				// Copying url into a per-iteration local keeps the retry lambda on this page's
				// URL, because url is reassigned further down.
				string pageUrl = url;
				using var doc = await ExecuteWithRetryAsync(() => GraphGetDocumentAsync(pageUrl, pageSize, ct), "FetchMessages", ct);

				var root = doc.RootElement;
				if (root.TryGetProperty("value", out var arr) && arr.ValueKind == JsonValueKind.Array)
				{
					foreach (var item in arr.EnumerateArray())
					{
						// Tombstone entries from delta queries represent deleted messages.
						if (item.TryGetProperty("@removed", out _))
						{
							continue;
						}

						// Items that Parse returns as null are dropped silently.
						var info = Parse(item);
						if (info != null)
						{
							results.Add(info);
						}
					}
				}

				// Delta pages expose either @odata.nextLink (paging continues), @odata.deltaLink
				// (terminal, contains a fresh $deltatoken for the next poll) or neither. Capture
				// the deltaLink from whichever page it appears on, then stop paging on it.
				url = null;
				// nextLink is checked first, so a deltaLink is recorded only on a page with no
				// further paging.
				if (root.TryGetProperty("@odata.nextLink", out var n) && n.ValueKind == JsonValueKind.String)
				{
					url = n.GetString();
				}
				else if (root.TryGetProperty("@odata.deltaLink", out var dl) && dl.ValueKind == JsonValueKind.String)
				{
					deltaLinkCaptured = dl.GetString();
				}
			}

			// If no page carried a deltaLink, the previously stored token is left unchanged.
			if (!string.IsNullOrEmpty(deltaLinkCaptured))
			{
				GraphDeltaTokens.Instance.Set(RemoteFolder.Id, platformMessageId, deltaLinkCaptured);
			}

			return results;
		}
	}
}
