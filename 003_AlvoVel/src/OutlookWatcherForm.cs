using AlvoVel;
using CysaVik;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;

/// <summary>
/// Invisible form which runs the processor tasks on behalf of the main program.
/// </summary>
public sealed class OutlookWatcherForm : Form
{
	/// <summary>
	/// Last known change time of the options.
	/// </summary>
	private long lastOptionsChanged;

	/// <summary>
	/// Indicates whether the processor should shut down.
	/// </summary>
	private bool shutDownRequested;

	/// <summary>
	/// Indicates whether the processor timer is currently working.
	/// </summary>
	private bool isProcessing;

	/// <summary>
	/// Indicates whether the Statistic Generator has been explicitly started.
	/// </summary>
	private bool reportGeneratorStartedExplicitly;

	/// <summary>
	/// Indicates whether the Watcher has been explicitly started.
	/// </summary>
	private bool watcherStartedExplicitly;

	/// <summary>
	/// Indicates whether the Post Processor has been explicitly started.
	/// </summary>
	private bool postProcessorStartedExplicitly;

	/// <summary>
	/// Indicates whether the processor runs in catch up mode.
	/// </summary>
	private bool catchUpMode;

	/// <summary>
	/// Indicates whether the Link Editor has been explicitly started.
	/// </summary>
	private bool linkEditorStartedExplicitly;

	/// <summary>
	/// Indicates whether the next new emails check should be performed directly.
	/// </summary>
	private bool directNewEmailsCheck;

	/// <summary>
	/// Indicates whether the postponement removal has been explicitly started.
	/// </summary>
	private bool postponementRemovalStartedExplicitly;

	/// <summary>
	/// Time of the last check for overdue attachment replacements.
	/// </summary>
	private DateTime lastAttachmentReplacementCheck = DateTime.MinValue;

	/// <summary>
	/// Time of the last check for automatically generated reports.
	/// </summary>
	private DateTime lastReportCheck = DateTime.Now.AddMinutes(-4);

	/// <summary>
	/// Channel to communicate with the main app.
	/// </summary>
	private IpcClientChannel ipcChannel = null;

	/// <summary>
	/// Data shared with the main app.
	/// </summary>
	private IPCData ipcData = null;

	/// <summary>
	/// Watcher for new emails.
	/// </summary>
	private Watcher watcher = null;

	/// <summary>
	/// Number of form hider timer runs.
	/// </summary>
	private int hiderTickCount = 0;

	/// <summary>
	/// Required designer variable.
	/// </summary>
	private IContainer components = null;

	/// <summary>
	/// Timer which runs the processor tasks.
	/// </summary>
	private Timer timerProcessor;

	/// <summary>
	/// Timer which checks for shut down requests.
	/// </summary>
	private Timer timerFormHider;

	/// <summary>
	/// List of infos about the new emails and their processing status.
	/// </summary>
	private List<ReceivedItem> receivedItems = new List<ReceivedItem>();

	/// <summary>
	/// Initializes a new instance of the <see cref="OutlookWatcherForm"/> class.
	/// </summary>
	public OutlookWatcherForm()
		: base()
	{
		InitializeComponent();
		UserInfo.Instance.ReadUserInfo(false);
	}

	/// <summary>
	/// Shows the form without activating it.
	/// </summary>
	protected override bool ShowWithoutActivation
	{
		get
		{
			// The form must not take focus from the user's active window when it is shown.
			return true;
		}
	}

	/// <summary>
	/// Evaluates the command line or starts the regular processing.
	/// </summary>
	/// <param name="sender">Event sender.</param>
	/// <param name="e">The event data.</param>
	private void FormProcessor_Load(object sender, EventArgs e)
	{
		// A command-line run performs its task and then ends the process inside
		// EvaluateCommandLine. Neither timer is started on that path.
		if (CMDEvaluator.Instance.ValidationResult != CMDEvaluator.ValidationOutcome.NoCommand)
		{
			EvaluateCommandLine();
			return;
		}

		// The channel must exist before OutlookProvider and the Watcher receive ipcData.
		SetupIpcChannel();
		OutlookProvider.SetIPCData(ipcData);

		watcher = new Watcher(ipcData, IsCatchUpMode());

		ShutdownWatcher shutdownWatcher = ShutdownWatcher.Instance;
		// OnShuttingDown only sets the flag. The actual exit happens on the next processor tick.
		shutdownWatcher.OnShuttingDown = (EventHandler)Delegate.Combine(shutdownWatcher.OnShuttingDown, new EventHandler(ShutdownWatcher_OnShuttingDown));

		Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

		// The timers start last, after every field they read has been set.
		timerFormHider.Enabled = true;
		timerProcessor.Enabled = true;
	}

