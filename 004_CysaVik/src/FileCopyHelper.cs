/*
 * Copies one saved file into each configured extra destination folder and reports the outcome per
 * destination in results. Nothing is copied when the source is missing or an active exception rule
 * matches the email. Each non-blank destination is expanded with placeholders and drive mapping,
 * then has the missing-folder and existing-file policies applied. The file is written via a
 * temporary file, verified, and only then given the Mark of the Web.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace CysaVik
{
    /// <summary>
    /// Copies a saved file to additional destinations, driven by FileCopyOptions.
    /// </summary>
    public static class FileCopyHelper
    {
        public static void CopyToAdditionalDestinations(
            string sourcePath,
            FileCopyOptions options,
            ProcessingContext context,
            Guid taskSettingsId,
            List<TaskData> results)
        {
            // A missing source, like a matching exception rule below, adds no entries to results
            // at all.
            if (!File.Exists(sourcePath))
                return;

            // Rules are evaluated only if at least one criterion is active; a match excludes this
            // email from copying.
            if (options.ExceptionRules != null && options.ExceptionRules.Criteria.Any(criterion => criterion.Active))
            {
                var evaluator = new FilterEvaluator();
                if (evaluator.Evaluate(options.ExceptionRules, context.Email))
                    return;
            }

            var fileName = Path.GetFileName(sourcePath);

            foreach (var destination in options.Destinations)
            {
                if (string.IsNullOrWhiteSpace(destination))
                    continue;

                // Each destination gets its own TaskData and adds at most one entry; the Ignore
                // case adds none.
                var taskData = new TaskData { TaskSettingsId = taskSettingsId };
                try
                {
                    // Placeholders are filled from the context before the drive mapping is
                    // resolved.
                    var targetDir = DriveMappingResolver.Instance.Resolve(
                        PlaceholderReplacer.Replace(destination, context, false, true));
                    var targetPath = Path.Combine(targetDir, fileName);

                    // 1. Ensure the destination folder exists (per MissingFolderHandling).
                    if (!Directory.Exists(targetDir))
                    {
                        switch (options.MissingFolder)
                        {
                            // Create and TryCreate behave the same here; if CreateDirectory
                            // throws, the catch below reports it as "Copy failed".
                            case FileCopyOptions.MissingFolderHandling.Create:
                            case FileCopyOptions.MissingFolderHandling.TryCreate:
                                Directory.CreateDirectory(targetDir);
                                break;
                            case FileCopyOptions.MissingFolderHandling.Ignore:
                                continue;
                            case FileCopyOptions.MissingFolderHandling.ReportAsError:
                                taskData.ProcessStatus = TaskProcessStatus.Error;
                                taskData.ErrorMessage = string.Format(SharedGlobalStrings.ZielverzeichnisExistiertNicht, targetDir);
                                results.Add(taskData);
                                continue;
                        }
                    }

                    // 2. Apply FileExistsAction (Overwrite / Rename / DoNotOverwrite).
                    var finalPath = StorageManager.GetFinalPath(targetPath, options.FileExistsAction, null);
                    // An empty result means the target exists and must not be overwritten; the
                    // skipped target path is stored in ErrorMessage.
                    if (string.IsNullOrEmpty(finalPath))
                    {
                        taskData.ProcessStatus = TaskProcessStatus.NotOverwritten;
                        taskData.ErrorMessage = targetPath;
                        results.Add(taskData);
                        continue;
                    }

                    // 3. Copy, verify, then apply the Mark of the Web.
                    var lastWriteTime = File.GetLastWriteTime(sourcePath);
                    // The copy goes to a temporary path, carrying the source's last write time,
                    // and is then moved to finalPath.
                    FileHelper.WriteViaTempThenMove(tempPath => FileHelper.CopyFile(sourcePath, tempPath, lastWriteTime), finalPath);

                    var sourceLength = new FileInfo(sourcePath).Length;
                    // The copy is checked against the source length; on a mismatch no Mark of the
                    // Web is applied.
                    if (!FileHelper.VerifySavedFile(finalPath, sourceLength, 0))
                    {
                        taskData.ProcessStatus = TaskProcessStatus.Error;
                        taskData.ErrorMessage = string.Format(SharedGlobalStrings.DateiNichtGespeichertVerifikation, finalPath);
                        results.Add(taskData);
                        continue;
                    }

                    MarkOfTheWeb.ApplyIfEnabled(finalPath);
                    taskData.ProcessStatus = TaskProcessStatus.Success;
                }
                catch (Exception ex)
                {
                    taskData.ProcessStatus = TaskProcessStatus.Error;
                    taskData.ErrorMessage = "Copy failed: " + (ex.InnerException ?? ex).Message;
                }
                // This add is shared by the success and exception paths; the earlier exits add
                // their own entry before continue.
                results.Add(taskData);
            }
        }
    }
}
