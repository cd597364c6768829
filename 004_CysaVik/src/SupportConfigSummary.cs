using System.Text;

namespace CysaVik;

/// <summary>
/// Builds the configuration overview that is attached to a support/status log so a remote
/// support case contains accounts, mail flow and the processing setup of an installation
/// without sharing credentials.
/// </summary>
public static class SupportConfigSummary
{
	/// <summary>
	/// Builds the full report. Contains no passwords or tokens.
	/// </summary>
	public static string BuildConfigOverview(IReadOnlyDictionary<Guid, string> inboxCounts = null)
	{
		StringBuilder sb = new();

		AppendSection(sb, "Diagnostics", BuildDiagnosticsSummary);
		AppendSection(sb, "Processor service", BuildProcessorServiceSummary);
		AppendSection(sb, "Processing", BuildProcessingSummary);
		AppendSection(sb, "Profiles", BuildProfilesSummary);
		AppendSection(sb, "Accounts", () => BuildAccountsSummary(inboxCounts));
		AppendSection(sb, "Unreachable folders", BuildUnreachableFoldersSummary);
		AppendSection(sb, "Folder aliases", BuildFolderAliasesSummary);
		return sb.ToString();
	}

	/// <summary>
	/// Describes recent automatic changes to the per-profile activation state
	/// (<see cref="General.LastActivationTime"/> and <see cref="General.LastDeactivationTime"/>),
	/// newest first, limited to the last 30 days and at most 10 entries.
	/// </summary>
	public static string DescribeRecentActivationChanges(IEnumerable<Profile> profiles, DateTime nowUtc)
	{
		List<(DateTime Timestamp, string Description)> changes = [];
		foreach (Profile profile in profiles ?? Enumerable.Empty<Profile>())
		{
			General general = profile?.General;
			if (general is null)
				continue;

			// MinValue means the change never happened, so no entry is recorded for it.
			if (general.LastActivationTime != DateTime.MinValue)
				changes.Add((general.LastActivationTime.AsUtc(), "\"" + general.Name + "\" reactivated because its folders are reachable again"));
			if (general.LastDeactivationTime != DateTime.MinValue)
				changes.Add((general.LastDeactivationTime.AsUtc(), "\"" + general.Name + "\" deactivated because its folders could not be reached"));
		}

		List<string> recent = changes
			.Where(c => nowUtc - c.Timestamp <= TimeSpan.FromDays(30))
			.OrderByDescending(c => c.Timestamp)
			.Take(10)
			.Select(c => $"{c.Description} {c.Timestamp.ToLocalTime():yyyy-MM-dd HH:mm}")
			.ToList();

		return "Recent changes: " + (recent.Count == 0 ? "no activation state changes in the last 30 days" : string.Join("; ", recent));
	}

	private static string BuildUnreachableFoldersSummary()
	{
		List<UnreachableFolderRecord> records = UnreachableFolders.Instance.LoadAll()
			.OrderBy(r => r.AccountName, StringComparer.OrdinalIgnoreCase)
			.ThenBy(r => r.FolderPath, StringComparer.OrdinalIgnoreCase)
			.ToList();
		if (records.Count == 0)
			return "(no entries)";

		// Profiles only add the "profiles:" column. If loading them fails, the folder records are
		// still listed.
		Profiles profiles = null;
		try
		{
			profiles = Profiles.LoadCached();
		}
		catch
		{
			// Profile data is optional here; fall back to the record data only.
		}

		StringBuilder sb = new();
		// At most 20 records are shown, and the rest are summarised in the trailing "(+n more)"
		// line. For example, 23 records give 20 lines plus "(+3 more)".
		foreach (UnreachableFolderRecord r in records.Take(20))
		{
			string line = $"{r.AccountName} | {r.FolderPath} | first {r.FirstOccurrence.ToLocalTime():yyyy-MM-dd HH:mm} | last {r.LastOccurrence.ToLocalTime():yyyy-MM-dd HH:mm}";
			if (r.LastSuccessfulLookupUtc != default)
				line += $" | last found {r.LastSuccessfulLookupUtc.ToLocalTime():yyyy-MM-dd HH:mm}";
			if (profiles is not null)
			{
				List<string> names = profiles.FindFolderUsages(r.AccountId, r.FolderPath)
					.Select(u => u.ProfileName)
					.Where(n => !string.IsNullOrEmpty(n))
					.Distinct(StringComparer.OrdinalIgnoreCase)
					.OrderBy(n => n, StringComparer.OrdinalIgnoreCase)
					.ToList();
				if (names.Count > 0)
				{
					// At most five profile names are shown per folder. With seven names, the line
					// shows five followed by "(+2 more)".
					string shown = string.Join(", ", names.Take(5));
					if (names.Count > 5)
						shown += $" (+{names.Count - 5} more)";
					line += " | profiles: " + shown;
				}
			}
			sb.AppendLine(line);
		}

		if (records.Count > 20)
			sb.AppendLine($"(+{records.Count - 20} more)");
		// TrimEnd removes the last line break, because AppendSection adds its own.
		return sb.ToString().TrimEnd();
	}

