using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using HtmlAgilityPack;
using MailKit.Net.Imap;
using Newtonsoft.Json;

namespace CysaVik
{
    public partial class EmailProcessingEngine
    {
        /// <summary>
        /// Message-IDs are compared after trimming whitespace and angle brackets, ignoring case, so
        /// "&lt;A@b&gt;" and "a@B" match. Two nulls count as equal; null never matches a non-null
        /// value.
        /// </summary>
        private static bool IsSameMessageId(string left, string right)
        {
            string normalizedLeft = left?.Trim().Trim('<', '>');
            string normalizedRight = right?.Trim().Trim('<', '>');

            return string.Equals(normalizedLeft, normalizedRight, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Every replacement still in state None is marked Skipped with the given message, so the
        /// history shows why it never ran. Replacements that already have a result keep it.
        /// </summary>
        private void RemoveCompletedScheduledAttachmentReplacement(ScheduledAttachmentReplacements pendingRequests, ScheduledAttachmentReplacement request, string errorMessage)
        {
            List<TaskDataReplaceAttachments> replacements = request.Replacements ?? new List<TaskDataReplaceAttachments>();

            foreach (TaskDataReplaceAttachments replacement in replacements)
            {
                if (replacement.ProcessStatus == TaskProcessStatus.None)
                {
                    replacement.ProcessStatus = TaskProcessStatus.Skipped;
                    replacement.ErrorMessage = errorMessage ?? string.Empty;
                }
            }

            // The history is written before the request is removed, so the replacements are still
            // reachable from the request while the entry is built.
            WriteScheduledAttachmentReplacementProfileHistory(request, replacements.Cast<TaskData>().ToList(), null);
            // The request is removed after the history write even if that write fails, because the
            // write catches its own errors.
            pendingRequests.Remove(request.Id);
            DiagnosticsLog.WriteLine($"E-Mail-Verarbeitung gestoppt und Anhang-Ersetzung ohne Profilausführung beendet -  Fehler: {errorMessage}; Profil: {request.ProfileName}; Betreff: {request.Subject}");
        }

        /// <summary>
        /// The email record is looked up by Message-ID first, then by account, folder and unique
        /// ID. If the record or its profile entry is missing, a new entry is created; otherwise the
        /// existing entry is updated in place.
        /// </summary>
        private void WriteScheduledAttachmentReplacementProfileHistory(ScheduledAttachmentReplacement request, List<TaskData> replacements, EmailMessage? earlyFetchedMessage)
        {
            try
            {
                EmailInfos? emailInfos = _emailProcessor?.EmailInfos;
                if (emailInfos == null)
                {
                    return;
                }

                EmailInfo? emailInfo = null;
                if (!string.IsNullOrEmpty(request.MessageId))
                {
                    emailInfos.TryGetEmailInfoByMessageId(request.MessageId, out emailInfo);
                }

                if (emailInfo == null)
                {
                    emailInfos.TryGetEmailInfoByCompositeKey(request.EmailAccountId, request.LogFolderPath, request.LogUniqueId, out emailInfo);
                }

                // The first entry for this profile is taken as the latest, so this relies on
                // ProcessedItems holding the newest entry first.
                ProcessedItem? latestItem = emailInfo?.ProcessedItems?.FirstOrDefault(item => item.ProfileId == request.ProfileId);

                if (emailInfo == null || latestItem == null)
                {
                    ProcessedItem? processedItem = CreateScheduledAttachmentReplacementProcessedItem(request, replacements);

                    if (processedItem == null)
                    {
                        DiagnosticsLog.WriteLine($"E-Mail-Verarbeitung gestoppt, aber kein vorhandenes Profil-Eintrag zum Ergänzen gefunden und keine Anhang-Ersetzung erforderlich; Betreff: {request.Subject}, Profil: {request.ProfileName}");
                        return;
                    }

                    emailInfo ??= CreateEmailInfoForScheduledAttachmentReplacement(request, earlyFetchedMessage, emailInfos);
                    emailInfo.ProcessedItems.Add(processedItem);
                    emailInfos.AddOrUpdate(emailInfo);
                    DiagnosticsLog.WriteLine($"E-Mail-Verarbeitung gestoppt, Profil-Protokoll mit terminiertem Anhang-Ersetzungsergebnis angelegt; Betreff: {request.Subject}, Profil: {request.ProfileName}");
                    return;
                }

                // The existing details are split on '\n' but joined again with
                // Environment.NewLine; a trailing '\r' is removed from each line so the IndexOf
                // lookup below matches the exact text.
                List<string> detailLines = (latestItem!.Details ?? string.Empty).Split('\n').Select(line => line.TrimEnd('\r')).ToList();

                foreach (TaskDataReplaceAttachments scheduledReplacement in replacements.OfType<TaskDataReplaceAttachments>().Where(item => item.ProcessStatus != TaskProcessStatus.None))
                {
                    // Replacements are matched by schedule id and attachment name, so a rerun
                    // replaces its earlier result instead of adding a duplicate.
                    int existingIndex = latestItem.DataListReplaceAttachments.FindIndex(existing => existing.ScheduleId == scheduledReplacement.ScheduleId && existing.OriginalAttachmentName == scheduledReplacement.OriginalAttachmentName);
                    string? oldDetailLine = existingIndex >= 0 ? latestItem.DataListReplaceAttachments[existingIndex].ToString() : null;

                    if (existingIndex >= 0)
                    {
                        latestItem.DataListReplaceAttachments[existingIndex] = scheduledReplacement;
                    }
                    else
                    {
                        latestItem.DataListReplaceAttachments.Add(scheduledReplacement);
                    }

                    string newDetailLine = scheduledReplacement.ToString();
                    // The old detail line is found by its exact text; if it was edited or not
                    // found, the new line is appended instead.
                    int detailIndex = oldDetailLine != null ? detailLines.IndexOf(oldDetailLine) : -1;

                    if (detailIndex >= 0)
                    {
                        detailLines[detailIndex] = newDetailLine;
                    }
                    else if (!string.IsNullOrEmpty(newDetailLine))
                    {
                        detailLines.Add(newDetailLine);
                    }
                }

                // Only failed tasks add extra lines. A copy-email error is also kept in the
                // copy-email list so it appears with the profile's other copy results.
                foreach (TaskData replacement in replacements.Where(item => item.ProcessStatus == TaskProcessStatus.Error))
                {
                    if (replacement is TaskDataCopyEmail copyEmail)
                    {
                        latestItem.DataListCopyEmail.Add(copyEmail);
                    }

                    string detailLine = replacement.ToString();
                    if (!string.IsNullOrEmpty(detailLine))
                    {
                        detailLines.Add(detailLine);
                    }
                }

                latestItem.Details = string.Join(Environment.NewLine, detailLines.Where(detailLine => !string.IsNullOrEmpty(detailLine)));

                TaskData? errorTask = replacements.FirstOrDefault(item => item.ProcessStatus == TaskProcessStatus.Error);
                if (errorTask != null)
                {
                    latestItem.Status = TaskProcessStatus.Error;
                    // An error message already on the entry is kept; only an empty one takes the
                    // first failing task's message.
                    if (string.IsNullOrEmpty(latestItem.ErrorMessage))
                    {
                        latestItem.ErrorMessage = errorTask.ErrorMessage ?? string.Empty;
                    }
                }

                emailInfos.AddOrUpdate(emailInfo);
                DiagnosticsLog.WriteLine($"E-Mail-Verarbeitung gestoppt, Profil-Protokoll um terminierte Anhang-Ersetzung ergänzt; Betreff: {request.Subject}, Profil: {request.ProfileName}");
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        private static ProcessedItem? CreateScheduledAttachmentReplacementProcessedItem(ScheduledAttachmentReplacement request, List<TaskData> replacements)
        {
            bool hasAttachmentReplacement = replacements.Any(item => item is TaskDataReplaceAttachments);
            // Any copy-email task is treated as a failure here, so the new entry's status becomes
            // Error whenever one is present.
            bool hasCopyEmailError = replacements.Any(item => item is TaskDataCopyEmail);
            // With neither kind of task there is nothing to record, and null tells the caller to
            // skip creating the history entry.
            if (!hasAttachmentReplacement && !hasCopyEmailError)
            {
                return null;
            }

            ProcessedItem processedItem = new()
            {
                ProfileId = request.ProfileId,
                ProfileName = request.ProfileName ?? string.Empty,
                ProcessedDate = DateTime.UtcNow,
                Status = hasCopyEmailError ? TaskProcessStatus.Error : TaskProcessStatus.Success,
                ErrorMessage = replacements.FirstOrDefault(item => item.ProcessStatus == TaskProcessStatus.Error)?.ErrorMessage ?? string.Empty
            };

            foreach (TaskData replacement in replacements)
            {
                if (replacement is TaskDataReplaceAttachments replaceAttachments)
                {
                    processedItem.DataListReplaceAttachments.Add(replaceAttachments);
                }
                else if (replacement is TaskDataCopyEmail copyEmail)
                {
                    processedItem.DataListCopyEmail.Add(copyEmail);
                }
            }

            processedItem.Details = string.Join(Environment.NewLine, replacements.Select(item => item.ToString()).Where(detailLine => !string.IsNullOrEmpty(detailLine)));
            return processedItem;
        }

        /// <summary>
        /// Values from the fetched message take priority; the request's stored values fill in when
        /// no message was fetched or a field is empty. A ReceivedDate of MinValue counts as unknown
        /// and falls back to the scheduled time.
        /// </summary>
        private static EmailInfo CreateEmailInfoForScheduledAttachmentReplacement(ScheduledAttachmentReplacement request, EmailMessage? earlyFetchedMessage, EmailInfos emailInfos)
        {
            List<TaskDataReplaceAttachments> replacements = request.Replacements ?? new List<TaskDataReplaceAttachments>();

            EmailInfo emailInfo = new()
            {
                Id = emailInfos.GetNewId(),
                MessageId = request.MessageId ?? string.Empty,
                UniqueId = string.IsNullOrEmpty(earlyFetchedMessage?.UniqueId) ? request.UniqueId ?? string.Empty : earlyFetchedMessage.UniqueId,
                EmailAccountId = request.EmailAccountId,
                FolderPath = string.IsNullOrEmpty(earlyFetchedMessage?.FolderPath) ? request.FolderPath ?? string.Empty : earlyFetchedMessage.FolderPath,
                SenderName = earlyFetchedMessage?.Sender?.Name ?? string.Empty,
                SenderAddress = earlyFetchedMessage?.Sender?.Address ?? string.Empty,
                RecipientName = earlyFetchedMessage?.GetPrimaryRecipient()?.Name ?? string.Empty,
                RecipientAddress = earlyFetchedMessage?.GetPrimaryRecipient()?.Address ?? string.Empty,
                Subject = string.IsNullOrEmpty(earlyFetchedMessage?.Subject) ? request.Subject ?? string.Empty : earlyFetchedMessage.Subject,
                ReceivedDate = earlyFetchedMessage != null && earlyFetchedMessage.ReceivedDate > DateTime.MinValue ? earlyFetchedMessage.ReceivedDate : request.ScheduledAtUtc,
                AttachmentNames = earlyFetchedMessage != null
                    ? string.Join(",", earlyFetchedMessage.Attachments.Select(attachment => attachment.FileName))
                    : string.Join(",", replacements.Select(attachment => attachment.OriginalAttachmentName))
            };

            return emailInfo;
        }

        /// <summary>
        /// Cancellation is checked before each step, so a cancelled run stops between steps but
        /// does not interrupt a step that has started. Each step catches its own exceptions, so a
        /// failure in one does not stop the next.
        /// </summary>
        public void RunPostRunTasks(CancellationToken ct)
        {
            if (ct.IsCancellationRequested)
            {
                return;
            }

            try
            {
                // Expired delayed processings are pruned only when any exist, which avoids a
                // status update and a pass when the list is empty.
                if (PostponementManager.Instance.GetDelayedProcessingsTotalCount() > 0)
                {
                    OnStatusChanged?.Invoke(SharedGlobalStrings.AktualisiereVerzoegerteVerarbeitungen);
                    PostponementManager.Instance.RemoveExpiredDelayedProcessings();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            if (ct.IsCancellationRequested)
            {
                return;
            }

            RunReportDispatchIfDue();

            if (ct.IsCancellationRequested)
            {
                return;
            }

            RunErrorReportDispatchIfDue();

            if (ct.IsCancellationRequested)
            {
                return;
            }

            RunProfileInactivityCheckIfDue(ct);
        }

        private void RunErrorReportDispatchIfDue()
        {
            try
            {
                _errorReportHelper ??= new ErrorReportHelper();

                DateTime currentUtc = _getNow().ToUniversalTime();
                if (currentUtc < _lastErrorReportCheckAt)
                {
                    return;
                }

                // Only one error report build can be active at a time; a caller that loses the
                // compare-exchange returns at once instead of waiting.
                if (Interlocked.CompareExchange(ref _errorReportDispatchRunning, 1, 0) != 0)
                {
                    return;
                }

                bool startedBackgroundBuildAndSend = false;

                try
                {
                    if (!_errorReportHelper.GetShouldSend())
                    {
                        return;
                    }

                    OptionsErrorReport errorReportOptions = Options.Instance.ErrorReport;
                    DateTime newestErrorEntryUtc = ErrorLog.GetNewestEntryUtc();

                    if (errorReportOptions.OnlyIfNewEntries)
                    {
                        ErrorReportSendMarker marker = ErrorReportSendMarker.Load();

                        // With OnlyIfNewEntries set, a report is sent only when the newest logged
                        // error is strictly later than the one recorded in the send marker; an
                        // equal timestamp counts as nothing new.
                        if (newestErrorEntryUtc <= marker.ScheduledNewestEntryUtc)
                        {
                            // The last-sent time is still written on a skip, so the schedule moves
                            // forward rather than re-checking on every run.
                            ErrorReportHelper.WriteLastSentTime(DateTime.Now);
                            DiagnosticsLog.WriteLine("Fehlerprotokoll übersprungen: keine neuen Fehler seit dem letzten Versand.");
                            return;
                        }
                    }

                    OnStatusChanged?.Invoke(SharedGlobalStrings.ErstelleFehlerbericht);
                    // This flag is set just before the task is queued, so the outer finally leaves
                    // the running flag at 1 and only the background task's finally clears it;
                    // clearing it earlier would let a second run start while the first is still
                    // sending.
                    startedBackgroundBuildAndSend = true;

                    // Everything the background task needs (the options object and the
                    // newest-entry cutoff) is captured before the handoff, so the report covers
                    // exactly the errors that existed when the send decision was made.
                    _ = Task.Run(() =>
                    {
                        try
                        {
#if ENGINE_OTHER_VERSION
                            // Report mail of another rewrite (SMTP options, Excel error list); not built.
                            Log.EnsureDocumentsCreated();

                            Options.Instance.RefreshRemoteSearchParameterLogNextErrorReport();
                            Options.Instance.SaveFreeSearchParameterLogNextErrorReport();

                            ErrorLogItem[] errorLogs = ErrorLog.Instance.GetFilterList(new List<ErrorLogIntervalType> { ErrorLogIntervalType.NotSent });

                            if (errorReportOptions.OnlyIfNewEntries)
                            {
                                // Entries logged after the cutoff taken on the calling thread are
                                // held back for the next report. This keeps the sent set in line
                                // with the marker comparison above.
                                errorLogs = errorLogs.Where(errorLog => errorLog.DateTime.ToUniversalTime() <= newestErrorEntryUtc).ToArray();
                            }

                            // If no unsent entries remain, the report is treated as done so the
                            // schedule moves on and no empty workbook is produced.
                            if (errorLogs.Length == 0)
                            {
                                ErrorReportHelper.WriteLastSentTime(DateTime.Now);
                                return;
                            }

                            string? pluginFilename = ExePath.GetPluginExtensionFilename(_emailProcessor.DataPath);

                            if (errorReportOptions.SaveErrorReportEmailOnly)
                            {
                                _errorReportHelper.CreateExcelFile(errorLogs, pluginFilename: pluginFilename);

                                // When a plugin extension file is present, entries are not marked
                                // as sent here; they stay NotSent.
                                if (string.IsNullOrEmpty(pluginFilename))
                                {
                                    ErrorLog.Instance.SetItemSentState(errorLogs);
                                    ErrorLog.Instance.Save();
                                }
                            }
                            else
                            {
                                OptionsSmtpAccount smtpAccount = Options.Instance.Smtp;
                                // Without a server and a sender no mail can be built, so the error
                                // is logged and the last-sent time is left unchanged; the dispatch
                                // is retried when it is next due.
                                if (string.IsNullOrEmpty(smtpAccount.Server) || string.IsNullOrEmpty(smtpAccount.Sender))
                                {
                                    ErrorLog.Instance.Add(new ErrorLogItem("Zum Versenden von E-Mails sind zunächst die SMTP-Servereinstellungen festzulegen!"));
                                    return;
                                }

                                string[] recipientArray = errorReportOptions.EmailAddresses.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                                ErrorLogItem[] sentErrorLogs;
                                bool emailSent = _errorReportHelper.CreateExcelFileAndSendEmail(
                                    errorLogs,
                                    errorReportOptions.Subject,
                                    errorReportOptions.PlainBody,
                                    errorReportOptions.HtmlBody,
                                    errorReportOptions.AttachSourceFiles,
                                    smtpAccount.Server,
                                    smtpAccount.User,
                                    smtpAccount.GetPassword(),
                                    smtpAccount.Sender,
                                    smtpAccount.Port,
                                    recipientArray,
                                    out sentErrorLogs,
                                    pluginFilename: pluginFilename);

                                // Only the entries the helper reports back as sent are marked, and
                                // only when sending succeeded; a failed send leaves all entries
                                // NotSent for the next attempt.
                                if (emailSent)
                                {
                                    ErrorLog.Instance.SetItemSentState(sentErrorLogs);
                                    ErrorLog.Instance.Save();
                                }

                                ErrorReportHelper.WriteLastSentTime(DateTime.Now);
                            }
#else
                            // This program writes the error report file and mails it through ErrorReportSender.
                            string reportPath = ErrorLog.WriteErrorReport(null, null, System.IO.Path.Combine(System.IO.Path.GetTempPath(), ErrorLog.GetErrorReportFileName()));
                            if (ErrorReportSender.Instance.TrySend(reportPath, null, out string sendError))
                                ErrorReportHelper.WriteLastSentTime(DateTime.Now);
                            else
                                DiagnosticsLog.WriteLine(sendError);
#endif
                        }
                        catch (Exception ex)
                        {
                            // The background task logs only to the error list, not to the
                            // document, because the document log may be the very thing that
                            // failed.
                            ErrorLog.Instance.Add(new ErrorLogItem(ex));
                        }
                        finally
                        {
                            Interlocked.Exchange(ref _errorReportDispatchRunning, 0);
                        }
                    });
                }
                finally
                {
                    // On every early return, including the not-due, no-new-errors and exception
                    // paths, the flag goes back to 0; otherwise error reports would never run
                    // again.
                    if (!startedBackgroundBuildAndSend)
                    {
                        Interlocked.Exchange(ref _errorReportDispatchRunning, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

#if ENGINE_OTHER_VERSION
        // Liveness line of another rewrite; nothing calls it, not built.
        private void LogEngineOperationAliveIfDue(ProcessingRunType runType, ProcessingRunResult result)
        {
            DateTime nowUtc = DateTime.UtcNow;

            // Liveness lines are throttled to one per EngineLivenessLogInterval. The timestamp is
            // updated before writing, so a failed write still counts toward the interval.
            if (nowUtc - _lastEngineOperationAliveLogUtc < EngineLivenessLogInterval)
            {
                return;
            }

            _lastEngineOperationAliveLogUtc = nowUtc;

            try
            {
                DiagnosticsLog.WriteLine(string.Format(SharedGlobalStrings.EngineLivenessLine, runType, result.TotalEmailsProcessed, result.TotalEmailsDiscovered));
            }
            catch
            {
                // Reine Diagnoseausgabe – Fehler werden ignoriert.
            }
        }
#endif

        public void RunProfileInactivityCheckIfDue(CancellationToken ct)
        {
            // Die Prüfung wird auf einem Hintergrundthread gestartet, damit der Aufrufer nicht blockiert wird.

            // 1. Noch nicht fällig: sofort zurückkehren.
            if (DateTimeExtensions.AsUtc(_getNow()) < _lastInactivityCheckAt)
            {
                return;
            }

            // 2. Atomar sicherstellen, dass nicht mehrere Prüfdurchläufe parallel gestartet werden.
            if (Interlocked.CompareExchange(ref _postRunTasksRunning, 1, 0) != 0)
            {
                return;
            }

            // The token is handed to the background check, so cancelling after this point still
            // reaches the running check.
            _ = Task.Run(async () =>
            {
                await RunProfileInactivityCheckSafelyAsync(ct);
            });
        }

        private void RunReportDispatchIfDue()
        {
            try
            {
                _reportHelper ??= new ReportHelper();

                DateTime currentUtc = _getNow().ToUniversalTime();
                if (currentUtc < _lastReportCheckAt)
                {
                    return;
                }

                // Only one report build runs at a time; overlapping post-run calls skip the
                // dispatch rather than queue it.
                if (Interlocked.CompareExchange(ref _reportDispatchRunning, 1, 0) != 0)
                {
                    return;
                }

                bool startedBackgroundBuildAndSend = false;

                try
                {
                    if (!_reportHelper.GetShouldSendReport())
                    {
                        return;
                    }

                    OnStatusChanged?.Invoke(SharedGlobalStrings.ErstelleExcelBericht);

                    // The settings are created on the calling thread, so the background build
                    // works from a snapshot taken when the report was found due.
                    ReportSettings emailReportSettings = _reportHelper.CreateAutoReportSettings();

                    // As in the error report, this flag is set just before queueing so the
                    // background task owns resetting _reportDispatchRunning.
                    startedBackgroundBuildAndSend = true;

                    // Der Bericht kann mehrere Sekunden dauern, deshalb wird er auf einem ThreadPool-Thread
                    // erstellt und versendet.
                    _ = Task.Run(() =>
                    {
                        try
                        {
                            ReportGenerator.Instance.GenerateReport(emailReportSettings);
                        }
                        catch (Exception ex)
                        {
                            ErrorLog.Instance.Add(new ErrorLogItem(ex));
                        }
                        finally
                        {
                            Interlocked.Exchange(ref _reportDispatchRunning, 0);
                        }
                    });
                }
                finally
                {
                    // Every path that does not reach the background task clears the running flag
                    // here, or the report would stay blocked for good.
                    if (!startedBackgroundBuildAndSend)
                    {
                        Interlocked.Exchange(ref _reportDispatchRunning, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }
    }
}
