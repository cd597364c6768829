/*
 * Runs a catch-up pass for a chosen set of profiles and returns the tallies in a
 * ProcessingRunResult. It picks the target profiles and has the email watcher discover messages in
 * their accounts over a day window. It then narrows that list by date range and by prior
 * processing history, and processes the messages one account at a time over a single provider
 * connection. Status, progress and per-email events are raised along the way. At the end it
 * flushes deferred program errors, decides for each requested profile whether its catch-up
 * watermark may advance, and saves all profile statuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;



namespace CysaVik
{
    public partial class EmailProcessingEngine
    {

        /// <summary>
        /// Each of the three return paths sets EndTime and raises OnRunCompleted before returning.
        /// The two early returns skip the watermark step and the final status save.
        /// </summary>
        public async Task<ProcessingRunResult> ProcessAllProfilesCatchUpAsync(CatchUpInfo options, CancellationToken cancellationToken)
        {
            ProcessingRunResult result = new ProcessingRunResult
            {
                RunType = ProcessingRunType.FullCheck,
                StartTime = _getNow()
            };

            var emailFetcher = _getEmailAccounts();
            List<Profile> allProfiles = _getAllProfiles();

            // Profiles are chosen by matching General.Id against options.ProfileIDs, so an id with
            // no matching profile is silently dropped.
            var targetProfiles = allProfiles.Where(p => options.ProfileIDs.Contains(p.General.Id)).ToList();
            if (options.IgnoreProfilesWithActivePostponements)
            {
                // The property pattern keeps a profile whose Postponement is null or whose
                // PostponeProcessing is false. Only an active postponement removes it.
                targetProfiles = targetProfiles.Where(p => p.General.Postponement is not { PostponeProcessing: true }).ToList();
            }

            // When nothing is left to process, the run ends here without even the "started" status
            // message.
            if (targetProfiles.Count == 0)
            {
                result.EndTime = _getNow();
                OnRunCompleted?.Invoke(result);
                return result;
            }

            OnStatusChanged?.Invoke(SharedGlobalStrings.NachholverarbeitungGestartet);

            var settings = _getProcessingOptions();
            // With a limited period, the window reaches back to DateFrom, rounded down to whole
            // days plus one. For example, 10.5 days ago gives (int)10.5 + 1 = 11. A DateFrom in
            // the future gives a negative value, which Math.Max raises to 1. Without a limit, a
            // fixed 18250-day window is used.
            int discoveryDays = options.LimitPeriod
                ? Math.Max(1, (int)(_getNow() - DateTimeExtensions.AsUtc(options.DateFrom)).TotalDays + 1)
                : 18250;

            // A value of -1 means no folder total was ever reported. The callback below turns it
            // into 0 before the first addition, so reports of 120 and then 30 give 120 and then
            // 150.
            long totalMessagesInMonitoredFolders = -1L;
            // DateTime.MinValue marks "not yet set" for both bounds. They stay MinValue in the
            // result if the range callback never fires.
            DateTime oldestMessageInMonitoredFoldersUtc = DateTime.MinValue;
            DateTime newestMessageInMonitoredFoldersUtc = DateTime.MinValue;

            // The two trailing lambdas capture the locals above. They accumulate the folder totals
            // and the message date range across every folder the watcher reports.
            var (discoveredEmails, discoveryAccountErrors) = await _emailWatcher.DiscoverNewEmailsAsync(
                targetProfiles,
                ProcessingRunType.FullCheck,
                discoveryDays,
                cancellationToken,
                null,
                status => OnStatusChanged?.Invoke(status),
                options.LimitPeriod ? DateTimeExtensions.AsUtc(options.DateFrom) : null,
                options.LimitPeriod ? DateTimeExtensions.AsUtc(options.DateTo) : null,
                true,
                options.BypassAccountAuthBackoff,
                false,
                true,
                total => totalMessagesInMonitoredFolders = (totalMessagesInMonitoredFolders < 0 ? 0 : totalMessagesInMonitoredFolders) + total,
                (oldest, newest) =>
                {
                    // Keeps the earliest oldest and the latest newest seen across all callbacks,
                    // so the result spans every monitored folder.
                    if (oldestMessageInMonitoredFoldersUtc == DateTime.MinValue || oldest < oldestMessageInMonitoredFoldersUtc)
                        oldestMessageInMonitoredFoldersUtc = oldest;
                    if (newestMessageInMonitoredFoldersUtc == DateTime.MinValue || newest > newestMessageInMonitoredFoldersUtc)
                        newestMessageInMonitoredFoldersUtc = newest;
                });
            // Discovery errors are added to AccountErrors here, which later blocks the watermark
            // for profiles using those accounts.
            result.AccountErrors.AddRange(discoveryAccountErrors);

            if (options.LimitPeriod)
            {
                // The discovered messages are filtered again, inclusive at both ends, with both
                // sides converted to UTC. Entries without MessageInfo are dropped only when a
                // period is set.
                discoveredEmails = discoveredEmails.Where(d =>
                    d.MessageInfo != null &&
                    DateTimeExtensions.AsUtc(d.MessageInfo.ReceivedDate) >= DateTimeExtensions.AsUtc(options.DateFrom) &&
                    DateTimeExtensions.AsUtc(d.MessageInfo.ReceivedDate) <= DateTimeExtensions.AsUtc(options.DateTo)).ToList();
            }

            if (options.IgnorePreviouslySuccessfullyProcessedItems || options.IgnoreItemsWithPreviousErrors)
            {
                // EmailInfos.Instance is used when no email processor is set.
                var emailInfos = _emailProcessor?.EmailInfos ?? EmailInfos.Instance;
                int before = discoveredEmails.Count;
                discoveredEmails = discoveredEmails
                    .Where(d => !IsAlreadyProcessed(d, emailInfos, options))
                    .ToList();
                // Records how many were removed. For example, 40 discovered with 35 left records 5
                // skipped.
                result.CatchUpSkippedByIgnoreFilter = before - discoveredEmails.Count;
            }

            // TotalEmailsDiscovered is the filtered count, so later progress reports divide by the
            // number actually queued.
            result.TotalEmailsDiscovered = discoveredEmails.Count;
            result.TotalMessagesInMonitoredFolders = totalMessagesInMonitoredFolders;
            result.OldestMessageInMonitoredFoldersUtc = oldestMessageInMonitoredFoldersUtc;
            result.NewestMessageInMonitoredFoldersUtc = newestMessageInMonitoredFoldersUtc;

            // A cancellation before any processing returns here. No watermark is changed and
            // profile statuses are not saved.
            if (discoveredEmails.Count == 0 || cancellationToken.IsCancellationRequested)
            {
                result.EndTime = _getNow();
                OnRunCompleted?.Invoke(result);
                return result;
            }

            // Grouping by account lets each account be connected once for all of its messages.
            // GroupBy keeps the order in which each account first appears.
            var byAccount = discoveredEmails.GroupBy(d => d.EmailAccountId).ToList();
            // Set when cancellation or the match limit ends the run before every message was
            // reached, so no watermark is stamped for messages that were never processed.
            bool stoppedEarly = false;



            try
            {
                foreach (var group in byAccount)
                {
                    // The limit counts matched emails, not processed ones, and a value of 0 or
                    // less means no limit. It is checked before each account and before each
                    // message, so the run stops as soon as the match count reaches the limit.
                    if (cancellationToken.IsCancellationRequested || (options.MaxEmailsToProcess > 0 && result.TotalEmailsMatched >= options.MaxEmailsToProcess))
                    {
                        stoppedEarly = true;
                        break;
                    }

                    // An account id that no longer resolves is reported via
                    // BuildOrphanedAccountReferenceError. If that returns null, the group is
                    // skipped without any AccountErrors entry, so it does not block the watermark.
                    var emailAccount = emailFetcher.GetById(group.Key);
                    if (emailAccount == null)
                    {
                        string orphanError = EmailWatcher.BuildOrphanedAccountReferenceError(group.Key, allProfiles);
                        if (orphanError != null)
                        {
                            ErrorLog.Instance.Add(new ErrorLogItem { ExceptionMessage = orphanError });
                            result.AccountErrors.Add((group.Key, SharedGlobalStrings.KontoUnbekannt, orphanError));
                        }
                        continue;
                    }

                    // Suspended accounts are skipped unless the options bypass the backoff. The
                    // skip counts as an account error and also increments
                    // AccountSuspendErrorCount.
                    if (!options.BypassAccountAuthBackoff && AccountAuthBackoff.Instance.IsSuspended(group.Key))
                    {
                        result.AccountErrors.Add((group.Key, emailAccount.DisplayName, SharedGlobalStrings.GraphAccountInReauthCooldown));
                        result.AccountSuspendErrorCount++;
                        continue;
                    }

                    // Declared outside the try so the finally block can disconnect and dispose it.
                    // It stays null if provider creation throws.
                    IEmailProvider client = null;

                    try
                    {
                        // The pass phrase and folder-tree cache are applied before ConnectAsync,
                        // in that order.
                        client = _createProvider(emailAccount.ProviderType);
                        ApplyEncryptionPassPhrase(client);
                        EnableFolderTreeCache(client);

                        await client.ConnectAsync(emailAccount, cancellationToken);
                        // Success is registered only after the connection succeeds.
                        AccountAuthBackoff.Instance.RegisterSuccess(group.Key);
                        // Counts connection-lost failures for this account. Only a non-connection
                        // error resets it; a successful message leaves it unchanged.
                        int consecutiveConnectionDrops = 0;

                        foreach (var discovered in group)
                        {
                            if (cancellationToken.IsCancellationRequested || (options.MaxEmailsToProcess > 0 && result.TotalEmailsMatched >= options.MaxEmailsToProcess))
                            {
                                stoppedEarly = true;
                                break;
                            }

                            OnStatusChanged?.Invoke(string.Format(SharedGlobalStrings.VerarbeitungVonEmail, discovered.MessageInfo.Subject, emailAccount.GetMailboxLabel()));

                            // Controls the pause after the message. It becomes true on a match or
                            // an unexpected error, but not on a no-match or a missing message.
                            bool wasProcessed = false;

                            try
                            {
                                var message = await client.GetFullMessageAsync(discovered.FolderPath, discovered.MessageInfo.UniqueId, cancellationToken);

                                // targetProfiles are the profiles applied to the message, and
                                // allProfiles is passed alongside them. The auto-reply flag is the
                                // negation of SendAutoReplies.
                                var processingResult = await _emailProcessor.ProcessEmailAsync(
                                    discovered,
                                    client,
                                    message,
                                    targetProfiles,
                                    emailFetcher,
                                    _encryptionPassPhrase,
                                    cancellationToken,
                                    true,
                                    !options.SendAutoReplies,
                                    options.IgnorePostponements,
                                    allProfiles,
                                    null,
                                    false);


                                result.EmailResults.Add(processingResult);
                                // Only messages that reach this point count as processed. Failed
                                // fetches and processing errors are not counted, so progress can
                                // end below the discovered total.
                                result.TotalEmailsProcessed++;

                                OnStatusChanged?.Invoke(string.Format(SharedGlobalStrings.WendeProfileNachtraeglichAn, result.TotalEmailsProcessed, result.TotalEmailsDiscovered));
                                OnProgress?.Invoke(result.TotalEmailsProcessed, result.TotalEmailsDiscovered);

                                if (processingResult.WasProcessedByAnyProfile)
                                {
                                    result.TotalEmailsMatched++;
                                    wasProcessed = true;
                                }
                                else
                                {
                                    result.TotalEmailsNoMatch++;
                                }

                                // Errors are counted separately from the match tally, so one email
                                // can count both as matched and as having errors.
                                if (processingResult.HasError || processingResult.ProfileResults.Any(p => p.HasErrors))
                                {
                                    result.TotalEmailsWithErrors++;
                                    TaskFailureDiagnostics.Log(processingResult);
                                }

                                OnEmailProcessed?.Invoke(processingResult);

                                // Saves statuses after every 50th processed email, such as the
                                // 50th and the 100th, so a long run persists its progress.
                                if (result.TotalEmailsProcessed % 50 == 0)
                                {
                                    Profiles.SaveProfileStatuses(allProfiles);
                                }

                                // A failure while sending notifications falls into the generic
                                // catch below. That email is then also counted as an error.
                                if (options.SendNotifications)
                                {
                                    await SendProfileNotificationsAsync(processingResult, targetProfiles, message, cancellationToken, true);
                                }
                            }
                            catch (AccountAuthCooldownException)
                            {
                                // Rethrown so the account-level handler registers the auth failure
                                // and abandons the rest of this account's messages.
                                throw;
                            }
                            catch (MessageNotFoundException)
                            {
                                // Message no longer available: skip it and continue with the next one.
                            }
                            catch (Exception ex)
                            {
                                // Counted as an error, and wasProcessed is set so the configured
                                // pause still applies.
                                result.TotalEmailsWithErrors++;
                                wasProcessed = true;

                                // Only the first drop of a series is logged. A third drop without
                                // an intervening non-connection error ends this account's loop;
                                // for example, drop, drop, drop stops after the third.
                                if (RebexErrorClassifier.IsLikelyConnectionLost(ex))
                                {
                                    consecutiveConnectionDrops++;
                                    if (consecutiveConnectionDrops == 1)
                                    {
                                        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                                    }

                                    if (consecutiveConnectionDrops >= 3)
                                    {
                                        string droppedError = string.Format(SharedGlobalStrings.VerbindungVerlorenRestUebersprungen, emailAccount.GetMailboxLabel());
                                        ErrorLog.Instance.Add(new ErrorLogItem { ExceptionMessage = droppedError });
                                        // This AccountErrors entry blocks the watermark for
                                        // profiles that use the account.
                                        result.AccountErrors.Add((group.Key, emailAccount.DisplayName, droppedError));

                                        // The warning is shown only when RegisterDrop returns
                                        // true. It is tagged with the account id.
                                        if (ConnectionDropAdvisor.Instance.RegisterDrop(group.Key))
                                        {
                                            try
                                            {
                                                UINotificationItems.Instance.AddWarningPersistent(
                                                    string.Format(SharedGlobalStrings.KontoVerbindungsabbruchSerieHinweis, emailAccount.GetMailboxLabel()),
                                                    string.Empty,
                                                    $"EmailAccount:{group.Key}");
                                            }
                                            catch
                                            {
                                                // Ignore UI notification failures (can happen on background thread)
                                            }
                                        }

                                        // Leaves only this account's message loop. stoppedEarly is
                                        // not set, because the account error already withholds the
                                        // watermark.
                                        break;
                                    }
                                }
                                else
                                {
                                    consecutiveConnectionDrops = 0;
                                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                                }
                            }

                            // The pause is configured in seconds, so a setting of 2 waits 2000 ms.
                            // A cancelled pause is swallowed, and the loop's next check then stops
                            // the run.
                            if (wasProcessed && settings.PauseUntilProcessingNextMessage > 0)
                            {
                                try
                                {
                                    await Task.Delay(settings.PauseUntilProcessingNextMessage * 1000, cancellationToken);
                                }
                                catch (TaskCanceledException)
                                {
                                    // Pause cancelled, continue with next message
                                }
                            }
                        }
                    }
                    catch (AccountAuthCooldownException ex)
                    {
                        // Puts the account into cooldown, then records the same error entry and
                        // suspend count used for skipped suspended accounts.
                        AccountAuthBackoff.Instance.RegisterAuthFailure(group.Key, ex);
                        result.AccountErrors.Add((group.Key, emailAccount.DisplayName, SharedGlobalStrings.GraphAccountInReauthCooldown));
                        result.AccountSuspendErrorCount++;
                    }
                    catch (Exception ex)
                    {
                        // Uses the inner exception's message when there is one, which usually
                        // carries the transport-level cause.
                        string accountError = string.Format(SharedGlobalStrings.VerbindungZuKontoFehlgeschlagen, emailAccount.DisplayName, (ex.InnerException ?? ex).Message);
                        result.AccountErrors.Add((group.Key, emailAccount.DisplayName, accountError));
                        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                    }
                    finally
                    {
                        if (client != null)
                        {
                            try
                            {
                                // Disconnect errors are swallowed, including those from an already
                                // cancelled token, and Dispose runs for every created client.
                                await client.DisconnectAsync(cancellationToken);
                            }
                            catch
                            {
                                // transport cleanup is best-effort
                            }
                            client.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Anything escaping the account loop is logged, and the run still goes on to the
                // completion steps below.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            // Program errors deferred by execution options are collected and sent once, after all
            // accounts are done.
            var deferred = ExecutionOptionsExecutor.FlushDeferred();
            await SendDeferredProgramErrorsAsync(deferred, allProfiles, cancellationToken);

            result.EndTime = _getNow();
            OnStatusChanged?.Invoke(BuildRunCompletedStatus(result));

            // An error on any account, including discovery errors and accounts in cooldown, blocks
            // the watermark for every profile that uses that account; a run that stopped early
            // blocks it for every profile.
            HashSet<Guid> accountsWithErrors = new HashSet<Guid>(result.AccountErrors.Select(e => e.AccountId));
            // This loop iterates options.ProfileIDs rather than targetProfiles. Profiles filtered
            // out for postponement are therefore still considered here, and ShouldStampCatchUp
            // makes the decision.
            foreach (int profileID in options.ProfileIDs)
            {
                Profile profile = allProfiles.FirstOrDefault(p => p.General.Id == profileID);
                if (profile != null)
                {
                    if (!stoppedEarly && ShouldStampCatchUp(profile, accountsWithErrors))
                    {
                        // The stamp is the time of completion, not the start. CaughtUpFrom and
                        // CaughtUpTo change only for period-limited runs, so an unlimited run
                        // keeps their previous values.
                        profile.Status.LastCaughtUpTime = _getNow();
                        if (options.LimitPeriod)
                        {
                            profile.Status.CaughtUpFrom = options.DateFrom;
                            profile.Status.CaughtUpTo = options.DateTo;
                        }
                    }
                    else
                    {
                        DiagnosticsLog.WriteLine("Catch-up watermark NOT advanced for profile '" + profile.General.Name + "' - one or more of its accounts had a connection/item error, or the run stopped early.");
                    }
                }
            }

            // Persists every profile, including statuses changed during processing, before the
            // completion event fires.
            Profiles.SaveProfileStatuses(allProfiles);
            OnRunCompleted?.Invoke(result);
            return result;
        }

    }
}
