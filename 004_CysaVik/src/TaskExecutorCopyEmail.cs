/*
 * Copies the email being processed into a configured folder and returns a single TaskDataCopyEmail
 * describing the outcome. ExecuteAsync checks the provider and builds the target path. When the
 * settings and the context both carry account ids that resolve to different accounts, it hands off
 * to ExecuteCrossAccountCopyAsync, which downloads the MIME and appends it through a pooled
 * provider for the target account. Otherwise it copies within the source provider, or appends
 * decrypted MIME there. Both paths check or create the destination folder, keep UnreachableFolders
 * in step, and finish with ApplyPostCopyActionsAsync. Failures during the copy become an error
 * status and message instead of propagating.
 */
namespace CysaVik;

public class TaskExecutorCopyEmail : ITaskExecutor
{
  // Kopiert die Original-E-Mail in den Zielordner.
  public async Task<List<TaskData>> ExecuteAsync(ProcessingContext context, TaskExecutionContext services, CancellationToken ct = default)
  {
    // Any other settings type yields an empty list, so no task data is recorded at all, not even
    // an error entry.
    if (context.CurrentTask is not TaskSettingsCopyEmail settings)
      return [];

    // SourceFolder is filled before any check so that every early error return still shows where
    // the mail came from.
    var taskData = new TaskDataCopyEmail
    {
      TaskSettingsId = settings.Id,
      SourceFolder = context.Email.FolderPath
    };

    if (services.EmailProvider == null)
    {
      taskData.ProcessStatus = TaskProcessStatus.Error;
      taskData.ErrorMessage = SharedGlobalStrings.KeinEmailProviderVerfuegbar;
      return [taskData];
    }

    if (!services.EmailProvider.Capabilities.SupportsCopy)
    {
      taskData.ProcessStatus = TaskProcessStatus.Error;
      taskData.ErrorMessage = SharedGlobalStrings.ProviderUnterstuetztKeinKopieren;
      return [taskData];
    }

    // The path is the base folder combined with the dynamic subfolder after its placeholders are
    // filled from the context. The error below fires only when the combined result is empty or
    // whitespace.
    var rawTargetFolder = FolderPathPlaceholderSplitter.Combine(settings.BaseFolder, PlaceholderReplacer.Replace(settings.DynamicSubFolder, context, false, false));
    if (string.IsNullOrWhiteSpace(rawTargetFolder))
    {
      taskData.ProcessStatus = TaskProcessStatus.Error;
      taskData.ErrorMessage = SharedGlobalStrings.KeinZielordnerAngegeben;
      return [taskData];
    }

    // The cached list is used only to compare resolved ids. Two different ids that resolve to the
    // same account stay on the same-account path. A Guid.Empty on either side also keeps the copy
    // local.
    var accounts = EmailAccounts.LoadCached();

    // Zielkonto weicht vom Konto der verarbeiteten E-Mail ab: Kopie über den
    // Provider des Zielkontos anlegen.
    if (settings.EmailAccountId != Guid.Empty && context.EmailAccountId != Guid.Empty
        && accounts.ResolveAccountId(settings.EmailAccountId) != accounts.ResolveAccountId(context.EmailAccountId))
      return await ExecuteCrossAccountCopyAsync(settings, context, services, taskData, rawTargetFolder, ct);

    string targetFolder = rawTargetFolder;

    // Existiert der Ordner nicht, konfigurierten Status statt Auto-Create.
    if (settings.DestinationFolderMustExist)
    {
      // A null folder result and a failed lookup are handled alike. Both register the folder as
      // unreachable and use the status configured in the settings, not a fixed Error.
      try
      {
        var destFolderCheck = await services.EmailProvider.GetFolderAsync(targetFolder, ct);
        if (destFolderCheck == null)
        {
          UnreachableFolders.Instance.Register(
            context.EmailAccountId,
            context.EmailAccountDisplayName,
            targetFolder,
            string.Format(SharedGlobalStrings.ZielordnerExistiertNicht, targetFolder));
          taskData.ProcessStatus = settings.ProcessStatusIfDestinationFolderNotExists;
          taskData.ErrorMessage = string.Format(SharedGlobalStrings.ZielordnerExistiertNicht, targetFolder);
          return [taskData];
        }
      }
      catch (Exception ex)
      {
        UnreachableFolders.Instance.Register(
          context.EmailAccountId,
          context.EmailAccountDisplayName,
          targetFolder,
          MissingFolderErrorDetector.BuildFriendlyMessage((ex.InnerException ?? ex).Message));
        taskData.ProcessStatus = settings.ProcessStatusIfDestinationFolderNotExists;
        taskData.ErrorMessage = string.Format(SharedGlobalStrings.ZielordnerExistiertNicht, targetFolder);
        return [taskData];
      }
    }
    else
    {
      // Zielordner anlegen (EnsureFolderExists = No-Op wenn vorhanden).
      try
      {
        await services.EmailProvider.EnsureFolderExistsAsync(targetFolder, ct);
      }
      catch (Exception ex)
      {
        // This failure is only logged. The copy below is still attempted and reports its own error
        // if the folder is really absent.
        ErrorLog.Instance.Add(new ErrorLogItem(ex, $"Could not ensure destination folder '{targetFolder}' exists (Copy-Task)."));
      }
    }

    try
    {
      // These initial flags are used only by the append path. A server-side copy gets its flags
      // afterwards, because applyFlags is passed as !copyViaAppend.
      EmailMessageFlags copyInitialFlags = EmailMessageFlags.None;
      if (settings.MarkCopyAsRead) copyInitialFlags |= EmailMessageFlags.Read;
      if (settings.FlagCopy) copyInitialFlags |= EmailMessageFlags.Flagged;

      string newCopyUid;
      bool copyViaAppend;
      if (settings.DecryptCopy)
      {
        // The size guard runs before the decrypted MIME is downloaded. The byte size and 100 are
        // passed to the message format.
        if (CrossAccountMailSizeGuard.IsTooLarge(context.Email, out long crossAccountMailSizeBytes))
        {
          taskData.ProcessStatus = TaskProcessStatus.Error;
          taskData.ErrorMessage = string.Format(SharedGlobalStrings.CrossAccountMailZuGross, crossAccountMailSizeBytes, 100);
          return [taskData];
        }

        var mimeBytes = await DecryptedMimeHelper.GetDecryptedMimeAsync(services.EmailProvider!, context.Email.FolderPath, context.Email.UniqueId, ct);
        newCopyUid = await services.EmailProvider!.AppendMimeMessageAsync(targetFolder, mimeBytes, copyInitialFlags, ct);
        copyViaAppend = true;
      }
      else
      {
        // This is a server-side copy from the source folder. It needs no MIME download, so the
        // size guard does not apply here.
        newCopyUid = await services.EmailProvider!.CopyMessageAsync(context.Email.FolderPath, context.Email.UniqueId, targetFolder, context.Email.MessageId, ct);
        copyViaAppend = false;
      }

      taskData.DestinationFolder = targetFolder;
      taskData.DestinationAccountAddress = ResolveOwnAccountAddress(context);
      taskData.DestinationAccountId = context.EmailAccountId;
      taskData.ProcessStatus = TaskProcessStatus.Success;
      // A successful copy clears any earlier unreachable registration for this account and folder.
      UnreachableFolders.Instance.Unregister(context.EmailAccountId, targetFolder);

      // An empty uid still counts as success, but then no flags, categories or subject prefix are
      // applied to the copy.
      if (!string.IsNullOrEmpty(newCopyUid))
        await ApplyPostCopyActionsAsync(settings, services.EmailProvider, targetFolder, newCopyUid, context, ct, !copyViaAppend);
    }
    catch (Exception ex)
    {
      // The inner exception's message is preferred because it usually carries the provider's
      // actual error text.
      var rawErrorMessage = (ex.InnerException ?? ex).Message;

      // The folder is registered only when the message looks like a missing-folder error. Other
      // errors only set the status and log.
      if (MissingFolderErrorDetector.LooksLikeMissingFolderError(rawErrorMessage))
        UnreachableFolders.Instance.Register(
          context.EmailAccountId,
          context.EmailAccountDisplayName,
          targetFolder,
          MissingFolderErrorDetector.BuildFriendlyMessage(rawErrorMessage));

      taskData.ProcessStatus = TaskProcessStatus.Error;
      taskData.ErrorMessage = QuotaExceededErrorDetector.BuildTaskErrorMessage(rawErrorMessage);
      ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
    }

    return [taskData];
  }

