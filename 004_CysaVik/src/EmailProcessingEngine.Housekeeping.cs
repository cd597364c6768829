using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CysaVik
{
    /// <summary>
    /// Zentraler Verarbeitungs-Kern für Email-Profil-Verarbeitung.
    /// Diese Klasse kapselt die Kern-Logik für das Verarbeiten von Email-Profilen
    /// und kann sowohl vom UI als auch vom Service genutzt werden.
    /// </summary>
    public partial class EmailProcessingEngine
    {
        /// <summary>
        /// Persistiert die Profile-IDs in den ProcessedItems der EmailInfo.
        /// Wird von allen Postponement-Pfaden genutzt, wenn DelayedProcessing aktiv ist.
        /// Stellt sicher, dass der Kontext nach Neustart erhalten bleibt.
        /// </summary>
        private void PersistDelayedProcessingContext(EmailInfo emailInfo, DiscoveredEmail discovered, string sourceLabel)
        {
            var emailInfos = _emailProcessor?.EmailInfos;
            if (emailInfos == null) return;

            var now = _getNow().AsUtc();
            // The ids are copied first because the live list is cleared after the loop.
            var profileIds = emailInfo.ProfileIdsForDelayedProcessing.ToList(); // Snapshot
            var profileNames = new List<string>();

            foreach (var profileId in profileIds)
            {
                // Profil-Name ermitteln (zuerst aus ProcessedItems, dann aus AllProfiles)
                var existingItem = emailInfo.ProcessedItems.FirstOrDefault(x => x.ProfileId == profileId);
                // The name comes from the existing item, then from the profile list, and finally
                // from a fallback such as "Profil 7" for id 7.
                var profileName = !string.IsNullOrEmpty(existingItem?.ProfileName)
                    ? existingItem.ProfileName
                    : _getAllProfiles?.Invoke()?.FirstOrDefault(p => p.General.Id == profileId)?.General.Name
                      ?? $"Profil {profileId}";

                profileNames.Add(profileName);

                // ProcessedItem mit NoMatch-Status anlegen (Profil fand diese Email nicht)
                emailInfo.ProcessedItems.RemoveAll(i => i.ProfileId == profileId);
                emailInfo.ProcessedItems.Add(new ProcessedItem
                {
                    ProcessedDate = now,
                    ProfileId = profileId,
                    ProfileName = profileName,
                    Status = TaskProcessStatus.NoMatch,
                    ProcessType = ProcessedItem.ItemProcessType.Regular,
                    Details = string.Format(SharedGlobalStrings.ProfilKeinTreffer, profileName) + @" - " + SharedGlobalStrings.SkipReasonNachrichtNichtMehrVorhanden + @" [Postpone]"
                });
            }

            // Delayed-Profil-IDs nach Persistierung bereinigen
            // Verhindert erneute Verarbeitung der stale IDs im nächsten Zyklus
            emailInfo.ProfileIdsForDelayedProcessing.Clear();

            // The updated info is written only after its ids are cleared, so the stored copy has
            // no delayed ids left.
            emailInfos.AddOrUpdate(emailInfo);

            // An empty label logs the "unknown" text. Otherwise the label is wrapped in
            // parentheses, for example "(inbox)".
            var fileSource = string.IsNullOrEmpty(sourceLabel)
                ? SharedGlobalStrings.Unbekannt
                : @"(" + sourceLabel + @")";
            DiagnosticsLog.WriteLine(string.Format(SharedGlobalStrings.EmailUebersprungenPostponeDelayedProcessing,
                discovered.MessageInfo.Subject,
                discovered.EmailAccountDisplayName,
                discovered.FolderPath,
                fileSource,
                string.Join(@", ", profileNames.Select(n => $@"""{n}""")))
                + SharedGlobalStrings.ImmerAngezeigt + SharedGlobalStrings.KontextPersistiert);
        }

        /// <summary>
        /// Prüft ob sich alle bekannten DelayedProcessing-Profile einer Email
        /// noch in der Verzögerung befinden.
        /// Für Emails OHNE persistierten Kontext muss der Aufrufer separat prüfen.
        /// </summary>
        private bool HasRemainingDelayedProcessing(DiscoveredEmail discovered, List<Profile> allProfiles)
        {
            var messageId = discovered?.MessageInfo?.MessageId;
            // Without a message id, no persisted context can be found, so false is returned and
            // the caller has to decide.
            if (string.IsNullOrEmpty(messageId)) return false;

            var emailInfos = _emailProcessor?.EmailInfos;
            if (emailInfos == null) return false;

            if (!emailInfos.TryGetPendingEmailInfoByMessageId(messageId, out var emailInfo) ||
                emailInfo == null || emailInfo.ProfileIdsForDelayedProcessing == null ||
                emailInfo.ProfileIdsForDelayedProcessing.Count == 0)
            {
                return false;
            }

            var now = _getNow().AsUtc();
            // Profile ids that no longer resolve to a profile are ignored. If none resolve, the
            // result is true.
            foreach (var profileId in emailInfo.ProfileIdsForDelayedProcessing)
            {
                var profile = allProfiles.FirstOrDefault(p => p.General.Id == profileId);
                if (profile != null)
                {
                    // One profile that is no longer postponing, or whose earliest time has passed,
                    // is enough to return false.
                    if (profile.General.Postponement?.PostponeProcessing != true)
                    {
                        return false; // Profil ohne Verzögerung
                    }

                    // The earliest time is computed from the stored ReceivedDate and compared in
                    // UTC. For example, a mail received at 08:00 with a two-hour delay is due at
                    // 10:00.
                    var earliestTime = PostponementManager.GetEarliestProcessingTime(
                        emailInfo.ReceivedDate, profile.General.Postponement).AsUtc();
                    if (now >= earliestTime)
                    {
                        return false; // Verzögerung abgelaufen
                    }
                }
            }

            return true; // Alle bekannten Profile noch in der Verzögerung
        }

        /// <summary>
        /// Inkrementelle Discovery: Ergänzt pending Emails mit DelayedProcessing, die nicht im Discovery-Lauf lagen
        /// und deren Verzögerung für mindestens ein Profil abgelaufen ist.
        /// </summary>
        private void DiscoverMissingPendingEmails(List<DiscoveredEmail> allDiscovered, List<Profile> allProfiles, EmailAccounts allEmailAccounts)
        {
            var emailInfos = _emailProcessor?.EmailInfos;
            if (emailInfos == null) return;

            // Pending EmailInfos aus der Datei laden
            var pendingInfos = emailInfos.GetPendingEmailInfosSnapshot();
            if (pendingInfos.Count == 0) return;

            // Bereits entdeckte Nachrichten-IDs merken, um Duplikate zu vermeiden
            var discoveredMessageIds = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var discoveredUniqueIds = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var d in allDiscovered)
            {
                if (!string.IsNullOrEmpty(d.MessageInfo?.MessageId))
                    discoveredMessageIds.Add(d.MessageInfo.MessageId);
                if (!string.IsNullOrEmpty(d.MessageInfo?.UniqueId))
                    discoveredUniqueIds.Add($"{d.EmailAccountId}|{d.FolderPath}|{d.MessageInfo.UniqueId}");
            }

            var now = _getNow().AsUtc();
            var additionalCount = 0;

            foreach (var emailInfo in pendingInfos)
            {
                // Nur EmailInfos mit DelayedProcessing prüfen
                if (emailInfo.ProfileIdsForDelayedProcessing == null || emailInfo.ProfileIdsForDelayedProcessing.Count == 0)
                    continue;

                // Prüfe ob mindestens ein DelayedProcessing-Profil nicht mehr in der Verzögerung ist
                var anyDue = false;
                // Unknown profile ids are skipped. A mail counts as due as soon as one resolvable
                // profile is due.
                foreach (var profileId in emailInfo.ProfileIdsForDelayedProcessing)
                {
                    var profile = allProfiles.FirstOrDefault(p => p.General.Id == profileId);
                    if (profile != null)
                    {
                        if (profile.General.Postponement?.PostponeProcessing != true)
                        {
                            anyDue = true;
                            break;
                        }

                        var earliestTime = PostponementManager.GetEarliestProcessingTime(
                            emailInfo.ReceivedDate, profile.General.Postponement).AsUtc();
                        if (now >= earliestTime)
                        {
                            anyDue = true;
                            break;
                        }
                    }
                }

                if (!anyDue) continue;

                // Diese Nachricht wurde im aktuellen Discovery-Lauf bereits gefunden → Duplikat vermeiden
                if (!string.IsNullOrEmpty(emailInfo.MessageId) && discoveredMessageIds.Contains(emailInfo.MessageId))
                    continue;
                if (string.IsNullOrEmpty(emailInfo.MessageId) && !string.IsNullOrEmpty(emailInfo.UniqueId))
                {
                    var uniqueKey = $"{emailInfo.EmailAccountId}|{emailInfo.FolderPath}|{emailInfo.UniqueId}";
                    if (discoveredUniqueIds.Contains(uniqueKey))
                        continue;
                }

                // DiscoveredEmail aus EmailInfo rekonstruieren
                var account = allEmailAccounts.GetById(emailInfo.EmailAccountId);
                // Pending infos whose account no longer exists are not re-added.
                if (account == null) continue;

                allDiscovered.Add(new DiscoveredEmail
                {
                    MessageInfo = new EmailMessageInfo
                    {
                        UniqueId = emailInfo.UniqueId ?? string.Empty,
                        MessageId = emailInfo.MessageId ?? string.Empty,
                        Subject = emailInfo.Subject ?? string.Empty,
                        ReceivedDate = emailInfo.ReceivedDate,
                        Sender = new EmailAddress(emailInfo.SenderName ?? string.Empty, emailInfo.SenderAddress ?? string.Empty)
                    },
                    EmailAccountId = emailInfo.EmailAccountId,
                    EmailAccountDisplayName = account.DisplayName,
                    FolderPath = emailInfo.FolderPath ?? string.Empty
                });
                additionalCount++;
            }

            // Auch zusätzliche Emails nach Datum sortieren
            if (additionalCount > 0)
            {
                // The list is sorted again only when mails were added. A missing date sorts first
                // as DateTime.MinValue.
                allDiscovered.Sort((a, b) =>
                    (a.MessageInfo?.ReceivedDate ?? DateTime.MinValue)
                        .CompareTo(b.MessageInfo?.ReceivedDate ?? DateTime.MinValue));
            }
        }

        /// <summary>
        /// Startet die IDLE-Überwachung für alle Zielpfade der Profile mit Email-Konto,
        /// sofern sie noch nicht läuft.
        /// </summary>
        public void EnsureIdleCoordinatorStarted()
        {
            ConfigureIdleCoordinatorIfNeeded();
        }

        /// <summary>
        /// Stellt sicher, dass der IDLE-Coordinator konfiguriert und gestartet ist.
        /// Diese Funktion ist idempotent: beim ersten Aufruf wird der Coordinator erstellt,
        /// bei weiteren Aufrufen wird nur geprüft, dass er bereits existiert.
        /// </summary>
        private void ConfigureIdleCoordinatorIfNeeded()
        {
            // When a coordinator already exists, nothing is rebuilt. Target changes are handled by
            // the refresh method.
            if (_imapIdleCoordinator != null)
            {
                return;
            }

            var allProfiles = _getAllProfiles.Invoke();
            var allEmailAccounts = _getEmailAccounts.Invoke();
            // Exchange Graph accounts are excluded here. The refresh path below builds targets
            // without this filter.
            var targets = ImapIdleCoordinator.BuildTargetsFromProfiles(allProfiles, allEmailAccounts)
                .Where(t => t.account.ProviderType != EmailProviderType.Graph).ToList();

            // With no targets, no coordinator is created, so a later call tries again.
            if (targets.Count == 0)
            {
                OnStatusChanged?.Invoke(SharedGlobalStrings.KeineZielpfadeFuerImapIdleGefundenUeberspringeN);
                return;
            }

            OnStatusChanged?.Invoke($"{string.Format(SharedGlobalStrings.ImapIdleAktiviertFuer0Zielpfade, targets.Count)}{Environment.NewLine}");

            _imapIdleCoordinator = new ImapIdleCoordinator(_encryptionPassPhrase, OnImapIdlePushReceived, NotifyFollowup);
            _imapIdleCoordinator.Start(targets);
            // The target set is recorded so that a refresh can detect changes.
            _imapIdleTargetKeys = BuildTargetSetFromAccountTuples(targets);
        }

        /// <summary>
        /// Prüft, ob sich die IDLE-Zielpfade geändert haben, und startet den Coordinator bei Bedarf neu.
        /// </summary>
        public Task RefreshIdleCoordinatorAsync()
        {
            return RefreshIdleCoordinatorInternalAsync();
        }

        private async Task RefreshIdleCoordinatorInternalAsync()
        {
            // When no coordinator runs, the refresh falls back to the first-time setup.
            if (_imapIdleCoordinator == null)
            {
                ConfigureIdleCoordinatorIfNeeded();
                return;
            }

            var allProfiles = _getAllProfiles?.Invoke() ?? new List<Profile>();
            var allEmailAccounts = _getEmailAccounts?.Invoke();
            var targets = ImapIdleCoordinator.BuildTargetsFromProfiles(allProfiles, allEmailAccounts);

            var previous = _imapIdleTargetKeys ?? new HashSet<string>(StringComparer.Ordinal);
            var next = BuildTargetSetFromAccountTuples(targets);

            // The sets compare "accountId|folder" ordinally, so a change in folder case counts as
            // a change.
            if (!previous.SetEquals(next))
            {
                OnStatusChanged?.Invoke(SharedGlobalStrings.IdleZielfilterHatSichGeaendertStarteCoordinatorNeu);
                // The old coordinator is stopped before the new one is created. With zero targets
                // it stays null, and the new set is still stored.
                await _imapIdleCoordinator.StopAsync();
                _imapIdleCoordinator = null;
                _imapIdleTargetKeys = next;

                if (targets.Count() == 0)
                {
                    return;
                }

                _imapIdleCoordinator = new ImapIdleCoordinator(_encryptionPassPhrase, OnImapIdlePushReceived, NotifyFollowup);
                _imapIdleCoordinator.Start(targets);
                return;
            }

            // With unchanged targets, only the stored set is updated, and the coordinator keeps
            // running.
            _imapIdleTargetKeys = next;
        }

        private static HashSet<string> BuildTargetSetFromAccountTuples(IEnumerable<(EmailAccountSettings acct, string folderPath)> targets)
        {
            var set = new HashSet<string>(StringComparer.Ordinal);
            foreach (var target in targets)
            {
                var account = target.acct;
                var folderPath = target.folderPath;
                // Keys have the form "accountId|folderPath", for example "3|INBOX".
                set.Add(account.Id + @"|" + folderPath);
            }

            return set;
        }

        /// <summary>
        /// Stoppt den IDLE-Coordinator.
        /// </summary>
        public Task StopIdleCoordinatorPublicAsync()
        {
            return StopIdleCoordinatorAsync();
        }

        private async Task StopIdleCoordinatorAsync()
        {
            // Stopping when nothing runs does nothing. Afterwards the field is null, so the next
            // ensure or refresh creates a new coordinator.
            if (_imapIdleCoordinator == null) return;
            await _imapIdleCoordinator.StopAsync();
            _imapIdleCoordinator = null;
        }

        /// <summary>
        /// Führt Housekeeping durch: Freigaben und Cache-Bereinigung, ReplacementCache, Log-Bereinigung
        /// sowie die Verarbeitung von Profilen mit ausstehender Arbeit.
        /// </summary>
        public async Task RunHousekeepingAsync(System.Threading.CancellationToken ct)
        {
#if ENGINE_OTHER_VERSION
            // Housekeeping of another rewrite (pending-work passes, rename finalizing, confirmation
            // collection); its helpers exist nowhere in this program, so it is not built.
            var mailPullContext = Po2GeHousekeepingContext.MailPull;

            // ===== HOUSEKEEPING 2: RELEASES & CACHE =====
            var emailInfos = _emailProcessor?.EmailInfos;
            if (emailInfos != null)
            {
                // These cleanup steps run in a fixed order. One summary line is logged only if at
                // least one of the counters is nonzero.
                var releasedProcessing = emailInfos.ReleaseStaleProcessingStatus();
                var cleanedCache = emailInfos.RemoveExpiredProcessingMarkers();
                var cleanedProcessed = emailInfos.RemoveOldProcessedEmailInfos();
                var ttlCleanup = emailInfos.ApplyTtlCleanup();
                var removedInvalidPending = emailInfos.RemoveInvalidPendingEmailInfos();

                if (releasedProcessing > 0 || cleanedCache > 0 || cleanedProcessed > 0 ||
                    ttlCleanup.EmailInfosRemoved > 0 || ttlCleanup.ProcessedItemsPruned > 0 ||
                    ttlCleanup.PendingDeferredDeliveryRemoved > 0 || removedInvalidPending > 0)
                {
                    DiagnosticsLog.WriteLine(
                        $"{SharedGlobalStrings.HousekeepingBereinigung}: {SharedGlobalStrings.ProcessingStatusFreigegeben}={releasedProcessing}, " +
                        $"{SharedGlobalStrings.ProcessingMarkierungenAltergruende}={cleanedCache}, " +
                        $"{SharedGlobalStrings.VerarbeiteteEmailinfosAltergruende}={cleanedProcessed}, " +
                        $"{SharedGlobalStrings.TtlOverThirtyDaysRemoved}={ttlCleanup.EmailInfosRemoved}, " +
                        $"{SharedGlobalStrings.TtlVeryOldProcessedPruned}={ttlCleanup.ProcessedItemsPruned}, " +
                        $"{SharedGlobalStrings.GefaessSperrenAufgehobenAlterTtl}={ttlCleanup.DeferredDeliveryHoldsReleased}, " +
                        $"{SharedGlobalStrings.GefaessEintraegeAltergruende}={ttlCleanup.PendingDeferredDeliveryRemoved}, " +
                        $"{SharedGlobalStrings.EntferntUngueltigerPendingEintragEmpfangsdatumAufOderNachStartzeit}={removedInvalidPending}");
                }
            }

            // Passing null to CleanupStaleMarkers is part of the shown call and is kept as it is.
            ScheduledTimingProRunMarkerManager.CleanupStaleMarkers(null);

            // Expire stale Exchange message warnings
            _emailProcessor?.InvalidMessageIdWarnings?.ExpireOldWarnings();

            // ReplacementCache bereinigen
            AttachmentReplacementManager.Instance.CleanupExpiredReplacements();

            // Alte Logs bereinigen
            try
            {
                // Old log files are cleaned with a 30-day limit. Any failure is ignored, including
                // a null ProfilePath source.
                var logsPath = Dir.TryCombine(_emailProcessor.ProfilePath, $@"{@"Logs"}");
                DiagnosticsLog.CleanupOldLogs(logsPath, 30);
            }
            catch { /* Best effort - Log-Bereinigung ist nicht kritisch */ }

            // ===== HOUSEKEEPING 3: PENDING-PROFILE UND VERARBEITUNG =====
            if (emailInfos != null)
            {
                var pendingProfiles = emailInfos.GetProfilesWithPendingWorkSnapshot();
                if (pendingProfiles.Count > 0)
                {
                    // Only enabled profiles that are set to email-only are processed in this pass.
                    // Other pending profiles are left alone.
                    var profilesForEmailOnly = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(pendingProfiles, static p => p.General.Enabled && p.General.EmailOnly));

                    if (profilesForEmailOnly.Count > 0)
                    {
                        DiagnosticsLog.WriteLine($"{string.Format(SharedGlobalStrings.EmailtriggerfilterAktivaus0Profile, profilesForEmailOnly.Count)}{Environment.NewLine}");

                        SendAndReceiveResultValues sendReceiveResult = new();

                        // Alle ausstehenden ProcessedItems der ausgewählten Profile ermitteln
                        var processedItemsForPending = emailInfos.GetAndRemovePendingProcessedItems(
                            ProcessedItem.ItemProcessType.Regular,
                            profilesForEmailOnly.Select(p => p.General.Id));

                        // Profile filtern, die tatsächlich etwas zu verarbeiten haben
                        var profilesWithPendingWork = processedItemsForPending
                            .Select(id => profilesForEmailOnly.FirstOrDefault(p => p.General.Id == id.ProfileId))
                            .Where(p => p != null)
                            .Distinct()
                            .ToList();

                        if (profilesWithPendingWork.Count > 0)
                        {
                            await ConfirmationCollectionHelper.CollectAllWithPreconfirmAsync(
                                emailInfos, _emailProcessor, profilesWithPendingWork,
                                sendReceiveResult, ct).ConfigureAwait(false);
                            List<DiscoveredEmail> allDiscovered = processedItemsForPending.Select(item =>
                            {
                                // First cannot miss here, because every item's profile was taken
                                // into profilesWithPendingWork above.
                                var profile = profilesWithPendingWork.First(p => p.General.Id == item.ProfileId);
                                // For the main-account setting, the first configured account is
                                // used. Without one, the id falls back to the item's own account
                                // and the display name to empty.
                                var account = profile.Inbox.UseMainEmailAccount ? _getEmailAccounts()?.EmailAccountList?.FirstOrDefault() : _getEmailAccounts()?.GetById(profile.Inbox.EmailAccountId);
                                return new DiscoveredEmail
                                {
                                    MessageInfo = new EmailMessageInfo
                                    {
                                        UniqueId = item.UniqueID ?? string.Empty,
                                        MessageId = item.MessageID ?? string.Empty,
                                        Subject = item.Subject ?? string.Empty,
                                        ReceivedDate = item.ReceivedDate,
                                        Sender = new EmailAddress(item.SenderName ?? string.Empty, item.SenderAddress ?? string.Empty)
                                    },
                                    EmailAccountId = profile.Inbox.UseMainEmailAccount ? account?.Id ?? item.EmailAccountId : item.EmailAccountId,
                                    EmailAccountDisplayName = profile.Inbox.UseMainEmailAccount ? (account?.DisplayName ?? string.Empty) : item.EmailAccountDisplayName,
                                    FolderPath = item.FolderPath ?? string.Empty,
                                    FileSource = item.FileSource ?? string.Empty,
                                    FileIndex = item.FileIndex,
                                };
                            }).ToList();

                            // Fehler im Speicher
                            List<DeferredProgramError> programErrors = [.. LeaderSynchronizationHub.DequeueLeaderRelayProgramErrors()];

                            await PerformHousekeepingAllEmailProfilesProcess(allDiscovered, profilesWithPendingWork, programErrors, ct, mailPullContext: mailPullContext).ConfigureAwait(false);
                        }

                        // Cancellation is checked after processing but before the rename finalize,
                        // RemoveAll and commit, so a cancel skips all of these destructive steps.
                        ct.ThrowIfCancellationRequested();

                        if (profilesWithPendingWork.Count > 0)
                        {
                            try
                            {
                                // A failure while finalizing renames is logged, and the
                                // housekeeping continues with the pending reload.
                                var finalizePass = emailInfos.FinalizePendingRenames();
                                if (finalizePass.Held.Any() || finalizePass.Retrying.Any())
                                {
                                    var finalizeAccounts = _getEmailAccounts();
                                    var finalizeProfiles = _getAllProfiles();
                                    var finalizeProvisional = NotificationDispatchService.BuildNotifyMessageInfos(finalizePass.Held.Concat(finalizePass.Retrying), finalizeAccounts, finalizeProfiles);
                                    if (finalizeProvisional.Count > 0)
                                    {
                                        await FileActivityNotifier.NotifyAndWaitAsync(
                                                finalizeProvisional, ct).ConfigureAwait(false);
                                    }

                                    // Held or retrying renames get a standalone finalize scheduled
                                    // 5 seconds later, after the notification has been awaited.
                                    EmailProcessingEngine.SchedulePendingRenamesStandaloneFinalize(TimeSpan.FromSeconds(5));
                                }
                            }
                            catch (Exception ex)
                            {
                                DiagnosticsLog.WriteLine($"[PendingRename][Phase1] {ex.Message}{Environment.NewLine}" + (ex.StackTrace ?? string.Empty));
                            }

                            // Pending-EmailInfos frisch laden
                            var uncleanedPendingAfterPath1 = emailInfos.GetPendingEmailInfos().ToList();

                            var pendingNeededAfterPostponementRecheck = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(uncleanedPendingAfterPath1, static e => ProcessedItemManager.RecheckPostponingNeeded(e)));

                            pendingNeededAfterPostponementRecheck = AdditionalTreatment.Execute.NiceRefiner.Refine(
                                pendingNeededAfterPostponementRecheck,
                                allEmailAccounts: _getEmailAccounts(),
                                allProfiles: _getAllProfiles());

                            // Remove all EmailInfos from persistence
                            _ = emailInfos.RemoveAll();

                            // Results blocked by a foreign processing marker must survive the
                            // RemoveAll. Their source EmailInfo is written back and its terminal
                            // items are staged. A result without a source info is skipped.
                            foreach (var blockedResult in sendReceiveResult.ReceiveProjectNoteEmailInstructionResults.Where(result => result.BlockedByForeignProcessingMarker > 0))
                            {
                                var blockedInfo = blockedResult.SourceEmailInfo;
                                if (blockedInfo == null)
                                {
                                    continue;
                                }

                                emailInfos.AddOrUpdate(blockedInfo);
                                ConfirmationCollectionHelper.PersistBlockedTerminalItemsAndMarkStaged(
                                        emailInfos,
                                    [blockedInfo]);
                            }

                            // Mails-holen-Flags aller geladenen Profile zurücksetzen
                            foreach (var profile in profilesWithPendingWork)
                            {
                                profile.InstantExecution.InstantRetrievalOfNewEmails = false;
                            }

                            // Profiles that RevertFromProfileExt releases also get their retrieval
                            // flag cleared and are dropped from the working list, so later steps
                            // no longer treat them as having pending work.
                            foreach (var releasedProfile in ConfirmationCollectionHelper.RevertFromProfileExt(profilesWithPendingWork, sendReceiveResult, pendingNeededAfterPostponementRecheck, emailInfos))
                            {
                                releasedProfile.InstantExecution.InstantRetrievalOfNewEmails = false;
                                profilesWithPendingWork.Remove(releasedProfile);
                            }

                            // Falls back to the working list when the profile source returns null,
                            // so the commit step always gets a profile list.
                            var refreshProfiles = _getAllProfiles() ?? profilesWithPendingWork;
                            var refreshAccounts = _getEmailAccounts();
                            // requireAllTasks is set to true, so this commit is asked to cover
                            // every task. The deleted-message fingerprints are copied into a list
                            // before the call.
                            var postCommitFollowUps = await ProfilePostCommitTeardownHelper.CommitAdaptationsApplyTerminalTearDownAsync(
                                    sendReceiveResult,
                                    pendingNeededAfterPostponementRecheck,
                                    emailInfos,
                                    _emailProcessor.ProfilePath,
                                    refreshProfiles,
                                    refreshAccounts,
                                    sendReceiveResult.DeletedMessageFingerprints.ToList(),
                                    diagnosticTag: @"Phase1-Path1-WaitingConfirmed",
                                    ct,
                                    requireAllTasks: true).ConfigureAwait(false);
                            DiagnosticsLog.WriteLine($"{string.Format(SharedGlobalStrings.EmailCommitsPhase1Path1, postCommitFollowUps.IdleCommitCount)}{Environment.NewLine}");

                            // Prüfen ob noch Emails mit Verzögerung existieren
                            var stillDelayed = System.Linq.Enumerable.Any(uncleanedPendingAfterPath1, static pi => pi.ProcessedItems.Any(static i => i.ProcessType == ProcessedItem.ItemProcessType.Postponement) && !pi.HasSatisfiedDelayedActionQuestions);
                            if (stillDelayed)
                            {
                                DiagnosticsLog.WriteLine(DispositionSummaryBuilder.WithVersion(string.Format(SharedGlobalStrings.TeilweiseEmailverarbeitungIstErfolgreichAberEinigeEmailsSind0, uncleanedPendingAfterPath1.Count)));
                            }
                            else
                            {
                                // Small delay for message text
                                await Task.Delay(500, ct).ConfigureAwait(false);
                                DiagnosticsLog.WriteLine();
                                DiagnosticsLog.WriteLine(DispositionSummaryBuilder.WithVersion(SharedGlobalStrings.EmailverarbeitungErfolgreichAbgeschlossen));
                            }
                            DiagnosticsLog.WriteLine();
                        }
                    }
                }

                ct.ThrowIfCancellationRequested();
            }

            // Gestartete Schreib-Tasks abwarten, Fehler protokollieren
            try
            {
                // Waits up to 20 seconds for started write-confirmation tasks. An incomplete
                // barrier or an exception is only logged, so housekeeping still reaches the task
                // cleanup.
                var ok = await WriteConfirmationCoordinator.Instance.WaitAllAsync(TimeSpan.FromSeconds(20), ct).ConfigureAwait(false);
                if (!ok)
                {
                    DiagnosticsLog.DiagEvent(DiagEvent.RESAVE_BATCH_INCOMPLETE,
                        DiagSev.WARN,
                        "Housekeeping",
                        "housekeeping-write-confirmation barrier incomplete; grok: re-read pending items, compare Changed flags");
                }
            }
            catch (Exception ex)
            {
                CaughtExceptionLog.WriteLine(ex);
                DiagnosticsLog.DiagEvent(DiagEvent.RESAVE_BATCH_INCOMPLETE,
                    DiagSev.WARN,
                    "Housekeeping",
                    "housekeeping-write-confirmation exception path; grok: check StoreWriterService",
                    exc: ex);
                DiagnosticsLog.WriteLine($"[HOUSEKEEPING][WriteConfirm][EXCEPTION] {ex.Message}");
            }

            // Clean up completed tasks (std Task mode - errors already logged by tasks themselves)
            BackgroundTaskManager.Instance.CleanupCompletedTasks();
