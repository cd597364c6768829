/*
 * Runs a background watchdog that shares one remoted IPCData object with an external processor
 * process and drives its state through three self-rearming 100 ms timers. RegisterIpcChannel must
 * run first: it publishes IPCData on a named IPC channel, keeps a proxy to it and builds the
 * disabled timers, and Start then seeds the shared state and enables them. The state-file and
 * post-process timers hand control back and forth: commands queued by EnqueueCommand are applied
 * one per tick, and otherwise the next check state is worked out from elapsed intervals. The
 * cleanup timer polls registry shutdown flags and restarts the processor when it is missing or
 * stalled, and the queue and state changes are guarded by _ipcMessageLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;
using System.Timers;

using CysaVik;
using RegistryHive = Microsoft.Win32.RegistryHive;


public sealed partial class IpcProcessMonitor
{
    /// <summary>
    /// Single shared instance; the class keeps channel, timers and queue as instance state, so
    /// other code is expected to use this one object.
    /// </summary>
    public static readonly IpcProcessMonitor Instance = new IpcProcessMonitor();

    public IPCData GetIpcData() { return _ipcData; }
    private void SetIpcData(IPCData value) { _ipcData = value; }
    public string GetStatusText() { return _statusString; }
    private void SetStatusText(string value) { _statusString = value; }
    /// <summary>
    /// Returns the flag set through SetPaused; when it is true, CheckProcessor skips starting the
    /// processor and skips the malfunction report.
    /// </summary>
    public bool IsPaused() { return _postProcessingFinished; }
    public void SetPaused(bool value) { _postProcessingFinished = value; }
    public DateTime GetLastCheckUtc() { return _lastTimeProcessChecked_UTC; }

    private string _statusString = ResourceText.StatusInitializing();
    private IPCData _ipcData;
    private bool _postProcessingFinished;
    private System.Timers.Timer _postProcessTimer;
    private System.Timers.Timer _stateFileTimer;
    private System.Timers.Timer _cleanupTimer;

    /// <summary>
    /// Guards the command queue and the read-modify-write of ExecutionStatus, since timer callbacks
    /// run on thread-pool threads while EnqueueCommand may be called from any thread.
    /// </summary>
    private object _ipcMessageLock = new object();
    private Queue<ProcessorCommand> _ipcMessageQueue = new Queue<ProcessorCommand>();
    private System.Runtime.Remoting.Channels.Ipc.IpcServerChannel _ipcServerChannel;
    /// <summary>
    /// Last LastReceived value already turned into NewMailArrived; starting at MinValue makes the
    /// first finished check with any other value count as new mail.
    /// </summary>
    private long _lastRequestNumber = long.MinValue;
    /// <summary>
    /// Throttle stamps in UTC: shutdown polling runs at most every 500 ms, processor checks at most
    /// every 5 s.
    /// </summary>
    private DateTime _lastTimeServerCallChecked = DateTime.MinValue;
    private DateTime _lastTimeProcessChecked_UTC = DateTime.MinValue;

    public void RegisterIpcChannel()
    {
        try
        {
            //unregister possible existing ipc servers 
            if (System.Runtime.Remoting.Channels.ChannelServices.GetChannel(AppData.GetChannelName()) != null) System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(System.Runtime.Remoting.Channels.ChannelServices.GetChannel(AppData.GetChannelName()));

            _ipcServerChannel = new System.Runtime.Remoting.Channels.Ipc.IpcServerChannel(AppData.GetChannelName());
            System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(_ipcServerChannel, false);

            // Singleton mode makes every client of the URI share one server object, so the
            // processor and this monitor see the same flags.
            System.Runtime.Remoting.RemotingConfiguration.RegisterWellKnownServiceType(typeof(IPCData), StringResourceDecoder.GetString(-1819876373), System.Runtime.Remoting.WellKnownObjectMode.Singleton);
            // Keeps a proxy to the published object, and all later reads and writes of shared
            // state go through it.
            SetIpcData((IPCData)Activator.GetObject(typeof(IPCData), StringResourceDecoder.GetString(-1819876606) + AppData.GetChannelName() + StringResourceDecoder.GetString(-1819876553)));

            OutlookProvider.SetIPCData(GetIpcData());

            // All three timers start disabled; Start enables them, so Start must follow a
            // successful RegisterIpcChannel or the proxy and timers are still null.
            _postProcessTimer = new System.Timers.Timer() { Interval = 100, Enabled = false };
            _postProcessTimer.Elapsed += new System.Timers.ElapsedEventHandler(PostProcessTimer_Elapsed);

            _stateFileTimer = new System.Timers.Timer() { Interval = 100, Enabled = false };
            _stateFileTimer.Elapsed += new System.Timers.ElapsedEventHandler(StateFileTimer_Elapsed);

            _cleanupTimer = new System.Timers.Timer() { Interval = 100, Enabled = false };
            _cleanupTimer.Elapsed += new System.Timers.ElapsedEventHandler(CleanupTimer_Elapsed);
        }
        catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex)); }
    }
    public void UnregisterIpcChannel()
    {
        try
        {
            if (_ipcServerChannel != null) System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(_ipcServerChannel);
        }
        catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex)); }
    }
   
    /// <summary>
    /// Each timer is disabled in its own try so a timer left null by a failed registration does not
    /// stop the others. It then re-runs RegisterIpcChannel, which replaces the channel and creates
    /// new disabled timers.
    /// </summary>
    public void StopTimers()
    {
        try { _postProcessTimer.Enabled = false; }
        catch { }
        try { _stateFileTimer.Enabled = false; }
        catch { }
        try { _cleanupTimer.Enabled = false; }
        catch { }

        RegisterIpcChannel();
    }

    /// <summary>
    /// Seeds the shared state before the first tick: clearing the process-check stamp lets the
    /// CheckProcessor call below skip its 5-second throttle and act at once.
    /// </summary>
    public void Start()
    {
        GetIpcData().ExecutionStatus = IPCData.ExecutionStates.PostProcessingReady;
        GetIpcData().ShutDownProcessor = false;

        GetIpcData().LastRegularCheckOrProcessing = DateTime.Now;
        _lastTimeProcessChecked_UTC = DateTime.MinValue;

        CheckProcessor();

        _cleanupTimer.Enabled = true;
        _stateFileTimer.Enabled = true;
    }

    /// <summary>
    /// Restarting the post-process interval and raising CancelExecution on the shared object lets
    /// the queued command be picked up on the next 100 ms tick.
    /// </summary>
    public void EnqueueCommand(ProcessorCommand command)
    {
        lock (_ipcMessageLock)
        {
            _ipcMessageQueue.Enqueue(command);
            _postProcessTimer.Interval = 100;
            GetIpcData().CancelExecution = true;
        }
    }

    public bool CanProcess() 
    {
        return IsProcessorConnected() && !ProcessingScheduler.Instance.IsReady();
    }

    /// <summary>
    /// NewMailArrived wins only right after a quick or full check finished and LastReceived moved
    /// on; otherwise a full check takes priority over a quick one. Example: FullCheckInterval 3600
    /// and last full check 3601 s ago gives FullCheckReady even if a quick check is also due. If
    /// nothing is due, the current status is returned unchanged.
    /// </summary>
    private IPCData.ExecutionStates DetermineExecutionState()
    {
        IPCData.ExecutionStates retval = GetIpcData().ExecutionStatus;

        if ((GetIpcData().ExecutionStatus == IPCData.ExecutionStates.QuickCheckFinished || GetIpcData().ExecutionStatus == IPCData.ExecutionStates.FullCheckFinished) &&
            _lastRequestNumber != GetIpcData().LastReceived)
        {
            retval = IPCData.ExecutionStates.NewMailArrived;
            // Storing the number here means one LastReceived value yields NewMailArrived only
            // once.
            _lastRequestNumber = GetIpcData().LastReceived;
        }
        else if (GetIpcData().ExecutionStatus != IPCData.ExecutionStates.ClosingOutlookStarted &&
            GetIpcData().ExecutionStatus != IPCData.ExecutionStates.Disabled)
        {
            DateTime lastTimeFullCheckWasDone = IPCData.GetLastFullCheckWithValidityCheck(GetIpcData());
            DateTime lastTimeQuickCheckWasDone = IPCData.GetLastQuickCheckWithValidityCheck(GetIpcData());

            if (DateTime.Now > lastTimeFullCheckWasDone.AddSeconds(Options.Instance.Processing.FullCheckInterval))
            {
                retval = IPCData.ExecutionStates.FullCheckReady;
            }
            else if (DateTime.Now > lastTimeQuickCheckWasDone.AddSeconds(Options.Instance.Processing.QuickCheckInterval))
            {
                retval = IPCData.ExecutionStates.QuickCheckReady;
            }
        }
        else
        {
            // ClosingOutlookStarted and Disabled are kept here until a later command changes
            // them.
            retval = GetIpcData().ExecutionStatus;
        }

        return retval;
    }

    private void UpdateStatusText()
    {
        switch (GetIpcData().ExecutionStatus)
        {
            case IPCData.ExecutionStates.QuickCheckReady:
                SetStatusText(ResourceText.StatusPerforming() + StringResourceDecoder.GetString(-1819876561) + ResourceText.QuickCheck() + StringResourceDecoder.GetString(-1819876524));
                break;
            case IPCData.ExecutionStates.FullCheckReady:
                SetStatusText(ResourceText.StatusPerforming() + StringResourceDecoder.GetString(-1819876561) + ResourceText.FullCheck()  + StringResourceDecoder.GetString(-1819876524));
                break;
            case IPCData.ExecutionStates.NewMailArrived:
                SetStatusText(ResourceText.StatusNewMailArrived());
                break;
            case IPCData.ExecutionStates.ClosingOutlookStarted:
                SetStatusText(ResourceText.StatusClosingOutlook() ?? string.Empty);
                break;
            case IPCData.ExecutionStates.Disabled:
                SetStatusText(ResourceText.StatusDisabled() ?? string.Empty);
                break;
            case IPCData.ExecutionStates.Ready:
                SetStatusText(ResourceText.StatusReady() ?? string.Empty);
                break;
            case IPCData.ExecutionStates.RescheduledAfterStartUp:
                SetStatusText(ResourceText.StatusRescheduledAfterStartUp() ?? string.Empty);
                break;
            case IPCData.ExecutionStates.ProcessingHaveBeenCancelled:
                SetStatusText(ResourceText.StatusProcessingCancelled() ?? string.Empty);
                break;
            default:
                // Waiting text shows whole seconds left, rounded up and clamped at zero. Example:
                // QuickCheckInterval 300 and last quick check 298.4 s ago gives ceil(1.6) = 2; an
                // overdue check shows 0.
                DateTime now = DateTime.Now;
                DateTime lastTimeQuickCheckWasDone = IPCData.GetLastQuickCheckWithValidityCheck(GetIpcData());
                DateTime lastTimeFullCheckWasDone = IPCData.GetLastFullCheckWithValidityCheck(GetIpcData());

#pragma warning disable CS0618 // Type or member is obsolete
                int tillQuickCheckInSeconds = (int)Math.Ceiling((lastTimeQuickCheckWasDone.AddSeconds(Options.Instance.Processing.QuickCheckInterval) - now).TotalSeconds);
#pragma warning restore CS0618 // Type or member is obsolete
#pragma warning disable CS0618 // Type or member is obsolete
                int tillFullCheckInSeconds = (int)Math.Ceiling((lastTimeFullCheckWasDone.AddSeconds(Options.Instance.Processing.FullCheckInterval) - now).TotalSeconds);
#pragma warning restore CS0618 // Type or member is obsolete

                if (tillQuickCheckInSeconds < 0) tillQuickCheckInSeconds = 0;
                if (tillFullCheckInSeconds < 0) tillFullCheckInSeconds = 0;

                SetStatusText(string.Format(StringResourceDecoder.GetString(-1819876516), new object[] { ResourceText.StatusWaiting(), tillQuickCheckInSeconds, tillFullCheckInSeconds, ResourceText.Seconds() }));
                break;
        }
    }

    /// <summary>
    /// A queued command always takes precedence: only when the queue is empty is a new state
    /// derived, and each tick handles at most one command.
    /// </summary>
    private void ProcessState()
    {
        try
        {
            if (CanProcess())
            {
                //Process waiting messages
                if (_ipcMessageQueue.Count > 0) ProcessNextCommand();
                else if (CanProcess())
                {
                    lock (_ipcMessageLock)
                    {
                        //Check status 
                        IPCData.ExecutionStates newStatus = DetermineExecutionState();
                        GetIpcData().ExecutionStatus = newStatus;
                    }
                }
            }
        }
        catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex)); }
    }

    /// <summary>
    /// Disabling its own timer first keeps runs from overlapping; re-enabling the state-file timer
    /// afterwards closes the loop, so this timer fires once per hand-off.
    /// </summary>
    private void PostProcessTimer_Elapsed(object sender, EventArgs e)
    {
        _postProcessTimer.Enabled = false;

        ProcessState();

        UpdateStatusText();

        _stateFileTimer.Enabled = true;
    }

    /// <summary>
    /// While CanProcess is false this timer keeps re-arming itself every 100 ms, and the
    /// post-process timer is only started once processing is possible.
    /// </summary>
    private void StateFileTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
        _stateFileTimer.Enabled = false;
        if (CanProcess())
        {
            _postProcessTimer.Interval = 100;
            _postProcessTimer.Enabled = true;
        }
        else _stateFileTimer.Enabled = true;
    }

    /// <summary>
    /// Runs every 100 ms, but the two calls throttle themselves to 500 ms and 5 s.
    /// </summary>
    private void CleanupTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
        _cleanupTimer.Enabled = false;
        CheckShutdownRequest();
        CheckProcessor();
        _cleanupTimer.Enabled = true;
    }

    /// <summary>
    /// Each command maps to a fixed state, except the two that do work here. A failed backup is put
    /// back at the tail of the queue and retried on a later tick, behind any commands queued
    /// meanwhile.
    /// </summary>
    private void ProcessNextCommand()
    {
        bool requeue = false;

        lock (_ipcMessageLock)
        {
            switch (_ipcMessageQueue.Dequeue())
            {
                case ProcessorCommand.CloseOutlook:
                    GetIpcData().ExecutionStatus = IPCData.ExecutionStates.ClosingOutlookStarted;
                    break;
                case ProcessorCommand.Disable:
                    GetIpcData().ExecutionStatus = IPCData.ExecutionStates.Disabled;
                    break;
                case ProcessorCommand.Enable:
                    GetIpcData().ExecutionStatus = IPCData.ExecutionStates.Ready;
                    break;
                case ProcessorCommand.Reschedule:
                    GetIpcData().ExecutionStatus = IPCData.ExecutionStates.RescheduledAfterStartUp;
                    break;
                case ProcessorCommand.CancelProcessing:
                    GetIpcData().ExecutionStatus = IPCData.ExecutionStates.ProcessingHaveBeenCancelled;
                    break;
                case ProcessorCommand.HideProcessedItems:
                    HideProcessedItems();
                    break;
                case ProcessorCommand.CreateBackup: requeue = !BackupManager.Instance.CreateBackup(); break;
            }

            if (requeue) _ipcMessageQueue.Enqueue(ProcessorCommand.CreateBackup);
        }
    }

    /// <summary>
    /// Collects the Ids of processed items, across all cached emails, that the active profile's log
    /// filter accepts, adds them to HiddenItems in one batch, and then stamps
    /// LastProcessedRegularly.
    /// </summary>
    private void HideProcessedItems()
    {
        List<Guid> hidden = new List<Guid>();
        foreach (EmailInfo info in EmailCache.Instance.EnumerateEmailInfos())
            hidden.AddRange(info.ProcessedItems.Where(item => ProfileManager.Instance.GetActiveProfile().LogFilter.GetIsValid(item)).Select(item => item.Id));
        HiddenItems.Instance.Add(hidden);
        GetIpcData().LastProcessedRegularly = DateTime.Now.Ticks;
    }

    private void CheckProcessor()
    {
        // Start resets the stamp to MinValue so the first call always passes this check.
        if ((DateTime.UtcNow - _lastTimeProcessChecked_UTC).TotalSeconds < 5) return;
                  

        if (Options.Instance.Processing.RestartNotRespondingProcess)
        {
            if (GetIpcData().ExecutionStatus != IPCData.ExecutionStates.ClosingOutlookStarted && GetIpcData().ExecutionStatus != IPCData.ExecutionStates.Ready)
                if ((DateTime.Now - GetIpcData().LastRegularCheckOrProcessing).TotalSeconds > Options.Instance.Processing.QuickCheckInterval + 5 * 60)
                {
                    GetIpcData().ShutDownProcessor = true;
                    // Asks the processor to stop and waits at most 15 × 30 ms = 450 ms for the
                    // flag to be cleared, then kills the process whether or not it was.
                    for (int i = 0; i < 15; i++) { System.Threading.Thread.Sleep(30); if (!GetIpcData().ShutDownProcessor) break; }
                    AppData.KillProcess(StringResourceDecoder.GetString(-1819876492));
                    ErrorLog.Instance.Add(new ErrorLogItem(new Exception(string.Format(StringResourceDecoder.GetString(-1819876509), (DateTime.Now - GetIpcData().LastRegularCheckOrProcessing).TotalSeconds)), string.Empty));
                    // Resetting the timestamp and flags keeps the same stall from triggering
                    // another kill on the next 5-second check.
                    GetIpcData().LastRegularCheckOrProcessing = DateTime.Now;
                    GetIpcData().ShutDownProcessor = false;
                    GetIpcData().CancelPostProcessing = true;
                    GetIpcData().PostProcessingFinished = true;
                }
        }

        // Returning here leaves the check stamp untouched, so while paused each cleanup tick runs
        // the restart check again without the 5-second throttle.
        if (IsPaused()) return;

        try
        {
            // When no processor process is running, shared state is reset before a new one is
            // launched, so the new process starts from PostProcessingReady.
            if (AppData.GetProcessCount(StringResourceDecoder.GetString(-1819876492)) == 0)
            {
                GetIpcData().ExecutionStatus = IPCData.ExecutionStates.PostProcessingReady;
                //At application start: schedule full check
                GetIpcData().LastFullCheck = Options.Instance.Processing.PerformFullCheckAtStartUp ? DateTime.MinValue : DateTime.Now;

                GetIpcData().CancelPostProcessing = true;
                GetIpcData().PostProcessingFinished = true;

                Process.Start(new ProcessStartInfo() { CreateNoWindow = false, UseShellExecute = false, WindowStyle = ProcessWindowStyle.Hidden, FileName = StringResourceDecoder.GetString(-1819876703) });
            }
        }
        catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex)); }

        _lastTimeProcessChecked_UTC = DateTime.UtcNow;
        // Reports a stall only once per stall: after a mail is sent the sent time exceeds the last
        // regular processing time until processing resumes. The time is only recorded when sending
        // succeeded, so failed sends are retried on later checks. The reported minutes are
        // truncated, for example 47.9 becomes 47.
        if (Options.Instance.Processing.ReportMalfunction)
            if (DateTime.UtcNow > IPCData.LastProcessedRegularlyUTC.AddMinutes(Options.Instance.Processing.MalfunctionMinutes) && IPCData.LastMalfunctionMailSentUTC < IPCData.LastProcessedRegularlyUTC)
            {

                int malfunctionMinutes = (int)(DateTime.UtcNow - IPCData.LastProcessedRegularlyUTC).TotalMinutes;
                bool sent;
                NotificationManager.ReportProcessingMalfunction(ResourceText.MalfunctionMessage() + Environment.NewLine + Environment.NewLine + string.Format(ResourceText.MalfunctionDurationFormat(), malfunctionMinutes), out sent);
                if (sent) IPCData.LastMalfunctionMailSentUTC = DateTime.UtcNow;
            }
    }

    /// <summary>
    /// Blocks the caller, polling every 100 ms, and returns only once no process with that name is
    /// counted.
    /// </summary>
    public void ShutDownProcesses()
    {
        GetIpcData().ShutDownProcesses = true;
        while (AppData.GetProcessCount(StringResourceDecoder.GetString(-1819876492)) > 0) Thread.Sleep(100);
    }
    #region ShutDown

    /// <summary>
    /// The four lookups stop at the first hive and view that reports a request, so a flag under
    /// either user or machine keys, in the 32-bit or 64-bit view, signals shutdown.
    /// </summary>
    public void CheckShutdownRequest()
    {
        if ((DateTime.UtcNow - _lastTimeServerCallChecked).TotalMilliseconds < 500) return;

        if (IsShutdownRequested(RegistryHive.CurrentUser, RegistryView.Registry32) ||
            IsShutdownRequested(RegistryHive.CurrentUser, RegistryView.Registry64) ||
            IsShutdownRequested(RegistryHive.LocalMachine, RegistryView.Registry32) ||
            IsShutdownRequested(RegistryHive.LocalMachine, RegistryView.Registry64)) ShutdownWatcher.Instance.SignalShutDownToCurrentProcess();

        _lastTimeServerCallChecked = DateTime.UtcNow;
    }

    /// <summary>
    /// Opens the application's subkey read-only. A missing value defaults to the text of false, and
    /// the parse accepts "True" or "False" in any letter case, so only a value parsing to true
    /// returns true.
    /// </summary>
    internal static bool IsShutdownRequested(RegistryHive hive, RegistryView view)
    {
        using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, view))
            if (baseKey != null)
                using (RegistryKey rk = baseKey.OpenSubKey(StringResourceDecoder.GetString(-1819876648) + AppData.AppNamePlusVersion, false))
                    if (rk != null)
                        return (bool.TryParse((string)rk.GetValue(StringResourceDecoder.GetString(-1819876635), false.ToString()), out bool result) && result);
        return false;
    }
    #endregion
}
