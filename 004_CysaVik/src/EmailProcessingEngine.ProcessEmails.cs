/*
 * Runs one mail-processing pass for a QuickCheck or FullCheck: it loads the profiles, discovers
 * new emails for their monitored accounts, then connects to each account once and hands every
 * discovered email to the email processor. Results are gathered in a ProcessingRunResult and
 * reported through the status, progress, email and completion events. The per-run fields (active
 * snapshot ids, labels, deactivated ids) are reset at the start for the helpers used during the
 * run. A HashSet tracks which emails are not yet handled, so that on cancellation the remainder
 * can be passed to CatchUpMissedFromDiscovery when MarkRemainderAsKnownOnCancel is set.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik;

public partial class EmailProcessingEngine
{
	public async Task<ProcessingRunResult> ProcessEmailsAsync(ProcessingRunType runType, CancellationToken cancellationToken)
	{
		OnRunStarted?.Invoke(runType);
		// Reset at the start so a value left from an earlier run has no effect; it is read only on
		// the cancellation paths and cleared again before every return after discovery.
		MarkRemainderAsKnownOnCancel = false;
		var run = new ProcessingRunResult { RunType = runType, StartTime = _getNow() };
		HashSet<DiscoveredEmail>? currentRun = null;
		// A null result from either profile source becomes an empty list; the snapshot of all
		// profiles falls back to the active list.
		var profiles = _getActiveProfiles() ?? [];
		var profilesSnapshot = _getAllProfiles() ?? profiles;
		var emailClients = _getEmailAccounts();
		_activeRunSnapshotIds = [.. profiles.Select(p => p.General.Id)];
		_profileIdToLabel = new Dictionary<int, string>();
		foreach (var p in profiles)
			_profileIdToLabel[p.General.Id] = p.General.Name;
		_deactivatedProfileIds.Clear();
		_activeProfilesCheckedAt = _getNow();
		try
		{
			try
			{
				// Pending postponement cancellations are handled before the hours check; a failure
				// here is logged but does not stop the run.
				PostponementCancellationReader.Instance.ProcessPendingCancellations();
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex));
			}

			// Returns before discovery, so the deferred-error flush and status save at the end of
			// the method are not reached.
			if (!_getBusinessHours().GetIsWithinProcessingHours(_getNow()))
			{
				OnStatusChanged?.Invoke(SharedGlobalStrings.VerarbeitungAusserhalbGeschaeftszeiten);
				run.EndTime = _getNow();
				OnRunCompleted?.Invoke(run);
				return run;
			}

			if (profiles.Count == 0)
			{
				OnStatusChanged?.Invoke(SharedGlobalStrings.KeinAktivesProfilKonfiguriert);
				run.EndTime = _getNow();
				OnRunCompleted?.Invoke(run);
				return run;
			}

			var settings = _getProcessingOptions();
			OnStatusChanged?.Invoke(runType == ProcessingRunType.QuickCheck ? SharedGlobalStrings.QuickCheckGestartet : SharedGlobalStrings.FullCheckGestartet);

			// Vollkasko rhythm: every FullPeriodEveryNthRun-th QuickCheck (and the very first
			// one after startup) runs the configured period. All other QuickChecks use
			// the short period from QuickCheckShortPeriodDays.
			var effectivePeriod = settings.QuickCheckPeriod;
			if (runType == ProcessingRunType.QuickCheck)
			{
				// The counter lives for the engine's lifetime. If FullPeriodEveryNthRun were 4,
				// runs 1, 4 and 8 use the configured period and runs 2, 3 and 5 the short one,
				// which Math.Min keeps from exceeding the configured period.
				_quickCheckRunsSinceStartup++;
				var isFullPeriodRun = _quickCheckRunsSinceStartup == 1
					|| _quickCheckRunsSinceStartup % FullPeriodEveryNthRun == 0;
				if (!isFullPeriodRun)
					effectivePeriod = Math.Min(QuickCheckShortPeriodDays, settings.QuickCheckPeriod);
			}

			var isFullCheck = runType == ProcessingRunType.FullCheck;
			var skipGraph = !settings.PerformFullCheckForGraphAccounts;
			var (emails, accountErrors) = await _emailWatcher.DiscoverNewEmailsAsync(
				profiles, runType, effectivePeriod, cancellationToken,
				(done, total) => OnProgress?.Invoke(done, total),
				(stage) => OnStatusChanged?.Invoke(stage),
				null, null, isFullCheck, false,
				deltaAccountsSkipFullScan: skipGraph);

			run.AccountErrors.AddRange(accountErrors);

			run.TotalEmailsDiscovered = emails.Count;
			// Counts distinct account ids over all profiles, with a null account list treated as
			// empty; two profiles both watching account 7 add 1, not 2.
			run.MonitoredAccountsTotal = profiles
				.SelectMany(p => p.MonitoredAccounts ?? new List<MonitoredAccount>())
				.Select(a => a.EmailAccountId)
				.Distinct()
				.Count();

			// This only reports the cooldown; it does not return, so the empty-email check below
			// ends the run.
			if (accountErrors.Count > 0 && accountErrors.All(e => AccountAuthBackoff.Instance.IsSuspended(e.Item1)) && emails.Count == 0)
			{
				run.AccountSuspendErrorCount += accountErrors.Count;
				var earliestRetry = accountErrors.Min(e => AccountAuthBackoff.Instance.GetSuspendedUntilUtc(e.Item1)).ToLocalTime();
				OnStatusChanged?.Invoke(string.Format(SharedGlobalStrings.AlleKontenGesperrt,
					earliestRetry.ToString("g")));
				DiagnosticsLog.WriteLine($"[Discover] Run skipped: {accountErrors.Count} account(s) in cooldown (earliest retry {earliestRetry:O})");
			}

			if (cancellationToken.IsCancellationRequested)
			{
				run.WasCancelled = true;
				if (MarkRemainderAsKnownOnCancel)
					CatchUpMissedFromDiscovery(emails);
				MarkRemainderAsKnownOnCancel = false;
				run.EndTime = _getNow();
				OnRunCompleted?.Invoke(run);
				return run;
			}

			if (emails.Count == 0)
			{
				run.EndTime = _getNow();
				OnRunCompleted?.Invoke(run);
				return run;
			}

			// Holds the emails not yet handled; every path that finishes or skips an email removes
			// it, so only untouched emails remain on cancellation.
			currentRun = [.. emails];
			// Grouping by account lets each account be connected once for all of its emails.
			var grouped = emails.GroupBy(e => e.EmailAccountId).ToList();

			foreach (var group in grouped)
			{
				if (cancellationToken.IsCancellationRequested)
				{
					run.WasCancelled = true;
					break;
				}

				// Emails of an account that no longer exists are dropped without an error entry.
				var account = emailClients.GetById(group.Key);

				if (account == null)
				{
					foreach (var email in group)
						currentRun.Remove(email);
					continue;
				}

				if (AccountAuthBackoff.Instance.IsSuspended(group.Key))
				{
					run.AccountErrors.Add((group.Key, account.DisplayName, SharedGlobalStrings.GraphAccountInReauthCooldown));
					run.AccountSuspendErrorCount++;
					foreach (var email in group)
						currentRun.Remove(email);
					continue;
				}

				IEmailProvider? clientBase = null;
				try
				{
					clientBase = _createProvider(account.ProviderType);
					ApplyEncryptionPassPhrase(clientBase);
					EnableFolderTreeCache(clientBase);

					await clientBase.ConnectAsync(account, cancellationToken);
					// A successful connect clears the account's backoff state before any message
					// is fetched.
					AccountAuthBackoff.Instance.RegisterSuccess(group.Key);
					// Counted per account; only a non-connection error resets it, so three
					// connection-lost errors with no other error between them skip the rest of the
					// account.
					var consecutiveConnectionErrors = 0;

					foreach (var email in group)
					{
						if (cancellationToken.IsCancellationRequested)
						{
							run.WasCancelled = true;
							break;
						}

						// When every profile of the run is contained in
						// GetCurrentActiveProfileIds, the email is removed from the remainder and
						// not fetched.
						if (profiles.All(p => GetCurrentActiveProfileIds().Contains(p.General.Id)))
						{
							currentRun.Remove(email);
							continue;
						}

						// Emit the "Verarbeitung von ..." status only once we've decided to process this
						// email, so already-processed mails don't flood the history panel.
						OnStatusChanged?.Invoke(string.Format(SharedGlobalStrings.VerarbeitungVonEmail, email.MessageInfo.Subject, account.GetMailboxLabel()));

						var pauseAfterEmail = false;
						try
						{
							var clientMail = await clientBase.GetFullMessageAsync(email.FolderPath, email.MessageInfo.UniqueId, cancellationToken);

							var processingResult = await _emailProcessor.ProcessEmailAsync(
								email, clientBase, clientMail, profiles, emailClients, _encryptionPassPhrase, cancellationToken,
								allProfiles: profilesSnapshot, profilesDeactivatedDuringRun: GetCurrentActiveProfileIds());

							run.EmailResults.Add(processingResult);
							run.TotalEmailsProcessed++;
							OnProgress?.Invoke(run.TotalEmailsProcessed, run.TotalEmailsDiscovered);

							if (processingResult.WasProcessedByAnyProfile)
							{
								run.TotalEmailsMatched++;
								pauseAfterEmail = true;
								// Profile statuses are saved after each match as well as at the
								// end.
								Profiles.SaveProfileStatuses(profilesSnapshot);
							}
							else
							{
								run.TotalEmailsNoMatch++;
							}

							if (processingResult.HasError || processingResult.ProfileResults.Any(r => r.HasErrors))
							{
								run.TotalEmailsWithErrors++;
								TaskFailureDiagnostics.Log(processingResult);
							}

							OnEmailProcessed?.Invoke(processingResult);

							await SendProfileNotificationsAsync(processingResult, profiles, clientMail, cancellationToken, processingResult.WasProcessedByAnyProfile);
						}
						catch (AccountAuthCooldownException)
						{
							// Rethrown so the account-level handler registers the auth failure and
							// drops the whole group.
							throw;
						}
						catch (MessageNotFoundException)
						{
							// A message that has vanished counts as neither processed nor failed,
							// and no pause follows it.
							pauseAfterEmail = false;
						}
						catch (Exception ex)
						{
							run.TotalEmailsWithErrors++;
							pauseAfterEmail = true;

							// With the counter at 1 the error is logged; at 3 the remaining emails
							// of the group are removed, an account error is recorded and the loop
							// breaks.
							if (RebexErrorClassifier.IsLikelyConnectionLost(ex))
							{
								consecutiveConnectionErrors++;
								// Log only the first error of a consecutive run for the same account.
								if (consecutiveConnectionErrors == 1)
									ErrorLog.Instance.Add(new ErrorLogItem(ex));

								if (consecutiveConnectionErrors >= 3)
								{
									var connLostMsg = string.Format(SharedGlobalStrings.VerbindungVerlorenRestUebersprungen, account.GetMailboxLabel());
									ErrorLog.Instance.Add(new ErrorLogItem { ExceptionMessage = connLostMsg });
									run.AccountErrors.Add((group.Key, account.DisplayName, connLostMsg));
									foreach (var remaining in group)
										currentRun.Remove(remaining);
									// The persistent warning is added only when RegisterDrop
									// returns true; a failure while adding it is ignored.
									if (ConnectionDropAdvisor.Instance.RegisterDrop(group.Key))
									{
										try
										{
											UINotificationItems.Instance.AddWarningPersistent(
												string.Format(SharedGlobalStrings.KontoVerbindungsabbruchSerieHinweis,
													account.GetMailboxLabel()),
												string.Empty,
												$"ConnectionDropSeries_{group.Key}");
										}
										catch
										{
										}
									}
									break;
								}
							}
							else
							{
								consecutiveConnectionErrors = 0;
								ErrorLog.Instance.Add(new ErrorLogItem(ex));
							}
						}

						// Removed after processing, whatever the outcome; the break paths remove
						// the email above instead.
						currentRun.Remove(email);

						switch (settings.PauseUntilProcessingNextMessage)
						{
							// Pauses only after a matched or failed email, for the configured
							// number of seconds; a cancelled delay is swallowed so the next loop
							// check sees the cancellation.
							case > 0 when pauseAfterEmail:
								try
								{
									await Task.Delay(settings.PauseUntilProcessingNextMessage * 1000, cancellationToken);
								}
								catch (TaskCanceledException)
								{
								}
								break;
						}
					}
				}
				catch (AccountAuthCooldownException ca)
				{
					AccountAuthBackoff.Instance.RegisterAuthFailure(group.Key, ca);
					var cooldownMsg = SharedGlobalStrings.GraphAccountInReauthCooldown;
					run.AccountErrors.Add((group.Key, account.DisplayName, cooldownMsg));
					run.AccountSuspendErrorCount++;
					foreach (var email in group)
						currentRun.Remove(email);
				}
				catch (Exception ex)
				{
					foreach (var email in group)
						currentRun.Remove(email);
					// Only errors that look like rate limiting put the account into backoff; other
					// connect errors are just logged and reported.
					if (AccountAuthBackoff.LooksLikeRateLimit(ex))
						AccountAuthBackoff.Instance.RegisterAuthFailure(group.Key, ex);
					// The inner exception's message is shown when there is one.
					var connectFailMsg = string.Format(SharedGlobalStrings.VerbindungZuKontoFehlgeschlagen, account.DisplayName, (ex.InnerException ?? ex).Message);
					run.AccountErrors.Add((group.Key, account.DisplayName, connectFailMsg));
					ErrorLog.Instance.Add(new ErrorLogItem(ex));
				}
				finally
				{
					// Runs on every path out of the account; disconnect errors are ignored so the
					// provider is still disposed.
					if (clientBase != null)
					{
						try
						{
							await clientBase.DisconnectAsync(cancellationToken);
						}
						catch
						{
						}
						clientBase.Dispose();
					}
				}
			}
		}
		catch (Exception ex)
		{
			// Any error not handled above is logged, and the run still goes through the
			// cancellation handling, deferred flush and status save below.
			ErrorLog.Instance.Add(new ErrorLogItem(ex));
		}

		if (cancellationToken.IsCancellationRequested)
		{
			run.WasCancelled = true;
		}

		// If the user cancelled, patch the remainder of the run as known so the next run doesn't rehash it.
		if (run.WasCancelled && MarkRemainderAsKnownOnCancel && currentRun is not null)
		{
			var skipped = CatchUpMissedFromDiscovery(currentRun);
			if (skipped > 0)
				OnStatusChanged?.Invoke(string.Format(SharedGlobalStrings.LaufAbgebrochenRestUebersprungen, skipped));
		}
		MarkRemainderAsKnownOnCancel = false;

		// Deferred program errors collected during execution are sent once per run, after all
		// accounts.
		var deferred = ExecutionOptionsExecutor.FlushDeferred();
		await SendDeferredProgramErrorsAsync(deferred, profiles, cancellationToken);

		run.EndTime = _getNow();
		OnStatusChanged?.Invoke(EmailProcessingEngine.BuildRunCompletedStatus(run));
		Profiles.SaveProfileStatuses(profilesSnapshot);
		OnRunCompleted?.Invoke(run);
		return run;
	}
}