	private static string BuildFolderAliasesSummary()
	{
		List<FolderPathAliasRecord> records = FolderPathAliases.Instance.LoadAll();
		if (records.Count == 0)
			return "(no entries)";

		StringBuilder sb = new();
		foreach (FolderPathAliasRecord r in records.Take(20))
		{
			string line = $@"{r.AccountName} | ""{r.OldPath}"" -> ""{r.NewPath}"" | {r.CorrectedUtc.ToLocalTime():yyyy-MM-dd HH:mm}";
			string difference = GraphEmailProvider.DescribeNearMatchDifference(r.OldPath, r.NewPath);
			if (!string.IsNullOrEmpty(difference))
				line += " | diffs: " + difference;
			sb.AppendLine(line);
		}
		if (records.Count > 20)
			sb.AppendLine($"(+{records.Count - 20} more)");
		return sb.ToString().TrimEnd();
	}

	private static void AppendSection(StringBuilder sb, string title, Func<string> getBody)
	{
		sb.AppendLine("== " + title + " ==");
		try
		{
			// Each section is built inside its own try block. One failing source only replaces
			// that section's body and the rest of the report is still produced.
			sb.AppendLine(getBody());
		}
		catch (Exception ex)
		{
			// Never let the diagnostic summary block the report itself.
			sb.AppendLine($"(unavailable: {ex.Message})");
		}

		// The blank line separates this section from the next header.
		sb.AppendLine();
	}

	public static string BuildAccountsSummary(IReadOnlyDictionary<Guid, string> inboxCounts = null)
	{
		try
		{
			EmailAccounts accounts = EmailAccounts.Load();
			StringBuilder sb = new();
			sb.AppendLine($"accountCount={accounts.Accounts.Count}");
			// An empty default id is written as an empty quoted value, not as the all-zero Guid.
			sb.AppendLine($@"defaultAccountId=""{(accounts.DefaultAccountId == Guid.Empty ? "" : accounts.DefaultAccountId.ToString())}""");
			sb.AppendLine($"generatedAt={DateTime.Now:O}");
			sb.AppendLine();

			foreach (EmailAccountSettings account in accounts.Accounts)
			{
				sb.AppendLine($@"- displayName=""{account.DisplayName}""");
				sb.AppendLine($"  id={account.Id}");
				sb.AppendLine($"  provider={account.ProviderType}");
				sb.AppendLine($@"  username=""{(string.IsNullOrWhiteSpace(account.Username) ? "" : account.Username)}""");
				sb.AppendLine($@"  incoming={account.IncomingServer}:{account.IncomingPort} ({account.IncomingSecurity})");

				// Graph accounts have no outgoing server, so one is not reported.
				if (account.ProviderType == EmailProviderType.Graph)
				{
					sb.AppendLine(@"  outgoing=n/a(graph)");
				}
				else
				{
					sb.AppendLine($@"  outgoing={account.OutgoingServer}:{account.OutgoingPort} ({account.OutgoingSecurity}){(account.UseIncomingCredentialsForOutgoing ? " sharedCredentials" : string.Empty)}");
				}

				if (!string.IsNullOrEmpty(account.SharedMailboxAddress))
					sb.AppendLine($@"  sharedMailboxAddress=""{account.SharedMailboxAddress}""");

				if (account.ProviderType == EmailProviderType.Graph)
					sb.AppendLine($"  useWindowsBroker={account.UseWindowsBroker}");

				if (inboxCounts is not null && inboxCounts.TryGetValue(account.Id, out string inboxInfo))
					sb.AppendLine($@"  inbox={inboxInfo}");

				sb.AppendLine();
			}

			return sb.ToString();
		}
		catch (Exception ex)
		{
			// Accounts get their own fallback because this method is also public and may be called
			// outside AppendSection.
			return "(accounts not available: " + ex.Message + ")" + Environment.NewLine;
		}
	}

