/*
 * Marks the current email as read on the server when the current task is a mark-as-read task,
 * returning at most one result record. The provider must exist and support flags before any server
 * call is made. An email already flagged read, or one the server reports as missing, yields an
 * empty list instead of a result. After a successful server call the local flags are updated as
 * well, so later tasks see the read state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik
{
    // ═══════════════════════════════════════════════════════════════════════
    // TASK EXECUTORS
    // ═══════════════════════════════════════════════════════════════════════

    /// <summary>
    /// Executor für das Markieren einer E-Mail als gelesen auf dem Server.
    /// Setzt das EmailMessageFlags.Read Flag via IEmailProvider.AddMessageFlagsAsync.
    /// </summary>
    public class TaskExecutorMarkAsRead : ITaskExecutor
    {
        public async Task<List<TaskData>> ExecuteAsync(ProcessingContext context, TaskExecutionContext services, CancellationToken ct = default)
        {
            // Any other task type produces an empty list, so no result is recorded for it.
            if (context.CurrentTask is not TaskSettingsMarkAsRead taskMarkAsRead)
                return new List<TaskData>();

            var result = new TaskDataMarkAsRead
            {
                TaskSettingsId = taskMarkAsRead.Id
            };

            // Both provider checks return an Error result without touching the server or the
            // email's flags.
            if (services.EmailProvider == null)
            {
                result.ProcessStatus = TaskProcessStatus.Error;
                result.ErrorMessage = SharedGlobalStrings.KeinEmailProviderVerfuegbar;
                return new List<TaskData> { result };
            }

            if (!services.EmailProvider.Capabilities.SupportsFlags)
            {
                result.ProcessStatus = TaskProcessStatus.Error;
                result.ErrorMessage = SharedGlobalStrings.ProviderUnterstuetztKeineFlags;
                return new List<TaskData> { result };
            }

            try
            {
                // Bereits als gelesen markiert: nichts zu tun
                if ((context.Email.Flags & EmailMessageFlags.Read) == EmailMessageFlags.Read)
                    return new List<TaskData>();

                // A cancellation raised here is not a MessageNotFoundException, so it lands in the
                // general catch and becomes an Error result.
                await services.EmailProvider.AddMessageFlagsAsync(
                    context.Email.FolderPath,
                    context.Email.UniqueId,
                    EmailMessageFlags.Read,
                    ct);

                // Flag lokal synchronisieren, damit der In-Memory-Zustand
                // mit dem Server-Zustand konsistent bleibt
                context.Email.Flags |= EmailMessageFlags.Read;
                
                result.ProcessStatus = TaskProcessStatus.Success;
            }
            catch (MessageNotFoundException)
            {
                // E-Mail wurde bereits verschoben/gelöscht (z.B. durch vorherige Task)
                return new List<TaskData>();
            }
            catch (Exception ex)
            {
                result.ProcessStatus = TaskProcessStatus.Error;
                // The inner exception's message is preferred when one exists, so a wrapped error
                // reports the underlying cause, while the log receives the full outer exception.
                result.ErrorMessage = string.Format(SharedGlobalStrings.UnerwarteterFehler, (ex.InnerException ?? ex).Message);
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            // Reached after success or after the general catch, always with exactly one result.
            return new() { result };
        }
    }
}
