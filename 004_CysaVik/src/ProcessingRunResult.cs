using System;
using System.Collections.Generic;

namespace CysaVik
{
	/// <summary>
	/// Contains the results of a processing run (scheduled or manual).
	/// </summary>
	public class ProcessingRunResult
	{
		/// <summary>
		/// Gets or sets the type of processing run (QuickCheck or FullCheck).
		/// </summary>
		public ProcessingRunType RunType { get; set; }

		/// <summary>
		/// Gets or sets the date and time when the run started.
		/// </summary>
		public DateTime StartTime { get; set; }

		/// <summary>
		/// Gets or sets the date and time when the run ended.
		/// </summary>
		public DateTime EndTime { get; set; }

		/// <summary>
		/// Gets the duration of the run.
		/// </summary>
		public TimeSpan Duration => EndTime - StartTime;

		/// <summary>
		/// Gets or sets the total number of emails discovered in monitored folders.
		/// </summary>
		public int TotalEmailsDiscovered { get; set; }

		/// <summary>
		/// Total number of messages physically present in all monitored folders (read + unread)
		/// across all monitored accounts and folders, captured at the start of this run via a
		/// lightweight metadata query (no message bodies). -1 when not determined.
		/// </summary>
		public long TotalMessagesInMonitoredFolders { get; set; } = -1;

		/// <summary>
		/// UTC DateTime of the oldest message found in the monitored folders across QuickRuns and FullRuns. Default is DateTime.MinValue.
		/// </summary>
		public DateTime OldestMessageInMonitoredFoldersUtc { get; set; } = DateTime.MinValue;

		/// <summary>
		/// UTC DateTime of the newest message found in the monitored folders across QuickRuns and FullRuns. Default is DateTime.MinValue.
		/// </summary>
		public DateTime NewestMessageInMonitoredFoldersUtc { get; set; } = DateTime.MinValue;

		/// <summary>
		/// Messages skipped directly by the per-folder IGNORE filter during the server scan
		/// (i.e. the scan had to move past them to reach a non-skipped message). These messages
		/// are intentionally invisible to every other statistic (they never reach evaluation,
		/// TotalEmailsDiscovered, mailbox totals or the catch-up counters) and are reported as
		/// their own row in the post mortem only when greater than zero.
		/// </summary>
		public int CatchUpSkippedByIgnoreFilter { get; set; } = 0;

		/// <summary>
		/// Total number of emails processed (examined, regardless of outcome).
		/// SKIPPED emails (no profile matched) are not included since they were never examined
		/// and therefore may not have been marked as read on the server. They are tracked separately
		/// via TotalEmailsForReview and AcknowledgeProcessingResult procedures.
		/// </summary>
		public int TotalEmailsProcessed { get; set; }

		/// <summary>
		/// Gets or sets the total number of emails that matched at least one profile.
		/// </summary>
		public int TotalEmailsMatched { get; set; }

		/// <summary>
		/// Gets or sets the total number of emails that did not match any profile.
		/// </summary>
		public int TotalEmailsNoMatch { get; set; }

