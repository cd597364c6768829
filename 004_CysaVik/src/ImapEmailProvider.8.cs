using Rebex.Net;

namespace CysaVik
{
	/// <summary>
	/// IMAP-Implementierung des IEmailProvider-Interfaces auf Basis von Rebex.Net.Imap.
	/// </summary>
	public partial class ImapEmailProvider : IEmailProvider, IDisposable
	{
		/// <summary>
		/// Durchsucht alle Ordner nach einer Nachricht, deren Header dem angegebenen Wert entspricht, und lädt sie vollständig.
		/// </summary>
		/// <param name="folderPath">Der gesuchte Header-Wert.</param>
		/// <param name="cancellationToken">Ein CancellationToken, das zum Abbrechen der Aktion verwendet werden kann.</param>
		/// <returns>Ein Task, der die gefundene Nachricht repräsentiert, oder null, wenn keine Nachricht gefunden wird.</returns>
		public async Task<EmailMessage> GetLoadedFolderAsync(string folderPath, CancellationToken cancellationToken = default)
		{
			if (string.IsNullOrEmpty(folderPath))
			{
				return null;
			}

			var folders = await GetFoldersAsync(cancellationToken);

			// Suche nach passendem Ordner
			List<string> folderList = [];

			foreach (var folder in folders)
			{
				CollectFolderPaths(folder, folderList);
			}
			int failedCount = 0;
			Exception firstFolderException = null;
			int previousTimeout = this.imapClient.Timeout;
			// The timeout is raised to at least 300000 ms (5 minutes) for the whole scan, because
			// a header search over a large folder can run long. A larger existing timeout is kept
			// as it is.
			this.imapClient.Timeout = Math.Max(previousTimeout, 300000); // 5 min

			try
			{
				foreach (var folder in folderList)
				{
					try
					{
						// Cancellation is checked before each folder, so a cancel stops the scan
						// between folders. The OperationCanceledException is rethrown below
						// instead of being counted as a folder failure.
						cancellationToken.ThrowIfCancellationRequested();

						await imapClient.SelectFolderAsync(folder, true);

						var searchResult = await imapClient.SearchAsync(ImapListFields.Envelope, new[] { ImapSearchParameter.Header(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458720658), folderPath) });

						if (searchResult != null && searchResult.Count > 0)
						{
							// Only the first match is loaded. Later matches and the remaining
							// folders are never searched.
							var message = await GetFullMessageAsync(folder, searchResult[0].UniqueId.ToString(), cancellationToken);
							if (message != null)
							{
								message.FolderPath = folder;
							}
							return message;
						}
					}
					catch (OperationCanceledException)
					{
						throw;
					}
					catch (Exception ex)
					{
						// A failing folder does not stop the scan. Only the first exception is
						// kept, and it becomes the inner exception.
						failedCount++;
						firstFolderException ??= ex;
					}
				}
			}
			finally
			{
				// This runs on return, on cancellation and on exception, so the client always gets
				// its previous timeout back.
				this.imapClient.Timeout = previousTimeout;
			}

			// A miss returns null only when every folder was searched. If any folder failed, the
			// message may be in that folder, so the caller gets an exception with the failure
			// count instead.
			if (failedCount > 0)
			{
				throw new FolderSearchIncompleteException(failedCount, firstFolderException);
			}

			return null;
		}

		/// <summary>
		/// Repräsentiert eine Ausnahme, die auftritt, wenn eine Ordnersuche nicht vollständig abgeschlossen werden kann.
		/// </summary>
		/// <remarks>Diese Ausnahme wird typischerweise verwendet, um die Anzahl der Fehlschläge anzugeben, die während eines Ordner-Suchvorgangs aufgetreten sind.</remarks>
		/// <param name="failedCount">The number of folders that could not be searched is initialized to the specified value.</param>
		/// <param name="innerException">The exception that caused the folder search operation to fail.</param>
		public sealed class FolderSearchIncompleteException(int failedCount, Exception innerException) : Exception(SharedGlobalStrings.Ordnersuchenichtbeendet.Replace(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458794644), failedCount.ToString()), innerException);

		/// <returns>Task.</returns>
		public async Task SetEmailFlag(string folderPath, string emailUniqueID, EmailMessageFlags flags, CancellationToken cancellationToken = default)
		{
			folderPath = await EnsureFolderSelectedAsync(folderPath, false);

			// Seen and Flagged are set or cleared to match the flags. Answered and Deleted below
			// are only ever added and are never removed here.
			await SetMessageFlagAsync(emailUniqueID, ImapMessageFlags.Seen, (flags & EmailMessageFlags.Read) == EmailMessageFlags.Read);

			await SetMessageFlagAsync(emailUniqueID, ImapMessageFlags.Flagged, (flags & EmailMessageFlags.Flagged) == EmailMessageFlags.Flagged);

			if ((flags & EmailMessageFlags.Replied) == EmailMessageFlags.Replied)
			{
				await this.imapClient.SetMessageFlagsAsync(emailUniqueID, ImapFlagAction.Add, ImapMessageFlags.Answered, null, null);
			}

			if ((flags & EmailMessageFlags.Deleted) == EmailMessageFlags.Deleted)
			{
				await this.imapClient.SetMessageFlagsAsync(emailUniqueID, ImapFlagAction.Add, ImapMessageFlags.Deleted, null, null);
			}
		}
	}
}
