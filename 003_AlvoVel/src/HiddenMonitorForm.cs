/*
 * Runs as a hidden background worker that either performs one command-line task and ends the
 * process, or acts as an IPC client that carries out jobs requested through a shared remote
 * IPCData object. Without a command line, OnLoad connects to IPCData, creates the Watcher and
 * starts two timers. The processing timer reads the requested ExecutionStates value, runs the
 * matching job and writes the matching "Finished" state back. The faster check timer watches
 * shutdown flags and whether the main application process still exists. The _cmd* flags make every
 * job skip its IPCData writes, and _mainRunning with _shutDown defers exit until a running job has
 * returned.
 */
using AlvoVel;
using CysaVik;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using static AlvoVel.CMDEvaluator;
using static CysaVik.IPCData;

public sealed class HiddenMonitorForm : Form
{
    /// <summary>
    /// Kept so OnAppExitting can unregister the same channel that InitializeIPCChannel registered.
    /// </summary>
    private IpcClientChannel _channel;
    /// <summary>
    /// Remote proxy; stays null in command-line runs because InitializeIPCChannel is never called
    /// there.
    /// </summary>
    private IPCData _ipcData;
    private Watcher _watcher;
    private System.Windows.Forms.Timer tmrProcessing;
    private System.Windows.Forms.Timer tmrContinueOrShutdownCheck;
    /// <summary>
    /// Last seen IPCData.LastOptionsChanged; starting at 0 makes the first tick reload options
    /// unless the shared value is also 0.
    /// </summary>
    private long _lastTimeChanged = 0;
    /// <summary>
    /// Set by the check timer or by ShutdownWatcher; the processing tick calls Application.Exit
    /// when it sees this set.
    /// </summary>
    private bool _shutDown = false;
    /// <summary>
    /// True only while a processing tick runs its job, so the check timer does not call
    /// Application.Exit in the middle of a job.
    /// </summary>
    private bool _mainRunning = false;
    /// <summary>
    /// These command-line flags are set only in HandleCommandLine and are never cleared, because
    /// that path always ends the process.
    /// </summary>
    private bool _cmdReportMode = false;
    private bool _cmdProcessMode = false;
    private bool _cmdPostprocessMode = false;
    private bool _cmdCheckMode = false;
    private bool _cmdLinkUpdateMode = false;
    private bool _cmdRulesUpdateMode = false;
    private bool _cmdPostponementRemovalMode = false;
    /// <summary>
    /// MinValue makes the first Processing run replace postponed attachments at once, since more
    /// than two hours have always passed.
    /// </summary>
    private DateTime _lastTimeScannedForRescheduledAttData = DateTime.MinValue;
    /// <summary>
    /// Starting four minutes back makes the first auto-report scan happen about one minute after
    /// construction; for example, created at 10:00 it stores 09:56, so the five-minute test passes
    /// at 10:01.
    /// </summary>
    private DateTime _lastTimeScannedForMessageReportAutoGen = DateTime.Now.AddMinutes(-4);
    /// <summary>
    /// Filled by CheckForNewEmails and read by CheckUnprocessedAndPostponedEmails on a later
    /// Processing tick, so it carries results from one state to the next.
    /// </summary>
    private List<ReceivedItem> _changedOrNewReceivedItemsCollection = new List<ReceivedItem>();
    /// <summary>
    /// Lets the main-process check run only on every 20th 50 ms tick, about once per second;
    /// because the value starts at 0, the first tick checks.
    /// </summary>
    private int _shutdownCheckCounter = 0;
    private System.ComponentModel.IContainer components = null;

    protected override bool ShowWithoutActivation => true;

    public HiddenMonitorForm()
    {
        InitializeComponent();
        UserInfo.Instance.ReadUserInfo(false);
    }

    #region Events

