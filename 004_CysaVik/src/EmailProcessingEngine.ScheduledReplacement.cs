/*
 * Runs one queued scheduled attachment replacement and settles it against the pending collection.
 * It keeps only the entries whose save-attachments task is still active and set to replace
 * extracted attachments. It then looks up the message through the provider and hands those entries
 * to the email processor. Finally it writes profile history and removes the entry, or re-queues it
 * while the message cannot yet be found. A separate wrapper runs the profile inactivity check,
 * logs any exception and clears the _postRunTasksRunning flag afterwards.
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
    private async Task ProcessScheduledAttachmentReplacementAsync(ScheduledAttachmentReplacement replacement, List<Profile> activeProfiles, List<Profile> allProfiles, ScheduledAttachmentReplacements pendingReplacements, IEmailProvider emailProvider, EmailAccountSettings accountSettings, EmailAccounts emailAccounts, CancellationToken cancellationToken)
    {
      Profile? profile = activeProfiles.FirstOrDefault(candidate => candidate.General.Id == replacement.ProfileId);
      if (profile == null)
      {
        // A profile that is missing or inactive is skipped (this program has no archived profiles).
        RemoveCompletedScheduledAttachmentReplacement(pendingReplacements, replacement, SharedGlobalStrings.SkipReasonProfilNichtMehrAktiv);
        return;
      }

      // A null Tasks or List yields an empty task list, so every entry then counts as inactive and
      // falls to the early-return path below.
      List<TaskSettingsSaveAttachments> saveAttachmentTasks = profile.Tasks?.List?.OfType<TaskSettingsSaveAttachments>().ToList() ?? new List<TaskSettingsSaveAttachments>();
      List<TaskDataReplaceAttachments> allReplacements = replacement.Replacements ?? new List<TaskDataReplaceAttachments>();
      // Entries already marked skipped are kept apart and given the deactivated-replacement
      // reason, so they still appear in the history later.
      List<TaskDataReplaceAttachments> disabledReplacements = allReplacements.Where(item => item.ProcessStatus == TaskProcessStatus.Skipped).ToList();
      foreach (TaskDataReplaceAttachments disabledReplacement in disabledReplacements)
      {
        disabledReplacement.ProcessStatus = TaskProcessStatus.Skipped;
        disabledReplacement.ErrorMessage = SharedGlobalStrings.SkipReasonAnhangsersetzungDeaktiviert;
      }

      // An entry runs only if it is not skipped and some save-attachments task with the same Id is
      // active and has ReplaceExtractedAttachments set.
      List<TaskDataReplaceAttachments> activeReplacements = allReplacements.Where(item => item.ProcessStatus != TaskProcessStatus.Skipped && saveAttachmentTasks.Any(task => task.Id == item.TaskSettingsId && task.Active && task.ReplaceExtractedAttachments)).ToList();
      if (activeReplacements.Count == 0)
      {
        // With nothing to run, history is written for every entry with no message, and the entry
        // leaves the queue.
        WriteScheduledAttachmentReplacementProfileHistory(replacement, allReplacements.Cast<TaskData>().ToList(), null);
        pendingReplacements.Remove(replacement.Id);
        return;
      }

      (EmailMessage? message, bool searchMayRetry) = await FindMessageForReplacementAsync(replacement, emailProvider, replacement.DeferredCopyTaskIds == null || replacement.DeferredCopyTaskIds.Count == 0, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
      // The third search argument is true only when DeferredCopyTaskIds is null or empty.
      if (message == null)
      {
        if (searchMayRetry)
        {
          // Retries are counted per entry: failed searches one to four re-add it, while the fifth
          // makes SearchAttempts 5 and falls through to removal. A search that reports no retry is
          // removed at once.
          replacement.SearchAttempts++;
          if (replacement.SearchAttempts < 5)
          {
            pendingReplacements.Add(replacement);
            DiagnosticsLog.WriteLine($"Geplantes Anhang-Ersetzen für '{replacement.Subject}' zurückgestellt (Suchversuch {replacement.SearchAttempts}).");
            return;
          }
        }

        RemoveCompletedScheduledAttachmentReplacement(pendingReplacements, replacement, SharedGlobalStrings.SkipReasonNachrichtNichtMehrVorhanden);
        return;
      }

      // Each message field falls back to the value stored in the replacement when the provider
      // returns it empty.
      string folderPath = (!string.IsNullOrEmpty(message.FolderPath) ? message.FolderPath : replacement.FolderPath);
      DiscoveredEmail discoveredEmail = new DiscoveredEmail
      {
        MessageInfo = new EmailMessageInfo
        {
          UniqueId = message.UniqueId ?? string.Empty,
          MessageId = (!string.IsNullOrEmpty(message.MessageId) ? message.MessageId : replacement.MessageId),
          Subject = (!string.IsNullOrEmpty(message.Subject) ? message.Subject : replacement.Subject),
          ReceivedDate = message.ReceivedDate,
          Sender = (message.Sender ?? new EmailAddress())
        },
        EmailAccountId = replacement.EmailAccountId,
        EmailAccountDisplayName = accountSettings.DisplayName,
        FolderPath = (folderPath ?? string.Empty)
      };
      OnStatusChanged?.Invoke(string.Format(SharedGlobalStrings.VerarbeitungVonEmail, discoveredEmail.MessageInfo.Subject, accountSettings.GetMailboxLabel()));
      // Replacements holds only the active entries during execution and is restored in finally,
      // even on exception or cancellation, so the stored entry keeps its full list.
      replacement.Replacements = activeReplacements;
      List<TaskData> results;
      try
      {
        List<TaskData> replacementResults = await _emailProcessor.ExecuteScheduledAttachmentReplacementAsync(replacement, message, discoveredEmail, emailProvider, profile, emailAccounts, _encryptionPassPhrase, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        results = new List<TaskData>(replacementResults);
      }
      finally
      {
        replacement.Replacements = allReplacements;
      }

      // History then combines the processor's results with the skipped entries.
      results.AddRange(disabledReplacements);
      WriteScheduledAttachmentReplacementProfileHistory(replacement, results, message);
      pendingReplacements.Remove(replacement.Id);
      // The success count reads ProcessStatus of the active entries after the run, e.g. "2/3" when
      // two of three succeeded.
      DiagnosticsLog.WriteLine($"Geplantes Anhang-Ersetzen für '{replacement.ProfileName}' (Betreff: '{discoveredEmail.MessageInfo.Subject}') abgeschlossen. {activeReplacements.Count((TaskDataReplaceAttachments item) => item.ProcessStatus == TaskProcessStatus.Success)}/{activeReplacements.Count} Anhänge in '{accountSettings.GetMailboxLabel()}' ersetzt.");
    }

    /// <summary>
    /// Any exception from the inactivity check, cancellation included, is logged with an empty
    /// context instead of propagating.
    /// </summary>
    private async Task RunProfileInactivityCheckSafelyAsync(CancellationToken cancellationToken)
    {
      try
      {
        await CheckProfileInactivityAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
      }
      catch (Exception ex)
      {
        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
      }
      finally
      {
        // The flag is reset to 0 whether the check succeeded or failed.
        Interlocked.Exchange(ref _postRunTasksRunning, 0);
      }
    }
  }
}