	/// <summary>
	/// Queries every configured account with a short timeout to check whether it can connect, plus the total
	/// item count of the account's inbox folder where the provider supports it (<c>totalItemCount</c>,
	/// free for Graph, no message transfer; other providers only report a count for an already open selection).
	/// Runs all accounts in parallel, each with an additional safety timeout, and never returns an exception.
	/// Credentials are only taken from the existing account settings.
	/// </summary>
	public static async Task<IReadOnlyDictionary<Guid, string>> QueryInboxCountsAsync(TimeSpan? perAccountTimeout = null)
	{
		Dictionary<Guid, string> result = [];
		TimeSpan timeout = perAccountTimeout ?? TimeSpan.FromSeconds(8);
		// Any failure here, such as the settings not loading or the pass phrase not being
		// available, leaves the dictionary empty. Accounts with no entry simply show no inbox line
		// in the accounts section.
		try
		{
			List<EmailAccountSettings> accounts = EmailAccounts.Load().Accounts.ToList();
			string passPhrase = PasswordManager.GetEncryptionPassPhrase();
			(Guid Id, string Value)[] values = await Task.WhenAll(accounts.Select(async account =>
			{
				Task<string> probe = ProbeAccountAsync(account, passPhrase, timeout);
				// Each probe gets its own timeout through the cancellation token, and this delay
				// adds two more seconds as a backstop in case a provider ignores cancellation.
				// With the default of 8 seconds, an account that doesn't respond is reported as
				// "timeout" after 10 seconds, and it doesn't hold up the other accounts.
				Task finished = await Task.WhenAny(probe, Task.Delay(timeout + TimeSpan.FromSeconds(2))).ConfigureAwait(false);
				Guid id = account.Id;
				// The probe is only awaited again once it has finished, so this await can't block.
				// An abandoned probe keeps running in the background and its result is thrown
				// away.
				return (id, finished == probe ? await probe : "timeout");
			}).ToList()).ConfigureAwait(false);

			foreach ((Guid Id, string Value) v in values)
				result[v.Id] = v.Value;
		}
		catch
		{
			// The diagnostic must never block the status log.
		}

		return result;
	}

	/// <summary>
	/// Runs the read-only mailbox probe for one account within the given timeout.
	/// </summary>
	private static async Task<string> ProbeAccountAsync(EmailAccountSettings account, string passPhrase, TimeSpan timeout)
	{
		try
		{
			using CancellationTokenSource cts = new(timeout);
			using IEmailProvider provider = EmailProviderFactory.CreateProvider(account.ProviderType);
			switch (provider)
			{
				case ImapEmailProvider imap:
					imap.SetEncryptionPassPhrase(passPhrase);
					break;
				case Pop3EmailProvider pop3:
					pop3.SetEncryptionPassPhrase(passPhrase);
					break;
				case GraphEmailProvider graph:
					// The probe runs unattended, so the Graph provider must not start an
					// interactive sign-in. Doing so could block until the timeout.
					graph.AllowInteractiveAuth = false;
					break;
			}

			await provider.ConnectAsync(account, cts.Token).ConfigureAwait(false);
			int inboxCount;
			if (provider is GraphEmailProvider g)
			{
				// A cheap total-count lookup without transferring any message content (Graph only).
				inboxCount = await g.GetFolderTotalItemCountAsync("Inbox", cts.Token).ConfigureAwait(false);
			}
			else
			{
				EmailFolder folder = await provider.GetFolderAsync("Inbox", cts.Token).ConfigureAwait(false);
				// A count of -1 means no count is known, because the folder was not found or the
				// provider didn't report one. In that case the result shows only "connected".
				inboxCount = folder?.MessageCount ?? -1;
			}

			// Disconnect failures are swallowed so that a connection which did work is still
			// reported with its count.
			try
			{
				await provider.DisconnectAsync(cts.Token).ConfigureAwait(false);
			}
			catch
			{
			}

			return inboxCount < 0 ? "connected" : inboxCount + " items";
		}
		catch (OperationCanceledException)
		{
			return "timeout";
		}
		catch (Exception ex)
		{
			return "error (" + DescribeProbeFailure(ex) + ")";
		}
	}