#else
            // This program's housekeeping: TTL clean-up of the processed-mail log, then the
            // scheduled attachment replacements that are due.
            CleanupOldEntries();
            await RetryDelayedReplacementsAsync(ct);
#endif
        }

        // ===================== Verzoegerte Anhang-Ersaetze =====================

        /// <summary>
        /// Verwirft alle geplanten Anhang-Ersaetze (Profilwechsel). Bestehende Anhaenge bleiben unveraendert.
        /// </summary>
        public void ClearScheduledAttachmentReplacements()
        {
            try
            {
                // Only the schedule list is cleared. Errors are written to the error log and are
                // not rethrown.
                _emailProcessor?.ScheduledAttachmentReplacements?.Clear();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Fuehrt faellige geplante Anhang-Ersaetze aus. Noch nicht faellige Ersaetze bleiben unberuehrt.
        /// </summary>
#if ENGINE_OTHER_VERSION
        // Replacement pass of another rewrite (plans, probes, header look-ahead); nothing in this program calls it, not built.
        public async Task RunScheduledAttachmentReplacementsAsync(System.Threading.CancellationToken ct)
        {
            var emailInfos = _emailProcessor?.EmailInfos;
            var sA = _emailProcessor?.ScheduledAttachmentReplacements;
            // With no plans, or when the store is missing, the method returns before any profile
            // or account is loaded.
            if (emailInfos == null || sA == null || sA.Count == 0)
            {
                return;
            }

            var now = _getNow().AsUtc();
            bool hasReal = emailInfos.HasQuarantinedMoves;
            var allProfiles = _getAllProfiles();
            var allAccounts = _getEmailAccounts();
            // Local-folder artifacts are appended only when quarantined moves exist. With none,
            // the counter stays 0 and no artifact work is done.
            var initialFailFast = hasReal ? PerformHousekeepingAppendIndicatedLocalFolderArtifacts(sA) : 0;

            foreach (var plan in sA)
            {
                ct.ThrowIfCancellationRequested();

                // Plans that are not yet due are left unchanged for a later run.
                if (!ScheduledAttachmentReplacements.IsDue(plan, now))
                {
                    continue; // Noch nicht faellig
                }

                var loadResult = await RuntimeFoldersProcessReadiness.Instance.WhenReadyAsync(
                    allProfiles,
                    allAccounts,
                    details => PerformHousekeepingHandleDPEmailStacksFolderTimeout(plan, details, emailInfos),
                    TimeSpan.FromSeconds(20),
                    ct).ConfigureAwait(false);

                // When the runtime folders are not usable within 20 seconds, this plan is skipped
                // for this run and its probe is cleared. It stays in the list and is retried on a
                // later call.
                if (!RuntimeFoldersProcessReadiness.IsUsable(loadResult.Details.Status))
                {
                    DiagnosticsLog.WriteLine($"{string.Format(SharedGlobalStrings.GeplanteErsetzung, plan.Id, loadResult.Details.Exception?.Message ?? loadResult.Details.Status.ToString())}{Environment.NewLine}");
                    plan.Probe = null;
                    continue;
                }

                Dictionary<string, IEmailProvider> procProviderMap = [];
                try
                {
                    procProviderMap = CreateProcessingProviders(SharedGlobalStrings.HousekeepingReplacements, procHdrFilterLogger: new Action<string>(HeaderLookAheadFilter.SetLoggerForModule(@"ProcHeaderFilter", message => DiagnosticsLog.WriteLine(DispositionSummaryBuilder.WithVersion(message)))));

                    var procBarrier = new PrefetchBarrier(procProviderMap);
                    var procBody = await FetchAndClassifyEmail(plan.Email, procProviderMap, procBarrier, context: @"[ReplacementLauf]").ConfigureAwait(false);

                    AttachmentListResult hdrResult = null;

                    // The header check runs whenever quarantined moves exist, even without a
                    // fetched body. Otherwise it needs a body. When it is skipped, hdrResult stays
                    // null and the plan counts as unresolved.
                    if (hasReal || (procBody != null))
                    {
                        hdrResult = await HeaderLookAheadFilter.CheckAsync(plan.Email, procBody, procProviderMap, plan.EmailAccountId, applyUniversalMap: true).ConfigureAwait(false);
                    }

                    // A result counts as unresolved when no header check ran, when it is not
                    // reliable for the barcode-clean case, or when its fetch failed. Any of these
                    // sends the plan to the one-hour retry below.
                    var rUnres = hdrResult == null || !hdrResult.IsReliableSilentForBarcodeClean || hdrResult.State == HeaderLookAheadFilter.Verdict.FetchFailed;
                    var rReset = plan.Outcome.ResetImportRetries;

                    // The probe is cleared only for a resolved result with ResetImportRetries
                    // exactly 0. Unresolved results also clear it below, so a resolved result with
                    // a nonzero reset count is the only case that keeps its probe.
                    if (!rUnres && rReset == 0)
                    {
                        plan.Probe = null;
                    }

                    if (rUnres)
                    {
                        plan.Probe = null;
                        // Uses local time, unlike the UTC "now" used for the due check. For
                        // example, with now at 10:00 this schedules the next attempt for 11:00
                        // local.
                        plan.Outcome.SchedulePossibilities = DateTime.Now.AddSeconds(3600.0);
                    }
                    else if (rReset >= 0 && OutstandingTargetsStillPlanned(plan))
                    {
                        var newPlan = ScheduledAttachmentReplacements.CreateFor(
                            plan.Email, plan.EmailAccountId,
                            plan.Outcome.ResetImportRetries, plan.Outcome.SchedulePossibilities);
                        newPlan.ExOnIngestionExposure = plan.ExOnIngestionExposure;
                        ProgramErrorLogger.CarryScheduleOutcomeFrom(plan.Outcome, newPlan.Outcome);
                        // The current plan is removed and replaced by a new plan built with the
                        // same email, account and retry count; ExOnIngestionExposure and the
                        // schedule outcome are carried over so the new plan keeps the state of the
                        // old one.
                        sA.Remove(plan);
                        sA.Add(newPlan);

                        DiagnosticsLog.WriteLine(SharedGlobalStrings.GeplanteErsetzungHarterSchwerFehler);
                    }
                    else
                    {
                        var newSiblingsPlan = ScheduledAttachmentReplacements.CreateFromSiblings(
                            plan.Email, plan.EmailAccountId, plan.OriginalPath,
                            plan.Outcome.ResetImportRetries, plan.Outcome.SchedulePossibilities);
                        newSiblingsPlan.ExOnIngestionExposure = plan.ExOnIngestionExposure;
                        ProgramErrorLogger.CarryScheduleOutcomeFrom(plan.Outcome, newSiblingsPlan.Outcome);
                        // The sibling branch swaps the plan in the same way, but it builds the new
                        // plan from the original path, so the replacement targets the siblings of
                        // that path.
                        sA.Remove(plan);
                        sA.Add(newSiblingsPlan);
                    }
                }
                catch (Exception ex) when (ex is not OperationCanceledException)
                {
                    DiagnosticsLog.WriteLine(string.Format(Tx.ConstructorsErsetzung, plan.Id, ex.Message));
                }
                finally
                {
                    // Providers are disposed one at a time, each in its own try. One failing
                    // Dispose is recorded and the others still get disposed. An empty map from a
                    // failed CreateProcessingProviders call disposes nothing.
                    if (procProviderMap is { Count: > 0 })
                    {
                        foreach (var p in procProviderMap.Values)
                        {
                            try { p.Dispose(); } catch (Exception ex) { CaughtExceptionLog.Record(@"AEPShared\System\EmailProcessingEngine.cs:783:dispose", ex); }
                        }
                    }
                }
            }

            // Tidy-up runs once after all plans, including plans that were skipped or that failed.
            PerformHousekeepingTidyUpInterleavedClean(emailInfos);
        }
#endif
    }
}
