/*
 * Processes one discovered email against the configured profiles and returns an
 * EmailProcessingResult describing what each profile did. ProcessEmailAsync first hands bounces to
 * bounce correlation and narrows the profiles to those monitoring the email's account and folder.
 * For each remaining profile it then decides whether the email was already processed, falls
 * outside the profile's schedule, is postponed, or must run now. Profiles that run now execute
 * their content tasks through ProcessProfileForMatchingEmailAsync and add deferred operations to a
 * shared list. Embedded messages are extracted lazily and processed for profiles that treat them
 * as messages. Afterwards the deferred operations run in priority order with per-profile failure
 * skipping, scheduled replacements are registered, profile statuses are updated, original flags
 * are restored after failures, and a no-match reason is set.
 */
namespace CysaVik;

public partial class EmailProcessor
{
    /// <summary>
    /// May be null; in that case the history checks, the pending lookup and bounce handling are all
    /// skipped.
    /// </summary>
    private readonly EmailInfos? _emailInfos;
    private readonly FilterEvaluator _filterEvaluator;
    /// <summary>
    /// A single filter list provider is shared by the filter evaluator and every task execution
    /// context this processor builds.
    /// </summary>
    private readonly OptionsFilterListProvider _filterListProvider = new();
    private Func<EmailProviderType, IEmailSender>? _createEmailSenderOverride;
    private readonly TrashTracking _trashTracking;
    private readonly ScheduledAttachmentReplacements _scheduledAttachmentReplacements;

    public EmailProcessor(EmailInfos? emailInfos, TrashTracking? trashTracking = null, ScheduledAttachmentReplacements? scheduledReplacements = null)
    {
        _emailInfos = emailInfos;
        // A store created here is initialized at once, while a store passed in is used as it is,
        // without calling Initialize; trash tracking below follows the same rule.
        if (scheduledReplacements == null)
        {
            _scheduledAttachmentReplacements = new();
            _scheduledAttachmentReplacements.Initialize();
        }
        else
        {
            _scheduledAttachmentReplacements = scheduledReplacements;
        }

        if (trashTracking == null)
        {
            _trashTracking = new();
            _trashTracking.Initialize();
        }
        else
        {
            _trashTracking = trashTracking;
        }

        _filterEvaluator = new FilterEvaluator(_filterListProvider);
    }

    /// <summary>
    /// When set, this replaces TaskExecutionContext.DefaultCreateEmailSender in every execution
    /// context built for content, embedded and deferred tasks; the bounce notification sender is
    /// not affected.
    /// </summary>
    public Func<EmailProviderType, IEmailSender>? CreateEmailSenderOverride
    {
        get => _createEmailSenderOverride;
        set => _createEmailSenderOverride = value;
    }

    public TrashTracking TrashTracking => _trashTracking;

    /// <summary>
    /// Scheduled attachment replacements tracked during this processing run.
    /// </summary>
    public ScheduledAttachmentReplacements ScheduledAttachmentReplacements => _scheduledAttachmentReplacements;

    /// <summary>
    /// The email information instance used by this processor.
    /// </summary>
    public EmailInfos? EmailInfos => _emailInfos;

