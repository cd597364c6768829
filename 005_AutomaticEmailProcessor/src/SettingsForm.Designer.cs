using System.Windows.Forms;

partial class SettingsForm {
	/// <summary>  
	/// Required designer variable.  
	/// </summary>  
	private System.ComponentModel.IContainer components = null;

	/// <summary>  
	/// Clean up any resources being used.  
	/// </summary>  
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>  
	protected override void Dispose( bool disposing ) {
		if ( disposing && ( components != null ) ) {
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code  

	/// <summary>  
	/// Required method for Designer support - do not modify  
	/// the contents of this method with the code editor.  
	/// </summary>  
	private void InitializeComponent() {
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SettingsForm ) );
		this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		this.buttonsPanel = new System.Windows.Forms.FlowLayoutPanel();
		this.btn_cancel = new System.Windows.Forms.Button();
		this.btn_OK = new System.Windows.Forms.Button();
		this.checkedListBox_serverList = new System.Windows.Forms.CheckedListBox();
		this.progressBar = new System.Windows.Forms.ProgressBar();
		this.backgroundWorker_GetSQLInstances = new System.ComponentModel.BackgroundWorker();
		this.tableLayoutPanel.SuspendLayout();
		this.buttonsPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// tableLayoutPanel
		// 
		resources.ApplyResources( this.tableLayoutPanel, "tableLayoutPanel" );
		this.tableLayoutPanel.Controls.Add( this.buttonsPanel, 0, 2 );
		this.tableLayoutPanel.Controls.Add( this.checkedListBox_serverList, 0, 0 );
		this.tableLayoutPanel.Controls.Add( this.progressBar, 0, 1 );
		this.tableLayoutPanel.Name = "tableLayoutPanel";
		// 
		// buttonsPanel
		// 
		resources.ApplyResources( this.buttonsPanel, "buttonsPanel" );
		this.buttonsPanel.BackColor = System.Drawing.SystemColors.Control;
		this.buttonsPanel.Controls.Add( this.btn_cancel );
		this.buttonsPanel.Controls.Add( this.btn_OK );
		this.buttonsPanel.Name = "buttonsPanel";
		// 
		// btn_cancel
		// 
		resources.ApplyResources( this.btn_cancel, "btn_cancel" );
		this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btn_cancel.Name = "btn_cancel";
		this.btn_cancel.UseVisualStyleBackColor = true;
		// 
		// btn_OK
		// 
		resources.ApplyResources( this.btn_OK, "btn_OK" );
		this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btn_OK.Name = "btn_OK";
		this.btn_OK.UseVisualStyleBackColor = true;
		this.btn_OK.Click += new System.EventHandler( this.btn_OK_Click );
		// 
		// checkedListBox_serverList
		// 
		this.checkedListBox_serverList.CheckOnClick = true;
		resources.ApplyResources( this.checkedListBox_serverList, "checkedListBox_serverList" );
		this.checkedListBox_serverList.FormattingEnabled = true;
		this.checkedListBox_serverList.Name = "checkedListBox_serverList";
		this.checkedListBox_serverList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler( this.checkedListBox_serverList_ItemCheck );
		// 
		// progressBar
		// 
		resources.ApplyResources( this.progressBar, "progressBar" );
		this.progressBar.Name = "progressBar";
		this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
		// 
		// backgroundWorker_GetSQLInstances
		// 
		this.backgroundWorker_GetSQLInstances.WorkerSupportsCancellation = true;
		this.backgroundWorker_GetSQLInstances.DoWork += new System.ComponentModel.DoWorkEventHandler( this.backgroundWorker_GetSQLInstances_DoWork );
		this.backgroundWorker_GetSQLInstances.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler( this.backgroundWorker_GetSQLInstances_RunWorkerCompleted );
		// 
		// SettingsForm
		// 
		resources.ApplyResources( this, "$this" );
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add( this.tableLayoutPanel );
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
		this.Name = "SQLServerInfoListForm";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.SQLServerInfoListForm_FormClosing );
		this.Shown += new System.EventHandler( this.SQLServerInfoListForm_Shown );
		this.tableLayoutPanel.ResumeLayout( false );
		this.tableLayoutPanel.PerformLayout();
		this.buttonsPanel.ResumeLayout( false );
		this.ResumeLayout( false );

	}

	#endregion
	private TableLayoutPanel tableLayoutPanel;
	private FlowLayoutPanel buttonsPanel;
	private Button btn_cancel;
	private Button btn_OK;
	private CheckedListBox checkedListBox_serverList;
	private System.ComponentModel.BackgroundWorker backgroundWorker_GetSQLInstances;
	private ProgressBar progressBar;
}