	/// <summary>
	/// Exits the processor if a shut down is requested, otherwise checks for option updates and new tasks.
	/// </summary>
	/// <param name="sender">Event sender.</param>
	/// <param name="e">The event data.</param>
	private void TimerProcessor_Tick(object sender, EventArgs e)
	{
		// Disabling the timer for the whole run means the 1000 ms interval restarts only after the
		// work ends. A long check therefore never queues another tick behind it.
		timerProcessor.Enabled = false;

		// While this is set, TimerFormHider_Tick only records a shutdown request and does not
		// exit. The exit then happens at the start of the next run of this method.
		isProcessing = true;

		if (shutDownRequested)
		{
			Application.Exit();
		}
		else
		{
			CheckForOptionsUpdates();
			CheckExecutionStatus();
		}

		isProcessing = false;

		timerProcessor.Enabled = true;
	}

	/// <summary>
	/// Checks for updates of Processor options.
	/// </summary>
	private void CheckForOptionsUpdates()
	{
		// Options are only checked when running regularly.
		if (!IsExplicitRun())
		{
			// ipcData is null when SetupIpcChannel failed. The hider tick then treats the failed
			// access as a shutdown.
			if (ipcData == null)
			{
				return;
			}

			try
			{
				// This runs on every regular tick before the dispatch, so each task starts with a
				// cleared cancel flag and zero counters.
				ipcData.CancelExecution = false;
				ipcData.ProcessorCurrentCount = 0;
				ipcData.WatcherCurrentCount = 0;

				// Only reload options if the file has changed.
				if (ipcData.LastOptionsChanged != lastOptionsChanged)
				{
					// The new time is stored before Reload. If Reload throws, it is not retried
					// until the main app reports another change.
					lastOptionsChanged = ipcData.LastOptionsChanged;
					Options.Instance.Reload();
				}
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex));
			}
		}
	}

	/// <summary>
	/// Checks whether main program has new execution status and starts methods if needed.
	/// </summary>
	private void CheckExecutionStatus()
	{
		// Without an Outlook instance the whole tick is skipped. The requested state is untouched
		// and is seen again on the next tick.
		if (OutlookProvider.GetOutlookInstance(true) == null)
		{
			return;
		}

		try
		{
			switch (GetExecutionState())
			{
				// Start the Link Editor.
				case IPCData.ExecutionStates.StartLinkEditing:
					{
						RunLinkEditor();
						break;
					}

				// Start the Post Processor.
				case IPCData.ExecutionStates.StartPostProcessing:
					{
						RunPostProcessor();
						break;
					}
				
				// Start the Statistic Generator.
				case IPCData.ExecutionStates.StartReportGeneration:
					{
						GenerateReport();
						break;
					}

				// After an email is manually moved for new link creation, recheck the new emails.
				case IPCData.ExecutionStates.StartEmailRecheck:
					{
						RecheckEmails();
						break;
					}

				// If Postponement Removals are in the ipc data, remove them instantly.
				case IPCData.ExecutionStates.StartPostponementRemoval:
					{
						RemovePostponements();
						break;
					}

				// Check for new emails.
				case IPCData.ExecutionStates.StartQuickCheck:
				// Both check states use one method, which reads the state again to choose the
				// scope.
				case IPCData.ExecutionStates.StartFullCheck:
					{
						CheckForNewEmails();
						break;
					}

				// Process the new emails and start other methods depending on the context.
				case IPCData.ExecutionStates.StartProcessing:
					{
						// Replacement is limited to every 2 hours and reports to every 5 minutes,
						// so most processing ticks only run ProcessNewEmails.
						CheckAttachmentReplacements(false);
						ProcessNewEmails();
						SendAutoGeneratedReports();
						break;
					}
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex));
		}
	}

	/// <summary>
	/// Checks for new incoming emails without processing them.
	/// </summary>
	private void CheckForNewEmails()
	{
		bool hasNewItems = false;

		// Update last checked or processing time except in catch up mode.
		if (!IsCatchUpMode())
		{
			// This is stamped before the check starts, so it marks the start of the work rather
			// than its end.
			ipcData.LastRegularCheckOrProcessing = DateTime.Now;
		}

		try
		{
			var inspectionScope = GetExecutionState() == IPCData.ExecutionStates.StartQuickCheck ?
				Watcher.InspectionScopes.Quick :
				Watcher.InspectionScopes.Full;
			// The list is kept until a later StartProcessing tick hands it to ProcessNewEmails. If
			// the watcher throws, the previous list stays in place.
			receivedItems = watcher.CheckForNewEmails(inspectionScope);

			// Valid postponed processings count as new items, so LastReceived also moves when no
			// fresh mail arrived.
			hasNewItems =
				receivedItems.Any() ||
				PostponementManager.Instance.GetValidDelayedProcessings().Any();

			OutlookHelper.Collect();
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex));
		}

		if (!IsCatchUpMode())
		{
			if (hasNewItems)
			{
				ipcData.LastReceived = DateTime.Now.Ticks;
			}

			// A cancelled check is always reported as FullCheckDone, whatever scope was requested.
			// It leaves both check timestamps unchanged.
			if (ipcData.ExecutionStatus == IPCData.ExecutionStates.StartFullCheck || ipcData.CancelExecution == true)
			{
				if (ipcData.CancelExecution == false)
				{
					// A completed full check also counts as a quick check.
					ipcData.LastFullCheck = DateTime.Now;
					ipcData.LastQuickCheck = DateTime.Now;
				}

				ipcData.ExecutionStatus = IPCData.ExecutionStates.FullCheckDone;
			}
			else
			{
				if (ipcData.CancelExecution == false)
				{
					ipcData.LastQuickCheck = DateTime.Now;
				}

				ipcData.ExecutionStatus = IPCData.ExecutionStates.QuickCheckDone;
			}
		}
	}

	/// <summary>
	/// Starts the replacement of overdue attachments in 2 hour intervals.
	/// </summary>
	/// <param name="startedByUser">Indicates whether this method was initiated by the user.</param>
	private void CheckAttachmentReplacements(bool startedByUser)
	{
		if (!IsWatcherStartedExplicitly())
		{
			ipcData.LastRegularCheckOrProcessing = DateTime.Now;
		}

		try
		{
			// startedByUser skips the interval. Because the field starts at MinValue, the first
			// regular processing always runs the replacement. For example, a run at 10:00 allows
			// the next one only after 12:00, since the test is strictly greater. If the
			// replacement throws, the timestamp is not updated and the next processing tick tries
			// again.
			if (startedByUser || ((DateTime.Now - lastAttachmentReplacementCheck).TotalHours > 2))
			{
				ReplaceOverdueAttachments();
				OutlookHelper.Collect();
				lastAttachmentReplacementCheck = DateTime.Now;
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex));
		}
	}

	/// <summary>
	/// Starts the method to the generate/send statistics.
	/// </summary>
	private void SendAutoGeneratedReports()
	{
		try
		{
			// The field starts at four minutes ago, so the first check comes about one minute
			// after start and then at least every 5 minutes. If anything here throws,
			// lastReportCheck is not updated and the next processing tick tries again.
			if ((DateTime.Now - lastReportCheck).TotalMinutes >= 5)
			{
				var reportsToSend = new ReportHelper().GetAutoGeneratedReportsToSend();

				if (reportsToSend.Any())
				{
					foreach (var reportSettings in reportsToSend)
					{
						ReportGenerator.Instance.GenerateReport(reportSettings);
					}

					// This is written once after all reports are generated. If one report throws,
					// the loop stops and no time is written.
					ReportHelper.WriteLastSentTime(DateTime.Now);
				}

				OutlookHelper.Collect();
				lastReportCheck = DateTime.Now;
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex));
		}
	}

	/// <summary>
	/// Processes the new emails without excessive checking.
	/// </summary>
	private void ProcessNewEmails()
	{
		if (!IsWatcherStartedExplicitly())
		{
			ipcData.LastRegularCheckOrProcessing = DateTime.Now;
		}

		try
		{
			// Outside processing hours nothing is processed and receivedItems is kept, but
			// ProcessingDone is still reported below.
			if (Options.Instance.BusinessHours.GetIsWithinProcessingHours())
			{
				var delayedProcessings = PostponementManager.Instance.GetValidDelayedProcessings();

				if (delayedProcessings.Any())
				{
					new PostponementProcessor(ipcData, IsWatcherStartedExplicitly()).ProcessItems(delayedProcessings);
					OutlookHelper.Collect();
				}

				if (receivedItems.Any())
				{
					new RegularProcessor(ipcData, IsWatcherStartedExplicitly()).ProcessItems(receivedItems);
					OutlookHelper.Collect();
				}

				// Expired entries are removed only after the valid ones were processed in this
				// run.
				PostponementManager.Instance.RemoveExpiredDelayedProcessings();

				EmailInfos.Instance.ExportChangedOrNewItems();

				OutlookHelper.Collect();
				// This blocks the UI thread, including both timers, for one second.
				System.Threading.Thread.Sleep(1000);
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex));
		}

		// This is reported even when processing threw or was skipped, so the main app's request
		// does not stay pending.
		if (!IsWatcherStartedExplicitly())
		{
			ipcData.ExecutionStatus = IPCData.ExecutionStates.ProcessingDone;
		}
	}

	/// <summary>
	/// Starts the post processor to process post processings.
	/// </summary>
	private void RunPostProcessor()
	{
		try
		{
			new PostProcessor(ipcData, IsPostProcessorStartedExplicitly()).ProcessItems();
			OutlookHelper.Collect();
			EmailInfos.Instance.ExportChangedOrNewItems();
			OutlookHelper.Collect();
			System.Threading.Thread.Sleep(1000);
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex));
		}

		if (!IsPostProcessorStartedExplicitly())
		{
			ipcData.LastRegularCheckOrProcessing = DateTime.Now;
			ipcData.ExecutionStatus = IPCData.ExecutionStates.PostProcessingDone;
		}
	}

	/// <summary>
	/// Starts the generation of a statistic.
	/// </summary>
	private void GenerateReport()
	{
		try
		{
			ReportGenerator.Instance.GenerateReport(ipcData.ReportSettings);
			OutlookHelper.Collect();
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex));
		}

		if (!IsReportGeneratorStartedExplicitly())
		{
			ipcData.ExecutionStatus = IPCData.ExecutionStates.ReportGenerationDone;
		}
	}

	/// <summary>
	/// Starts the Link Editor (with Redemption or Outlook).
	/// </summary>
	private void RunLinkEditor()
	{
		try
		{
			if (Options.Instance.Outlook.UseRedemption)
			{
				new LinkEditorRDO(ipcData).Process();
			}
			else
			{
				new LinkEditorO(ipcData).Process();
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex));
		}

		// This sits after the try, so LinkEditingDone is reported even when the editor throws.
		if (!IsLinkEditorStartedExplicitly())
		{
			ipcData.LastRegularCheckOrProcessing = DateTime.Now;
			ipcData.PostProcessingFinished = true;
			ipcData.ExecutionStatus = IPCData.ExecutionStates.LinkEditingDone;
		}
	}

	/// <summary>
	/// Rechecks new emails after a manual email movement for the link creation.
	/// The monitored folders are marked as not fully read, so all their emails are rechecked.
	/// </summary>
	private void RecheckEmails()
	{
		try
		{
			var profiles = Profiles.Load();
			List<(bool active, List<string> folders, bool includingSubFolders)> monitoredFolders =
				new List<(bool active, List<string> folders, bool includingSubFolders)>();
			profiles.List.ForEach(delegate (Profile profile)
			{
				monitoredFolders.Add((profile.General.Active, profile.MonitoredFolders.Folders, profile.MonitoredFolders.IncludingSubFolders));
			});

			var fullyReadFolders = FullyReadFolders.Load();
			// Dropping every profile's monitored folders from the fully read set, active or not,
			// makes the watcher read all their emails again.
			fullyReadFolders.Remove(monitoredFolders);
			fullyReadFolders.Save();
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex));
		}
		if (!IsDirectNewEmailsCheck())
		{
			ipcData.ExecutionStatus = IPCData.ExecutionStates.EmailRecheckDone;
		}
	}

	/// <summary>
	/// Removes removed postponements special case if they was not available to remove at processing time e.g. for Redemption instances.
	/// This is performed with delay compared to main program to avoid possible concurrency access issues.
	/// </summary>
	private void RemovePostponements()
	{
		try
		{
			// Try to remove stuff, which was not available before.
			var removalInfos = PostponementRemovals.GetAvailableRemovalInfos();
			// Entries are removed from delayed processing before their removal infos are dropped.
			// If this call throws, the infos remain and are tried again on the next removal run.
			PostponementManager.Instance.RemoveFromDelayedProcessing(removalInfos);
			PostponementRemovals.RemoveRemovalInfos(removalInfos.ToArray());
			PostponementManager.Instance.RemoveExpiredDelayedProcessings();
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex));
		}

		if (!IsPostponementRemovalStartedExplicitly())
		{
			ipcData.ExecutionStatus = IPCData.ExecutionStates.PostponementRemovalDone;
		}
	}

	/// <summary>
	/// Indicates whether the Processor was started for an explicit task.
	/// </summary>
	/// <returns>Was started for an explicit task.</returns>
	private bool IsExplicitRun()
	{
		// Every flag listed here is set only by EvaluateCommandLine, where SetupIpcChannel is
		// never called and ipcData stays null. Each ipcData access in the task methods must
		// therefore sit behind the matching flag.
		return
			IsReportGeneratorStartedExplicitly() ||
			IsCatchUpMode() ||
			IsWatcherStartedExplicitly() ||
			IsPostProcessorStartedExplicitly() ||
			IsLinkEditorStartedExplicitly() ||
			IsDirectNewEmailsCheck() ||
			IsPostponementRemovalStartedExplicitly();
	}

	/// <summary>
	/// Has the Statistic Generator been explicitly started by the user?
	/// </summary>
	/// <returns>The explicit start value.</returns>
	private bool IsReportGeneratorStartedExplicitly()
	{
		return reportGeneratorStartedExplicitly;
	}

	/// <summary>
	/// Has the Watcher been explicitly started by the user?
	/// </summary>
	/// <returns>The explicit start value.</returns>
	private bool IsWatcherStartedExplicitly()
	{
		return watcherStartedExplicitly;
	}

	/// <summary>
	/// Has the Post Processor been explicitly started?
	/// </summary>
	/// <returns>The explicit start value.</returns>
	private bool IsPostProcessorStartedExplicitly()
	{
		return postProcessorStartedExplicitly;
	}

	/// <summary>
	/// Is the Processor in catch up mode?
	/// </summary>
	/// <returns>The running in catch up mode mode.</returns>
	private bool IsCatchUpMode()
	{
		return catchUpMode;
	}

	/// <summary>
	/// Has the Link Editor been explicitly started by the user?
	/// </summary>
	/// <returns>The explicit start value.</returns>
	private bool IsLinkEditorStartedExplicitly()
	{
		return linkEditorStartedExplicitly;
	}

	/// <summary>
	/// Should the next new emails check be performed directly?
	/// </summary>
	/// <returns>The direct next new emails check value.</returns>
	private bool IsDirectNewEmailsCheck()
	{
		return directNewEmailsCheck;
	}

	/// <summary>
	/// Has the postponement removal been explicitly started?
	/// </summary>
	/// <returns>The explicit start value.</returns>
	private bool IsPostponementRemovalStartedExplicitly()
	{
		return postponementRemovalStartedExplicitly;
	}

	/// <summary>
	/// Returns the current execution state for class methods.
	/// </summary>
	/// <returns>The execution state.</returns>
	private IPCData.ExecutionStates GetExecutionState()
	{
		// The first set flag wins. For CheckAndProcess both watcherStartedExplicitly and
		// catchUpMode are set, so this returns StartProcessing. CheckForNewEmails then chooses the
		// Full scope because the state is not StartQuickCheck.
		if (IsReportGeneratorStartedExplicitly())
		{
			return IPCData.ExecutionStates.StartReportGeneration;
		}
		else if (IsWatcherStartedExplicitly())
		{
			return IPCData.ExecutionStates.StartProcessing;
		}
		else if (IsPostProcessorStartedExplicitly())
		{
			return IPCData.ExecutionStates.StartPostProcessing;
		}
		else if (IsCatchUpMode())
		{
			return IPCData.ExecutionStates.StartFullCheck;
		}
		else if (IsLinkEditorStartedExplicitly())
		{
			return IPCData.ExecutionStates.StartLinkEditing;
		}
		else if (IsDirectNewEmailsCheck())
		{
			return IPCData.ExecutionStates.StartEmailRecheck;
		}
		else if (IsPostponementRemovalStartedExplicitly())
		{
			return IPCData.ExecutionStates.StartPostponementRemoval;
		}
		else
		{
			return ipcData.ExecutionStatus;
		}
	}

	/// <summary>
	/// Hides the processor window.
	/// </summary>
	/// <param name="sender">Event sender.</param>
	/// <param name="e">The event data.</param>
	private void FormProcessor_VisibleChanged(object sender, EventArgs e)
	{
		// Any attempt to show the form hides it again. Together with Opacity 0 and no taskbar
		// entry, the form is never seen.
		Visible = false;
	}

	/// <summary>
	/// Event which checks whether the processor should shut down.
	/// Runs several times per second.
	/// </summary>
	/// <param name="sender">Event sender.</param>
	/// <param name="e">The event data.</param>
	private void TimerFormHider_Tick(object sender, EventArgs e)
	{
		timerFormHider.Enabled = false;
		// This early return leaves the timer disabled for good.
		if (IsExplicitRun())
		{
			return;
		}

		try
		{
			var shutDown = false;

			try
			{
				// Check whether the main program has shut down (also if the ipc data can not be found / accessed).
				shutDown = ipcData.ShutDownProcesses || ipcData.ShutDownProcessor;
				// ShutDownProcessor is a one-shot request. It is cleared after Word is closed,
				// while ShutDownProcesses is left as it is.
				if (ipcData.ShutDownProcessor)
				{
					WordProvider.ExitWord();
					ipcData.ShutDownProcessor = false;
				}
			}
			catch
			{
				// Any failure to read ipcData counts as a shutdown. This includes a null ipcData
				// after a failed channel setup and a channel the main app no longer serves.
				shutDown = true;
			}

			if (shutDown)
			{
				shutDownRequested = true;
				if (!isProcessing)
				{
					Application.Exit();
				}
			}

			// Every 20 runs, check whether the main program still runs.
			// Exit the processor also if the main program instance can't be found.
			if (hiderTickCount++ % 20 == 0 && !IsMainProgramRunning())
			{
				// With the 50 ms interval, the process check runs on the first tick and then every
				// 20th tick, which is about once per second.
				shutDownRequested = true;
				if (!isProcessing)
				{
					Application.Exit();
				}
			}
		}
		catch
		{
		}

		// Once shutdown is requested the hider stays off, and TimerProcessor_Tick performs the
		// exit.
		timerFormHider.Enabled = !shutDownRequested;
	}

	/// <summary>
	/// Checks if main program has not been terminated by unexpected program errors or other system events.
	/// </summary>
	/// <returns>Main program is running.</returns>
	private bool IsMainProgramRunning()
	{
		return AppData.GetProcessCount(EmbeddedStringTable.GetString(628684049)) > 0;
	}

	/// <summary>
	/// Tasks when the processor closes.
	/// </summary>
	/// <param name="sender">Event sender.</param>
	/// <param name="e">The event data.</param>
	private void Application_ApplicationExit(object sender, EventArgs e)
	{
		try
		{
			OutlookHelper.Collect();
			WordProvider.ExitWord();
			// ipcChannel is null on command-line runs and when channel creation failed.
			if (ipcChannel != null)
			{
				ChannelServices.UnregisterChannel(ipcChannel);
			}
			OutlookHelper.Collect();
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex));
		}
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">Is disposing.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	/// <summary>
	/// Required method for designer support.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		timerProcessor = new Timer(components);
		timerFormHider = new Timer(components);
		SuspendLayout();
		// 
		// timerProcessor
		// 
		timerProcessor.Interval = 1000;
		timerProcessor.Tick += new EventHandler(TimerProcessor_Tick);
		// 
		// timerFormHider
		// 
		timerFormHider.Interval = 50;
		timerFormHider.Tick += new EventHandler(TimerFormHider_Tick);
		// 
		// OutlookWatcherForm
		// 
		AutoScaleDimensions = new SizeF(12F, 25F);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(464, 27);
		Margin = new Padding(6, 6, 6, 6);
		Name = EmbeddedStringTable.GetString(628684143);
		Opacity = 0D;
		ShowInTaskbar = false;
		Text = EmbeddedStringTable.GetString(628684246);
		Load += new EventHandler(FormProcessor_Load);
		VisibleChanged += new EventHandler(FormProcessor_VisibleChanged);
		ResumeLayout(false);
	}

	/// <summary>
	/// Actions to do when a shut down of the application is wished.
	/// </summary>
	/// <param name="sender">Event sender.</param>
	/// <param name="e">Event data.</param>
	private void ShutdownWatcher_OnShuttingDown(object sender, EventArgs e)
	{
		shutDownRequested = true;
	}

	/// <summary>
	/// Evaluates the launch arguments and the Outlook instance to determine what and how to execute.
	/// </summary>
	private void EvaluateCommandLine()
	{
		if (CMDEvaluator.Instance.ValidationResult == CMDEvaluator.ValidationOutcome.Valid)
		{
			if (CMDEvaluator.Instance.Task == CMDEvaluator.CommandTask.CheckAndProcess)
			{
				catchUpMode = true;
				watcherStartedExplicitly = true;
				// ipcData is null here because SetupIpcChannel is not called on this path.
				watcher = new Watcher(ipcData, IsCatchUpMode());
				CheckForNewEmails();
				OutlookHelper.Collect();
				ProcessNewEmails();
				OutlookHelper.Collect();
				CheckAttachmentReplacements(true);
				OutlookHelper.Collect();
				SendAutoGeneratedReports();
			}
			else if (CMDEvaluator.Instance.Task == CMDEvaluator.CommandTask.CatchUp)
			{
				catchUpMode = true;
				postProcessorStartedExplicitly = true;
				watcher = new Watcher(ipcData, IsCatchUpMode());

				if (CMDEvaluator.Instance.CreateCatchUpInfo())
				{
					CheckForNewEmails();
					OutlookHelper.Collect();
					RunPostProcessor();
				}
			}
			else if (CMDEvaluator.Instance.Task == CMDEvaluator.CommandTask.ShutDown)
			{
				ShutdownWatcher.SignalShutDownToAllProcesses();
			}
		}
		else if (CMDEvaluator.Instance.ValidationResult == CMDEvaluator.ValidationOutcome.Invalid)
		{
			try
			{
				// The message is thrown and caught here so it is logged through the same
				// ErrorLogItem(Exception) path as other errors.
				throw new Exception(EmbeddedStringTable.GetString(628684157));
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex));
			}
		}

		// Every command-line path ends the process here with exit code 0, including invalid or
		// failed runs.
		Application.ExitThread();
		Environment.Exit(0);
	}

	/// <summary>
	/// Sets up a channel to communicate with the main app and gets the data to the app.
	/// </summary>
	private void SetupIpcChannel()
	{
		if (!IsExplicitRun())
		{
			try
			{
				ipcChannel = new IpcClientChannel();
				ChannelServices.RegisterChannel(ipcChannel, false);

				ipcData = (IPCData)Activator.GetObject(typeof(IPCData), EmbeddedStringTable.GetString(628684448) + AppData.GetChannelName() + EmbeddedStringTable.GetString(628684463));
				// Marks the initialization of the processor as finished.
				ipcData.Initializing = false;
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex));
			}
		}
	}

	/// <summary>
	/// Replaces extracted attachments whose replacement postponement is overdue.
	/// </summary>
	private void ReplaceOverdueAttachments()
	{
		//Read profile settings...
		var profiles = Profiles.Load();

		//To determine whether some EmailInfos need to be exported and to reflect that fact.
		bool hasChanges = false;

		//Iterate through all EmailInfo data items...
		foreach (EmailInfo currentInfo in EmailInfos.Instance.GetEmailInfosEnumerated(true))
		{
			//Processed items of existing profiles with pending attachment replacements and without failed attachment saving.
			var processedItems = currentInfo.ProcessedItems.Where(item =>
				item.ProfileId != -1 &&
				item.DataListSaveAttachments.All(data => data.ProcessStatus != TaskData.TaskProcessStatus.Failed) &&
				item.DataListReplaceAttachments.Any(data => !data.Replaced && data.ProcessStatus == TaskData.TaskProcessStatus.Pending)).ToList();

			// The list is collected per EmailInfo, so each replacement call only receives that
			// item's data.
			var replaceAttachments = new List<TaskDataReplaceAttachments>();
			foreach (var processedItem in processedItems)
			{
				//Replaced attachment data...
				foreach (TaskDataReplaceAttachments replaceData in processedItem.DataListReplaceAttachments.Where(data => !data.Replaced && data.ProcessStatus == TaskData.TaskProcessStatus.Pending))
				{
					//Get the profile from which this TaskDataReplaceAttachments originates.
					var profile = profiles.List.FirstOrDefault(candidate =>
						candidate.General.Id == processedItem.ProfileId &&
						candidate.General.Active &&
						candidate.EmailOptions.AttachmentReplacementOptions.ReplaceExtractedAttachments &&
						candidate.EmailOptions.AttachmentReplacementOptions.ReplacementPostponementDays > 0);
					//ProfileId must exists and may not be postponed further. If no ProfileId matched in the profiles there was a profile deletion meanwhile...
					if (profile != null &&
						!PostponementManager.Instance.GetDelayedProcessingProfileIdsForEmailInfoId(currentInfo.Id).Contains(profile.General.Id))
					{
						//Check, whether attachment replacement is already overdue.
						if (DateTime.Now > processedItem.ProcessedDate.AddDays(profile.EmailOptions.AttachmentReplacementOptions.ReplacementPostponementDays))
						{
							// The profile must still exist, be active, and have replacement
							// enabled with a positive number of days. For example, an item
							// processed on day 0 at 10:00 with 7 days becomes due after day 7 at
							// 10:00.
							replaceAttachments.Add(replaceData);
						}
					}
				}
			}

			//If there were matches, replace them postponed for the current EmailInfo.
			if (replaceAttachments.Any())
			{
				AttachmentReplacementManager.ReplaceExtractedAttachmentsPostponed(currentInfo, replaceAttachments);

				//Make sure the new added task data items are retained.
				EmailInfos.Instance.AddOrUpdate(currentInfo);

				OutlookHelper.Collect();
				replaceAttachments.Clear();
				hasChanges = true;

				if (!IsWatcherStartedExplicitly())
				{
					// The timestamp is refreshed after each replaced EmailInfo, so a long run
					// keeps marking itself as active.
					ipcData.LastRegularCheckOrProcessing = DateTime.Now;
				}
			}
		}

		//Make sure previously made modifications are exported.
		if (hasChanges)
		{
			// Changes are flushed once after all EmailInfos, not after each one.
			EmailInfos.Instance.Flush();
		}
	}
}
