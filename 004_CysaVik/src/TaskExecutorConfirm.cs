using System.Net.Http;
using System.Text;



namespace CysaVik;

/// <summary>
/// Class for executing "confirm" tasks.
/// </summary>
public class TaskExecutorConfirm : ITaskExecutor
{
	/// <summary>
	/// HTTP-Client für Bestätigungs-Aufrufe (geteilter HttpClient).
	/// Timeout wird pro Request mit CancelAfter gesetzt (konfigurierbar), nicht über das globale Client-Timeout.
	/// </summary>
	private static readonly HttpClient httpClient = _CreateHttpClient();

	private static HttpClient _CreateHttpClient()
	{
		HttpClient client = SecureHttpClientFactory.Create();
		// Timeout is disabled on the shared client because each request sets its own limit through
		// a linked token; a client timeout would cap every call regardless of the option.
		client.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
		return client;
	}

	public async Task<List<TaskData>> ExecuteAsync(ProcessingContext context, TaskExecutionContext services, CancellationToken ct = default)
	{
		TaskSettingsConfirm? confirmTaskSettings = context.CurrentTask as TaskSettingsConfirm;
		if (confirmTaskSettings == null)
		{ return []; }       // Irrecoverable error. Should not happen but anyway.
		TaskDataConfirm confirmTaskData = new TaskDataConfirm()
		{
			TaskSettingsId = confirmTaskSettings.Id
		};

		// Check if a confirmation URL is specified.
		if (string.IsNullOrWhiteSpace(confirmTaskSettings.UrlPrefix))
		{
			confirmTaskData.ProcessStatus = TaskProcessStatus.Error;
			confirmTaskData.ErrorMessage = SharedGlobalStrings.Task_KeineUrlAngegeben;
			return [confirmTaskData];
		}

		try
		{
			// Placeholder im Prefix vorab auflösen.
			string urlPrefix = PlaceholderReplacer.Replace(confirmTaskSettings.UrlPrefix, context, false, false);
			if (!ConfirmerHelper.TryGetLink(context.Email, urlPrefix, out string? link, out string? errorMessage))
			{
				confirmTaskData.ProcessStatus = TaskProcessStatus.Error;
				confirmTaskData.ErrorMessage = errorMessage;
				return [confirmTaskData];
			}
			confirmTaskData.Link = link;
			confirmTaskData.RequestedUrl = link;  // tatsächlich aufgerufene URL

			// Goes through the settable delegate, so the fetch can be replaced without network
			// access.
			string response = await FetchUrlAsync(link!, ct).ConfigureAwait(false);
			if (!string.IsNullOrEmpty(confirmTaskSettings.MandatoryPartOfResult))
			{
				// The term is matched ignoring case anywhere in the decoded text, which may be cut
				// at the byte limit.
				if (response.Contains(confirmTaskSettings.MandatoryPartOfResult, StringComparison.OrdinalIgnoreCase))
				{
					confirmTaskData.ProcessStatus = TaskProcessStatus.Success;
					// Only the first 200 characters are stored as the snippet.
					confirmTaskData.ResponseSnippet = (response.Length > 200 ? response[..200] : response);
				}
				else
				{
					confirmTaskData.ProcessStatus = TaskProcessStatus.Error;
					confirmTaskData.ErrorMessage = SharedGlobalStrings.AngegebenerBegriffNichtImTextDerErgebnisseite;
				}
			}
			else
			{
				confirmTaskData.ProcessStatus = TaskProcessStatus.Success;
			}
				
		}
		catch (Exception ex)
		{
			confirmTaskData.ProcessStatus = TaskProcessStatus.Error;
			confirmTaskData.ErrorMessage = string.Format(SharedGlobalStrings.UnerwarteterFehler, (ex.InnerException ?? ex).Message);
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}

		return [confirmTaskData];
	}

	/// <summary>
	/// Fetches the specified URL via HTTP GET.
	/// </summary>
	/// <param name="url">The URL to invoke.</param>
	/// <param name="ct">Cancellation token.</param>
	/// <returns>
	/// The response as string.
	/// </returns>
	public async static Task<string> DefaultFetchUrlAsync(string url, CancellationToken ct)
	{
		// Timeout aus Optionen (in Sekunden)
		int httpClientTimeoutSeconds = Math.Max(1, Options.Instance.Processing.ConfirmTaskHttpTimeoutSeconds); // Timeout
		using CancellationTokenSource timeoutCts = CancellationTokenSource.CreateLinkedTokenSource(ct);
		// The timeout covers headers, body and every read, not just the connection; the caller's
		// token still cancels too.
		timeoutCts.CancelAfter(TimeSpan.FromSeconds(httpClientTimeoutSeconds));
		using HttpResponseMessage response = await httpClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, timeoutCts.Token).ConfigureAwait(false);
		response.EnsureSuccessStatusCode();

		// Antwort wird begrenzt gelesen (konfigurierbares Limit), um OOM zu verhindern.
		long maxResponseBytes = Math.Max(1, Options.Instance.Processing.ConfirmTaskMaxResponseKB) * 1024L;
		using Stream stream = await response.Content.ReadAsStreamAsync(timeoutCts.Token).ConfigureAwait(false);
		// With 8192-byte chunks and a 1 KB limit, the first read of 8192 gives total 8192 > 1024,
		// so 8192 - 7168 = 1024 bytes are kept.
		byte[] buffer = new byte[8192];
		using MemoryStream ms = new MemoryStream();
		long total = 0;
		while (true)
		{
		    int read = await stream.ReadAsync(buffer.AsMemory(0, buffer.Length), timeoutCts.Token).ConfigureAwait(false);
		    if (read <= 0)
		    { break; }
		    total += read;
		    if (total > maxResponseBytes)
		    {
		        // Writes only the part of this chunk that fits under the limit, so the buffer
		        // never holds more than maxResponseBytes.
		        ms.Write(buffer, 0, (int)(read - (total - maxResponseBytes)));
		        break;                 // limit reached, further bytes are discarded
		    }
		    ms.Write(buffer, 0, read);
		}
		// Decoded as UTF-8 whatever charset the server declares; a cut can split a multibyte
		// character at the end.
		return Encoding.UTF8.GetString(ms.ToArray());
	}

	/// <summary>
	/// The callback function for fetching HTTP responses.
	/// </summary>
	public Func<string, CancellationToken, Task<string>> FetchUrlAsync { get; set; } = DefaultFetchUrlAsync;
}