  /// <summary>
  /// Runs three independent steps. Each swallows its own exceptions, so one failure neither stops
  /// the others nor changes the Success status already set.
  /// </summary>
  private static async Task ApplyPostCopyActionsAsync(TaskSettingsCopyEmail settings, IEmailProvider provider, string targetFolder, string copyUid, ProcessingContext context, CancellationToken ct, bool applyFlags)
  {
    // applyFlags is false when the copy was appended with initial flags, so the flags are not set
    // a second time.
    if (applyFlags && (settings.MarkCopyAsRead || settings.FlagCopy) && provider.Capabilities.SupportsFlags)
    {
      var flags = EmailMessageFlags.None;
      if (settings.MarkCopyAsRead) flags |= EmailMessageFlags.Read;
      if (settings.FlagCopy) flags |= EmailMessageFlags.Flagged;

      try { await provider.SetMessageFlagsAsync(targetFolder, copyUid, flags, ct); }
      catch { }
    }

    // Categories are applied only through GraphEmailProvider. With any other provider this step is
    // silently skipped.
    if (settings.AssignCategoriesToCopy && settings.CopyCategories.Count > 0 && provider is GraphEmailProvider graphProvider)
    {
      try { await graphProvider.SetCategoriesAsync(targetFolder, copyUid, settings.CopyCategories, ct); }
      catch { }
    }

    if (settings.AddSubjectPrefix && !string.IsNullOrEmpty(settings.SubjectPrefix))
    {
      var leadingPrefix = SubjectPrefixTemplate.ResolveLeadingPrefix(settings.SubjectPrefix, context);
      try
      {
        var copyMessage = await provider.GetFullMessageAsync(targetFolder, copyUid, ct);
        var prefixedSubject = copyMessage == null ? null : SubjectPrefixTemplate.BuildSubject(settings.SubjectPrefix, copyMessage.Subject, context);
        // The subject is updated only if the built subject differs from the current one and the
        // current one does not already start with the leading prefix, compared case-insensitively.
        // For example, if the prefix resolves to "[X] " and the copy's subject is "[x] Hello", the
        // update is skipped, so reruns do not stack prefixes.
        if (copyMessage != null && !string.Equals(prefixedSubject, copyMessage.Subject ?? string.Empty, StringComparison.Ordinal)
            && !(leadingPrefix.Length > 0 && (copyMessage.Subject ?? string.Empty).StartsWith(leadingPrefix, StringComparison.OrdinalIgnoreCase)))
        {
          await provider.UpdateMessageSubjectAsync(targetFolder, copyUid, prefixedSubject, ct);
        }
      }
      catch { }
    }
  }

