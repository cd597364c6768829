using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik;

/// <summary>
/// Verschiebt E-Mails in den Papierkorb oder löscht sie direkt, wenn der Provider kein Verschieben unterstützt.
/// </summary>
public class TaskExecutorDeleteEmail : ITaskExecutor
{
    public async Task<List<TaskData>> ExecuteAsync(
        ProcessingContext context,
        TaskExecutionContext services,
        CancellationToken ct = default)
    {
        // A task of another settings type is not handled here and produces no result.
        if (context.CurrentTask is not TaskSettingsDeleteEmail taskSettings)
            return new List<TaskData>();

        // Without a UniqueId the message cannot be addressed on the server, so the task yields no
        // result rather than an error.
        if (string.IsNullOrEmpty(context.Email?.UniqueId))
            return new List<TaskData>();

        // MovedToTrash starts true and is only cleared on the direct-delete path, so error results
        // from the move path still report it as true.
        var td = new TaskDataDeleteEmail { TaskSettingsId = taskSettings.Id, MovedToTrash = true };

        if (services.EmailProvider == null)
        {
            td.ProcessStatus = TaskProcessStatus.Error;
            td.ErrorMessage = SharedGlobalStrings.KeinEmailProviderVerfuegbar;
            return new List<TaskData> { td };
        }

        if (services.EmailProvider.Capabilities.SupportsMove)
        {
            // Server-Modus (IMAP/Exchange/Gmail): MOVE in den Trash-Ordner.
            var trashFolder = taskSettings.TrashFolder;
            if (string.IsNullOrEmpty(trashFolder))
            {
                // Detection runs only when the settings leave the folder empty; a configured
                // folder is used as given.
                trashFolder = await TrashFolderDetector.DetectTrashFolderAsync(services.EmailProvider, ct).ConfigureAwait(false);
            }
            if (string.IsNullOrEmpty(trashFolder))
            {
                td.ProcessStatus = TaskProcessStatus.Error;
                td.ErrorMessage = SharedGlobalStrings.PapierkorbNichtErkannt;
                return new List<TaskData> { td };
            }

            // No-op-Optimierung: wenn die Mail bereits im Trash liegt, brauchen wir kein MOVE.
            if (string.Equals(context.Email.FolderPath, trashFolder, StringComparison.OrdinalIgnoreCase))
                return new List<TaskData>();

            try
            {
                var resultUid = await services.EmailProvider.MoveMessageAsync(
                    context.Email.FolderPath,
                    context.Email.UniqueId,
                    trashFolder,
                    context.Email.MessageId,
                    ct).ConfigureAwait(false);

                // Nach MOVE neue UniqueId/Ordner im Context aktualisieren,
                // damit nachfolgende Tasks das Ergebnis sehen.
                context.Email.FolderPath = trashFolder;
                // An empty UniqueId tells later tasks the message can no longer be addressed on
                // the server, for example when the provider returns no new id after the move.
                context.Email.UniqueId = resultUid ?? string.Empty;
                td.TrashFolder = trashFolder;
                td.ProcessStatus = TaskProcessStatus.Success;

                // Für späteres endgültiges Löschen im Papierkorb vormerken.
                if (taskSettings.EnablePermanentDelete && services.TrashTracking != null
                    && !string.IsNullOrEmpty(context.Email.MessageId))
                {
                    // Tracking needs the MessageId because the UniqueId changes with the move and
                    // may be empty afterwards.
                    services.TrashTracking.Add(context.Email.MessageId, context.EmailAccountId, DateTime.UtcNow);
                }
            }
            catch (MessageNotFoundException)
            {
                // Mail wurde extern gelöscht oder verschoben — Task liefert kein Ergebnis.
                return new List<TaskData>();
            }
            catch (Exception ex)
            {
                td.ProcessStatus = TaskProcessStatus.Error;
                // Reports the inner exception's message when there is one, since a wrapping
                // exception's message is usually less specific.
                td.ErrorMessage = string.Format(SharedGlobalStrings.UnerwarteterFehler, (ex.InnerException ?? ex).Message);
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
            return new List<TaskData> { td };
        }

        // Client-Modus (POP3): Mail direkt löschen.
        try
        {
            await services.EmailProvider.DeleteMessageAsync(context.Email.FolderPath, context.Email.UniqueId, ct).ConfigureAwait(false);

            // Anschließende Tasks müssen wissen, dass die Mail aus dem Server nicht mehr vorhanden ist.
            context.Email.UniqueId = string.Empty;
            td.ProcessStatus = TaskProcessStatus.Success;
            td.MovedToTrash = false;
        }
        catch (Exception ex)
        {
            td.ProcessStatus = TaskProcessStatus.Error;
            // Failures are passed through the quota detector so a full mailbox gets its own
            // message.
            td.ErrorMessage = QuotaExceededErrorDetector.BuildTaskErrorMessage((ex.InnerException ?? ex).Message);
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
        return new List<TaskData> { td };
    }
}
