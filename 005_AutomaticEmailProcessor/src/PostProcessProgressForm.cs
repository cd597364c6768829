/*
 * Runs a modal progress view for post-processing that is driven by a shared IPC data object. Load
 * resets that object's counters and flags, queues a start command and starts the refresh timer.
 * Each timer tick then copies the counters into the labels and progress bar. The form closes one
 * tick after the finished flag is seen, or at once on cancel.
 */
using System;
using System.Windows.Forms;

public sealed class PostProcessProgressForm : Form
{
	public PostProcessProgressForm()
	{
		InitializeComponent();
		base.Font = new System.Drawing.Font(System.Drawing.SystemFonts.MessageBoxFont, System.Drawing.FontStyle.Regular);
	}
	private void PostProcessProgressForm_Load(object sender, System.EventArgs e)
	{
		// An invalid license only shows a notice; the reset and start below run either way.
		if (!((Decryption.Version4.LManager4)ProfileManager.Instance.GetLicenseManager()).Valid)
		{
			MessageBox.Show(ResourceText.LicenseNotValidMessage(), StringResourceDecoder.GetString(-1819887078), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		// The counters and both flags are cleared before the start command is queued, so the first
		// tick shows no totals and no finished state left from an earlier run.
		IpcProcessMonitor.Instance.GetIpcData().PostProcessTotalCount = 0;
		IpcProcessMonitor.Instance.GetIpcData().PostProcessCurrentCount = 0;
		IpcProcessMonitor.Instance.GetIpcData().PostProcessSuccessCount = 0;
		IpcProcessMonitor.Instance.GetIpcData().PostProcessNotOverwrittenCount = 0;
		IpcProcessMonitor.Instance.GetIpcData().PostProcessErrorCount = 0;
		IpcProcessMonitor.Instance.GetIpcData().PostProcessNoMatchCount = 0;
		IpcProcessMonitor.Instance.GetIpcData().PostProcessingFinished = false;
		IpcProcessMonitor.Instance.GetIpcData().CancelPostProcessing = false;
		IpcProcessMonitor.Instance.EnqueueCommand(IpcProcessMonitor.ProcessorCommand.StartPostProcessing);
		refreshTimer.Enabled = true;
	}
	private void RefreshTimer_Tick(object sender, System.EventArgs e)
	{
		try
		{
            this.progressLabel.Text = string.Format(ResourceText.PostProcessProgressFormat(), IpcProcessMonitor.Instance.GetIpcData().PostProcessCurrentCount, IpcProcessMonitor.Instance.GetIpcData().PostProcessTotalCount);
            // Maximum is set before Value because a Value above Maximum throws; for example,
            // current 5 with total 10 puts the bar at half. The empty catch drops any such failure
            // for this tick.
            this.progressBar.Maximum = IpcProcessMonitor.Instance.GetIpcData().PostProcessTotalCount;
            this.progressBar.Value = IpcProcessMonitor.Instance.GetIpcData().PostProcessCurrentCount;
            this.successCountLabel.Text = IpcProcessMonitor.Instance.GetIpcData().PostProcessSuccessCount.ToString();
            this.notOverwrittenCountLabel.Text = IpcProcessMonitor.Instance.GetIpcData().PostProcessNotOverwrittenCount.ToString();
            this.errorCountLabel.Text = IpcProcessMonitor.Instance.GetIpcData().PostProcessErrorCount.ToString();
            this.noMatchCountLabel.Text = IpcProcessMonitor.Instance.GetIpcData().PostProcessNoMatchCount.ToString();
        }
		catch
		{
		}
		// Closing checks the flag from the previous tick, so the final counts are drawn once
		// before the form goes away.
		if (isFinished)
		{
			Close();
		}
		isFinished = IpcProcessMonitor.Instance.GetIpcData().PostProcessingFinished;
		if (isFinished)
		{
			// Once finished, the next tick comes 2000 ms later, keeping the final counts visible
			// for about two seconds.
			this.refreshTimer.Interval = 2000;
		}
	}
	private void CancelButton_Click(object sender, System.EventArgs e)
	{
		// Sets the shared cancel flag and closes at once, without waiting for processing to stop.
		IpcProcessMonitor.Instance.GetIpcData().CancelPostProcessing = true;
		Close();
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PostProcessProgressForm));
		this.progressBar = new System.Windows.Forms.ProgressBar();
		this.cancelButton = new System.Windows.Forms.Button();
		this.refreshTimer = new System.Windows.Forms.Timer(components);
		this.progressLabel = new System.Windows.Forms.Label();
		this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		this.bottomSeparatorPanel = new System.Windows.Forms.Panel();
		this.topSeparatorPanel = new System.Windows.Forms.Panel();
		this.notOverwrittenPanel = new System.Windows.Forms.FlowLayoutPanel();
		this.notOverwrittenCaptionLabel = new System.Windows.Forms.Label();
		this.notOverwrittenCountLabel = new System.Windows.Forms.Label();
		this.errorPanel = new System.Windows.Forms.FlowLayoutPanel();
		this.errorCaptionLabel = new System.Windows.Forms.Label();
		this.errorCountLabel = new System.Windows.Forms.Label();
		this.noMatchPanel = new System.Windows.Forms.FlowLayoutPanel();
		this.noMatchCaptionLabel = new System.Windows.Forms.Label();
		this.noMatchCountLabel = new System.Windows.Forms.Label();
		this.successPanel = new System.Windows.Forms.FlowLayoutPanel();
		this.successCaptionLabel = new System.Windows.Forms.Label();
		this.successCountLabel = new System.Windows.Forms.Label();
		this.middleSeparatorPanel = new System.Windows.Forms.Panel();
		this.mainLayoutPanel.SuspendLayout();
		this.notOverwrittenPanel.SuspendLayout();
		this.errorPanel.SuspendLayout();
		this.noMatchPanel.SuspendLayout();
		this.successPanel.SuspendLayout();
		base.SuspendLayout();
		resources.ApplyResources(this.progressBar, StringResourceDecoder.GetString(-1819891371));
		this.mainLayoutPanel.SetColumnSpan(this.progressBar, 2);
		this.progressBar.Name = StringResourceDecoder.GetString(-1819891371);
		resources.ApplyResources(this.cancelButton, StringResourceDecoder.GetString(-1819877841));
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Name = StringResourceDecoder.GetString(-1819877841);
		this.cancelButton.UseVisualStyleBackColor = true;
		this.cancelButton.Click += new System.EventHandler(CancelButton_Click);
		this.refreshTimer.Tick += new System.EventHandler(RefreshTimer_Tick);
		resources.ApplyResources(this.progressLabel, StringResourceDecoder.GetString(-1819887096));
		this.mainLayoutPanel.SetColumnSpan(this.progressLabel, 2);
		this.progressLabel.Name = StringResourceDecoder.GetString(-1819887096);
		resources.ApplyResources(this.mainLayoutPanel, StringResourceDecoder.GetString(-1819884464));
		this.mainLayoutPanel.Controls.Add(this.bottomSeparatorPanel, 0, 6);
		this.mainLayoutPanel.Controls.Add(this.topSeparatorPanel, 0, 2);
		this.mainLayoutPanel.Controls.Add(this.notOverwrittenPanel, 0, 5);
		this.mainLayoutPanel.Controls.Add(this.cancelButton, 1, 8);
		this.mainLayoutPanel.Controls.Add(this.errorPanel, 0, 5);
		this.mainLayoutPanel.Controls.Add(this.noMatchPanel, 1, 3);
		this.mainLayoutPanel.Controls.Add(this.progressLabel, 0, 0);
		this.mainLayoutPanel.Controls.Add(this.progressBar, 0, 1);
		this.mainLayoutPanel.Controls.Add(this.successPanel, 0, 3);
		this.mainLayoutPanel.Controls.Add(this.middleSeparatorPanel, 0, 4);
		this.mainLayoutPanel.Name = StringResourceDecoder.GetString(-1819884464);
		resources.ApplyResources(this.bottomSeparatorPanel, StringResourceDecoder.GetString(-1819890711));
		this.bottomSeparatorPanel.BackColor = System.Drawing.Color.LightGray;
		this.mainLayoutPanel.SetColumnSpan(this.bottomSeparatorPanel, 2);
		this.bottomSeparatorPanel.Name = StringResourceDecoder.GetString(-1819890711);
		resources.ApplyResources(this.topSeparatorPanel, StringResourceDecoder.GetString(-1819893694));
		this.topSeparatorPanel.BackColor = System.Drawing.Color.LightGray;
		this.mainLayoutPanel.SetColumnSpan(this.topSeparatorPanel, 2);
		this.topSeparatorPanel.Name = StringResourceDecoder.GetString(-1819893694);
		resources.ApplyResources(this.notOverwrittenPanel, StringResourceDecoder.GetString(-1819887066));
		this.notOverwrittenPanel.Controls.Add(this.notOverwrittenCaptionLabel);
		this.notOverwrittenPanel.Controls.Add(this.notOverwrittenCountLabel);
		this.notOverwrittenPanel.Name = StringResourceDecoder.GetString(-1819887066);
		resources.ApplyResources(this.notOverwrittenCaptionLabel, StringResourceDecoder.GetString(-1819886602));
		this.notOverwrittenCaptionLabel.Name = StringResourceDecoder.GetString(-1819886602);
		resources.ApplyResources(this.notOverwrittenCountLabel, StringResourceDecoder.GetString(-1819887009));
		this.notOverwrittenCountLabel.Name = StringResourceDecoder.GetString(-1819887009);
		resources.ApplyResources(this.errorPanel, StringResourceDecoder.GetString(-1819886985));
		this.errorPanel.Controls.Add(this.errorCaptionLabel);
		this.errorPanel.Controls.Add(this.errorCountLabel);
		this.errorPanel.Name = StringResourceDecoder.GetString(-1819886985);
		resources.ApplyResources(this.errorCaptionLabel, StringResourceDecoder.GetString(-1819882563));
		this.errorCaptionLabel.Name = StringResourceDecoder.GetString(-1819882563);
		resources.ApplyResources(this.errorCountLabel, StringResourceDecoder.GetString(-1819887001));
		this.errorCountLabel.Name = StringResourceDecoder.GetString(-1819887001);
		resources.ApplyResources(this.noMatchPanel, StringResourceDecoder.GetString(-1819887210));
		this.noMatchPanel.Controls.Add(this.noMatchCaptionLabel);
		this.noMatchPanel.Controls.Add(this.noMatchCountLabel);
		this.noMatchPanel.Name = StringResourceDecoder.GetString(-1819887210);
		resources.ApplyResources(this.noMatchCaptionLabel, StringResourceDecoder.GetString(-1819879265));
		this.noMatchCaptionLabel.Name = StringResourceDecoder.GetString(-1819879265);
		resources.ApplyResources(this.noMatchCountLabel, StringResourceDecoder.GetString(-1819887228));
		this.noMatchCountLabel.Name = StringResourceDecoder.GetString(-1819887228);
		resources.ApplyResources(this.successPanel, StringResourceDecoder.GetString(-1819887179));
		this.successPanel.Controls.Add(this.successCaptionLabel);
		this.successPanel.Controls.Add(this.successCountLabel);
		this.successPanel.Name = StringResourceDecoder.GetString(-1819887179);
		resources.ApplyResources(this.successCaptionLabel, StringResourceDecoder.GetString(-1819882497));
		this.successCaptionLabel.Name = StringResourceDecoder.GetString(-1819882497);
		resources.ApplyResources(this.successCountLabel, StringResourceDecoder.GetString(-1819887147));
		this.successCountLabel.Name = StringResourceDecoder.GetString(-1819887147);
		resources.ApplyResources(this.middleSeparatorPanel, StringResourceDecoder.GetString(-1819888107));
		this.middleSeparatorPanel.BackColor = System.Drawing.Color.LightGray;
		this.mainLayoutPanel.SetColumnSpan(this.middleSeparatorPanel, 2);
		this.middleSeparatorPanel.Name = StringResourceDecoder.GetString(-1819888107);
		resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.cancelButton;
		base.Controls.Add(this.mainLayoutPanel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
		base.Name = StringResourceDecoder.GetString(-1819887116);
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.Load += new System.EventHandler(PostProcessProgressForm_Load);
		this.mainLayoutPanel.ResumeLayout(false);
		this.mainLayoutPanel.PerformLayout();
		this.notOverwrittenPanel.ResumeLayout(false);
		this.notOverwrittenPanel.PerformLayout();
		this.errorPanel.ResumeLayout(false);
		this.errorPanel.PerformLayout();
		this.noMatchPanel.ResumeLayout(false);
		this.noMatchPanel.PerformLayout();
		this.successPanel.ResumeLayout(false);
		this.successPanel.PerformLayout();
		base.ResumeLayout(false);
	}
	/// <summary>
	/// Holds the finished flag as read on the last tick; Tick closes the form when it is already
	/// true.
	/// </summary>
	private bool isFinished;
	private System.ComponentModel.IContainer components;
	private ProgressBar progressBar;
	private Button cancelButton;
	private Timer refreshTimer;
	private Label progressLabel;
	private TableLayoutPanel mainLayoutPanel;
	private FlowLayoutPanel notOverwrittenPanel;
	private Label notOverwrittenCaptionLabel;
	private Label notOverwrittenCountLabel;
	private FlowLayoutPanel errorPanel;
	private Label errorCaptionLabel;
	private Label errorCountLabel;
	private FlowLayoutPanel noMatchPanel;
	private Label noMatchCaptionLabel;
	private Label noMatchCountLabel;
	private FlowLayoutPanel successPanel;
	private Label successCaptionLabel;
	private Label successCountLabel;
	private Panel middleSeparatorPanel;
	private Panel bottomSeparatorPanel;
	private Panel topSeparatorPanel;
}