    /// <summary>
    /// isCatchUp also admits inactive and newer profiles and ignores processing history;
    /// ignorePostponements runs postponed profiles at once; allProfiles only feeds the no-match
    /// reason; isManualReprocess only changes how profile status is recorded.
    /// </summary>
    public async Task<EmailProcessingResult> ProcessEmailAsync(
        DiscoveredEmail discovered,
        IEmailProvider? provider,
        EmailMessage? fullEmail,
        List<Profile> profiles,
        EmailAccounts? emailAccounts,
        string encryptionPassPhrase,
        CancellationToken ct = default,
        bool isCatchUp = false,
        bool suppressReplyTasks = false,
        bool ignorePostponements = false,
        List<Profile>? allProfiles = null,
        HashSet<int>? profilesDeactivatedDuringRun = null,
        bool isManualReprocess = false)
    {
        // Initialize result with email info
        var result = new EmailProcessingResult
        {
            DiscoveredEmail = discovered,
            FullEmail = fullEmail,
            ProcessedDate = DateTime.UtcNow
        };

        // Without the full message nothing can be evaluated, so an error result carrying the
        // formatted message is returned before any profile is checked.
        if (fullEmail == null)
        {
            result.HasError = true;
            result.ErrorMessage = string.Format(SharedGlobalStrings.EmailKonnteNichtAbgerufenWerden, "0x1BDEC099");
            return result;
        }

        // Detected bounces are handed to the bounce correlation; a failure there must not stop processing.
        try
        {
            // Bounce handling needs the processing history, so it runs only when email infos
            // exist; its sender always comes from EmailProviderFactory.
            if (BounceDetector.TryDetect(fullEmail, out var bounceInfo)
                && _emailInfos != null)
            {
                var notificationSender = new ProfileNotificationSender(
                    providerType => EmailProviderFactory.CreateSender(providerType, false),
                    encryptionPassPhrase);
                await BounceCorrelator.HandleBounceAsync(
                    bounceInfo,
                    _emailInfos,
                    profiles,
                    notificationSender,
                    ct).ConfigureAwait(false);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        var mailProfilesForCheck = GetProfilesWithMatchingMonitoredFolder(discovered, profiles, isCatchUp, profilesDeactivatedDuringRun);

        // Pending information of an email whose processing was postponed for some profiles
        EmailInfo? existingInfo = null;
        if (_emailInfos != null && !string.IsNullOrEmpty(fullEmail.MessageId))
        {
            // Only a pending (postponed) entry is looked up here, keyed by message ID, so an email
            // without a message ID never has one.
            _emailInfos.TryGetPendingEmailInfoByMessageId(fullEmail.MessageId, out existingInfo);
        }
        result.ExistingEmailInfo = existingInfo;

        // Holds the IDs of profiles that matched but whose earliest processing time is still in
        // the future; it becomes result.PendingProfileIds.
        var profileIdsForDelayedProcessing = new HashSet<int>();
        var matchOutsideProcessingSchedule = false;
        List<(string ProfileName, DateTime PreviousTime)>? previouslyProcessed = null;

        // Original flags and categories, restored when processing fails
        var existingMessageFlags = discovered.MessageInfo?.Flags ?? EmailMessageFlags.None;
        // A separate list is taken, so the restore step gets the categories as they were before
        // any task ran, even if the message's own list is modified later.
        var existingCategories = new List<string>(fullEmail.Categories ?? new List<string>());

        var deferredOperations = new List<DeferredEmailOperation>();
        List<EmailMessage>? embeddedMessages = null;
        // The extracted list is cached on first use and shared by the filter checks and by
        // embedded processing.
        Func<List<EmailMessage>> getEmbeddedMessages = () =>
            embeddedMessages ??= EmailMessageEmbeddedExtractor.ExtractEmbeddedMessages(fullEmail);

        // Get the profiles that match the filter
        var matchingMailProfiles = new List<Profile>();
        var cancelled = false;

        foreach (var profile in mailProfilesForCheck)
        {
            // Cancellation is only checked between profiles; a profile that is already running
            // gets ct and finishes on its own terms.
            if (ct.IsCancellationRequested)
            {
                cancelled = true;
                break;
            }

            // Already processed for this profile and not waiting for a postponed run, skip it
            if (!isCatchUp && existingInfo != null &&
                !existingInfo.ProfileIdsForDelayedProcessing.Contains(profile.General.Id) &&
                existingInfo.ProcessedItems.Any(item => item.ProfileId == profile.General.Id
                    && item.Status != TaskProcessStatus.NoMatch))
            {
                continue;
            }

            // This second check covers all processed records, not only pending ones; a profile
            // skipped here is remembered with its latest processing date for the "already
            // processed" no-match reason.
            if (!isCatchUp && _emailInfos != null &&
                _emailInfos.WasProcessedByProfile(
                    fullEmail.MessageId,
                    fullEmail.UniqueId,
                    discovered.EmailAccountId,
                    fullEmail.FolderPath,
                    profile.General.Id))
            {
                previouslyProcessed ??= new List<(string ProfileName, DateTime PreviousTime)>();
                previouslyProcessed.Add((profile.General.Name,
                    GetPreviousProcessedDate(fullEmail, discovered, profile.General.Id)));
                continue;
            }

            // Profile outside its daily processing schedule: only note whether it would match
            if (profile.General.UseProfileProcessingSchedule &&
                profile.General.ProcessingSchedule != null &&
                profile.General.ProcessingSchedule.Count > 0 &&
                !ProcessingScheduleValidator.IsTimeValid(profile.General.ProcessingSchedule, DateTime.Now))
            {
                // Only profiles up to the first match are evaluated; after a match is found, later
                // profiles outside their schedule skip the filter check. The flag only serves to
                // suppress persistence below.
                if (!matchOutsideProcessingSchedule &&
                    MatchesProfileIncludingEmbedded(profile, fullEmail, getEmbeddedMessages, evaluateForPending: false))
                {
                    matchOutsideProcessingSchedule = true;
                }

                continue;
            }

            // Check postponement: skip processing if earliest processing time is still in the future.
            if (!ignorePostponements &&
                profile.General.Postponement is { PostponeProcessing: true })
            {
                var earliestProcessingTime = PostponementManager.GetEarliestProcessingTime(
                    fullEmail.ReceivedDate, profile.General.Postponement);

                // Example: for an earliest processing time of 12:00 UTC, a run at 10:00 records
                // the profile as postponed if the pending filter matches, while a run at 12:00 or
                // later processes it normally.
                if (DateTime.UtcNow < earliestProcessingTime.AsUtc())
                {
                    // The match is decided by the pending evaluation; a profile that does not
                    // match is dropped without any result entry.
                    if (!MatchesProfileIncludingEmbedded(profile, fullEmail, getEmbeddedMessages, evaluateForPending: true))
                        continue;

                    profileIdsForDelayedProcessing.Add(profile.General.Id);
                    result.ProfileResults.Add(new ProfileMatchResult
                    {
                        ProfileId = profile.General.Id,
                        ProfileName = profile.General.Name,
                        FilterMatched = true,
                        TasksExecuted = false,
                        ProcessType = ProcessedItem.ItemProcessType.Postponed,
                        EarliestProcessingTime = earliestProcessingTime.AsUtc()
                    });
                    continue;
                }
            }

            // Every profile reaching this point is added, whether or not its filter then matches
            // in ProcessProfileForMatchingEmailAsync; embedded processing checks each filter
            // again.
            matchingMailProfiles.Add(profile);

            // Process the profile for the email
            var profileMatchResult = await ProcessProfileForMatchingEmailAsync(
                fullEmail,
                discovered,
                profile,
                provider,
                emailAccounts,
                encryptionPassPhrase,
                deferredOperations,
                suppressReplyTasks,
                ct).ConfigureAwait(false);

            // Add the matching result
            result.ProfileResults.Add(profileMatchResult);

            // Stop after first content-matching profile that also completes its tasks
            if (profileMatchResult.IsRealMatch && profileMatchResult.TasksExecuted &&
                profile.General.StopProcessingAfterApplying)
                break;
        }

        // Preserve pending entries for profiles that weren't evaluated (out of scope).
        var evaluatedProfileIds = new HashSet<int>(
            mailProfilesForCheck.Select(p => p.General.Id));
        // Pending profile IDs of the existing entry that were not evaluated in this run are kept
        // in the set, so their postponement survives.
        PostponementManager.PreserveOutOfScopePending(
            profileIdsForDelayedProcessing, existingInfo, evaluatedProfileIds);

        result.PendingProfileIds = profileIdsForDelayedProcessing;

        // Not persisted while a profile outside its processing schedule would still match
        if (result.ProfileResults.Count == 0 && profileIdsForDelayedProcessing.Count == 0 &&
            matchOutsideProcessingSchedule)
        {
            result.SkipPersistence = true;
        }

        // A cancelled run that processed nothing is not persisted
        if (cancelled && !result.WasProcessedByAnyProfile &&
            profileIdsForDelayedProcessing.Count == 0)
        {
            result.SkipPersistence = true;
        }

        // Skipped after cancellation; otherwise the whole matchingMailProfiles list is passed,
        // including profiles whose filter did not match the outer email.
        if (!ct.IsCancellationRequested && matchingMailProfiles.Any(IsEmbeddedMessageContext))
        {
            await ProcessEmbeddedMessagesAsync(
                fullEmail,
                discovered,
                provider,
                matchingMailProfiles,
                getEmbeddedMessages(),
                emailAccounts,
                encryptionPassPhrase,
                result,
                deferredOperations,
                suppressReplyTasks,
                ct).ConfigureAwait(false);
        }

        // Execute deferred operations
        if (deferredOperations.Count > 0)
        {
            // OrderBy is stable, so operations with equal priority keep the order in which the
            // profiles added them.
            var orderedOperations = deferredOperations.OrderBy(d => d.GetExecutionPriority()).ToList();
            // Holds the profiles whose deferred task has failed; their later operations are
            // reported as skipped instead of executed.
            var failedProfileIds = new HashSet<int>();
            // All set-category operations of all profiles are dispatched together when the first
            // one is reached, and the rest are skipped through this flag; read receipts use their
            // own flag in the same way.
            var categoriesDispatched = false;
            var readReceiptsDispatched = false;
            // Deferred operations run with CancellationToken.None, so once this stage is reached,
            // cancelling ct does not interrupt them.
            var deferredCancellationToken = CancellationToken.None;

            foreach (var operation in orderedOperations)
            {
                if (failedProfileIds.Contains(operation.ProfileId))
                {
                    // Skip the remaining tasks of a profile whose previous task failed
                    result.GetProfileResultForDeferredOps(operation.ProfileId)?.TaskResults.Add(
                        TaskExecutionService.CreateSkippedTaskData(
                            operation.TaskSettings?.Id ?? Guid.Empty, operation.TaskType, SharedGlobalStrings.SkipReasonVorherigeAufgabeFehlgeschlagen));
                    continue;
                }

                if (operation.TaskType == TaskType.SetCategory)
                {
                    if (categoriesDispatched)
                        continue;

                    // The dispatcher gets every set-category operation except those of profiles
                    // that have already failed, and it can add further failed profiles to the
                    // shared set.
                    categoriesDispatched = true;
                    await SetCategoryDispatcher.DispatchAsync(
                        orderedOperations
                            .Where(d => d.TaskType == TaskType.SetCategory && !failedProfileIds.Contains(d.ProfileId))
                            .ToList(),
                        fullEmail,
                        provider,
                        result,
                        failedProfileIds,
                        deferredCancellationToken).ConfigureAwait(false);
                    continue;
                }

                if (operation.TaskType == TaskType.SendReadReceipt)
                {
                    if (readReceiptsDispatched)
                        continue;

                    readReceiptsDispatched = true;
                    var readReceiptOperations = orderedOperations
                        .Where(d => d.TaskType == TaskType.SendReadReceipt && !failedProfileIds.Contains(d.ProfileId))
                        .ToList();
                    // Read receipts get their own execution context, built the same way as the one
                    // in ExecuteDeferredTaskOperationAsync.
                    var readReceiptContext = new TaskExecutionContext
                    {
                        EmailProvider = provider,
                        EmailAccounts = emailAccounts,
                        EncryptionPassPhrase = encryptionPassPhrase,
                        Options = Options.Instance,
                        EmailInfos = _emailInfos,
                        TrashTracking = _trashTracking,
                        FilterListProvider = _filterListProvider,
                        CreateEmailSender = CreateEmailSenderOverride ?? TaskExecutionContext.DefaultCreateEmailSender
                    };
                    await SendReadReceiptDispatcher.DispatchAsync(
                        readReceiptOperations,
                        fullEmail,
                        discovered.EmailAccountId,
                        readReceiptContext,
                        result,
                        failedProfileIds,
                        deferredCancellationToken).ConfigureAwait(false);
                    continue;
                }

                // Replace-attachment tasks with a delay are registered for a later run
                if (operation.TaskType == TaskType.ReplaceAttachments &&
                    operation.ReplacementDelayDays > 0)
                {
                    // The replacements are only registered with a due time here; they appear in
                    // the profile result as unprocessed, scheduled tasks.
                    var scheduledResults = RegisterScheduledReplaceResult(operation, fullEmail, discovered, result);
                    result.GetProfileResultForDeferredOps(operation.ProfileId)?.TaskResults.AddRange(scheduledResults);
                    continue;
                }

                // Copies created after a delayed replacement run with that replacement
                if (operation.TaskType == TaskType.CopyEmail &&
                    operation.TaskSettings is TaskSettingsCopyEmail copyTaskSettings &&
                    copyTaskSettings.CreateCopyAfterAttachmentReplace &&
                    TryExecutePostponedCopyInDelayedReplacementStep(operation, result))
                {
                    // When the profile has no scheduled replacement, the copy does not stop here
                    // and runs now like any other operation.
                    continue;
                }

                try
                {
                    var taskResults = await ExecuteDeferredTaskOperationAsync(
                        operation,
                        fullEmail,
                        discovered,
                        provider,
                        emailAccounts,
                        encryptionPassPhrase,
                        deferredCancellationToken).ConfigureAwait(false);

                    var profileResult = result.GetProfileResultForDeferredOps(operation.ProfileId);
                    // If no profile result exists for the operation, its results are dropped, and
                    // an error in them then does not mark the profile as failed.
                    if (profileResult != null && taskResults != null)
                    {
                        profileResult.TaskResults.AddRange(taskResults);
                        if (taskResults.Any(t => t.ProcessStatus == TaskProcessStatus.Error))
                        {
                            failedProfileIds.Add(operation.ProfileId);
                        }
                    }
                }
                catch (Exception ex)
                {
                    result.GetProfileResultForDeferredOps(operation.ProfileId)?.TaskResults.Add(new TaskData
                    {
                        TaskSettingsId = operation.TaskSettings?.Id ?? Guid.Empty,
                        ProcessStatus = TaskProcessStatus.Error,
                        ErrorMessage = (ex.InnerException ?? ex).Message
                    });
                    failedProfileIds.Add(operation.ProfileId);
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }
            }
        }

        // Register pending scheduled attachment replacements
        if (result.ScheduledAttachmentReplacements.Count > 0) { RegisterScheduledAttachmentReplacements(result, fullEmail); }

        // Only profiles with a real match that completed their tasks update their status;
        // postponed entries have TasksExecuted false and are left out.
        foreach (var profileResult in result.ProfileResults.Where(p => p.IsRealMatch && p.TasksExecuted))
        {
            if (mailProfilesForCheck.FirstOrDefault(p => p.General.Id == profileResult.ProfileId) is { } profile)
            {
                profile.Status.LastApplicationTime = result.ProcessedDate;
                // Catch-up and manual reprocess runs record the mail's received date instead of
                // LastRegularApplicationTime.
                if (isCatchUp || isManualReprocess)
                {
                    RecordCatchUpMatchReceivedDate(profile.Status, fullEmail?.ReceivedDate, result.ProcessedDate);
                }
                else
                {
                    profile.Status.LastRegularApplicationTime = result.ProcessedDate;
                }
            }
        }

        // This runs even after cancellation, using ct, and does nothing unless some profile result
        // has errors.
        await RestoreMessageFlagsAndCategoriesAsync(
            discovered,
            fullEmail,
            provider,
            result,
            existingMessageFlags,
            existingCategories,
            ct).ConfigureAwait(false);

        SetNoMatchReason(result, discovered, fullEmail, mailProfilesForCheck, allProfiles, previouslyProcessed);

        return result;
    }

    /// <summary>
    /// Registers a catch-up/manual run's match in
    /// <see cref="ProfileStatus.LastCatchUpMatchReceivedTime"/>, clamped against the
    /// run's processed date. The latest match is kept.
    /// </summary>
    public static void RecordCatchUpMatchReceivedDate(ProfileStatus? status, DateTime? receivedDate, DateTime processedDate)
    {
        // Nothing is recorded without a status or a real received date.
        if (status is null || !receivedDate.HasValue || receivedDate.Value == DateTime.MinValue)
            return;

        var matchTime = receivedDate.Value.AsUtc();
        // A MinValue processed date is replaced by the current UTC time.
        var runStart = processedDate == DateTime.MinValue ? DateTime.UtcNow : processedDate.AsUtc();
        // A received time later than the run start is clamped to the run start.
        if (matchTime > runStart)
            matchTime = runStart;
        // The stored value only moves forward: a match received at 09:00 does not replace a stored
        // 11:00.
        if (status.LastCatchUpMatchReceivedTime == DateTime.MinValue
            || matchTime > status.LastCatchUpMatchReceivedTime.AsUtc())
        {
            status.LastCatchUpMatchReceivedTime = matchTime;
        }
    }

    /// <summary>
    /// Determines whether the email's monitored folder is covered by this monitored account,
    /// including aliases of the folder found during discovery.
    /// </summary>
    public static bool FolderMatchesMonitoredAccount(
        DiscoveredEmail discovered,
        MonitoredAccount monitored)
    {
        if (FolderPathMatchesMonitoringCoverage(discovered.FolderPath, monitored, discovered.FolderDelimiter))
            return true;

        // Aliased paths to the folder report the same set of messages; use them to determine
        // whether the folder is monitored
        if (discovered.FolderPathAliases != null &&
            discovered.FolderPathAliases.Any(a => !string.Equals(a, discovered.FolderPath, StringComparison.OrdinalIgnoreCase) &&
                                                  FolderPathMatchesMonitoringCoverage(a, monitored, discovered.FolderDelimiter)))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Evaluates the profile's filter and, on a match, runs its content tasks and collects its
    /// deferred operations into the shared list. It returns a result with FilterMatched false and
    /// no tasks when the filter does not match.
    /// </summary>
    private async Task<ProfileMatchResult> ProcessProfileForMatchingEmailAsync(
        EmailMessage email,
        DiscoveredEmail discovered,
        Profile profile,
        IEmailProvider? provider,
        EmailAccounts? emailAccounts,
        string encryptionPassPhrase,
        List<DeferredEmailOperation> deferredOperations,
        bool suppressReplyTasks,
        CancellationToken ct)
    {
        var profileResult = new ProfileMatchResult
        {
            ProfileId = profile.General.Id,
            ProfileName = profile.General.Name
        };

        try
        {
            // Calls the evaluator directly, so the profile filter cache is not used here.
            var filterMatched = _filterEvaluator.Evaluate(profile.Filter, email);
            profileResult.FilterMatched = filterMatched;

            if (!filterMatched)
            {
                return profileResult;
            }

            // Create processing context for this email-profile pair
            var processingContext = new ProcessingContext
            {
                Email = email,
                Profile = profile,
                ProcessedDate = DateTime.UtcNow,
                EmailAccountId = discovered.EmailAccountId,
                EmailAccountDisplayName = discovered.EmailAccountDisplayName,
                MonitoredFolderPath = discovered.FolderPath,
                SuppressReplyTasks = suppressReplyTasks
            };

            var executionContext = new TaskExecutionContext
            {
                EmailProvider = provider,
                EmailAccounts = emailAccounts,
                EncryptionPassPhrase = encryptionPassPhrase,
                Options = Options.Instance,
                EmailInfos = _emailInfos,
                TrashTracking = _trashTracking,
                FilterListProvider = _filterListProvider,
                CreateEmailSender = CreateEmailSenderOverride ?? TaskExecutionContext.DefaultCreateEmailSender
            };

            await TaskExecutionService.ExecuteContentTasksAsync(
                processingContext,
                executionContext,
                ct).ConfigureAwait(false);

            // TasksExecuted is set even when some tasks report errors; the error check comes after
            // it.
            profileResult.TasksExecuted = true;
            profileResult.TaskResults.AddRange(processingContext.TaskResults);

            // If any task resulted in an error, no deferred tasks are collected for the profile
            if (TaskExecutionService.HasTaskError(processingContext))
            {
                return profileResult;
            }

            // Deferred tasks are collected only when every content task succeeded.
            CollectDeferredProfileOperations(profile, deferredOperations, suppressReplyTasks);

            if (processingContext.PendingAttachmentReplacements.Count > 0)
            {
                // Pending replacements gathered by content tasks become replace-attachment
                // operations, grouped by delay.
                ScheduleReplacementsForProfile(profile, processingContext.PendingAttachmentReplacements, deferredOperations);
            }
        }
        catch (Exception ex)
        {
            // An exception leaves TasksExecuted false, collects no deferred operations and adds an
            // error result without a task settings ID.
            profileResult.ErrorMessage = (ex.InnerException ?? ex).Message;
            profileResult.TaskResults.Add(new TaskData
            {
                ProcessStatus = TaskProcessStatus.Error,
                ErrorMessage = (ex.InnerException ?? ex).Message
            });
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        return profileResult;
    }

    /// <summary>
    /// Runs the tasks of the matching profiles that treat embedded messages as messages
    /// against each embedded message their filter matches.
    /// </summary>
    private async Task ProcessEmbeddedMessagesAsync(
        EmailMessage email,
        DiscoveredEmail discovered,
        IEmailProvider? provider,
        List<Profile> profiles,
        List<EmailMessage>? embeddedMessages,
        EmailAccounts? emailAccounts,
        string encryptionPassPhrase,
        EmailProcessingResult result,
        List<DeferredEmailOperation> deferredOperations,
        bool suppressReplyTasks,
        CancellationToken ct)
    {
        if (embeddedMessages == null || embeddedMessages.Count == 0)
            return;

        foreach (var profile in profiles)
        {
            if (ct.IsCancellationRequested)
                return;

            // Profiles whose processing of the outer email produced errors are left out.
            if (!IsEmbeddedMessageContext(profile) ||
                result.ProfileResults.Any(r => r.ProfileId == profile.General.Id && r.HasErrors))
            {
                continue;
            }

            // This is a separate result marked EmailIsEmbedded, and it is added only if something
            // matched or failed.
            var profileResult = new ProfileMatchResult
            {
                ProfileId = profile.General.Id,
                ProfileName = profile.General.Name,
                EmailIsEmbedded = true
            };

            try
            {
                // Each embedded message that matches the filter runs the profile's content tasks;
                // the first error stops the remaining messages for this profile.
                foreach (var embeddedMessage in embeddedMessages)
                {
                    if (ct.IsCancellationRequested)
                        break;

                    if (!_filterEvaluator.Evaluate(profile.Filter, embeddedMessage))
                        continue;

                    profileResult.FilterMatched = true;

                    var processingContext = new ProcessingContext
                    {
                        Email = embeddedMessage,
                        Profile = profile,
                        ProcessedDate = DateTime.UtcNow,
                        EmailAccountId = discovered.EmailAccountId,
                        EmailAccountDisplayName = discovered.EmailAccountDisplayName,
                        MonitoredFolderPath = discovered.FolderPath,
                        SuppressReplyTasks = suppressReplyTasks,
                        IsEmbeddedMessage = true
                    };

                    var executionContext = new TaskExecutionContext
                    {
                        EmailProvider = provider,
                        EmailAccounts = emailAccounts,
                        EncryptionPassPhrase = encryptionPassPhrase,
                        Options = Options.Instance,
                        EmailInfos = _emailInfos,
                        TrashTracking = _trashTracking,
                        FilterListProvider = _filterListProvider,
                        CreateEmailSender = CreateEmailSenderOverride ?? TaskExecutionContext.DefaultCreateEmailSender
                    };

                    await TaskExecutionService.ExecuteContentTasksAsync(
                        processingContext,
                        executionContext,
                        ct).ConfigureAwait(false);

                    profileResult.TasksExecuted = true;
                    profileResult.TaskResults.AddRange(processingContext.TaskResults);

                    if (TaskExecutionService.HasTaskError(processingContext))
                        break;
                }

                // Deferred tasks are collected once per profile: not if the outer email already
                // added operations for it, and not after an error.
                if (profileResult.FilterMatched && profileResult.TasksExecuted && !profileResult.HasErrors &&
                    !deferredOperations.Any(d => d.ProfileId == profile.General.Id))
                {
                    CollectDeferredProfileOperations(profile, deferredOperations, suppressReplyTasks);
                }
            }
            catch (Exception ex)
            {
                profileResult.ErrorMessage = (ex.InnerException ?? ex).Message;
                profileResult.TaskResults.Add(new TaskData
                {
                    ProcessStatus = TaskProcessStatus.Error,
                    ErrorMessage = (ex.InnerException ?? ex).Message
                });
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            if (profileResult.FilterMatched || profileResult.HasErrors || !string.IsNullOrEmpty(profileResult.ErrorMessage))
            {
                result.ProfileResults.Add(profileResult);
            }

            // A clean embedded match for a profile that stops processing ends embedded processing
            // for the remaining profiles.
            if (profileResult.IsRealMatch && profileResult.TasksExecuted && !profileResult.HasErrors &&
                profile.General.StopProcessingAfterApplying)
                break;
        }
    }

    private static void ScheduleReplacementsForProfile(
        Profile profile,
        List<TaskDataReplaceAttachments> replacements,
        List<DeferredEmailOperation> deferredOperations)
    {
        // Maps each save-attachments task ID to its postponement days, raising negative values to
        // 0.
        var settingsById = new Dictionary<Guid, int>();
        if (profile.Tasks?.List != null)
            foreach (var taskSettingsSaveAttachments in profile.Tasks.List.OfType<TaskSettingsSaveAttachments>())
            {
                settingsById[taskSettingsSaveAttachments.Id] = Math.Max(0, taskSettingsSaveAttachments.ReplacementPostponementDays);
            }

        // Group by delay days so same-delay items share one scheduled execution
        foreach (var group in replacements.GroupBy(r =>
                     settingsById.TryGetValue(r.TaskSettingsId, out var days1) ? days1 : 0))
        {
            // A replacement whose task ID is unknown gets 0 days. Example: tasks with 3, 3 and 0
            // days give two operations, one with delay 3 holding two replacements and one with
            // delay 0 that runs during the deferred stage.
            deferredOperations.Add(new DeferredEmailOperation
            {
                ProfileId = profile.General.Id, ProfileName = profile.General.Name, TaskType = TaskType.ReplaceAttachments,
                ReplacementDelayDays = group.Key,
                ReplaceAttachmentsData = group.ToList()
            });
        }
    }

    private static bool IsEmbeddedMessageContext(Profile profile)
    {
        // True for both handlings that treat embedded messages as messages.
        return profile.General.EmbeddedMessageHandling == General.EmbeddedMessageHandlings.TreatAsMessage ||
               profile.General.EmbeddedMessageHandling == General.EmbeddedMessageHandlings.TreatAsAttachmentAndMessage;
    }
}