	/// <summary>
	/// Lists the processed emails of the last <paramref name="days"/> days whose processing ended with an error
	/// or a file that was not overwritten, newest first and limited to <paramref name="maxEntries"/> entries.
	/// </summary>
	public static string BuildProcessingIssuesSummary(IEnumerable<EmailInfo> emailInfos, DateTime nowUtc, int days = 30, int maxEntries = 300)
	{
		StringBuilder sb = new();
		sb.AppendLine($"Processing issues of the last {days} days (errors and files not overwritten, newest first, at most {maxEntries} entries)");
		sb.AppendLine($"generatedAt={nowUtc.ToLocalTime():O}");
		sb.AppendLine();

		DateTime cutoff = nowUtc.AddDays(-days);
		List<(DateTime ProcessedUtc, EmailInfo Info, ProcessedItem Item)> issues = [];
		foreach (EmailInfo info in emailInfos ?? Enumerable.Empty<EmailInfo>())
		{
			if (info?.ProcessedItems is null)
				continue;

			foreach (ProcessedItem item in info.ProcessedItems)
			{
				if (item is null)
					continue;

				// Dates that are not marked UTC, including Unspecified ones, are treated as local
				// time and converted. This keeps them comparable with the UTC cutoff.
				DateTime processedUtc = item.ProcessedDate.Kind != DateTimeKind.Utc ? item.ProcessedDate.ToUniversalTime() : item.ProcessedDate;
				if (processedUtc < cutoff)
					continue;

				// An item counts as a problem when its own status is one, or when any of its tasks
				// has a problem status. The item may succeed overall while one task fails.
				if (IsProblemStatus(item.Status) || item.GetAllTaskData().Any(t => t is not null && IsProblemStatus(t.ProcessStatus)))
					issues.Add((processedUtc, info, item));
			}
		}

		if (issues.Count == 0)
		{
			sb.AppendLine("No processing issues in this period.");
			return sb.ToString();
		}

		// This sorts newest first. Limiting to maxEntries happens afterwards, so the oldest issues
		// are the ones dropped.
		issues.Sort((x, y) => y.ProcessedUtc.CompareTo(x.ProcessedUtc));

		int shown = 0;
		foreach ((DateTime processedUtc, EmailInfo info, ProcessedItem item) in issues)
		{
			if (shown >= maxEntries)
				break;
			shown++;

			string subject = (info.Subject ?? string.Empty).Trim();
			// Subjects are cut to 80 characters plus an ellipsis so that each issue stays on one
			// line.
			if (subject.Length > 80)
				subject = subject[..80] + "…";

			sb.AppendLine($"{processedUtc.ToLocalTime():yyyy-MM-dd HH:mm:ss} | {item.ProfileName} | {FormatStatus(item.Status)} | {info.SenderAddress} | {subject}");

			bool taskListed = false;
			foreach (TaskData task in item.GetAllTaskData())
			{
				if (task is not null && IsProblemStatus(task.ProcessStatus))
				{
					sb.AppendLine("    task: " + task?.ToString());
					taskListed = true;
				}
			}

			// The item's own error message is shown only when no failing task was listed, so the
			// same failure isn't printed twice.
			if (!taskListed && !string.IsNullOrWhiteSpace(item.ErrorMessage))
				sb.AppendLine("    error: " + item.ErrorMessage.Trim());
		}

		if (issues.Count > shown)
			sb.AppendLine($"({issues.Count - shown} further entries not listed)");
		return sb.ToString();
	}

	private static bool IsProblemStatus(TaskProcessStatus status)
	{
		return status == TaskProcessStatus.Error || status == TaskProcessStatus.NotOverwritten;
	}

	private static string FormatStatus(TaskProcessStatus status)
	{
		switch (status)
		{
			case TaskProcessStatus.Error:
				return SharedGlobalStrings.StatusFehler;
			case TaskProcessStatus.NotOverwritten:
				return SharedGlobalStrings.StatusNichtUeberschrieben;
			case TaskProcessStatus.Success:
				return SharedGlobalStrings.StatusErfolg;
			case TaskProcessStatus.NoMatch:
				return SharedGlobalStrings.StatusKeinTreffer;
			case TaskProcessStatus.Skipped:
				return SharedGlobalStrings.StatusUebersprungen;
			default:
				return status.ToString();
		}
	}

	/// <summary>
	/// Builds a short failure description for the diagnostic summary: the public Microsoft Graph code
	/// for a terminal account error, otherwise the trimmed exception message cut to 80 characters.
	/// </summary>
	public static string DescribeProbeFailure(Exception ex)
	{
		if (ex is null)
			return string.Empty;

		// Terminal Graph account errors are reduced to their public code. Other errors fall back
		// to the shortened message.
		if (GraphErrorClassifier.IsTerminalAccountError(ex, out string graphPublicCode))
			return graphPublicCode;

		string shortMessage = (ex.Message ?? string.Empty).Trim();
		if (shortMessage.Length > 80)
			shortMessage = shortMessage[..80] + "…";

		return shortMessage;
	}