  /// <summary>
  /// An empty id gives an empty string. An id missing from the cache falls back to the context's
  /// display name.
  /// </summary>
  private static string ResolveOwnAccountAddress(ProcessingContext context)
  {
    if (context.EmailAccountId == Guid.Empty)
      return string.Empty;

    var account = EmailAccounts.LoadCached().GetById(context.EmailAccountId);
    if (account == null)
      return context.EmailAccountDisplayName ?? string.Empty;

    return ResolveAccountAddress(account);
  }

  /// <summary>
  /// Precedence is shared mailbox address, then username, then display name, then an empty string.
  /// </summary>
  private static string ResolveAccountAddress(EmailAccountSettings account)
  {
    if (account == null)
      return string.Empty;

    if (!string.IsNullOrEmpty(account.SharedMailboxAddress))
      return account.SharedMailboxAddress;

    if (!string.IsNullOrEmpty(account.Username))
      return account.Username;

    return account.DisplayName ?? string.Empty;
  }

  /// <summary>
  /// Fuehrt einen Copy-Task fuer ein Ziel-Konto durch, das nicht der Quell-Account der verarbeiteten
  /// E-Mail ist. Die MIME-Daten werden im Ziel-Konto angehaengt.
  /// </summary>
  private static async Task<List<TaskData>> ExecuteCrossAccountCopyAsync(TaskSettingsCopyEmail settings, ProcessingContext context, TaskExecutionContext services, TaskDataCopyEmail taskData, string targetFolder, CancellationToken ct)
  {
    // This capability check is on the source provider, because the MIME has to be downloaded from
    // it.
    if (!services.EmailProvider.Capabilities.SupportsMimeRoundtrip)
    {
      taskData.ProcessStatus = TaskProcessStatus.Error;
      taskData.ErrorMessage = string.Format(SharedGlobalStrings.CrossAccountProviderUnterstuetztKeinMime, context.EmailAccountDisplayName ?? string.Empty);
      return [taskData];
    }

    // The target account is looked up in services.EmailAccounts rather than the cached list. If
    // that collection is null, the result is the same not-found error.
    var targetAccount = services.EmailAccounts?.GetById(settings.EmailAccountId);
    if (targetAccount == null)
    {
      taskData.ProcessStatus = TaskProcessStatus.Error;
      taskData.ErrorMessage = string.Format(SharedGlobalStrings.CrossAccountZielkontoNichtGefunden, settings.EmailAccountId);
      return [taskData];
    }

    var targetAddress = ResolveAccountAddress(targetAccount);

    if (!EmailProviderCapabilities.GetForProvider(targetAccount.ProviderType).SupportsMimeRoundtrip)
    {
      taskData.ProcessStatus = TaskProcessStatus.Error;
      taskData.ErrorMessage = string.Format(SharedGlobalStrings.CrossAccountProviderUnterstuetztKeinAnhaengen, targetAddress);
      return [taskData];
    }

    // The remaining time is floored to whole minutes, with a minimum of one. 30 seconds gives 0.5,
    // raised to 1; 4.9 minutes gives 4.
    if (AccountUnreachableBackoff.Instance.IsSuspended(targetAccount.Id, out TimeSpan remaining))
    {
      int remainingMinutes = (int)Math.Max(1d, remaining.TotalMinutes);
      taskData.ProcessStatus = TaskProcessStatus.Error;
      taskData.ErrorMessage = string.Format(SharedGlobalStrings.CrossAccountZielkontoNichtErreichbar, targetAddress, remainingMinutes);
      return [taskData];
    }

    try
    {
      var targetProvider = await CrossAccountProviderPool.GetOrCreateAsync(targetAccount, services.CreateEmailProvider, services.EncryptionPassPhrase, ct);

      // Unlike the same-account path, an exception from this lookup falls into the outer catch.
      // That gives Error and invalidates the pooled provider instead of applying the configured
      // status.
      if (settings.DestinationFolderMustExist)
      {
        var destFolderCheck = await targetProvider.GetFolderAsync(targetFolder, ct);
        if (destFolderCheck == null)
        {
          UnreachableFolders.Instance.Register(
            targetAccount.Id,
            targetAddress,
            targetFolder,
            string.Format(SharedGlobalStrings.ZielordnerExistiertNicht, targetFolder));
          taskData.ProcessStatus = settings.ProcessStatusIfDestinationFolderNotExists;
          taskData.ErrorMessage = string.Format(SharedGlobalStrings.ZielordnerExistiertNicht, targetFolder);
          return [taskData];
        }
      }
      else
      {
        try
        {
          await targetProvider.EnsureFolderExistsAsync(targetFolder, ct);
        }
        catch (Exception ex)
        {
          ErrorLog.Instance.Add(new ErrorLogItem(ex, $"Could not ensure destination folder '{targetFolder}' exists (Cross-Account-Copy-Task)."));
        }
      }

      // The size check comes after the folder handling but before the MIME download.
      if (CrossAccountMailSizeGuard.IsTooLarge(context.Email, out long crossAccountMailSizeBytes))
      {
        taskData.ProcessStatus = TaskProcessStatus.Error;
        taskData.ErrorMessage = string.Format(SharedGlobalStrings.CrossAccountMailZuGross, crossAccountMailSizeBytes, 100);
        return [taskData];
      }

      EmailMessageFlags copyInitialFlags = EmailMessageFlags.None;
      if (settings.MarkCopyAsRead) copyInitialFlags |= EmailMessageFlags.Read;
      if (settings.FlagCopy) copyInitialFlags |= EmailMessageFlags.Flagged;

      byte[] mimeBytes;
      if (settings.DecryptCopy)
        mimeBytes = await DecryptedMimeHelper.GetDecryptedMimeAsync(services.EmailProvider, context.Email.FolderPath, context.Email.UniqueId, ct);
      else
        mimeBytes = await services.EmailProvider.GetMessageMimeAsync(context.Email.FolderPath, context.Email.UniqueId, ct);

      // The copy is appended with its initial flags already set, so ApplyPostCopyActionsAsync is
      // called with applyFlags false.
      var newCopyUid = await targetProvider.AppendMimeMessageAsync(targetFolder, mimeBytes, copyInitialFlags, ct);

      taskData.DestinationFolder = targetFolder;
      taskData.DestinationAccountAddress = targetAddress;
      taskData.DestinationAccountId = targetAccount.Id;
      taskData.ProcessStatus = TaskProcessStatus.Success;
      UnreachableFolders.Instance.Unregister(targetAccount.Id, targetFolder);

      if (!string.IsNullOrEmpty(newCopyUid))
        await ApplyPostCopyActionsAsync(settings, targetProvider, targetFolder, newCopyUid, context, ct, false);
    }
    catch (Exception ex)
    {
      var rawErrorMessage = (ex.InnerException ?? ex).Message;

      if (MissingFolderErrorDetector.LooksLikeMissingFolderError(rawErrorMessage))
        UnreachableFolders.Instance.Register(
          targetAccount.Id,
          targetAddress,
          targetFolder,
          MissingFolderErrorDetector.BuildFriendlyMessage(rawErrorMessage));

      // Dropping the pooled provider makes the next run create a fresh one. Errors during
      // invalidation are ignored so they cannot hide the original failure.
      try { CrossAccountProviderPool.Invalidate(targetAccount.Id); } catch { }

      taskData.ProcessStatus = TaskProcessStatus.Error;
      taskData.ErrorMessage = QuotaExceededErrorDetector.BuildTaskErrorMessage(rawErrorMessage);
      ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
    }

    return [taskData];
  }
}