		/// <summary>
		/// Gets or sets the total number of emails that had errors.
		/// </summary>
		public int TotalEmailsWithErrors { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the run was cancelled by the user.
		/// </summary>
		public bool WasCancelled { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the run completed without errors.
		/// </summary>
		public bool Success => TotalEmailsWithErrors == 0 && AccountErrors.Count == 0;

		/// <summary>
		/// Gets or sets the individual email processing results.
		/// </summary>
		public List<EmailProcessingResult> EmailResults { get; set; } = new();

		/// <summary>
		/// Per-account, per-attempt IMAP / connection / protocol errors. Populated by the
		/// monitor loop when an EmailAccount throws during ProcessLoop, so that one unstable
		/// account does not block processing of the others. Each tuple is
		/// (monitored account id, account display name or empty, error text).
		/// </summary>
		public List<(Guid AccountId, string AccountName, string Error)> AccountErrors { get; set; } = new();

		/// <summary>
		/// How many of the gathered <see cref="AccountErrors"/> are Rebex
		/// <c>AccountSuspendedException</c> (auth-failure backoff) rather than real
		/// connection/protocol failures. Lets the engine skip send-as-email/alert notifications
		/// for account-suspend-only runs — an account that keeps getting suspended is already
		/// surfaced by the per-account suspend handling and does not warrant waking up the user.
		/// </summary>
		public int AccountSuspendErrorCount { get; set; } = 0;

		/// <summary>
		/// Builds a compact, distinct, length-limited summary of <see cref="AccountErrors"/>
		/// for inclusion in notification e-mails / alert popup. Rebex error strings can
		/// be 200+ chars each and an outage where IMAP, SMTP and SIZE checks all fail
		/// in the same cycle would otherwise produce multi-screen notifications.
		/// Returns <c>string.Empty</c> when there are no account errors, and trims the
		/// list to <c>MaxListedAccountErrors</c> entries with a note that further messages were omitted.
		/// </summary>
		public string BuildAccountErrorSummary()
		{
			// A null or empty list yields string.Empty, so callers can test for an empty summary
			// instead of checking the list.
			if (this.AccountErrors == null || this.AccountErrors.Count == 0)
				return string.Empty;

			// Two limits apply and whichever is hit first stops the listing: at most 8 distinct
			// lines, or about 3500 characters before the omission note is added.
			const int MaxListedAccountErrors = 8;
			const int MaxLength = 3500;
			// Ordinal comparison, so lines differing only in case or culture-specific form are
			// kept as separate entries.
			var seen = new System.Collections.Generic.HashSet<string>(System.StringComparer.Ordinal);
			var sb = new System.Text.StringBuilder();
			int added = 0;
			bool truncated = false;

			foreach (var entry in this.AccountErrors)
			{
				var accountName = entry.AccountName;
				var errorText = entry.Error;
				string line;
				if (!string.IsNullOrWhiteSpace(accountName))
					line = accountName + ": " + errorText;
				else
					line = errorText ?? string.Empty;

				// Dedupe on the trimmed line text so users with 50 profiles but one fault do not see it 50×.
				line = line.Trim();
				// Whitespace-only entries are dropped before dedupe and do not count toward the
				// listed total.
				if (line.Length == 0)
					continue;
				if (!seen.Add(line))
					continue;

				// The length check ignores the line break added before each line, so the body can
				// run slightly past MaxLength; e.g. 8 lines of 400 chars total 3200 chars plus 7
				// breaks.
				if (added >= MaxListedAccountErrors || sb.Length + line.Length > MaxLength)
				{
					truncated = true;
					break;
				}

				if (sb.Length > 0)
					sb.AppendLine();
				sb.Append(line);
				added++;
			}

			// The note is appended after the limits are checked, so the final string can exceed
			// MaxLength by the note's length.
			if (truncated)
			{
				if (sb.Length > 0)
					sb.AppendLine();
				sb.Append("(additional messages omitted – see server log for details)");
			}

			return sb.ToString();
		}

		/// <summary>
		/// How many of the currently monitored accounts were evaluated this run
		/// (one entry per monitored account at the start of the inner loop).
		/// Used to tell a true "all accounts down" condition apart from
		/// "some accounts unreachable but at least one succeeded".
		/// </summary>
		public int MonitoredAccountsTotal { get; set; } = -1;

		/// <summary>
		/// True if at least one monitored account completed its server contact without an
		/// error on this pass. The caller uses this for engine self-protection: if a pass
		/// generated no job orders while at least one account could be reached, an empty
		/// pass is more likely the AEP engine itself misbehaving than the IMAP servers
		/// being down.
		/// </summary>
		public bool AnyAccountSucceeded
		{
			// Counts distinct failing account ids, so several errors from one account count as one
			// failure.
			get
			{
				// -1 (not set) or 0 monitored accounts never counts as success, even when there
				// are no errors.
				if (this.MonitoredAccountsTotal <= 0)
					return false;
				var failedAccounts = System.Linq.Enumerable.Count(
					System.Linq.Enumerable.Distinct(
						System.Linq.Enumerable.Select(this.AccountErrors, e => e.AccountId)));
				// Assumes every AccountId in AccountErrors is one of the monitored accounts; e.g.
				// 3 monitored accounts with errors from 2 distinct ids gives true, and errors from
				// 3 ids gives false.
				return failedAccounts < this.MonitoredAccountsTotal;
			}
		}

		/// <summary>
		/// True when every recorded account error is a Rebex <c>AccountSuspendedException</c>,
		/// i.e. the only thing wrong was an auth-failure backoff. Used by the engine to skip
		/// per-pass notifications in that case.
		/// </summary>
		public bool AllAccountErrorsAreSuspends
		{
			// Requires AccountSuspendErrorCount to be incremented exactly once per suspend entry
			// added to AccountErrors; with no errors at all this is false.
			get { return this.AccountErrors.Count > 0 && this.AccountErrors.Count == this.AccountSuspendErrorCount; }
		}

		/// <summary>
		/// Gets statistics per profile.
		/// </summary>
		/// <returns>Dictionary with profile id, profile name and statistics.</returns>
		public Dictionary<int, (string ProfileName, int Matched, int Errors)> GetPerProfileStatistics()
		{
			// Keyed by ProfileId; the name comes from the first result seen for that id, and later
			// results with a different name do not change it.
			var stats = new Dictionary<int, (string ProfileName, int Matched, int Errors)>();

			foreach (var emailResult in this.EmailResults)
			{
				foreach (var profileResult in emailResult.ProfileResults)
				{
					if (!stats.ContainsKey(profileResult.ProfileId))
					{
						stats[profileResult.ProfileId] = (profileResult.ProfileName, 0, 0);
					}

					// The tuple is a value type, so the modified copy must be written back on the
					// following lines or the counts are lost.
					var current = stats[profileResult.ProfileId];
					// A profile result can count as both matched and errored, so Matched + Errors
					// may exceed the number of results.
					if (profileResult.IsRealMatch)
					{
						current.Matched++;
					}
					if (profileResult.HasErrors)
					{
						current.Errors++;
					}
					stats[profileResult.ProfileId] = current;
				}
			}

			return stats;
		}
	}
}
