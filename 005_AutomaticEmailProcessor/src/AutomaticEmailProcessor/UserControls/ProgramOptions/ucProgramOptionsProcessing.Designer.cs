namespace AutomaticEmailProcessor.UserControls.ProgramOptions
{
  partial class ucProgramOptionsProcessing
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProgramOptionsProcessing));
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.chkCheckMessageID = new System.Windows.Forms.CheckBox();
      this.chkReportMalfunction = new System.Windows.Forms.CheckBox();
      this.chkUseArialForPDFFiles = new System.Windows.Forms.CheckBox();
      this.chkEmbedImagesInHTMLFiles = new System.Windows.Forms.CheckBox();
      this.chkUseReceiptDateAsFileDate = new System.Windows.Forms.CheckBox();
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.udPauseUntilProcessingNextMessage = new System.Windows.Forms.NumericUpDown();
      this.label7 = new System.Windows.Forms.Label();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.udFullCheckInterval = new System.Windows.Forms.NumericUpDown();
      this.label5 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.udQuickCheckInterval = new System.Windows.Forms.NumericUpDown();
      this.label4 = new System.Windows.Forms.Label();
      this.chkUseExtraThread = new System.Windows.Forms.CheckBox();
      this.label1 = new System.Windows.Forms.Label();
      this.chkShowMessages = new System.Windows.Forms.CheckBox();
      this.pnlWordPause = new System.Windows.Forms.FlowLayoutPanel();
      this.udPauseBetweenWordProcessingSteps = new System.Windows.Forms.NumericUpDown();
      this.label2 = new System.Windows.Forms.Label();
      this.chkLogErrors = new System.Windows.Forms.CheckBox();
      this.label3 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.tpnlConfirmationMethod = new System.Windows.Forms.TableLayoutPanel();
      this.rbtnConfirmViaWebRequest = new System.Windows.Forms.RadioButton();
      this.rbtnConfirmViaBrowser = new System.Windows.Forms.RadioButton();
      this.tpnlMalfunction = new System.Windows.Forms.TableLayoutPanel();
      this.label12 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.udMalfunctionMinutes = new System.Windows.Forms.NumericUpDown();
      this.tbRecipientsOnMalfunction = new System.Windows.Forms.TextBox();
      this.label10 = new System.Windows.Forms.Label();
      this.label11 = new System.Windows.Forms.Label();
      this.label15 = new System.Windows.Forms.Label();
      this.dlgColor = new System.Windows.Forms.ColorDialog();
      this.tableLayoutPanel1.SuspendLayout();
      this.flowLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udPauseUntilProcessingNextMessage)).BeginInit();
      this.tableLayoutPanel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udFullCheckInterval)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.udQuickCheckInterval)).BeginInit();
      this.pnlWordPause.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udPauseBetweenWordProcessingSteps)).BeginInit();
      this.tpnlConfirmationMethod.SuspendLayout();
      this.tpnlMalfunction.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udMalfunctionMinutes)).BeginInit();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.chkCheckMessageID, 0, 6);
      this.tableLayoutPanel1.Controls.Add(this.chkReportMalfunction, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.chkUseArialForPDFFiles, 0, 14);
      this.tableLayoutPanel1.Controls.Add(this.chkEmbedImagesInHTMLFiles, 0, 13);
      this.tableLayoutPanel1.Controls.Add(this.chkUseReceiptDateAsFileDate, 0, 12);
      this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 9);
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.label4, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.chkUseExtraThread, 0, 7);
      this.tableLayoutPanel1.Controls.Add(this.label1, 0, 10);
      this.tableLayoutPanel1.Controls.Add(this.chkShowMessages, 0, 5);
      this.tableLayoutPanel1.Controls.Add(this.pnlWordPause, 0, 11);
      this.tableLayoutPanel1.Controls.Add(this.chkLogErrors, 0, 4);
      this.tableLayoutPanel1.Controls.Add(this.label3, 0, 8);
      this.tableLayoutPanel1.Controls.Add(this.label8, 0, 15);
      this.tableLayoutPanel1.Controls.Add(this.tpnlConfirmationMethod, 0, 16);
      this.tableLayoutPanel1.Controls.Add(this.tpnlMalfunction, 0, 3);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // chkCheckMessageID
      // 
      resources.ApplyResources(this.chkCheckMessageID, "chkCheckMessageID");
      this.chkCheckMessageID.Name = "chkCheckMessageID";
      this.chkCheckMessageID.UseVisualStyleBackColor = true;
      // 
      // chkReportMalfunction
      // 
      resources.ApplyResources(this.chkReportMalfunction, "chkReportMalfunction");
      this.chkReportMalfunction.Name = "chkReportMalfunction";
      this.chkReportMalfunction.UseVisualStyleBackColor = true;
      this.chkReportMalfunction.CheckedChanged += new System.EventHandler(this.chkReportMalfunction_CheckedChanged);
      // 
      // chkUseArialForPDFFiles
      // 
      resources.ApplyResources(this.chkUseArialForPDFFiles, "chkUseArialForPDFFiles");
      this.chkUseArialForPDFFiles.Name = "chkUseArialForPDFFiles";
      this.chkUseArialForPDFFiles.UseVisualStyleBackColor = true;
      // 
      // chkEmbedImagesInHTMLFiles
      // 
      resources.ApplyResources(this.chkEmbedImagesInHTMLFiles, "chkEmbedImagesInHTMLFiles");
      this.chkEmbedImagesInHTMLFiles.Name = "chkEmbedImagesInHTMLFiles";
      this.chkEmbedImagesInHTMLFiles.UseVisualStyleBackColor = true;
      // 
      // chkUseReceiptDateAsFileDate
      // 
      resources.ApplyResources(this.chkUseReceiptDateAsFileDate, "chkUseReceiptDateAsFileDate");
      this.chkUseReceiptDateAsFileDate.Name = "chkUseReceiptDateAsFileDate";
      this.chkUseReceiptDateAsFileDate.UseVisualStyleBackColor = true;
      // 
      // flowLayoutPanel1
      // 
      resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
      this.flowLayoutPanel1.Controls.Add(this.udPauseUntilProcessingNextMessage);
      this.flowLayoutPanel1.Controls.Add(this.label7);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      // 
      // udPauseUntilProcessingNextMessage
      // 
      resources.ApplyResources(this.udPauseUntilProcessingNextMessage, "udPauseUntilProcessingNextMessage");
      this.udPauseUntilProcessingNextMessage.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
      this.udPauseUntilProcessingNextMessage.Name = "udPauseUntilProcessingNextMessage";
      this.udPauseUntilProcessingNextMessage.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
      // 
      // label7
      // 
      resources.ApplyResources(this.label7, "label7");
      this.label7.Name = "label7";
      // 
      // tableLayoutPanel3
      // 
      resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
      this.tableLayoutPanel3.Controls.Add(this.udFullCheckInterval, 1, 1);
      this.tableLayoutPanel3.Controls.Add(this.label5, 0, 0);
      this.tableLayoutPanel3.Controls.Add(this.label6, 0, 1);
      this.tableLayoutPanel3.Controls.Add(this.udQuickCheckInterval, 1, 0);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      // 
      // udFullCheckInterval
      // 
      resources.ApplyResources(this.udFullCheckInterval, "udFullCheckInterval");
      this.udFullCheckInterval.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
      this.udFullCheckInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.udFullCheckInterval.Name = "udFullCheckInterval";
      this.udFullCheckInterval.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      // 
      // udQuickCheckInterval
      // 
      resources.ApplyResources(this.udQuickCheckInterval, "udQuickCheckInterval");
      this.udQuickCheckInterval.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
      this.udQuickCheckInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.udQuickCheckInterval.Name = "udQuickCheckInterval";
      this.udQuickCheckInterval.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // chkUseExtraThread
      // 
      resources.ApplyResources(this.chkUseExtraThread, "chkUseExtraThread");
      this.chkUseExtraThread.Name = "chkUseExtraThread";
      this.chkUseExtraThread.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // chkShowMessages
      // 
      resources.ApplyResources(this.chkShowMessages, "chkShowMessages");
      this.chkShowMessages.Name = "chkShowMessages";
      this.chkShowMessages.UseVisualStyleBackColor = true;
      // 
      // pnlWordPause
      // 
      resources.ApplyResources(this.pnlWordPause, "pnlWordPause");
      this.pnlWordPause.Controls.Add(this.udPauseBetweenWordProcessingSteps);
      this.pnlWordPause.Controls.Add(this.label2);
      this.pnlWordPause.Name = "pnlWordPause";
      // 
      // udPauseBetweenWordProcessingSteps
      // 
      resources.ApplyResources(this.udPauseBetweenWordProcessingSteps, "udPauseBetweenWordProcessingSteps");
      this.udPauseBetweenWordProcessingSteps.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
      this.udPauseBetweenWordProcessingSteps.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.udPauseBetweenWordProcessingSteps.Name = "udPauseBetweenWordProcessingSteps";
      this.udPauseBetweenWordProcessingSteps.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // chkLogErrors
      // 
      resources.ApplyResources(this.chkLogErrors, "chkLogErrors");
      this.chkLogErrors.Name = "chkLogErrors";
      this.chkLogErrors.UseVisualStyleBackColor = true;
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // label8
      // 
      resources.ApplyResources(this.label8, "label8");
      this.label8.Name = "label8";
      // 
      // tpnlConfirmationMethod
      // 
      resources.ApplyResources(this.tpnlConfirmationMethod, "tpnlConfirmationMethod");
      this.tpnlConfirmationMethod.Controls.Add(this.rbtnConfirmViaWebRequest, 0, 0);
      this.tpnlConfirmationMethod.Controls.Add(this.rbtnConfirmViaBrowser, 0, 1);
      this.tpnlConfirmationMethod.Name = "tpnlConfirmationMethod";
      // 
      // rbtnConfirmViaWebRequest
      // 
      resources.ApplyResources(this.rbtnConfirmViaWebRequest, "rbtnConfirmViaWebRequest");
      this.rbtnConfirmViaWebRequest.Name = "rbtnConfirmViaWebRequest";
      this.rbtnConfirmViaWebRequest.TabStop = true;
      this.rbtnConfirmViaWebRequest.UseVisualStyleBackColor = true;
      // 
      // rbtnConfirmViaBrowser
      // 
      resources.ApplyResources(this.rbtnConfirmViaBrowser, "rbtnConfirmViaBrowser");
      this.rbtnConfirmViaBrowser.Name = "rbtnConfirmViaBrowser";
      this.rbtnConfirmViaBrowser.TabStop = true;
      this.rbtnConfirmViaBrowser.UseVisualStyleBackColor = true;
      // 
      // tpnlMalfunction
      // 
      resources.ApplyResources(this.tpnlMalfunction, "tpnlMalfunction");
      this.tpnlMalfunction.Controls.Add(this.label12, 0, 0);
      this.tpnlMalfunction.Controls.Add(this.label9, 2, 0);
      this.tpnlMalfunction.Controls.Add(this.udMalfunctionMinutes, 1, 0);
      this.tpnlMalfunction.Controls.Add(this.tbRecipientsOnMalfunction, 1, 2);
      this.tpnlMalfunction.Controls.Add(this.label10, 0, 2);
      this.tpnlMalfunction.Controls.Add(this.label11, 1, 1);
      this.tpnlMalfunction.Name = "tpnlMalfunction";
      // 
      // label12
      // 
      resources.ApplyResources(this.label12, "label12");
      this.label12.Name = "label12";
      // 
      // label9
      // 
      resources.ApplyResources(this.label9, "label9");
      this.label9.Name = "label9";
      // 
      // udMalfunctionMinutes
      // 
      resources.ApplyResources(this.udMalfunctionMinutes, "udMalfunctionMinutes");
      this.udMalfunctionMinutes.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
      this.udMalfunctionMinutes.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.udMalfunctionMinutes.Name = "udMalfunctionMinutes";
      this.udMalfunctionMinutes.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // tbRecipientsOnMalfunction
      // 
      this.tpnlMalfunction.SetColumnSpan(this.tbRecipientsOnMalfunction, 2);
      resources.ApplyResources(this.tbRecipientsOnMalfunction, "tbRecipientsOnMalfunction");
      this.tbRecipientsOnMalfunction.Name = "tbRecipientsOnMalfunction";
      // 
      // label10
      // 
      resources.ApplyResources(this.label10, "label10");
      this.label10.Name = "label10";
      // 
      // label11
      // 
      resources.ApplyResources(this.label11, "label11");
      this.tpnlMalfunction.SetColumnSpan(this.label11, 2);
      this.label11.ForeColor = System.Drawing.Color.Gray;
      this.label11.Name = "label11";
      // 
      // label15
      // 
      this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
      resources.ApplyResources(this.label15, "label15");
      this.label15.ForeColor = System.Drawing.Color.DimGray;
      this.label15.Name = "label15";
      // 
      // ucProgramOptionsProcessing
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Controls.Add(this.label15);
      this.Name = "ucProgramOptionsProcessing";
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.flowLayoutPanel1.ResumeLayout(false);
      this.flowLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udPauseUntilProcessingNextMessage)).EndInit();
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udFullCheckInterval)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.udQuickCheckInterval)).EndInit();
      this.pnlWordPause.ResumeLayout(false);
      this.pnlWordPause.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udPauseBetweenWordProcessingSteps)).EndInit();
      this.tpnlConfirmationMethod.ResumeLayout(false);
      this.tpnlConfirmationMethod.PerformLayout();
      this.tpnlMalfunction.ResumeLayout(false);
      this.tpnlMalfunction.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udMalfunctionMinutes)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.NumericUpDown udPauseBetweenWordProcessingSteps;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label15;
    private System.Windows.Forms.ColorDialog dlgColor;
		private System.Windows.Forms.FlowLayoutPanel pnlWordPause;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox chkLogErrors;
		private System.Windows.Forms.CheckBox chkUseExtraThread;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.NumericUpDown udFullCheckInterval;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown udQuickCheckInterval;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.NumericUpDown udPauseUntilProcessingNextMessage;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.CheckBox chkShowMessages;
    private System.Windows.Forms.CheckBox chkUseReceiptDateAsFileDate;
    private System.Windows.Forms.CheckBox chkEmbedImagesInHTMLFiles;
    private System.Windows.Forms.CheckBox chkUseArialForPDFFiles;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.TableLayoutPanel tpnlConfirmationMethod;
    private System.Windows.Forms.RadioButton rbtnConfirmViaWebRequest;
    private System.Windows.Forms.RadioButton rbtnConfirmViaBrowser;
    private System.Windows.Forms.CheckBox chkReportMalfunction;
    private System.Windows.Forms.TableLayoutPanel tpnlMalfunction;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.NumericUpDown udMalfunctionMinutes;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.TextBox tbRecipientsOnMalfunction;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.CheckBox chkCheckMessageID;
  }
}