    /// <summary>
    /// Any ValidationResult other than NoCommandLine, including Invalid, goes to HandleCommandLine,
    /// which ends the process, so the timers never start on that path.
    /// </summary>
    void OnLoad(object sender, EventArgs e)
    {
        if (CMDEvaluator.Instance.ValidationResult != ValidationResultCode.NoCommandLine)
        {
            HandleCommandLine();
        }
        else
        {
            InitializeIPCChannel();

            // The provider gets the same proxy, so both read and write one shared state.
            OutlookProvider.SetIPCData(_ipcData);

            // No command-line flag is set on this path, so the Watcher is always created with
            // false here.
            _watcher = new Watcher(_ipcData, IsCmdCheckMode());

            ShutdownWatcher.Instance.OnShuttingDown += OnShutDownProcesses;
            Application.ApplicationExit += OnAppExitting;

            // Timers are enabled only after the proxy, the Watcher and the shutdown handlers
            // exist, because their ticks use all of them.
            tmrContinueOrShutdownCheck.Enabled = true;
            tmrProcessing.Enabled = true;
        }
    }

    /// <summary>
    /// Disabling the timer first keeps ticks from stacking; re-enabling at the end restarts the
    /// 1000 ms countdown, so each job starts at least one second after the previous one ended.
    /// </summary>
    private void OnTmrProcessingTick(object sender, EventArgs e)
    {
        tmrProcessing.Enabled = false;

        _mainRunning = true;

        // Exit requested while idle or during the previous job happens here, between jobs.
        if (_shutDown)
        {
            Application.Exit();
        }
        else
        {
            ClearExecutingData();
            EvaluateIPCStates();
        }

        _mainRunning = false;

        tmrProcessing.Enabled = true;
    }