	/// <summary>
	/// Reports where the app runs from, its data directory and whether that directory is a network path.
	/// </summary>
	private static string BuildDiagnosticsSummary()
	{
		// Where the app actually runs from and whether that is a network path matters for a remote support case.
		string appDataDirectory = AppData.GetAppDataDirectory();
		return $"appDirectory={AppContext.BaseDirectory}{Environment.NewLine}appStartDirectory={appDataDirectory}" + (AppData.IsNetworkPath(appDataDirectory) ? Environment.NewLine + "appStartDirectoryIsNetworkPath=true" : string.Empty);
	}

	/// <summary>
	/// Reports the optional, separately installed processor service by its Windows service configuration
	/// (name, start mode, account, configuration state) plus the runtime switch <c>ExternalProcessorMode</c>.
	/// </summary>
	private static string BuildProcessorServiceSummary()
	{
		// The service is located by the path of the executable next to the running app, so it is
		// only found for this installation directory.
		string appExe = Path.Combine(AppContext.BaseDirectory, "AEP.exe");
		ProcessorServiceInfo info = ProcessorServiceLocator.FindIncludingMisconfigured(appExe);
		string serviceState = info is not null
			? $"serviceName={info.ServiceName},startMode={info.StartMode}{(info.DelayedAutoStart ? ",delayedAutoStart" : string.Empty)},account={info.Account ?? "unknown"},configState={info.ConfigState}"
			: "none";

		return $"{serviceState}{Environment.NewLine}externalProcessorMode={Options.Instance.Processing.ExternalProcessorMode}";
	}

	/// <summary>
	/// Reports the check interval and the malfunction, notification, report and backup settings,
	/// with recipient lists reduced to their count.
	/// </summary>
	private static string BuildProcessingSummary()
	{
		OptionsProcessing processing = Options.Instance.Processing;
		OptionsReport report = Options.Instance.Report;
		OptionsBackup backup = Options.Instance.Backup;
		// Only whether a notification account is set is reported, never which account it is.
		Guid notificationAccountId = Options.Instance.EmailNotifications?.EmailAccountId ?? Guid.Empty;

		return
			$"quickCheckIntervalMinutes={processing.QuickCheckIntervalMinutes}, " +
			$"performFullCheck={processing.PerformFullCheck}{Environment.NewLine}" +
			$"reportMalfunction={processing.ReportMalfunction}, malfunctionMinutes={processing.MalfunctionMinutes}, recipients={FormatHandlingList(processing.RecipientsOnMalfunction)}{Environment.NewLine}" +
			$"notifyOnNoMatch={processing.NotifyOnNoMatch}, recipients={FormatHandlingList(processing.RecipientsOnNoMatch)}{Environment.NewLine}" +
			$"notifyOnProfileInactivity={processing.NotifyOnProfileInactivity}, profileInactivityDays={processing.ProfileInactivityDays}, recipients={FormatHandlingList(processing.RecipientsOnProfileInactivity)}{Environment.NewLine}" +
			$"sendReport={report.SendReport}, recipients={FormatHandlingList(report.Recipients)}{Environment.NewLine}" +
			$"emailNotificationsAccountConfigured={notificationAccountId != Guid.Empty}{Environment.NewLine}" +
			$"createBackups={backup.CreateBackups}, backupDirectoryConfigured={!string.IsNullOrWhiteSpace(backup.BackupDirectory)}";
	}

	private static string FormatHandlingList(string value)
	{
		// Recipients may be separated by ";" or ",". Empty and blank parts are ignored, so for
		// example "a@x; ,b@x" counts as 2.
		int count = (value ?? string.Empty)
			.Split([';', ','], StringSplitOptions.RemoveEmptyEntries)
			.Count(part => !string.IsNullOrWhiteSpace(part));
		return count == 0 ? "none" : $"{count} configured";
	}

	/// <summary>
	/// Reports how many profiles exist and how many are active.
	/// </summary>
	private static string BuildProfilesSummary()
	{
		Profiles profiles = Profiles.LoadCached();
		int total = profiles.List.Count;
		int active = profiles.List.Count(p => p?.General?.Active == true);
		return $"active={active}, total={total} profiles{Environment.NewLine}" + SupportConfigSummary.DescribeRecentActivationChanges(profiles.List, DateTime.UtcNow);
	}
}
