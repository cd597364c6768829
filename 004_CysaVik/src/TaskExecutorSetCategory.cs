/*
 * Applies the configured categories to the current email and reports one TaskDataSetCategory. The
 * checks run in order: no categories gives Skipped, no email provider gives Error, and a provider
 * without category support gives Skipped with a message. Otherwise the status becomes Success, or
 * Error with the exception message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik
{
    /// <summary>
    /// Task-Executor für das Setzen/Entfernen von Outlook-Kategorien
    /// </summary>
    public class TaskExecutorSetCategory : ITaskExecutor
    {
        public async Task<List<TaskData>> ExecuteAsync(ProcessingContext context, TaskExecutionContext services, CancellationToken ct = default)
        {
            if (context.CurrentTask is not TaskSettingsSetCategory taskSettings)
                return new List<TaskData>();

            var taskData = new TaskDataSetCategory
            {
                TaskSettingsId = taskSettings.Id
            };

            // A null list and an empty list are treated alike.
            if (taskSettings.Categories == null || !taskSettings.Categories.Any())
            {
                taskData.ProcessStatus = TaskProcessStatus.Skipped;
                return new List<TaskData> { taskData };
            }

            if (services.EmailProvider == null)
            {
                taskData.ProcessStatus = TaskProcessStatus.Error;
                taskData.ErrorMessage = SharedGlobalStrings.KeinEmailProviderVerfuegbar;
                return new List<TaskData> { taskData };
            }

            if (!services.EmailProvider.Capabilities.SupportsCategories)
            {
                taskData.ProcessStatus = TaskProcessStatus.Skipped;
                taskData.ErrorMessage = SharedGlobalStrings.ProviderUnterstuetztKeineKategorien;
                return new List<TaskData> { taskData };
            }

            try
            {
                // Only a GraphEmailProvider gets a SetCategoriesAsync call; any other provider
                // that reports category support reaches Success without a call.
                if (services.EmailProvider is GraphEmailProvider graphProvider)
                {
                    await graphProvider.SetCategoriesAsync(context.Email.FolderPath, context.Email.UniqueId, taskSettings.Categories, ct);
                }

                taskData.AppliedCategories = taskSettings.Categories;
                taskData.ProcessStatus = TaskProcessStatus.Success;
            }
            catch (MessageNotFoundException)
            {
                // Source message no longer exists — silent no-op
                return new List<TaskData>();
            }
            catch (Exception ex)
            {
                taskData.ProcessStatus = TaskProcessStatus.Error;
                // Prefers the inner exception's message when one is present, and also writes the
                // full exception to the error log.
                taskData.ErrorMessage = string.Format(SharedGlobalStrings.UnerwarteterFehler, (ex.InnerException ?? ex).Message);
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            return new List<TaskData> { taskData };
        }
    }
}