    /// <summary>
    /// Resets the cancel flag and per-run counters on the shared object before every job, and
    /// reloads Options only when LastOptionsChanged differs from the last value seen.
    /// </summary>
    private void ClearExecutingData()
    {
        if (IsCommandLineMode()) return;

        if (_ipcData == null)
        {
            return;
        }

        try
        {
            _ipcData.CancelExecution = false;
            _ipcData.ProcessorCurrentCount = 0;
            _ipcData.WatcherCurrentCount = 0;

            if (_ipcData.LastOptionsChanged != _lastTimeChanged)
            {
                _lastTimeChanged = _ipcData.LastOptionsChanged;

                Options.Instance.Reload();
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Returns without doing anything when no Outlook instance is available; the requested state is
    /// left untouched, so the same job is retried on the next tick. Finished states and other
    /// values match no case, so the tick stays idle until a new request is written.
    /// </summary>
    private void EvaluateIPCStates()
    {
        if (OutlookProvider.GetOutlookInstance(true) == null) return;

        try
        {
            switch (GetCurrentState())
            {
                case ExecutionStates.SaveChangedExternalLinks:
                    SaveChangedExternalLinks();
                    break;

                case ExecutionStates.Postprocessing:
                    RunPostprocessing();
                    break;

                case ExecutionStates.GenerateMessageReport:
                    GenerateMessageReportFromIpcData();
                    break;

                case ExecutionStates.NewOrUpdatedClassificationRulesCheck:
                    ReEvaluateClassificationForUpdatedRules();
                    break;

                case ExecutionStates.RemovePostponements:
                    RemovePostponements();
                    break;

                case ExecutionStates.Running:
                case ExecutionStates.Checking:
                    CheckForNewEmails();
                    break;

                // Order: postponed attachment replacement (at most every two hours), then
                // postponed and newly found items, then the auto-report check (at most every five
                // minutes).
                case ExecutionStates.Processing:

                    CheckForRescheduledAttData(false);

                    CheckUnprocessedAndPostponedEmails();

                    CheckNewEmailsForAutoGenReport();

                    break;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Scans Inbox only in Running state; every other state, including all command-line runs
    /// (GetCurrentState gives Processing or Postprocessing there), scans all folders.
    /// </summary>
    private void CheckForNewEmails()
    {
        bool foundNewOrChangedEmails = false;

        if (!IsCmdCheckMode())
        {
            _ipcData.LastRegularCheckOrProcessing = DateTime.Now;
        }

        try
        {
            Watcher.InspectionScopes scope = GetCurrentState() == ExecutionStates.Running ? Watcher.InspectionScopes.Inbox : Watcher.InspectionScopes.All;

            _changedOrNewReceivedItemsCollection = _watcher.CheckForNewEmails(scope);

            // Also counts as found when postponements are due, even if the Watcher returned
            // nothing.
            foundNewOrChangedEmails = _changedOrNewReceivedItemsCollection.Any() || PostponementManager.Instance.GetValidDelayedProcessings().Any();
            OutlookHelper.Collect();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        // In command-line check mode the proxy is null, so every IPC write is skipped.
        if (!IsCmdCheckMode())
        {
            if (foundNewOrChangedEmails)
            {
                _ipcData.LastReceived = DateTime.Now.Ticks;
            }

            // A cancelled run still reports CheckingFinished, but leaves LastFullCheck and
            // LastQuickCheck unchanged; the status is written even after an exception.
            if (_ipcData.ExecutionStatus == ExecutionStates.Checking || _ipcData.CancelExecution)
            {
                if (!_ipcData.CancelExecution)
                {
                    _ipcData.LastFullCheck = DateTime.Now;
                    _ipcData.LastQuickCheck = DateTime.Now;
                }

                _ipcData.ExecutionStatus = ExecutionStates.CheckingFinished;
            }
            else
            {
                if (!_ipcData.CancelExecution)
                {
                    _ipcData.LastQuickCheck = DateTime.Now;
                }

                _ipcData.ExecutionStatus = ExecutionStates.RunningFinished;
            }
        }
    }

    /// <summary>
    /// Throttled to strictly more than two hours between scans unless ignoreLastChecked is true;
    /// for example, a scan at 08:00 qualifies again from just after 10:00. The timestamp moves only
    /// after success, so an exception makes the next Processing tick try again.
    /// </summary>
    private void CheckForRescheduledAttData(bool ignoreLastChecked)
    {
        if (!IsCmdProcessMode())
        {
            _ipcData.LastRegularCheckOrProcessing = DateTime.Now;
        }

        try
        {
            if (ignoreLastChecked || (DateTime.Now - _lastTimeScannedForRescheduledAttData).TotalHours > 2)
            {
                ReplacePostponedAttachments();
                OutlookHelper.Collect();

                _lastTimeScannedForRescheduledAttData = DateTime.Now;
            }

        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// The last-sent time is stored only when at least one report was generated, while the scan
    /// time moves on after any scan without exception. The null argument is cast so the
    /// OptionsReport constructor overload is chosen.
    /// </summary>
    private void CheckNewEmailsForAutoGenReport()
    {
        try
        {
            if ((DateTime.Now - _lastTimeScannedForMessageReportAutoGen).TotalMinutes >= 5)
            {
                ReportHelper reportHelper = new ReportHelper((OptionsReport)null);
                List<ReportSettings> reportsToSend = reportHelper.GetAutoGeneratedReportsToSend();

                if (reportsToSend.Any())
                {
                    foreach (ReportSettings reportSettings in reportsToSend)
                    {
                        ReportGenerator.Instance.GenerateReport(reportSettings);
                    }

                    ReportHelper.WriteLastSentTime(DateTime.Now);
                }

                OutlookHelper.Collect();

                _lastTimeScannedForMessageReportAutoGen = DateTime.Now;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Outside business hours nothing is processed, yet ProcessingFinished is still written.
    /// Postponed items are handled before the new items collected by the last check.
    /// </summary>
    private void CheckUnprocessedAndPostponedEmails()
    {
        if (!IsCmdProcessMode())
        {
            _ipcData.LastRegularCheckOrProcessing = DateTime.Now;
        }

        try
        {
            if (Options.Instance.BusinessHours.GetIsWithinProcessingHours())
            {
                var postponedItems = PostponementManager.Instance.GetValidDelayedProcessings();

                if (postponedItems.Any())
                {
                    new PostponementProcessor(_ipcData, IsCmdProcessMode()).ProcessItems(postponedItems);

                    OutlookHelper.Collect();
                }

                if (_changedOrNewReceivedItemsCollection.Any())
                {
                    new RegularProcessor(_ipcData, IsCmdProcessMode()).ProcessItems(_changedOrNewReceivedItemsCollection);
                    OutlookHelper.Collect();
                }

                // Expired postponements are dropped only after due ones had their chance to run,
                // then changed records are exported.
                PostponementManager.Instance.RemoveExpiredDelayedProcessings();
                EmailInfos.Instance.ExportChangedOrNewItems();

                OutlookHelper.Collect();

                Thread.Sleep(1000);

            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        if (!IsCmdProcessMode()) _ipcData.ExecutionStatus = ExecutionStates.ProcessingFinished;
    }

    /// <summary>
    /// PostprocessingFinished and the timestamp are written even when the processor threw, so the
    /// requester is not left waiting.
    /// </summary>
    private void RunPostprocessing()
    {
        try
        {
            new PostProcessor(_ipcData, IsCmdPostprocessMode()).ProcessItems();
            OutlookHelper.Collect();

            EmailInfos.Instance.ExportChangedOrNewItems();

            OutlookHelper.Collect();

            Thread.Sleep(1000);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        if (!IsCmdPostprocessMode())
        {
            _ipcData.LastRegularCheckOrProcessing = DateTime.Now;
            _ipcData.ExecutionStatus = ExecutionStates.PostprocessingFinished;
        }
    }

    /// <summary>
    /// Uses the ReportSettings stored on the shared object, so the requester must fill them before
    /// setting this state.
    /// </summary>
    private void GenerateMessageReportFromIpcData()
    {
        try
        {
            ReportGenerator.Instance.GenerateReport(_ipcData.ReportSettings);
            OutlookHelper.Collect();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        if (!IsCmdReportMode())
        {
            _ipcData.ExecutionStatus = ExecutionStates.GenerateMessageReportFinished;
        }
    }

    private void SaveChangedExternalLinks()
    {
        try
        {
            // The Redemption option selects the RDO-based editor; otherwise the other LinkEditor
            // is used.
            LinkEditor linkEditor = Options.Instance.Outlook.UseRedemption ? (LinkEditor)new LinkEditorRDO(_ipcData) : new LinkEditorO(_ipcData);
            linkEditor.Process();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        // Status is set also after an exception, so the editor does not run again on every tick.
        if (!IsCmdLinkUpdateMode())
        {
            _ipcData.LastRegularCheckOrProcessing = DateTime.Now;
            _ipcData.PostProcessingFinished = true;
            _ipcData.ExecutionStatus = ExecutionStates.SaveChangedExternalLinksFinished;
        }
    }

    /// <summary>
    /// Builds one (active, folders, subfolders) tuple per profile, lets FullyReadFolders.Remove
    /// drop entries according to those tuples, and saves the result.
    /// </summary>
    private void ReEvaluateClassificationForUpdatedRules()
    {
        try
        {
            Profiles profiles = Profiles.Load();

            List<(bool profActive, List<string> folders, bool subFolders)> movalleProfColl = new List<(bool profActive, List<string> folders, bool subFolders)>();

            profiles.List.ForEach(p => movalleProfColl.Add((p.General.Active, p.MonitoredFolders.Folders, p.MonitoredFolders.IncludingSubFolders)));

            FullyReadFolders fullyRead = FullyReadFolders.Load();

            fullyRead.Remove(movalleProfColl);

            fullyRead.Save();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        if (!IsCmdRulesUpdateMode())
        {
            _ipcData.ExecutionStatus = ExecutionStates.NewOrUpdatedClassificationRulesCheckFinished;
        }
    }

    /// <summary>
    /// Removal infos are deleted only after being applied, so each is applied once; if applying
    /// throws, they stay and are retried on the next request.
    /// </summary>
    private void RemovePostponements()
    {
        try
        {
            List<PostponementRemovals.Info> removalInfos = PostponementRemovals.GetAvailableRemovalInfos();

            PostponementManager.Instance.RemoveFromDelayedProcessing(removalInfos);

            PostponementRemovals.RemoveRemovalInfos(removalInfos.ToArray());

            PostponementManager.Instance.RemoveExpiredDelayedProcessings();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }

        if (!IsCmdPostponementRemovalMode())
        {
            _ipcData.ExecutionStatus = ExecutionStates.RemovePostponementsFinished;
        }
    }

    /// <summary>
    /// Forces the form back to hidden whenever anything shows it.
    /// </summary>
    private void OnVisibleChanged(object sender, EventArgs e)
    {
        Visible = false;
    }

    /// <summary>
    /// Any exception reading the proxy, such as the server side having gone away, counts as a
    /// shutdown request. ShutDownProcessor closes Word and is cleared, but also leads to exit. Exit
    /// is deferred while a job runs; the timer stays off once _shutDown is set.
    /// </summary>
    private void OnTmrContinueOrShutdownCheckTick(object sender, EventArgs e)
    {
        tmrContinueOrShutdownCheck.Enabled = false;

        if (IsCommandLineMode()) return;

        try
        {
            bool shutDown = false;

            try
            {
                shutDown = _ipcData.ShutDownProcesses || _ipcData.ShutDownProcessor;

                if (_ipcData.ShutDownProcessor)
                {
                    WordProvider.ExitWord();
                    _ipcData.ShutDownProcessor = false;
                }
            }
            catch
            {
                shutDown = true;
            }

            if (shutDown)
            {
                _shutDown = true;

                if (!_mainRunning) Application.Exit();
            }

            // The short-circuit means IsMainAppRunning is called only when the counter is a
            // multiple of 20.
            if (_shutdownCheckCounter++ % 20 == 0 && !IsMainAppRunning())
            {
                _shutDown = true;

                if (!_mainRunning) Application.Exit();
            }
        }
        catch
        {
        }

        tmrContinueOrShutdownCheck.Enabled = !_shutDown;
    }

    /// <summary>
    /// Quits Word and unregisters the channel if one was registered, with Outlook cleanup before
    /// and after.
    /// </summary>
    private void OnAppExitting(object sender, EventArgs e)
    {
        try
        {
            OutlookHelper.Collect();
            WordProvider.ExitWord();

            if (_channel != null)
            {
                ChannelServices.UnregisterChannel(_channel);
            }

            OutlookHelper.Collect();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Only sets the flag; the actual exit happens on the next processing or check tick.
    /// </summary>
    private void OnShutDownProcesses(object sender, EventArgs e) => _shutDown = true;

    #endregion

    private bool IsCommandLineMode()
    {
        return IsCmdReportMode() || IsCmdCheckMode() || IsCmdProcessMode() || IsCmdPostprocessMode() || IsCmdLinkUpdateMode() || IsCmdRulesUpdateMode() || IsCmdPostponementRemovalMode();
    }

    private bool IsCmdReportMode() => _cmdReportMode;

    private bool IsCmdProcessMode() => _cmdProcessMode;

    private bool IsCmdPostprocessMode() => _cmdPostprocessMode;

    private bool IsCmdCheckMode() => _cmdCheckMode;

    private bool IsCmdLinkUpdateMode() => _cmdLinkUpdateMode;

    private bool IsCmdRulesUpdateMode() => _cmdRulesUpdateMode;

    private bool IsCmdPostponementRemovalMode() => _cmdPostponementRemovalMode;

    /// <summary>
    /// Command-line flags win in this fixed order, first match only; for example CheckAndProcess
    /// sets check and process, which yields Processing. Without flags the state comes from the
    /// proxy, which must then be non-null.
    /// </summary>
    private ExecutionStates GetCurrentState()
    {
        if (IsCmdReportMode()) return ExecutionStates.GenerateMessageReport;
        if (IsCmdProcessMode()) return ExecutionStates.Processing;
        if (IsCmdPostprocessMode()) return ExecutionStates.Postprocessing;
        if (IsCmdCheckMode()) return ExecutionStates.Checking;
        if (IsCmdLinkUpdateMode()) return ExecutionStates.SaveChangedExternalLinks;
        if (IsCmdRulesUpdateMode()) return ExecutionStates.NewOrUpdatedClassificationRulesCheck;
        if (IsCmdPostponementRemovalMode()) return ExecutionStates.RemovePostponements;

        return _ipcData.ExecutionStatus;
    }

    /// <summary>
    /// True while at least one process with the resource-named name exists.
    /// </summary>
    private bool IsMainAppRunning() => AppData.GetProcessCount(ResourceStringLoader.ResolveString(845488742)) > 0;

    private void HandleCommandLine()
    {
        if (CMDEvaluator.Instance.ValidationResult == ValidationResultCode.Valid)
        {
            // The Watcher gets true only for CheckAndProcess and CatchUp; the proxy is null here.
            _watcher = new Watcher(_ipcData, CMDEvaluator.Instance.Task == CommandTask.CheckAndProcess || CMDEvaluator.Instance.Task == CommandTask.CatchUp);

            if (CMDEvaluator.Instance.Task == CommandTask.CheckAndProcess)
            {
                _cmdCheckMode = true;
                _cmdProcessMode = true;

                CheckForNewEmails();
                OutlookHelper.Collect();

                CheckUnprocessedAndPostponedEmails();
                OutlookHelper.Collect();

                // Passing true forces the attachment scan regardless of the two-hour throttle; the
                // report check that follows still uses its five-minute throttle, so a run reaching
                // it within a minute of construction generates no reports.
                CheckForRescheduledAttData(true);
                OutlookHelper.Collect();

                CheckNewEmailsForAutoGenReport();
            }
            else if (CMDEvaluator.Instance.Task == CommandTask.CatchUp)
            {
                _cmdCheckMode = true;
                _cmdPostprocessMode = true;

                // Postprocessing runs only when CreateCatchUpInfo reports success.
                if (CMDEvaluator.Instance.CreateCatchUpInfo())
                {
                    CheckForNewEmails();
                    OutlookHelper.Collect();

                    RunPostprocessing();
                }
            }
            else if (CMDEvaluator.Instance.Task == CommandTask.ShutDown)
            {
                ShutdownWatcher.SignalShutDownToAllProcesses();
            }
        }
        else if (CMDEvaluator.Instance.ValidationResult == ValidationResultCode.Invalid)
        {
            try
            {
                // Throwing and catching at once gives the error log a real exception object to
                // record.
                throw new Exception(ResourceStringLoader.ResolveString(845488650));
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        // Every command-line outcome ends the process with exit code 0.
        Application.ExitThread();
        Environment.Exit(0);
    }

    /// <summary>
    /// Activator.GetObject only builds a proxy; the first real call is the Initializing write.
    /// Failures are only logged, and later proxy accesses then throw, which the check timer treats
    /// as shutdown.
    /// </summary>
    private void InitializeIPCChannel()
    {
        if (IsCommandLineMode()) return;

        try
        {
            _channel = new IpcClientChannel();
            ChannelServices.RegisterChannel(_channel, false);

            _ipcData = (IPCData)Activator.GetObject(typeof(IPCData), ResourceStringLoader.ResolveString(845488599) + AppData.GetChannelName() + ResourceStringLoader.ResolveString(845488600));
            _ipcData.Initializing = false;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    private void ReplacePostponedAttachments()
    {
        Profiles profiles = Profiles.Load();

        bool emailInfosUpdated = false;

        foreach (EmailInfo emailInfo in EmailInfos.Instance.GetEmailInfosEnumerated(true))
        {
            // Keeps items that have a profile id other than -1, no failed save-attachment task,
            // and at least one replacement not yet replaced and temporarily unprocessed.
            List<ProcessedItem> dataList = emailInfo.ProcessedItems.Where(pi => pi.ProfileId != -1 && pi.DataListSaveAttachments.All(dsa => dsa.ProcessStatus != TaskData.TaskProcessStatus.TaskFailed) && pi.DataListReplaceAttachments.Any(dra => !dra.Replaced && dra.ProcessStatus == TaskData.TaskProcessStatus.TaskTemporarilyUnprocessed)).ToList();

            var taskData = new List<TaskDataReplaceAttachments>();

            foreach (var pi in dataList)
            {
                // The profile must be active, have replacement enabled with a positive delay, not
                // hold a pending postponement for this email, and the delay must have passed; for
                // example, processed on day 1 with 7 days becomes eligible after the same time on
                // day 8.
                Profile profile = profiles.List.FirstOrDefault(prof => prof.General.Id == pi.ProfileId &&
                                                                       prof.General.Active == true &&
                                                                       prof.EmailOptions.AttachmentReplacementOptions.ReplaceExtractedAttachments == true &&
                                                                       prof.EmailOptions.AttachmentReplacementOptions.ReplacementPostponementDays > 0 &&
                                                                       !PostponementManager.Instance.GetDelayedProcessingProfileIdsForEmailInfoId(emailInfo.Id).Contains(prof.General.Id) &&
                                                                       DateTime.Now > pi.ProcessedDate.AddDays(prof.EmailOptions.AttachmentReplacementOptions.ReplacementPostponementDays)
                                                                       );

                if (profile != null)
                {
                    taskData.AddRange(pi.DataListReplaceAttachments.Where(dra => !dra.Replaced && dra.ProcessStatus == TaskData.TaskProcessStatus.TaskTemporarilyUnprocessed));
                }
            }

            if (taskData.Any())
            {
                // Replacement runs once per email with all qualifying tasks, and the record is
                // stored before moving on.
                AttachmentReplacementManager.ReplaceExtractedAttachmentsPostponed(emailInfo, taskData);

                EmailInfos.Instance.AddOrUpdate(emailInfo);

                OutlookHelper.Collect();

                taskData.Clear();

                emailInfosUpdated = true;

                if (!IsCmdProcessMode())
                {
                    // The timestamp is refreshed after each updated email, not only once per scan.
                    _ipcData.LastRegularCheckOrProcessing = DateTime.Now;
                }
            }
        }

        // The store is flushed once at the end, and only when at least one email changed.
        if (emailInfosUpdated)
        {
            EmailInfos.Instance.Flush();
        }
    }

    /// <summary>
    /// Disposing the container also disposes both timers created in InitializeComponent.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// The processing timer ticks every 1000 ms and the check timer every 50 ms; zero opacity and
    /// no taskbar entry keep the form invisible.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        tmrProcessing = new System.Windows.Forms.Timer(components);
        tmrContinueOrShutdownCheck = new System.Windows.Forms.Timer(components);
        SuspendLayout();
        // 
        // tmrProcessing
        // 
        tmrProcessing.Interval = 1000;
        tmrProcessing.Tick += new EventHandler(OnTmrProcessingTick);
        // 
        // tmrContinueOrShutdownCheck
        // 
        tmrContinueOrShutdownCheck.Interval = 50;
        tmrContinueOrShutdownCheck.Tick += new EventHandler(OnTmrContinueOrShutdownCheckTick);
        // 
        // HiddenMonitorForm
        // 
        AutoScaleDimensions = new SizeF(12F, 25F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(464, 27);
        Margin = new Padding(6, 6, 6, 6);
        Name = ResourceStringLoader.ResolveString(845488664);
        Opacity = 0D;
        ShowInTaskbar = false;
        Text = ResourceStringLoader.ResolveString(845488801);
        Load += new EventHandler(OnLoad);
        VisibleChanged += new EventHandler(OnVisibleChanged);
        ResumeLayout(false);
    }
}
