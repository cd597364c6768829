using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using System;
using CysaVik;

public sealed class ProcessedItemsView : UserControl
{
	public ProcessedItemsView()
	{
		InitializeComponent();
	}

	//UserControl overrides dispose to clean up the component list.
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	//Required by the Windows Form Designer
	private System.ComponentModel.IContainer components;

	[DebuggerStepThrough()]
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		DataGridViewCellStyle DataGridViewCellStyle1 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle2 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle3 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle4 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle5 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle6 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle7 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle8 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle9 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle10 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle11 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle12 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle13 = new DataGridViewCellStyle();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessedItemsView));
		DataGridViewCellStyle DataGridViewCellStyle14 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle15 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle16 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle17 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle18 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle19 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle20 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle21 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle22 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle23 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle24 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle25 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle26 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle27 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle28 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle29 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle30 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle31 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle32 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle33 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle34 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle35 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle36 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle37 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle38 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle39 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle40 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle41 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle42 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle43 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle44 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle45 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle46 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle47 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle48 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle49 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle50 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle51 = new DataGridViewCellStyle();
		DataGridViewCellStyle DataGridViewCellStyle52 = new DataGridViewCellStyle();
		dgvReadyTasks = new DataGridView();
		ctmgvReadyTasks = new ContextMenuStrip(components);
		miReadyCopyFile = new ToolStripMenuItem();
		miReadyCopyDirectory = new ToolStripMenuItem();
		ToolStripSeparator2 = new ToolStripSeparator();
		miReadyCopyToReports = new ToolStripMenuItem();
		ToolStripSeparator1 = new ToolStripSeparator();
		miReadyPreview = new ToolStripMenuItem();
		imlImages = new ImageList(components);
		tclTaskList = new TabControl();
		tabReady = new TabPage();
		pnlDGVReadyTasks = new Panel();
		tabFinished = new TabPage();
		pnlDGVFinishedTasks = new Panel();
		dgvFinishedTasks = new DataGridView();
		tabFailure = new TabPage();
		pnlDGVFailureTasks = new Panel();
		dgvFailureTasks = new DataGridView();
		TabPage4 = new TabPage();
		pnlDGVrningTasks = new Panel();
		dgvWarningTasks = new DataGridView();
		imlColumns = new ImageList(components);
		colProfileCaption = new DataGridViewTextBoxColumn();
		colProfile = new DataGridViewTextBoxColumn();
		colDateCaption = new DataGridViewTextBoxColumn();
		colDate = new DataGridViewTextBoxColumn();
		colData1Caption = new DataGridViewTextBoxColumn();
		colData1 = new DataGridViewTextBoxColumn();
		colData2Caption = new DataGridViewTextBoxColumn();
		colData2 = new DataGridViewTextBoxColumn();
		colProcessStatusCaption = new DataGridViewTextBoxColumn();
		colProcessStatus = new DataGridViewTextBoxColumn();
		colFinishedProfileCaption = new DataGridViewTextBoxColumn();
		colFinishedProfile = new DataGridViewTextBoxColumn();
		colFinishedDateCaption = new DataGridViewTextBoxColumn();
		colFinishedDate = new DataGridViewTextBoxColumn();
		colFinishedData1Caption = new DataGridViewTextBoxColumn();
		colFinishedData1 = new DataGridViewTextBoxColumn();
		colFinishedData2Caption = new DataGridViewTextBoxColumn();
		colFinishedData2 = new DataGridViewTextBoxColumn();
		colFinishedProcessStatusCaption = new DataGridViewTextBoxColumn();
		colFinishedProcessStatus = new DataGridViewTextBoxColumn();
		colFailedProfileCaption = new DataGridViewTextBoxColumn();
		colFailedProfile = new DataGridViewTextBoxColumn();
		colFailedDateCaption = new DataGridViewTextBoxColumn();
		colFailedDate = new DataGridViewTextBoxColumn();
		colFailedData1Caption = new DataGridViewTextBoxColumn();
		colFailedData1 = new DataGridViewTextBoxColumn();
		colFailedData2Caption = new DataGridViewTextBoxColumn();
		colFailedData2 = new DataGridViewTextBoxColumn();
		colFailedProcessStatusCaption = new DataGridViewTextBoxColumn();
		colFailedProcessStatus = new DataGridViewTextBoxColumn();
		colWarningProfileCaption = new DataGridViewTextBoxColumn();
		colWarningProfile = new DataGridViewTextBoxColumn();
		colWarningDateCaption = new DataGridViewTextBoxColumn();
		colWarningDate = new DataGridViewTextBoxColumn();
		colWarningData1Caption = new DataGridViewTextBoxColumn();
		colWarningData1 = new DataGridViewTextBoxColumn();
		colWarningData2Caption = new DataGridViewTextBoxColumn();
		colWarningData2 = new DataGridViewTextBoxColumn();
		colWarningProcessStatusCaption = new DataGridViewTextBoxColumn();
		colWarningProcessStatus = new DataGridViewTextBoxColumn();
		((System.ComponentModel.ISupportInitialize)dgvReadyTasks).BeginInit();
		ctmgvReadyTasks.SuspendLayout();
		tclTaskList.SuspendLayout();
		tabReady.SuspendLayout();
		pnlDGVReadyTasks.SuspendLayout();
		tabFinished.SuspendLayout();
		pnlDGVFinishedTasks.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)dgvFinishedTasks).BeginInit();
		tabFailure.SuspendLayout();
		pnlDGVFailureTasks.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)dgvFailureTasks).BeginInit();
		TabPage4.SuspendLayout();
		pnlDGVrningTasks.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)dgvWarningTasks).BeginInit();
		SuspendLayout();
		//dgvReadyTasks
		dgvReadyTasks.AllowUserToAddRows = false;
		dgvReadyTasks.AllowUserToDeleteRows = false;
		dgvReadyTasks.AllowUserToResizeColumns = false;
		dgvReadyTasks.AllowUserToResizeRows = false;
		DataGridViewCellStyle1.BackColor = Color.FromArgb(230, 230, 230);
		DataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(230, 230, 230);
		dgvReadyTasks.AlternatingRowsDefaultCellStyle = DataGridViewCellStyle1;
		dgvReadyTasks.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
		dgvReadyTasks.BackgroundColor = Color.FromArgb(243, 244, 245);
		dgvReadyTasks.BorderStyle = BorderStyle.None;
		dgvReadyTasks.CellBorderStyle = DataGridViewCellBorderStyle.None;
		dgvReadyTasks.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		DataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
		DataGridViewCellStyle2.BackColor = SystemColors.Control;
		DataGridViewCellStyle2.Font = new Font("Arial", 9.0F);
		DataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
		DataGridViewCellStyle2.SelectionBackColor = SystemColors.Control;
		DataGridViewCellStyle2.SelectionForeColor = SystemColors.WindowText;
		DataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
		dgvReadyTasks.ColumnHeadersDefaultCellStyle = DataGridViewCellStyle2;
		dgvReadyTasks.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		dgvReadyTasks.Columns.AddRange(new DataGridViewColumn[] {
			this.colProfileCaption,
			this.colProfile,
			this.colDateCaption,
			this.colDate,
			this.colData1Caption,
			this.colData1,
			this.colData2Caption,
			this.colData2,
			this.colProcessStatusCaption,
			this.colProcessStatus
		});
		dgvReadyTasks.ContextMenuStrip = ctmgvReadyTasks;
		resources.ApplyResources(dgvReadyTasks, "dgvReadyTasks");
		dgvReadyTasks.MultiSelect = false;
		dgvReadyTasks.Name = "dgvReadyTasks";
		dgvReadyTasks.ReadOnly = true;
		dgvReadyTasks.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		dgvReadyTasks.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
		DataGridViewCellStyle3.BackColor = Color.FromArgb(240, 240, 240);
		DataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(240, 240, 240);
		dgvReadyTasks.RowsDefaultCellStyle = DataGridViewCellStyle3;
		dgvReadyTasks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		dgvReadyTasks.VirtualMode = true;
		dgvReadyTasks.CellContextMenuStripNeeded += dataGridView_CellContextMenuStripNeeded;
		dgvReadyTasks.CellPainting += dgvReadyTasks_CellPainting;
		dgvReadyTasks.CellToolTipTextNeeded += dataGridView_CellToolTipTextNeeded;
		dgvReadyTasks.CellValueNeeded += dgvReadyTasks_CellValueNeeded;
		dgvReadyTasks.RowPostPaint += dgvReadyTasks_RowPostPaint;
		dgvReadyTasks.Scroll += dataGridView_Scroll;
		//ctmgvReadyTasks
		ctmgvReadyTasks.ImageScalingSize = new Size(32, 32);
		ctmgvReadyTasks.Items.AddRange(new ToolStripItem[] {
			this.miReadyCopyFile,
			this.miReadyCopyDirectory,
			this.ToolStripSeparator2,
			this.miReadyCopyToReports,
			this.ToolStripSeparator1,
			this.miReadyPreview
		});
		ctmgvReadyTasks.Name = "cmReadyTasks";
		resources.ApplyResources(ctmgvReadyTasks, "cmReadyTasks");
		//miReadyCopyFile
		miReadyCopyFile.Name = "miReadyCopyFile";
		resources.ApplyResources(miReadyCopyFile, "miReadyCopyFile");
		miReadyCopyFile.Click += miReadyOpenFile_Click;
		//miReadyCopyDirectory
		miReadyCopyDirectory.Name = "miReadyCopyDirectory";
		resources.ApplyResources(miReadyCopyDirectory, "miReadyCopyDirectory");
		miReadyCopyDirectory.Click += miReadyOpenFileLocation_Click;
		//ToolStripSeparator2
		ToolStripSeparator2.Name = "ToolStripSeparator2";
		resources.ApplyResources(ToolStripSeparator2, "ToolStripSeparator2");
		//miReadyCopyToReports
		miReadyCopyToReports.Name = "miReadyCopyToReports";
		resources.ApplyResources(miReadyCopyToReports, "miReadyCopyToReports");
		miReadyCopyToReports.Click += miReadyCopyReportToClipboard_Click;
		//ToolStripSeparator1
		ToolStripSeparator1.Name = "ToolStripSeparator1";
		resources.ApplyResources(ToolStripSeparator1, "ToolStripSeparator1");
		//miReadyPreview
		miReadyPreview.Name = "miReadyPreview";
		resources.ApplyResources(miReadyPreview, "miReadyPreview");
		miReadyPreview.Click += miReadyPreview_Click;
		//imlImages
		imlImages.ImageStream = (ImageListStreamer)resources.GetObject("imlImages.ImageStream");
		imlImages.TransparentColor = Color.Transparent;
		imlImages.Images.SetKeyName(0, "AEPA");
		imlImages.Images.SetKeyName(1, "AAEP");
		imlImages.Images.SetKeyName(2, "AEEx");
		imlImages.Images.SetKeyName(3, "AERP");
		imlImages.Images.SetKeyName(4, "AEXA");
		//tclTaskList
		tclTaskList.Controls.Add(tabReady);
		tclTaskList.Controls.Add(tabFinished);
		tclTaskList.Controls.Add(tabFailure);
		tclTaskList.Controls.Add(TabPage4);
		resources.ApplyResources(tclTaskList, "tclTaskList");
		tclTaskList.ImageList = imlColumns;
		tclTaskList.Name = "tclTaskList";
		tclTaskList.SelectedIndex = 0;
		tclTaskList.SelectedIndexChanged += tclTaskList_SelectedIndexChanged;
		//tabReady
		tabReady.Controls.Add(pnlDGVReadyTasks);
		resources.ApplyResources(tabReady, "tabReady");
		tabReady.Name = "tabReady";
		tabReady.UseVisualStyleBackColor = true;
		//pnlDGVReadyTasks
		pnlDGVReadyTasks.BackColor = Color.Silver;
		pnlDGVReadyTasks.Controls.Add(dgvReadyTasks);
		resources.ApplyResources(pnlDGVReadyTasks, "pnlDGVReadyTasks");
		pnlDGVReadyTasks.Name = "pnlDGVReadyTasks";
		//tabFinished
		tabFinished.Controls.Add(pnlDGVFinishedTasks);
		resources.ApplyResources(tabFinished, "tabFinished");
		tabFinished.Name = "tabFinished";
		tabFinished.UseVisualStyleBackColor = true;
		//pnlDGVFinishedTasks
		pnlDGVFinishedTasks.BackColor = Color.Silver;
		pnlDGVFinishedTasks.Controls.Add(dgvFinishedTasks);
		resources.ApplyResources(pnlDGVFinishedTasks, "pnlDGVFinishedTasks");
		pnlDGVFinishedTasks.Name = "pnlDGVFinishedTasks";
		//dgvFinishedTasks
		dgvFinishedTasks.AllowUserToAddRows = false;
		dgvFinishedTasks.AllowUserToDeleteRows = false;
		dgvFinishedTasks.AllowUserToResizeColumns = false;
		dgvFinishedTasks.AllowUserToResizeRows = false;
		DataGridViewCellStyle4.BackColor = Color.FromArgb(230, 230, 230);
		DataGridViewCellStyle4.SelectionBackColor = Color.FromArgb(230, 230, 230);
		dgvFinishedTasks.AlternatingRowsDefaultCellStyle = DataGridViewCellStyle4;
		dgvFinishedTasks.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
		dgvFinishedTasks.BackgroundColor = Color.FromArgb(243, 244, 245);
		dgvFinishedTasks.BorderStyle = BorderStyle.None;
		dgvFinishedTasks.CellBorderStyle = DataGridViewCellBorderStyle.None;
		dgvFinishedTasks.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		DataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
		DataGridViewCellStyle5.BackColor = SystemColors.Control;
		DataGridViewCellStyle5.Font = new Font("Arial", 9.0F);
		DataGridViewCellStyle5.ForeColor = SystemColors.WindowText;
		DataGridViewCellStyle5.SelectionBackColor = SystemColors.Control;
		DataGridViewCellStyle5.SelectionForeColor = SystemColors.WindowText;
		DataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
		dgvFinishedTasks.ColumnHeadersDefaultCellStyle = DataGridViewCellStyle5;
		dgvFinishedTasks.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		dgvFinishedTasks.Columns.AddRange(new DataGridViewColumn[] {
			this.colFinishedProfileCaption,
			this.colFinishedProfile,
			this.colFinishedDateCaption,
			this.colFinishedDate,
			this.colFinishedData1Caption,
			this.colFinishedData1,
			this.colFinishedData2Caption,
			this.colFinishedData2,
			this.colFinishedProcessStatusCaption,
			this.colFinishedProcessStatus
		});
		dgvFinishedTasks.ContextMenuStrip = ctmgvReadyTasks;
		resources.ApplyResources(dgvFinishedTasks, "dgvFinishedTasks");
		dgvFinishedTasks.MultiSelect = false;
		dgvFinishedTasks.Name = "dgvFinishedTasks";
		dgvFinishedTasks.ReadOnly = true;
		dgvFinishedTasks.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		dgvFinishedTasks.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
		DataGridViewCellStyle6.BackColor = Color.FromArgb(240, 240, 240);
		DataGridViewCellStyle6.SelectionBackColor = Color.FromArgb(240, 240, 240);
		dgvFinishedTasks.RowsDefaultCellStyle = DataGridViewCellStyle6;
		dgvFinishedTasks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		dgvFinishedTasks.VirtualMode = true;
		dgvFinishedTasks.CellContextMenuStripNeeded += dataGridView_CellContextMenuStripNeeded;
		dgvFinishedTasks.CellPainting += dgvReadyTasks_CellPainting;
		dgvFinishedTasks.CellToolTipTextNeeded += dataGridView_CellToolTipTextNeeded;
		dgvFinishedTasks.CellValueNeeded += dgvReadyTasks_CellValueNeeded;
		dgvFinishedTasks.RowPostPaint += dgvReadyTasks_RowPostPaint;
		dgvFinishedTasks.Scroll += dataGridView_Scroll;
		//tabFailure
		tabFailure.Controls.Add(pnlDGVFailureTasks);
		resources.ApplyResources(tabFailure, "tabFailure");
		tabFailure.Name = "tabFailure";
		tabFailure.UseVisualStyleBackColor = true;
		//pnlDGVFailureTasks
		pnlDGVFailureTasks.BackColor = Color.Silver;
		pnlDGVFailureTasks.Controls.Add(dgvFailureTasks);
		resources.ApplyResources(pnlDGVFailureTasks, "pnlDGVFailureTasks");
		pnlDGVFailureTasks.Name = "pnlDGVFailureTasks";
		//dgvFailureTasks
		dgvFailureTasks.AllowUserToAddRows = false;
		dgvFailureTasks.AllowUserToDeleteRows = false;
		dgvFailureTasks.AllowUserToResizeColumns = false;
		dgvFailureTasks.AllowUserToResizeRows = false;
		DataGridViewCellStyle7.BackColor = Color.FromArgb(230, 230, 230);
		DataGridViewCellStyle7.SelectionBackColor = Color.FromArgb(230, 230, 230);
		dgvFailureTasks.AlternatingRowsDefaultCellStyle = DataGridViewCellStyle7;
		dgvFailureTasks.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
		dgvFailureTasks.BackgroundColor = Color.FromArgb(243, 244, 245);
		dgvFailureTasks.BorderStyle = BorderStyle.None;
		dgvFailureTasks.CellBorderStyle = DataGridViewCellBorderStyle.None;
		dgvFailureTasks.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		DataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
		DataGridViewCellStyle8.BackColor = SystemColors.Control;
		DataGridViewCellStyle8.Font = new Font("Arial", 9.0F);
		DataGridViewCellStyle8.ForeColor = SystemColors.WindowText;
		DataGridViewCellStyle8.SelectionBackColor = SystemColors.Control;
		DataGridViewCellStyle8.SelectionForeColor = SystemColors.WindowText;
		DataGridViewCellStyle8.WrapMode = DataGridViewTriState.True;
		dgvFailureTasks.ColumnHeadersDefaultCellStyle = DataGridViewCellStyle8;
		dgvFailureTasks.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		dgvFailureTasks.Columns.AddRange(new DataGridViewColumn[] {
			this.colFailedProfileCaption,
			this.colFailedProfile,
			this.colFailedDateCaption,
			this.colFailedDate,
			this.colFailedData1Caption,
			this.colFailedData1,
			this.colFailedData2Caption,
			this.colFailedData2,
			this.colFailedProcessStatusCaption,
			this.colFailedProcessStatus
		});
		dgvFailureTasks.ContextMenuStrip = ctmgvReadyTasks;
		resources.ApplyResources(dgvFailureTasks, "dgvFailureTasks");
		dgvFailureTasks.MultiSelect = false;
		dgvFailureTasks.Name = "dgvFailureTasks";
		dgvFailureTasks.ReadOnly = true;
		dgvFailureTasks.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		dgvFailureTasks.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
		DataGridViewCellStyle9.BackColor = Color.FromArgb(240, 240, 240);
		DataGridViewCellStyle9.SelectionBackColor = Color.FromArgb(240, 240, 240);
		dgvFailureTasks.RowsDefaultCellStyle = DataGridViewCellStyle9;
		dgvFailureTasks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		dgvFailureTasks.VirtualMode = true;
		dgvFailureTasks.CellContextMenuStripNeeded += dataGridView_CellContextMenuStripNeeded;
		dgvFailureTasks.CellPainting += dgvReadyTasks_CellPainting;
		dgvFailureTasks.CellToolTipTextNeeded += dataGridView_CellToolTipTextNeeded;
		dgvFailureTasks.CellValueNeeded += dgvReadyTasks_CellValueNeeded;
		dgvFailureTasks.RowPostPaint += dgvReadyTasks_RowPostPaint;
		dgvFailureTasks.Scroll += dataGridView_Scroll;
		//TabPage4
		TabPage4.Controls.Add(pnlDGVrningTasks);
		resources.ApplyResources(TabPage4, "TabPage4");
		TabPage4.Name = "TabPage4";
		TabPage4.UseVisualStyleBackColor = true;
		//pnlDGVrningTasks
		pnlDGVrningTasks.BackColor = Color.Silver;
		pnlDGVrningTasks.Controls.Add(dgvWarningTasks);
		resources.ApplyResources(pnlDGVrningTasks, "pnlDGVrningTasks");
		pnlDGVrningTasks.Name = "pnlDGVrningTasks";
		//dgvWarningTasks
		dgvWarningTasks.AllowUserToAddRows = false;
		dgvWarningTasks.AllowUserToDeleteRows = false;
		dgvWarningTasks.AllowUserToResizeColumns = false;
		dgvWarningTasks.AllowUserToResizeRows = false;
		DataGridViewCellStyle10.BackColor = Color.FromArgb(230, 230, 230);
		DataGridViewCellStyle10.SelectionBackColor = Color.FromArgb(230, 230, 230);
		dgvWarningTasks.AlternatingRowsDefaultCellStyle = DataGridViewCellStyle10;
		dgvWarningTasks.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
		dgvWarningTasks.BackgroundColor = Color.FromArgb(243, 244, 245);
		dgvWarningTasks.BorderStyle = BorderStyle.None;
		dgvWarningTasks.CellBorderStyle = DataGridViewCellBorderStyle.None;
		dgvWarningTasks.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		DataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleLeft;
		DataGridViewCellStyle11.BackColor = SystemColors.Control;
		DataGridViewCellStyle11.Font = new Font("Arial", 9.0F);
		DataGridViewCellStyle11.ForeColor = SystemColors.WindowText;
		DataGridViewCellStyle11.SelectionBackColor = SystemColors.Control;
		DataGridViewCellStyle11.SelectionForeColor = SystemColors.WindowText;
		DataGridViewCellStyle11.WrapMode = DataGridViewTriState.True;
		dgvWarningTasks.ColumnHeadersDefaultCellStyle = DataGridViewCellStyle11;
		dgvWarningTasks.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		dgvWarningTasks.Columns.AddRange(new DataGridViewColumn[] {
			this.colWarningProfileCaption,
			this.colWarningProfile,
			this.colWarningDateCaption,
			this.colWarningDate,
			this.colWarningData1Caption,
			this.colWarningData1,
			this.colWarningData2Caption,
			this.colWarningData2,
			this.colWarningProcessStatusCaption,
			this.colWarningProcessStatus
		});
		dgvWarningTasks.ContextMenuStrip = ctmgvReadyTasks;
		resources.ApplyResources(dgvWarningTasks, "dgvWarningTasks");
		dgvWarningTasks.MultiSelect = false;
		dgvWarningTasks.Name = "dgvWarningTasks";
		dgvWarningTasks.ReadOnly = true;
		dgvWarningTasks.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		dgvWarningTasks.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
		DataGridViewCellStyle12.BackColor = Color.FromArgb(240, 240, 240);
		DataGridViewCellStyle12.SelectionBackColor = Color.FromArgb(240, 240, 240);
		dgvWarningTasks.RowsDefaultCellStyle = DataGridViewCellStyle12;
		dgvWarningTasks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		dgvWarningTasks.VirtualMode = true;
		dgvWarningTasks.CellContextMenuStripNeeded += dataGridView_CellContextMenuStripNeeded;
		dgvWarningTasks.CellPainting += dgvReadyTasks_CellPainting;
		dgvWarningTasks.CellToolTipTextNeeded += dataGridView_CellToolTipTextNeeded;
		dgvWarningTasks.CellValueNeeded += dgvReadyTasks_CellValueNeeded;
		dgvWarningTasks.RowPostPaint += dgvReadyTasks_RowPostPaint;
		dgvWarningTasks.Scroll += dataGridView_Scroll;
		//imlColumns
		imlColumns.ImageStream = (ImageListStreamer)resources.GetObject("imlColumns.ImageStream");
		imlColumns.TransparentColor = Color.Transparent;
		imlColumns.Images.SetKeyName(0, "General");
		imlColumns.Images.SetKeyName(1, "User");
		imlColumns.Images.SetKeyName(2, "Path");
		imlColumns.Images.SetKeyName(3, "Data");
		imlColumns.Images.SetKeyName(4, "Exe");
		imlColumns.Images.SetKeyName(5, "Mail");
		imlColumns.Images.SetKeyName(6, "Result");
		//colProfileCaption
		colProfileCaption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle13.ForeColor = Color.Gray;
		DataGridViewCellStyle13.Padding = new Padding(7, 4, 0, 4);
		DataGridViewCellStyle13.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle13.WrapMode = DataGridViewTriState.True;
		colProfileCaption.DefaultCellStyle = DataGridViewCellStyle13;
		resources.ApplyResources(colProfileCaption, "colProfileCaption");
		colProfileCaption.Name = "colProfileCaption";
		colProfileCaption.ReadOnly = true;
		colProfileCaption.Resizable = DataGridViewTriState.False;
		colProfileCaption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colProfile
		colProfile.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle14.ForeColor = Color.Black;
		DataGridViewCellStyle14.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle14.SelectionForeColor = Color.Black;
		DataGridViewCellStyle14.WrapMode = DataGridViewTriState.True;
		colProfile.DefaultCellStyle = DataGridViewCellStyle14;
		resources.ApplyResources(colProfile, "colProfile");
		colProfile.Name = "colProfile";
		colProfile.ReadOnly = true;
		colProfile.Resizable = DataGridViewTriState.False;
		colProfile.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colDateCaption
		colDateCaption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle15.ForeColor = Color.Gray;
		DataGridViewCellStyle15.Padding = new Padding(2, 4, 0, 4);
		DataGridViewCellStyle15.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle15.WrapMode = DataGridViewTriState.True;
		colDateCaption.DefaultCellStyle = DataGridViewCellStyle15;
		resources.ApplyResources(colDateCaption, "colDateCaption");
		colDateCaption.Name = "colDateCaption";
		colDateCaption.ReadOnly = true;
		colDateCaption.Resizable = DataGridViewTriState.False;
		colDateCaption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colDate
		colDate.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle16.ForeColor = Color.Black;
		DataGridViewCellStyle16.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle16.SelectionForeColor = Color.Black;
		DataGridViewCellStyle16.WrapMode = DataGridViewTriState.True;
		colDate.DefaultCellStyle = DataGridViewCellStyle16;
		resources.ApplyResources(colDate, "col_AEPTasksControl_colDate");
		colDate.Name = "col_AEPTasksControl_colDate";
		colDate.ReadOnly = true;
		colDate.Resizable = DataGridViewTriState.False;
		colDate.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colData1Caption
		colData1Caption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle17.ForeColor = Color.Gray;
		DataGridViewCellStyle17.Padding = new Padding(2, 4, 0, 4);
		DataGridViewCellStyle17.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle17.WrapMode = DataGridViewTriState.True;
		colData1Caption.DefaultCellStyle = DataGridViewCellStyle17;
		resources.ApplyResources(colData1Caption, "colData1Caption");
		colData1Caption.Name = "colData1Caption";
		colData1Caption.ReadOnly = true;
		colData1Caption.Resizable = DataGridViewTriState.False;
		colData1Caption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colData1
		colData1.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle18.ForeColor = Color.Black;
		DataGridViewCellStyle18.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle18.SelectionForeColor = Color.Black;
		DataGridViewCellStyle18.WrapMode = DataGridViewTriState.True;
		colData1.DefaultCellStyle = DataGridViewCellStyle18;
		resources.ApplyResources(colData1, "colData1");
		colData1.Name = "colData1";
		colData1.ReadOnly = true;
		colData1.Resizable = DataGridViewTriState.False;
		colData1.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colData2Caption
		colData2Caption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle19.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle19.ForeColor = Color.Gray;
		DataGridViewCellStyle19.Padding = new Padding(2, 4, 0, 4);
		DataGridViewCellStyle19.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle19.WrapMode = DataGridViewTriState.True;
		colData2Caption.DefaultCellStyle = DataGridViewCellStyle19;
		resources.ApplyResources(colData2Caption, "colData2Caption");
		colData2Caption.Name = "colData2Caption";
		colData2Caption.ReadOnly = true;
		colData2Caption.Resizable = DataGridViewTriState.False;
		colData2Caption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colData2
		colData2.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle20.ForeColor = Color.Black;
		DataGridViewCellStyle20.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle20.SelectionForeColor = Color.Black;
		DataGridViewCellStyle20.WrapMode = DataGridViewTriState.True;
		colData2.DefaultCellStyle = DataGridViewCellStyle20;
		resources.ApplyResources(colData2, "col_AEPTasksControl_colData2");
		colData2.Name = "col_AEPTasksControl_colData2";
		colData2.ReadOnly = true;
		colData2.Resizable = DataGridViewTriState.False;
		colData2.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colProcessStatusCaption
		colProcessStatusCaption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle21.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle21.ForeColor = Color.Gray;
		DataGridViewCellStyle21.Padding = new Padding(2, 4, 0, 4);
		DataGridViewCellStyle21.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle21.WrapMode = DataGridViewTriState.True;
		colProcessStatusCaption.DefaultCellStyle = DataGridViewCellStyle21;
		resources.ApplyResources(colProcessStatusCaption, "colProcessStatusCaption");
		colProcessStatusCaption.Name = "colProcessStatusCaption";
		colProcessStatusCaption.ReadOnly = true;
		colProcessStatusCaption.Resizable = DataGridViewTriState.False;
		colProcessStatusCaption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colProcessStatus
		colProcessStatus.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle22.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle22.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle22.WrapMode = DataGridViewTriState.True;
		colProcessStatus.DefaultCellStyle = DataGridViewCellStyle22;
		resources.ApplyResources(colProcessStatus, "colProcessStatus");
		colProcessStatus.Name = "colProcessStatus";
		colProcessStatus.ReadOnly = true;
		colProcessStatus.Resizable = DataGridViewTriState.False;
		colProcessStatus.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFinishedProfileCaption
		colFinishedProfileCaption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle23.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle23.ForeColor = Color.Gray;
		DataGridViewCellStyle23.Padding = new Padding(7, 4, 0, 4);
		DataGridViewCellStyle23.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle23.WrapMode = DataGridViewTriState.True;
		colFinishedProfileCaption.DefaultCellStyle = DataGridViewCellStyle23;
		resources.ApplyResources(colFinishedProfileCaption, "colFinishedProfileCaption");
		colFinishedProfileCaption.Name = "colFinishedProfileCaption";
		colFinishedProfileCaption.ReadOnly = true;
		colFinishedProfileCaption.Resizable = DataGridViewTriState.False;
		colFinishedProfileCaption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFinishedProfile
		colFinishedProfile.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle24.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle24.ForeColor = Color.Black;
		DataGridViewCellStyle24.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle24.SelectionForeColor = Color.Black;
		DataGridViewCellStyle24.WrapMode = DataGridViewTriState.True;
		colFinishedProfile.DefaultCellStyle = DataGridViewCellStyle24;
		resources.ApplyResources(colFinishedProfile, "colFinishedProfile");
		colFinishedProfile.Name = "colFinishedProfile";
		colFinishedProfile.ReadOnly = true;
		colFinishedProfile.Resizable = DataGridViewTriState.False;
		colFinishedProfile.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFinishedDateCaption
		colFinishedDateCaption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle25.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle25.ForeColor = Color.Gray;
		DataGridViewCellStyle25.Padding = new Padding(2, 4, 0, 4);
		DataGridViewCellStyle25.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle25.WrapMode = DataGridViewTriState.True;
		colFinishedDateCaption.DefaultCellStyle = DataGridViewCellStyle25;
		resources.ApplyResources(colFinishedDateCaption, "colFinishedDateCaption");
		colFinishedDateCaption.Name = "colFinishedDateCaption";
		colFinishedDateCaption.ReadOnly = true;
		colFinishedDateCaption.Resizable = DataGridViewTriState.False;
		colFinishedDateCaption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFinishedDate
		colFinishedDate.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle26.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle26.ForeColor = Color.Black;
		DataGridViewCellStyle26.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle26.SelectionForeColor = Color.Black;
		DataGridViewCellStyle26.WrapMode = DataGridViewTriState.True;
		colFinishedDate.DefaultCellStyle = DataGridViewCellStyle26;
		resources.ApplyResources(colFinishedDate, "colFinishedDate");
		colFinishedDate.Name = "colFinishedDate";
		colFinishedDate.ReadOnly = true;
		colFinishedDate.Resizable = DataGridViewTriState.False;
		colFinishedDate.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFinishedData1Caption
		colFinishedData1Caption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle27.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle27.ForeColor = Color.Gray;
		DataGridViewCellStyle27.Padding = new Padding(2, 4, 0, 4);
		DataGridViewCellStyle27.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle27.WrapMode = DataGridViewTriState.True;
		colFinishedData1Caption.DefaultCellStyle = DataGridViewCellStyle27;
		resources.ApplyResources(colFinishedData1Caption, "colFinishedData1Caption");
		colFinishedData1Caption.Name = "colFinishedData1Caption";
		colFinishedData1Caption.ReadOnly = true;
		colFinishedData1Caption.Resizable = DataGridViewTriState.False;
		colFinishedData1Caption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFinishedData1
		colFinishedData1.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle28.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle28.ForeColor = Color.Black;
		DataGridViewCellStyle28.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle28.SelectionForeColor = Color.Black;
		DataGridViewCellStyle28.WrapMode = DataGridViewTriState.True;
		colFinishedData1.DefaultCellStyle = DataGridViewCellStyle28;
		resources.ApplyResources(colFinishedData1, "colFinishedData1");
		colFinishedData1.Name = "colFinishedData1";
		colFinishedData1.ReadOnly = true;
		colFinishedData1.Resizable = DataGridViewTriState.False;
		colFinishedData1.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFinishedData2Caption
		colFinishedData2Caption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle29.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle29.ForeColor = Color.Gray;
		DataGridViewCellStyle29.Padding = new Padding(2, 4, 0, 4);
		DataGridViewCellStyle29.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle29.WrapMode = DataGridViewTriState.True;
		colFinishedData2Caption.DefaultCellStyle = DataGridViewCellStyle29;
		resources.ApplyResources(colFinishedData2Caption, "colFinishedData2Caption");
		colFinishedData2Caption.Name = "colFinishedData2Caption";
		colFinishedData2Caption.ReadOnly = true;
		colFinishedData2Caption.Resizable = DataGridViewTriState.False;
		colFinishedData2Caption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFinishedData2
		colFinishedData2.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle30.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle30.ForeColor = Color.Black;
		DataGridViewCellStyle30.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle30.SelectionForeColor = Color.Black;
		DataGridViewCellStyle30.WrapMode = DataGridViewTriState.True;
		colFinishedData2.DefaultCellStyle = DataGridViewCellStyle30;
		resources.ApplyResources(colFinishedData2, "colFinishedData2");
		colFinishedData2.Name = "colFinishedData2";
		colFinishedData2.ReadOnly = true;
		colFinishedData2.Resizable = DataGridViewTriState.False;
		colFinishedData2.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFinishedProcessStatusCaption
		colFinishedProcessStatusCaption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle31.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle31.ForeColor = Color.Gray;
		DataGridViewCellStyle31.Padding = new Padding(2, 4, 0, 4);
		DataGridViewCellStyle31.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle31.WrapMode = DataGridViewTriState.True;
		colFinishedProcessStatusCaption.DefaultCellStyle = DataGridViewCellStyle31;
		resources.ApplyResources(colFinishedProcessStatusCaption, "colFinishedProcessStatusCaption");
		colFinishedProcessStatusCaption.Name = "colFinishedProcessStatusCaption";
		colFinishedProcessStatusCaption.ReadOnly = true;
		colFinishedProcessStatusCaption.Resizable = DataGridViewTriState.False;
		colFinishedProcessStatusCaption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFinishedProcessStatus
		colFinishedProcessStatus.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle32.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle32.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle32.WrapMode = DataGridViewTriState.True;
		colFinishedProcessStatus.DefaultCellStyle = DataGridViewCellStyle32;
		resources.ApplyResources(colFinishedProcessStatus, "colFinishedProcessStatus");
		colFinishedProcessStatus.Name = "colFinishedProcessStatus";
		colFinishedProcessStatus.ReadOnly = true;
		colFinishedProcessStatus.Resizable = DataGridViewTriState.False;
		colFinishedProcessStatus.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFailedProfileCaption
		colFailedProfileCaption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle33.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle33.ForeColor = Color.Gray;
		DataGridViewCellStyle33.Padding = new Padding(7, 4, 0, 4);
		DataGridViewCellStyle33.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle33.WrapMode = DataGridViewTriState.True;
		colFailedProfileCaption.DefaultCellStyle = DataGridViewCellStyle33;
		resources.ApplyResources(colFailedProfileCaption, "colFailedProfileCaption");
		colFailedProfileCaption.Name = "colFailedProfileCaption";
		colFailedProfileCaption.ReadOnly = true;
		colFailedProfileCaption.Resizable = DataGridViewTriState.False;
		colFailedProfileCaption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFailedProfile
		colFailedProfile.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle34.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle34.ForeColor = Color.Black;
		DataGridViewCellStyle34.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle34.SelectionForeColor = Color.Black;
		DataGridViewCellStyle34.WrapMode = DataGridViewTriState.True;
		colFailedProfile.DefaultCellStyle = DataGridViewCellStyle34;
		resources.ApplyResources(colFailedProfile, "colFailedProfile");
		colFailedProfile.Name = "colFailedProfile";
		colFailedProfile.ReadOnly = true;
		colFailedProfile.Resizable = DataGridViewTriState.False;
		colFailedProfile.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFailedDateCaption
		colFailedDateCaption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle35.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle35.ForeColor = Color.Gray;
		DataGridViewCellStyle35.Padding = new Padding(2, 4, 0, 4);
		DataGridViewCellStyle35.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle35.WrapMode = DataGridViewTriState.True;
		colFailedDateCaption.DefaultCellStyle = DataGridViewCellStyle35;
		resources.ApplyResources(colFailedDateCaption, "colFailedDateCaption");
		colFailedDateCaption.Name = "colFailedDateCaption";
		colFailedDateCaption.ReadOnly = true;
		colFailedDateCaption.Resizable = DataGridViewTriState.False;
		colFailedDateCaption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFailedDate
		colFailedDate.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle36.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle36.ForeColor = Color.Black;
		DataGridViewCellStyle36.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle36.SelectionForeColor = Color.Black;
		DataGridViewCellStyle36.WrapMode = DataGridViewTriState.True;
		colFailedDate.DefaultCellStyle = DataGridViewCellStyle36;
		resources.ApplyResources(colFailedDate, "colFailedDate");
		colFailedDate.Name = "colFailedDate";
		colFailedDate.ReadOnly = true;
		colFailedDate.Resizable = DataGridViewTriState.False;
		colFailedDate.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFailedData1Caption
		colFailedData1Caption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle37.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle37.ForeColor = Color.Gray;
		DataGridViewCellStyle37.Padding = new Padding(2, 4, 0, 4);
		DataGridViewCellStyle37.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle37.WrapMode = DataGridViewTriState.True;
		colFailedData1Caption.DefaultCellStyle = DataGridViewCellStyle37;
		resources.ApplyResources(colFailedData1Caption, "colFailedData1Caption");
		colFailedData1Caption.Name = "colFailedData1Caption";
		colFailedData1Caption.ReadOnly = true;
		colFailedData1Caption.Resizable = DataGridViewTriState.False;
		colFailedData1Caption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFailedData1
		colFailedData1.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle38.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle38.ForeColor = Color.Black;
		DataGridViewCellStyle38.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle38.SelectionForeColor = Color.Black;
		DataGridViewCellStyle38.WrapMode = DataGridViewTriState.True;
		colFailedData1.DefaultCellStyle = DataGridViewCellStyle38;
		resources.ApplyResources(colFailedData1, "colFailedData1");
		colFailedData1.Name = "colFailedData1";
		colFailedData1.ReadOnly = true;
		colFailedData1.Resizable = DataGridViewTriState.False;
		colFailedData1.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFailedData2Caption
		colFailedData2Caption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle39.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle39.ForeColor = Color.Gray;
		DataGridViewCellStyle39.Padding = new Padding(2, 4, 0, 4);
		DataGridViewCellStyle39.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle39.WrapMode = DataGridViewTriState.True;
		colFailedData2Caption.DefaultCellStyle = DataGridViewCellStyle39;
		resources.ApplyResources(colFailedData2Caption, "colFailedData2Caption");
		colFailedData2Caption.Name = "colFailedData2Caption";
		colFailedData2Caption.ReadOnly = true;
		colFailedData2Caption.Resizable = DataGridViewTriState.False;
		colFailedData2Caption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFailedData2
		colFailedData2.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle40.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle40.ForeColor = Color.Black;
		DataGridViewCellStyle40.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle40.SelectionForeColor = Color.Black;
		DataGridViewCellStyle40.WrapMode = DataGridViewTriState.True;
		colFailedData2.DefaultCellStyle = DataGridViewCellStyle40;
		resources.ApplyResources(colFailedData2, "colFailedData2");
		colFailedData2.Name = "colFailedData2";
		colFailedData2.ReadOnly = true;
		colFailedData2.Resizable = DataGridViewTriState.False;
		colFailedData2.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFailedProcessStatusCaption
		colFailedProcessStatusCaption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle41.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle41.ForeColor = Color.Gray;
		DataGridViewCellStyle41.Padding = new Padding(2, 4, 0, 4);
		DataGridViewCellStyle41.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle41.WrapMode = DataGridViewTriState.True;
		colFailedProcessStatusCaption.DefaultCellStyle = DataGridViewCellStyle41;
		resources.ApplyResources(colFailedProcessStatusCaption, "colFailedProcessStatusCaption");
		colFailedProcessStatusCaption.Name = "colFailedProcessStatusCaption";
		colFailedProcessStatusCaption.ReadOnly = true;
		colFailedProcessStatusCaption.Resizable = DataGridViewTriState.False;
		colFailedProcessStatusCaption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colFailedProcessStatus
		colFailedProcessStatus.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle42.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle42.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle42.WrapMode = DataGridViewTriState.True;
		colFailedProcessStatus.DefaultCellStyle = DataGridViewCellStyle42;
		resources.ApplyResources(colFailedProcessStatus, "colFailedProcessStatus");
		colFailedProcessStatus.Name = "colFailedProcessStatus";
		colFailedProcessStatus.ReadOnly = true;
		colFailedProcessStatus.Resizable = DataGridViewTriState.False;
		colFailedProcessStatus.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colWarningProfileCaption
		colWarningProfileCaption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle43.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle43.ForeColor = Color.Gray;
		DataGridViewCellStyle43.Padding = new Padding(7, 4, 0, 4);
		DataGridViewCellStyle43.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle43.WrapMode = DataGridViewTriState.True;
		colWarningProfileCaption.DefaultCellStyle = DataGridViewCellStyle43;
		resources.ApplyResources(colWarningProfileCaption, "colWarningProfileCaption");
		colWarningProfileCaption.Name = "colWarningProfileCaption";
		colWarningProfileCaption.ReadOnly = true;
		colWarningProfileCaption.Resizable = DataGridViewTriState.False;
		colWarningProfileCaption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colWarningProfile
		colWarningProfile.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle44.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle44.ForeColor = Color.Black;
		DataGridViewCellStyle44.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle44.SelectionForeColor = Color.Black;
		DataGridViewCellStyle44.WrapMode = DataGridViewTriState.True;
		colWarningProfile.DefaultCellStyle = DataGridViewCellStyle44;
		resources.ApplyResources(colWarningProfile, "colWarningProfile");
		colWarningProfile.Name = "colWarningProfile";
		colWarningProfile.ReadOnly = true;
		colWarningProfile.Resizable = DataGridViewTriState.False;
		colWarningProfile.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colWarningDateCaption
		colWarningDateCaption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle45.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle45.ForeColor = Color.Gray;
		DataGridViewCellStyle45.Padding = new Padding(2, 4, 0, 4);
		DataGridViewCellStyle45.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle45.WrapMode = DataGridViewTriState.True;
		colWarningDateCaption.DefaultCellStyle = DataGridViewCellStyle45;
		resources.ApplyResources(colWarningDateCaption, "colWarningDateCaption");
		colWarningDateCaption.Name = "colWarningDateCaption";
		colWarningDateCaption.ReadOnly = true;
		colWarningDateCaption.Resizable = DataGridViewTriState.False;
		colWarningDateCaption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colWarningDate
		colWarningDate.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle46.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle46.ForeColor = Color.Black;
		DataGridViewCellStyle46.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle46.SelectionForeColor = Color.Black;
		DataGridViewCellStyle46.WrapMode = DataGridViewTriState.True;
		colWarningDate.DefaultCellStyle = DataGridViewCellStyle46;
		resources.ApplyResources(colWarningDate, "colWarningDate");
		colWarningDate.Name = "colWarningDate";
		colWarningDate.ReadOnly = true;
		colWarningDate.Resizable = DataGridViewTriState.False;
		colWarningDate.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colWarningData1Caption
		colWarningData1Caption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle47.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle47.ForeColor = Color.Gray;
		DataGridViewCellStyle47.Padding = new Padding(2, 4, 0, 4);
		DataGridViewCellStyle47.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle47.WrapMode = DataGridViewTriState.True;
		colWarningData1Caption.DefaultCellStyle = DataGridViewCellStyle47;
		resources.ApplyResources(colWarningData1Caption, "colWarningData1Caption");
		colWarningData1Caption.Name = "colWarningData1Caption";
		colWarningData1Caption.ReadOnly = true;
		colWarningData1Caption.Resizable = DataGridViewTriState.False;
		colWarningData1Caption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colWarningData1
		colWarningData1.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle48.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle48.ForeColor = Color.Black;
		DataGridViewCellStyle48.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle48.SelectionForeColor = Color.Black;
		DataGridViewCellStyle48.WrapMode = DataGridViewTriState.True;
		colWarningData1.DefaultCellStyle = DataGridViewCellStyle48;
		resources.ApplyResources(colWarningData1, "colWarningData1");
		colWarningData1.Name = "colWarningData1";
		colWarningData1.ReadOnly = true;
		colWarningData1.Resizable = DataGridViewTriState.False;
		colWarningData1.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colWarningData2Caption
		colWarningData2Caption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle49.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle49.ForeColor = Color.Gray;
		DataGridViewCellStyle49.Padding = new Padding(2, 4, 0, 4);
		DataGridViewCellStyle49.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle49.WrapMode = DataGridViewTriState.True;
		colWarningData2Caption.DefaultCellStyle = DataGridViewCellStyle49;
		resources.ApplyResources(colWarningData2Caption, "colWarningData2Caption");
		colWarningData2Caption.Name = "colWarningData2Caption";
		colWarningData2Caption.ReadOnly = true;
		colWarningData2Caption.Resizable = DataGridViewTriState.False;
		colWarningData2Caption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colWarningData2
		colWarningData2.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle50.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle50.ForeColor = Color.Black;
		DataGridViewCellStyle50.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle50.SelectionForeColor = Color.Black;
		DataGridViewCellStyle50.WrapMode = DataGridViewTriState.True;
		colWarningData2.DefaultCellStyle = DataGridViewCellStyle50;
		resources.ApplyResources(colWarningData2, "colWarningData2");
		colWarningData2.Name = "colWarningData2";
		colWarningData2.ReadOnly = true;
		colWarningData2.Resizable = DataGridViewTriState.False;
		colWarningData2.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colWarningProcessStatusCaption
		colWarningProcessStatusCaption.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle51.Alignment = DataGridViewContentAlignment.TopRight;
		DataGridViewCellStyle51.ForeColor = Color.Gray;
		DataGridViewCellStyle51.Padding = new Padding(2, 4, 0, 4);
		DataGridViewCellStyle51.SelectionForeColor = Color.Gray;
		DataGridViewCellStyle51.WrapMode = DataGridViewTriState.True;
		colWarningProcessStatusCaption.DefaultCellStyle = DataGridViewCellStyle51;
		resources.ApplyResources(colWarningProcessStatusCaption, "colWarningProcessStatusCaption");
		colWarningProcessStatusCaption.Name = "colWarningProcessStatusCaption";
		colWarningProcessStatusCaption.ReadOnly = true;
		colWarningProcessStatusCaption.Resizable = DataGridViewTriState.False;
		colWarningProcessStatusCaption.SortMode = DataGridViewColumnSortMode.NotSortable;
		//colWarningProcessStatus
		colWarningProcessStatus.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
		DataGridViewCellStyle52.Alignment = DataGridViewContentAlignment.TopLeft;
		DataGridViewCellStyle52.Padding = new Padding(0, 4, 2, 4);
		DataGridViewCellStyle52.WrapMode = DataGridViewTriState.True;
		colWarningProcessStatus.DefaultCellStyle = DataGridViewCellStyle52;
		resources.ApplyResources(colWarningProcessStatus, "colWarningProcessStatus");
		colWarningProcessStatus.Name = "colWarningProcessStatus";
		colWarningProcessStatus.ReadOnly = true;
		colWarningProcessStatus.Resizable = DataGridViewTriState.False;
		colWarningProcessStatus.SortMode = DataGridViewColumnSortMode.NotSortable;
		//ucReadyTasks
		resources.ApplyResources(this, "$this");
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(tclTaskList);
		Name = "ucReadyTasks";
		Load += ucReadyTasks_Load;
		((System.ComponentModel.ISupportInitialize)dgvReadyTasks).EndInit();
		ctmgvReadyTasks.ResumeLayout(false);
		tclTaskList.ResumeLayout(false);
		tabReady.ResumeLayout(false);
		pnlDGVReadyTasks.ResumeLayout(false);
		tabFinished.ResumeLayout(false);
		pnlDGVFinishedTasks.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)dgvFinishedTasks).EndInit();
		tabFailure.ResumeLayout(false);
		pnlDGVFailureTasks.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)dgvFailureTasks).EndInit();
		TabPage4.ResumeLayout(false);
		pnlDGVrningTasks.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)dgvWarningTasks).EndInit();
		ResumeLayout(false);
	}
	private DataGridView dgvCurrentTasks;
	internal DataGridView dgvReadyTasks;
	internal ContextMenuStrip ctmgvReadyTasks;
	internal ToolStripMenuItem miReadyCopyFile;
	internal ToolStripMenuItem miReadyCopyDirectory;
	internal ToolStripSeparator ToolStripSeparator2;
	internal ToolStripMenuItem miReadyCopyToReports;
	internal ImageList imlImages;
	internal TabControl tclTaskList;
	internal TabPage tabReady;
	internal TabPage tabFinished;
	internal TabPage tabFailure;
	internal TabPage TabPage4;
	internal DataGridView dgvFinishedTasks;
	internal DataGridView dgvFailureTasks;
	internal DataGridView dgvWarningTasks;
	internal Panel pnlDGVReadyTasks;
	internal Panel pnlDGVFinishedTasks;
	internal Panel pnlDGVFailureTasks;
	internal ToolStripSeparator ToolStripSeparator1;
	internal ToolStripMenuItem miReadyPreview;
	internal Panel pnlDGVrningTasks;
	internal ImageList imlColumns;
	internal DataGridViewTextBoxColumn colProfileCaption;
	internal DataGridViewTextBoxColumn colProfile;
	internal DataGridViewTextBoxColumn colDateCaption;
	internal DataGridViewTextBoxColumn colDate;
	internal DataGridViewTextBoxColumn colData1Caption;
	internal DataGridViewTextBoxColumn colData1;
	internal DataGridViewTextBoxColumn colData2Caption;
	internal DataGridViewTextBoxColumn colData2;
	internal DataGridViewTextBoxColumn colProcessStatusCaption;
	internal DataGridViewTextBoxColumn colProcessStatus;
	internal DataGridViewTextBoxColumn colFinishedProfileCaption;
	internal DataGridViewTextBoxColumn colFinishedProfile;
	internal DataGridViewTextBoxColumn colFinishedDateCaption;
	internal DataGridViewTextBoxColumn colFinishedDate;
	internal DataGridViewTextBoxColumn colFinishedData1Caption;
	internal DataGridViewTextBoxColumn colFinishedData1;
	internal DataGridViewTextBoxColumn colFinishedData2Caption;
	internal DataGridViewTextBoxColumn colFinishedData2;
	internal DataGridViewTextBoxColumn colFinishedProcessStatusCaption;
	internal DataGridViewTextBoxColumn colFinishedProcessStatus;
	internal DataGridViewTextBoxColumn colFailedProfileCaption;
	internal DataGridViewTextBoxColumn colFailedProfile;
	internal DataGridViewTextBoxColumn colFailedDateCaption;
	internal DataGridViewTextBoxColumn colFailedDate;
	internal DataGridViewTextBoxColumn colFailedData1Caption;
	internal DataGridViewTextBoxColumn colFailedData1;
	internal DataGridViewTextBoxColumn colFailedData2Caption;
	internal DataGridViewTextBoxColumn colFailedData2;
	internal DataGridViewTextBoxColumn colFailedProcessStatusCaption;
	internal DataGridViewTextBoxColumn colFailedProcessStatus;
	internal DataGridViewTextBoxColumn colWarningProfileCaption;
	internal DataGridViewTextBoxColumn colWarningProfile;
	internal DataGridViewTextBoxColumn colWarningDateCaption;
	internal DataGridViewTextBoxColumn colWarningDate;
	internal DataGridViewTextBoxColumn colWarningData1Caption;
	internal DataGridViewTextBoxColumn colWarningData1;
	internal DataGridViewTextBoxColumn colWarningData2Caption;
	internal DataGridViewTextBoxColumn colWarningData2;
	internal DataGridViewTextBoxColumn colWarningProcessStatusCaption;
	internal DataGridViewTextBoxColumn colWarningProcessStatus;
	private TaskData.TaskProcessStatus itaskStatus = TaskData.TaskProcessStatus.Ready;

	public void RefreshGrids()
	{
		try
		{
			this.dgvReadyTasks.Invalidate();
			this.dgvReadyTasks.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);

			dgvFinishedTasks.Invalidate();
			dgvFinishedTasks.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);

			dgvFailureTasks.Invalidate();
			dgvFailureTasks.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);

			dgvWarningTasks.Invalidate();
			dgvWarningTasks.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	private void ucReadyTasks_Load(object sender, EventArgs e)
	{
		// ensure that we do not update the TaskData at design time
		if (this.DesignMode)
			return;

		dgvCurrentTasks = dgvReadyTasks;

		this.tabReady.Tag = TaskData.TaskProcessStatus.Ready;
		this.tabFinished.Tag = TaskData.TaskProcessStatus.Finished;
		this.tabFailure.Tag = TaskData.TaskProcessStatus.SysFailure;
		this.TabPage4.Tag = TaskData.TaskProcessStatus.Warning;
		DataGridView[] objDataGridViews = new DataGridView[] {
			this.dgvReadyTasks,
			this.dgvFinishedTasks,
			this.dgvFailureTasks,
			this.dgvWarningTasks
		};
		foreach (DataGridView objDataGridView in objDataGridViews)
		{
			for (int iColumn = 0; iColumn < objDataGridView.ColumnCount; iColumn++)
				objDataGridView.Columns[iColumn].HeaderText = ProcessedItem.ReplaceWhiteSpace(objDataGridView.Columns[iColumn].HeaderText);
		}
		ProcessingScheduler.Instance.AddProcessedListener(new EventHandler(TaskDataChanged));
		ProcessingScheduler.Instance.RequestProcess();
		ProcessingScheduler.Instance.ProcessPending();
	}

	private void TaskDataChanged(object sender, EventArgs e)
	{
		try
		{
			MailItemSorter objTaskData = ProcessingScheduler.Instance.GetState();
			if (this.dgvReadyTasks.RowCount > ProcessingScheduler.Instance.GetState().GetRegularCount())
			{
				this.dgvReadyTasks.RowCount = 0;
			}
			this.tabReady.Text = string.Format("{0} ({1} {2} / {3}) ", new object[] { ResourceText.GetReadyTasksCaption(), objTaskData.GetRegularCount(), objTaskData.GetTodayRegularCount(), ResourceText.GetUnlimitedSign() });
			this.dgvReadyTasks.RowCount = objTaskData.GetRegularCount();
			this.dgvReadyTasks.Invalidate();
			this.dgvReadyTasks.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);

			if (this.dgvFinishedTasks.RowCount > ProcessingScheduler.Instance.GetState().GetSubsequentCount())
			{
				this.dgvFinishedTasks.RowCount = 0;
			}
			this.tabFinished.Text = string.Format("{0} ({1} {2} / {3}) ", new object[] { ResourceText.GetFinishedTasksCaption(), objTaskData.GetSubsequentCount(), objTaskData.GetTodaySubsequentCount(), ResourceText.GetUnlimitedSign() });
			this.dgvFinishedTasks.RowCount = objTaskData.GetSubsequentCount();
			this.dgvFinishedTasks.Invalidate();
			this.dgvFinishedTasks.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);

			if (this.dgvFailureTasks.RowCount > ProcessingScheduler.Instance.GetState().GetNoMatchCount())
			{
				this.dgvFailureTasks.RowCount = 0;
			}
			this.tabFailure.Text = string.Format("{0} ({1} {2} / {3}) ", new object[] { ResourceText.GetFailedTasksCaption(), objTaskData.GetNoMatchCount(), objTaskData.GetTodayNoMatchCount(), ResourceText.GetUnlimitedSign() });
			this.dgvFailureTasks.RowCount = objTaskData.GetNoMatchCount();
			this.dgvFailureTasks.Invalidate();
			this.dgvFailureTasks.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);

			if (this.dgvWarningTasks.RowCount > ProcessingScheduler.Instance.GetState().GetPostponedCount())
			{
				this.dgvWarningTasks.RowCount = 0;
			}
			TabPage4.Text = string.Format("{0} ({1} {2} / {3}) ", new object[] { ResourceText.GetWarningTasksCaption(), objTaskData.GetPostponedCount(), objTaskData.GetTodayPostponedCount(), ResourceText.GetUnlimitedSign() });
			this.dgvWarningTasks.RowCount = objTaskData.GetPostponedCount();
			this.dgvWarningTasks.Invalidate();
			this.dgvWarningTasks.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	private void dgvReadyTasks_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
	{
		if (this.DesignMode)
			return;

		try
		{
			var objDataGridView = (DataGridView)sender;
			// We handle all the painting in this DataGridView ourselves

			e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus | DataGridViewPaintParts.SelectionBackground);

			if (e.ColumnIndex == 0)
			{
				ProcessedItem item;
				Color colColor = Color.FromArgb(225, 225, 225);
				if (ProcessingScheduler.Instance.GetState().TryGetItemByStatus(itaskStatus, e.RowIndex, out item) && ProfileManager.Instance.AllProfilesList.List.Any(p => p.General.Id == item.ProfileId && p.General.ShowColor))
					colColor = ProfileManager.Instance.AllProfilesList.List.First(p => p.General.Id == item.ProfileId).General.Color;
				if (e.RowIndex >= 0)
				{
					drawLine(colColor, 5F, new Point(e.CellBounds.Left + 1, e.CellBounds.Top), new Point(e.CellBounds.Left + 1, e.CellBounds.Bottom), true);
				}
				else
				{
					drawLine(Color.LightGray, 1F, new Point(e.CellBounds.Left + 1, e.CellBounds.Top), new Point(e.CellBounds.Left + 1, e.CellBounds.Bottom), true);
				}
			}

			if (e.ColumnIndex < 0 || e.ColumnIndex < objDataGridView.ColumnCount - 1 && e.ColumnIndex > 0 && e.ColumnIndex % 2 != 0)
				drawLine(Color.LightGray, 1F, new Point(e.CellBounds.Right - 1, e.CellBounds.Top), new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom), true);

			if (e.ColumnIndex == 9)
			{
				ProcessedItem argti;
				if (ProcessingScheduler.Instance.GetState().TryGetItemByStatus(itaskStatus, e.RowIndex, out argti))
				{
					Color objColor = ProcessedItemHelper.GetStatusColor(argti);
					using (Brush objBackBrush = new SolidBrush(e.CellStyle.BackColor))
					{
						using (var objForeBrush = new SolidBrush(objColor))
						{
							e.Graphics.FillRectangle(objBackBrush, e.CellBounds);
							TextRenderer.DrawText(e.Graphics, e.Value.ToString(), e.CellStyle.Font, new Point(e.CellBounds.X, e.CellBounds.Y + e.CellStyle.Padding.Top + 1), objColor);
						}
					}
				}
				e.Handled = true;
			}
			if (e.RowIndex < 0)
			{
				drawLine(Color.Silver, 1F, new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1), new Point(e.CellBounds.Right, e.CellBounds.Bottom - 1), false);
				if (!new[] { 1, 7 }.Contains(e.ColumnIndex))
					drawLine(Color.White, 1F, new Point(e.CellBounds.Right - 1, e.CellBounds.Top), new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 2), false);
				e.Handled = true;
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}

		void drawLine(Color colColor, float intlineSize, Point pntPoint1, Point pntPoint2, bool boolHandle)
		{
			using (var p = new Pen(colColor, intlineSize))
			{
				e.Graphics.DrawLine(p, pntPoint1, pntPoint2);
			}
			if (boolHandle)
			{
				e.Handled = true;
			}
		}
	}

	private void dgvReadyTasks_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
	{
		using (var p = new Pen(Color.LightGray, 1F))
			e.Graphics.DrawLine(p, new Point(e.RowBounds.Left, e.RowBounds.Bottom - 1), new Point(e.RowBounds.Right, e.RowBounds.Bottom - 1));
	}

	private void dgvReadyTasks_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
	{
		if (!ProcessingScheduler.Instance.GetState().TryGetItemByStatus(itaskStatus, e.RowIndex, out ProcessedItem task) || !EmailCache.Instance.TryGetEmailInfo(task.EmailInfoId, out EmailInfo objEmailInfo)) return;

		switch (e.ColumnIndex)
		{
			case 0:
				{
					e.Value = ProcessedItem.GetProfileCaption();
					break;
				}

			case 1:
				{
					e.Value = task.GetProfileValues(ProfileManager.Instance.AllProfilesList.List.FirstOrDefault(p => p.General.Id == task.ProfileId));
					break;
				}

			case 2:
				{
					e.Value = ProcessedItem.GetDateCaption();
					break;
				}

			case 3:
				{
					e.Value = task.GetDateValues(objEmailInfo, AppData.OriginalCultureInfo);
					break;
				}

			case 4:
				{
					e.Value = ProcessedItem.GetData1Caption();
					break;
				}

			case 5:
				{
					e.Value = task.GetData1Values(objEmailInfo, ProcessedItem.DataFormats.Original);
					break;
				}

			case 6:
				{
					e.Value = ProcessedItem.GetData2Caption();
					break;
				}

			case 7:
				{
					e.Value = task.GetData2Values(objEmailInfo, ProcessedItem.DataFormats.Original);
					break;
				}

			case 8:
				{
					e.Value = task.GetStatusCaption();
					break;
				}

			case 9:
				{
					e.Value = task.GetStatusValues(objEmailInfo, ProfileManager.Instance.AllProfilesList.List);
					break;
				}
		}
	}

	private void dataGridView_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
	{
		if (e.ColumnIndex == 5 || e.ColumnIndex == 7)
		{
			if (ProcessingScheduler.Instance.GetState().TryGetItemByStatus(itaskStatus, e.RowIndex, out ProcessedItem task))
			{
				if (EmailCache.Instance.TryGetEmailInfo(task.EmailInfoId, out EmailInfo objEmailInfo))
				{
					if (e.ColumnIndex == 5)
					{
						if (task.GetData1Values(objEmailInfo, ProcessedItem.DataFormats.Original) != task.GetData1Values(objEmailInfo, ProcessedItem.DataFormats.Replaced))
						{
							e.ToolTipText = task.GetData1Values(objEmailInfo, ProcessedItem.DataFormats.Replaced);
						}
					}
					else if (e.ColumnIndex == 7)
					{
						if (task.GetData2Values(objEmailInfo, ProcessedItem.DataFormats.Original) != task.GetData2Values(objEmailInfo, ProcessedItem.DataFormats.Replaced))
						{
							e.ToolTipText = task.GetData2Values(objEmailInfo, ProcessedItem.DataFormats.Replaced);
						}
					}
				}
			}
		}
	}

	private void dataGridView_Scroll(object sender, ScrollEventArgs e)
	{
		try
		{
			((DataGridView)sender).AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	private void dataGridView_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
	{
		var objDataGridView = (DataGridView)sender;
		objDataGridView.ClearSelection();
		if (e.RowIndex != -1)
		{
			objDataGridView.CurrentCell = objDataGridView.Rows[e.RowIndex].Cells[0];
		}
		if (ProcessingScheduler.Instance.GetState().TryGetItemByStatus(itaskStatus, e.RowIndex, out ProcessedItem task))
		{
			miReadyCopyToReports.Enabled = true;
			bool boolPathExists = task.GetStoragePaths().Any();
			miReadyCopyFile.Enabled = boolPathExists;
			miReadyCopyDirectory.Enabled = boolPathExists;
		}
		else
		{
			miReadyCopyToReports.Enabled = false;
			miReadyCopyFile.Enabled = false;
			miReadyCopyDirectory.Enabled = false;
		}
	}

	private void miReadyOpenFile_Click(object sender, EventArgs e)
	{
		try
		{
			if (ProcessingScheduler.Instance.GetState().TryGetItemByStatus(itaskStatus, dgvCurrentTasks.CurrentRow.Index, out ProcessedItem task))
			{
				ProcessedItemHelper.OpenFile(task);
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	private void miReadyOpenFileLocation_Click(object sender, EventArgs e)
	{
		try
		{
			if (ProcessingScheduler.Instance.GetState().TryGetItemByStatus(itaskStatus, dgvCurrentTasks.CurrentRow.Index, out ProcessedItem task))
			{
				ProcessedItemHelper.OpenFileLocation(task);
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	private void miReadyCopyReportToClipboard_Click(object sender, EventArgs e)
	{
		try
		{
			if (ProcessingScheduler.Instance.GetState().TryGetItemByStatus(itaskStatus, dgvCurrentTasks.CurrentRow.Index, out ProcessedItem objPI) && EmailCache.Instance.TryGetEmailInfo(objPI.EmailInfoId, out EmailInfo objEmailInfo))
			{
				new ReportItem().ReadFrom(objEmailInfo, objPI, TaskData.TaskProcessStatus.None, ProfileManager.Instance.AllProfilesList.List).CopyToClipboard();
			}
		}
		catch (Exception ex)
		{
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}
	}

	private void miReadyPreview_Click(object sender, EventArgs e)
	{
		ProcessedItemHelper.ApplyDefaultView();
	}

	private void tclTaskList_SelectedIndexChanged(object sender, EventArgs e)
	{
		itaskStatus = (TaskData.TaskProcessStatus)tclTaskList.SelectedTab.Tag;
		switch (itaskStatus)
		{
			case TaskData.TaskProcessStatus.Ready:
				{
					dgvCurrentTasks = dgvReadyTasks;
					break;
				}

			case TaskData.TaskProcessStatus.Finished:
				{
					dgvCurrentTasks = dgvFinishedTasks;
					break;
				}

			case TaskData.TaskProcessStatus.SysFailure:
				{
					dgvCurrentTasks = dgvFailureTasks;
					break;
				}

			case TaskData.TaskProcessStatus.Warning:
				{
					dgvCurrentTasks = dgvWarningTasks;
					break;
				}
		}

		RefreshGrids();
	}
}
