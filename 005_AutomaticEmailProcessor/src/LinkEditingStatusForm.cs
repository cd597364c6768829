/*
 * Shows the progress of a post-processing run that is coordinated through the shared data of
 * IpcProcessMonitor, and then lists its results in three virtual list views. On load, the form
 * resets the shared counters, enqueues the start command and starts cancelTaskTimer. That timer
 * polls until processing may begin, then sets the execution state and hands over to updateUITimer.
 * Each second, updateUITimer mirrors the shared counts onto the progress bar. Once
 * PostProcessingFinished is set, it loads the saved LinkEditingInfo and fills the lists. A single
 * statusInfoManager holds the rows and the sort state for all three views.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CysaVik;

public sealed class LinkEditingStatusForm : Form
{
	/// <summary>
	/// When true, the load handler appends a restart notice to the window title.
	/// </summary>
	bool runningInBackground;

	/// <summary>
	/// Decides which resource text the load handler uses as the window title.
	/// </summary>
	LinkEditingInfo.Tasks currentTask;

	IContainer components;

	ProgressBar progressBar;

	Button CloseFormButton;

	Timer updateUITimer;

	Label progressLb;

	Timer cancelTaskTimer;

	TableLayoutPanel layout;


	TabControl specialViews;

	TabPage succeedOrFailedTab;


	FlowLayoutPanel buttonLayout;

	Button cancelButton;

	ListView succeedOrFailedListView;

	TabPage nonExistingTab;

	ColumnHeader nameColHeader;

	ColumnHeader rangeColHeader;

	ColumnHeader modifiedAtColHeader;

	ColumnHeader modifiedByColHeader;

	ListView nonExistingListView;

	TabPage multipleFilesTab;

	ColumnHeader pathColHeader;

	ListView multipleFilesListView;

	ColumnHeader folderColHeader;

	ColumnHeader receivedColHeader;

	ColumnHeader subjectColHeader;

	ColumnHeader messageColHeader;

	ImageList imgList;

	ColumnHeader editedNameHeader;

	ColumnHeader errorColHeader;
	/// <summary>
	/// Starts empty so that sorting and header marking work before any results exist;
	/// GetAndShowResults replaces it.
	/// </summary>
	LinkEditingStatusDisplay statusInfoManager = new LinkEditingStatusDisplay(new List<LinkEditingStatusInfo>());
	public LinkEditingStatusForm()
	{
		InitializeComponent();

		Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
	}

	public bool IsRunningInBackground()
	{
		return runningInBackground;
	}
	public void SetRunningInBackground(bool inputArg)
	{
		runningInBackground = inputArg;
	}
	public LinkEditingInfo.Tasks GetCurrentTask()
	{
		return currentTask;
	}
	public void SetCurrentTask(LinkEditingInfo.Tasks inputArg)
	{
		currentTask = inputArg;
	}
	void ColorEditingForm_Load(object sender, EventArgs e)
	{
		// Title comes from the current task, and the restart notice is appended after it.
		Text = GetCurrentTask() == LinkEditingInfo.Tasks.TestExemples ? ResourceText.aepAppstrAppName() : ResourceText.aepAppstrGetTestExemplesForColor();

		if (IsRunningInBackground())
		{
			Text += StringResourceDecoder.GetString(-1819891418) + ResourceText.aepAppstrAppRestartNeeded();
		}

		// Must run before the start command, because UpdateUI_Tick treats a leftover true
		// PostProcessingFinished as an already finished run.
		ResetPostProcessCounters();

		ResetListViews(succeedOrFailedListView);
		ResetListViews(nonExistingListView);
		ResetListViews(multipleFilesListView);

		progressBar.Style = ProgressBarStyle.Marquee;

		cancelTaskTimer.Enabled = true;

		// The start command is only queued here; the UI does not track progress until
		// CancelTask_Tick sees CanProcess return true.
		IpcProcessMonitor.Instance.EnqueueCommand(IpcProcessMonitor.ProcessorCommand.POSTPROCESSING_EXTRACTED_START);
	}
	/// <summary>
	/// Polls until the monitor can process. The timer is disabled first, is re-enabled only when it
	/// must retry, and stays off once updateUITimer takes over.
	/// </summary>
	void CancelTask_Tick(object sender, EventArgs e)
	{
		cancelTaskTimer.Enabled = false;

		if (IpcProcessMonitor.Instance.CanProcess())
		{
			IpcProcessMonitor.Instance.GetIpcData().ExecutionStatus = IPCData.ExecutionStates.POSTPROCESSING;

			updateUITimer.Enabled = true;

			return;
		}

		cancelTaskTimer.Enabled = true;
	}
	/// <summary>
	/// Static, so the shared counters and flags can be cleared without a form instance.
	/// </summary>
	public static void ResetPostProcessCounters()
	{
		IpcProcessMonitor.Instance.GetIpcData().PostProcessTotalCount = 0;

		IpcProcessMonitor.Instance.GetIpcData().PostProcessCurrentCount = 0;

		IpcProcessMonitor.Instance.GetIpcData().CancelPostProcessing = false;

		IpcProcessMonitor.Instance.GetIpcData().PostProcessingFinished = false;
	}
	void UpdateUI_Tick(object sender, EventArgs e)
	{
		if (IpcProcessMonitor.Instance.GetIpcData().PostProcessingFinished == false)
		{
			// A current count of 0 keeps the marquee because there is no position to show yet.
			if (IpcProcessMonitor.Instance.GetIpcData().PostProcessCurrentCount > 0)
			{
				progressBar.Style = ProgressBarStyle.Blocks;

				progressLb.Text = ResourceText.aepAppstrProgressText();

				// Setting Value outside 0..Maximum throws, and the catch lets the tick end
				// normally. For example, total 50 and current 12 shows 12 of 50.
				try
				{
					progressBar.Maximum = IpcProcessMonitor.Instance.GetIpcData().PostProcessTotalCount;

					progressBar.Value = IpcProcessMonitor.Instance.GetIpcData().PostProcessCurrentCount;
				}
				catch
				{
				}

				return;
			}
			else
			{
				progressBar.Style = ProgressBarStyle.Marquee;

				return;
			}
		}

		// Finished: stop polling, show a full bar and load the results once.
		updateUITimer.Enabled = false;

		CloseFormButton.Visible = false;

		cancelButton.Visible = true;

		progressBar.MarqueeAnimationSpeed = 0;

		progressBar.Style = ProgressBarStyle.Blocks;

		progressBar.Value = progressBar.Maximum;

		GetAndShowResults();
	}
	void GetAndShowResults()
	{
		LinkEditingInfo info = LinkEditingInfo.Load();

		// With no saved info, the lists keep their empty size of 0.
		if (info == null)
		{
			return;
		}

		statusInfoManager = new LinkEditingStatusDisplay(info.StatusInfos);

		FillListView(succeedOrFailedListView, succeedOrFailedTab, LinkEditingStatusDisplay.Statusses.SucceededOrFailed);
		
		FillListView(nonExistingListView, nonExistingTab, LinkEditingStatusDisplay.Statusses.NonExisting);
		
		FillListView(multipleFilesListView, multipleFilesTab, LinkEditingStatusDisplay.Statusses.DuplicateFound);
	}
	/// <summary>
	/// Wired to CloseFormButton, which is also the form's CancelButton, so Esc does the same. The
	/// flag is written to the shared data.
	/// </summary>
	void CancelButton_Click(object sender, EventArgs e)
	{
		IpcProcessMonitor.Instance.GetIpcData().CancelPostProcessing = true;

		Close();
	}

	/// <summary>
	/// Virtual lists only ask for rows after FillListView has set VirtualListSize and the status
	/// Tag. Every row gets folder, time and subject, and a fourth column only for NonExisting or
	/// DuplicateFound.
	/// </summary>
	void showingListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
	{
		try
		{
			LinkEditingStatusDisplay.Statusses status = (LinkEditingStatusDisplay.Statusses)((ListView)sender).Tag;

			if (!statusInfoManager.TryGetStatusInfo(status, e.ItemIndex, out LinkEditingStatusInfo StatusInfo))
			{
				return;
			}

			e.Item = new ListViewItem();

			// e-mail folder
			e.Item.Text = StatusInfo.EmailFolder.Replace(StringResourceDecoder.GetString(-1819891412), string.Empty);

			// received time string
			e.Item.SubItems.Add(StatusInfo.ReceivedTime.ToString(AppData.OriginalCultureInfo));

			// subject
			e.Item.SubItems.Add(StatusInfo.Subject);

			// path of the missing file or error message
			if (status == LinkEditingStatusDisplay.Statusses.NonExisting)
			{
				e.Item.SubItems.Add(StatusInfo.PathOfMissingFile);	
			}
			if (status == LinkEditingStatusDisplay.Statusses.DuplicateFound)
			{
				e.Item.SubItems.Add(StatusInfo.ErrorMsg);	
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Every click flips the direction, even when the column changes, and the column index becomes
	/// the criterion. For example, clicking column 2 while the sort is descending sorts ascending
	/// by criterion 2.
	/// </summary>
	void colorColumnHeader_Click(object sender, ColumnClickEventArgs e)
	{
		ListView lv = (ListView)sender;

		// if someone clicks on makeout columns nothing is to be done
		int newCriterion = e.Column;

		if (newCriterion > lv.Columns.Count - 1)
		{
			return;
		}

		// inverse the actual sorting direction
		statusInfoManager.SortingDirection = statusInfoManager.SortingDirection == LinkEditingStatusDisplay.SortingDirections.SortDescending ? LinkEditingStatusDisplay.SortingDirections.SortAscending : LinkEditingStatusDisplay.SortingDirections.SortDescending;

		// set possibly new criterion
		statusInfoManager.SortingCriterion = (LinkEditingStatusDisplay.SortingCriteria)newCriterion;

		// Only the clicked list's status is re-sorted, even though the criterion and direction are
		// shared.
		statusInfoManager.UpdateSorting((LinkEditingStatusDisplay.Statusses)lv.Tag);

		// update
		ResetListViews(lv);
	}
	/// <summary>
	/// Leaves the headers untouched when the criterion index exceeds this list's columns, for
	/// example criterion 3 in the three-column succeedOrFailed list.
	/// </summary>
	void ResetListViews(ListView inputArg)
	{
		int idxOfSortingCriterion = (int)statusInfoManager.SortingCriterion;

		// if someone clicks on makeout columns nothing is to be done
		if (idxOfSortingCriterion > inputArg.Columns.Count - 1)
		{
			return;
		}

		foreach (ColumnHeader colHdr in inputArg.Columns)
		{
			// reset all to normal states
			colHdr.ImageIndex = -1;
			colHdr.TextAlign = HorizontalAlignment.Center;
			colHdr.TextAlign = HorizontalAlignment.Left;
		}

		// set new direction
		inputArg.Columns[idxOfSortingCriterion].ImageIndex = statusInfoManager.SortingDirection == LinkEditingStatusDisplay.SortingDirections.SortDescending ? 5 : 4;
		// Forces the virtual items to be fetched again in the new order.
		inputArg.Refresh();
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// Builds the controls and event wiring. updateUITimer ticks every 1000 ms.
	/// </summary>
	void InitializeComponent()
	{
		components = new Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinkEditingStatusForm));
		progressBar = new ProgressBar();
		CloseFormButton = new Button();
		updateUITimer = new Timer(components);
		progressLb = new Label();
		cancelTaskTimer = new Timer(components);
		layout = new TableLayoutPanel();
		specialViews = new System.Windows.Forms.TabControl();
		succeedOrFailedTab = new TabPage();
		succeedOrFailedListView = new System.Windows.Forms.ListView();
		messageColHeader = new ColumnHeader();
		editedNameHeader = new ColumnHeader();
		pathColHeader = new ColumnHeader();
		imgList = new System.Windows.Forms.ImageList(components);
		nonExistingTab = new TabPage();
		nonExistingListView = new System.Windows.Forms.ListView();
		nameColHeader = new ColumnHeader();
		rangeColHeader = new ColumnHeader();
		modifiedAtColHeader = new ColumnHeader();
		modifiedByColHeader = new ColumnHeader();
		multipleFilesTab = new TabPage();
		multipleFilesListView = new System.Windows.Forms.ListView();
		folderColHeader = new ColumnHeader();
		receivedColHeader = new ColumnHeader();
		subjectColHeader = new ColumnHeader();
		errorColHeader = new ColumnHeader();
		buttonLayout = new System.Windows.Forms.FlowLayoutPanel();
		cancelButton = new System.Windows.Forms.Button();
		layout.SuspendLayout();
		specialViews.SuspendLayout();
		succeedOrFailedTab.SuspendLayout();
		nonExistingTab.SuspendLayout();
		multipleFilesTab.SuspendLayout();
		buttonLayout.SuspendLayout();
		SuspendLayout();
		resources.ApplyResources(progressBar, StringResourceDecoder.GetString(-1819891371));
		progressBar.MarqueeAnimationSpeed = 30;
		progressBar.Name = StringResourceDecoder.GetString(-1819891371);
		progressBar.Style = ProgressBarStyle.Marquee;
		resources.ApplyResources(CloseFormButton, StringResourceDecoder.GetString(-1819877841));
		CloseFormButton.DialogResult = DialogResult.Cancel;
		CloseFormButton.Name = StringResourceDecoder.GetString(-1819877841);
		CloseFormButton.UseVisualStyleBackColor = true;
		CloseFormButton.Click += new EventHandler(CancelButton_Click);
		updateUITimer.Interval = 1000;
		updateUITimer.Tick += new EventHandler(UpdateUI_Tick);
		resources.ApplyResources(progressLb, StringResourceDecoder.GetString(-1819892275));
		progressLb.Name = StringResourceDecoder.GetString(-1819892275);
		cancelTaskTimer.Enabled = true;
		cancelTaskTimer.Tick += new EventHandler(CancelTask_Tick);
		layout.BackColor = SystemColors.Control;
		resources.ApplyResources(layout, StringResourceDecoder.GetString(-1819879408));
		layout.Controls.Add(progressLb, 0, 0);
		layout.Controls.Add(progressBar, 0, 1);
		layout.Controls.Add(specialViews, 0, 2);
		layout.Controls.Add(buttonLayout, 0, 3);
		layout.Name = StringResourceDecoder.GetString(-1819879408);
		specialViews.Controls.Add(succeedOrFailedTab);
		specialViews.Controls.Add(nonExistingTab);
		specialViews.Controls.Add(multipleFilesTab);
		resources.ApplyResources(specialViews, StringResourceDecoder.GetString(-1819891390));
		specialViews.ImageList = imgList;
		specialViews.Name = StringResourceDecoder.GetString(-1819891390);
		specialViews.SelectedIndex = 0;
		succeedOrFailedTab.Controls.Add(succeedOrFailedListView);
		resources.ApplyResources(succeedOrFailedTab, StringResourceDecoder.GetString(-1819891339));
		succeedOrFailedTab.Name = StringResourceDecoder.GetString(-1819891339);
		succeedOrFailedTab.UseVisualStyleBackColor = true;
		succeedOrFailedListView.Columns.AddRange(new ColumnHeader[] {
		messageColHeader,
		editedNameHeader,
		pathColHeader});
		resources.ApplyResources(succeedOrFailedListView, StringResourceDecoder.GetString(-1819891358));
		succeedOrFailedListView.FullRowSelect = true;
		succeedOrFailedListView.HideSelection = false;
		succeedOrFailedListView.MultiSelect = false;
		succeedOrFailedListView.Name = StringResourceDecoder.GetString(-1819891358);
		succeedOrFailedListView.SmallImageList = imgList;
		succeedOrFailedListView.UseCompatibleStateImageBehavior = false;
		succeedOrFailedListView.View = View.Details;
		succeedOrFailedListView.VirtualMode = true;
		succeedOrFailedListView.ColumnClick += new ColumnClickEventHandler(colorColumnHeader_Click);
		succeedOrFailedListView.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(showingListView_RetrieveVirtualItem);
		resources.ApplyResources(messageColHeader, StringResourceDecoder.GetString(-1819879100));
		resources.ApplyResources(editedNameHeader, StringResourceDecoder.GetString(-1819891566));
		resources.ApplyResources(pathColHeader, StringResourceDecoder.GetString(-1819891570));
		imgList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(StringResourceDecoder.GetString(-1819891526));
		imgList.TransparentColor = Color.Transparent;
		imgList.Images.SetKeyName(0, StringResourceDecoder.GetString(-1819891501));
		imgList.Images.SetKeyName(1, StringResourceDecoder.GetString(-1819891516));
		imgList.Images.SetKeyName(2, StringResourceDecoder.GetString(-1819891464));
		imgList.Images.SetKeyName(3, StringResourceDecoder.GetString(-1819891690));
		imgList.Images.SetKeyName(4, StringResourceDecoder.GetString(-1819891708));
		imgList.Images.SetKeyName(5, StringResourceDecoder.GetString(-1819891662));
		nonExistingTab.Controls.Add(nonExistingListView);
		resources.ApplyResources(nonExistingTab, StringResourceDecoder.GetString(-1819891678));
		nonExistingTab.Name = StringResourceDecoder.GetString(-1819891678);
		nonExistingTab.UseVisualStyleBackColor = true;
		nonExistingListView.Columns.AddRange(new ColumnHeader[] {
		nameColHeader,
		rangeColHeader,
		modifiedAtColHeader,
		modifiedByColHeader});
		resources.ApplyResources(nonExistingListView, StringResourceDecoder.GetString(-1819891620));
		nonExistingListView.FullRowSelect = true;
		nonExistingListView.HideSelection = false;
		nonExistingListView.MultiSelect = false;
		nonExistingListView.Name = StringResourceDecoder.GetString(-1819891620);
		nonExistingListView.SmallImageList = imgList;
		nonExistingListView.UseCompatibleStateImageBehavior = false;
		nonExistingListView.View = View.Details;
		nonExistingListView.VirtualMode = true;
		nonExistingListView.ColumnClick += new ColumnClickEventHandler(colorColumnHeader_Click);
		nonExistingListView.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(showingListView_RetrieveVirtualItem);
		resources.ApplyResources(nameColHeader, StringResourceDecoder.GetString(-1819891639));
		resources.ApplyResources(rangeColHeader, StringResourceDecoder.GetString(-1819891611));
		resources.ApplyResources(modifiedAtColHeader, StringResourceDecoder.GetString(-1819889775));
		resources.ApplyResources(modifiedByColHeader, StringResourceDecoder.GetString(-1819889779));
		multipleFilesTab.Controls.Add(multipleFilesListView);
		resources.ApplyResources(multipleFilesTab, StringResourceDecoder.GetString(-1819889754));
		multipleFilesTab.Name = StringResourceDecoder.GetString(-1819889754);
		multipleFilesTab.UseVisualStyleBackColor = true;
		multipleFilesListView.Columns.AddRange(new ColumnHeader[] {
		folderColHeader,
		receivedColHeader,
		subjectColHeader,
		errorColHeader});
		resources.ApplyResources(multipleFilesListView, StringResourceDecoder.GetString(-1819889751));
		multipleFilesListView.FullRowSelect = true;
		multipleFilesListView.HideSelection = false;
		multipleFilesListView.MultiSelect = false;
		multipleFilesListView.Name = StringResourceDecoder.GetString(-1819889751);
		multipleFilesListView.SmallImageList = imgList;
		multipleFilesListView.UseCompatibleStateImageBehavior = false;
		multipleFilesListView.View = View.Details;
		multipleFilesListView.VirtualMode = true;
		multipleFilesListView.ColumnClick += new ColumnClickEventHandler(colorColumnHeader_Click);
		multipleFilesListView.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(showingListView_RetrieveVirtualItem);
		resources.ApplyResources(folderColHeader, StringResourceDecoder.GetString(-1819889701));
		resources.ApplyResources(receivedColHeader, StringResourceDecoder.GetString(-1819889673));
		resources.ApplyResources(subjectColHeader, StringResourceDecoder.GetString(-1819889693));
		resources.ApplyResources(errorColHeader, StringResourceDecoder.GetString(-1819889889));
		resources.ApplyResources(buttonLayout, StringResourceDecoder.GetString(-1819877576));
		buttonLayout.Controls.Add(CloseFormButton);
		buttonLayout.Controls.Add(cancelButton);
		buttonLayout.Name = StringResourceDecoder.GetString(-1819877576);
		resources.ApplyResources(cancelButton, StringResourceDecoder.GetString(-1819889912));
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Name = StringResourceDecoder.GetString(-1819889912);
		cancelButton.UseVisualStyleBackColor = true;
		resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
		AutoScaleMode = AutoScaleMode.Font;
		CancelButton = CloseFormButton;
		Controls.Add(layout);
		FormBorderStyle = FormBorderStyle.FixedToolWindow;
		Name = StringResourceDecoder.GetString(-1819889861);
		ShowIcon = false;
		ShowInTaskbar = false;
		Load += new EventHandler(ColorEditingForm_Load);
		layout.ResumeLayout(false);
		layout.PerformLayout();
		specialViews.ResumeLayout(false);
		succeedOrFailedTab.ResumeLayout(false);
		nonExistingTab.ResumeLayout(false);
		multipleFilesTab.ResumeLayout(false);
		buttonLayout.ResumeLayout(false);
		ResumeLayout(false);
	}
	/// <summary>
	/// Sets the row count and the status Tag that the retrieval and sorting handlers read, then
	/// puts the formatted count on the tab.
	/// </summary>
	void FillListView(ListView list, TabPage inputArg, LinkEditingStatusDisplay.Statusses status)
	{
		list.VirtualListSize = statusInfoManager.GetCount(status);

		list.Tag = status;

		list.Invalidate();

		inputArg.Text = statusInfoManager.GetCountFormatted(status);
	}
}
