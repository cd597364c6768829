sealed partial class NotificationSetControl
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationSetControl));
        this.lblHeaderOnSuccess = new System.Windows.Forms.Label();
        this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
        this.txtRecipientsOnMissingAttachments = new System.Windows.Forms.ComboBox();
        this.chkNotifyOnMissingAttachments = new System.Windows.Forms.CheckBox();
        this.txtRecipientsOnNoMatch = new System.Windows.Forms.ComboBox();
        this.chkNotifyOnNoMatch = new System.Windows.Forms.CheckBox();
        this.txtRecipientsOnError = new System.Windows.Forms.ComboBox();
        this.flpNotifyOnSuccess = new System.Windows.Forms.FlowLayoutPanel();
        this.lblCaptionOnSuccess = new System.Windows.Forms.Label();
        this.flpSound = new System.Windows.Forms.TableLayoutPanel();
        this.txtSoundFilename = new System.Windows.Forms.TextBox();
        this.btnChooseSoundFile = new System.Windows.Forms.Button();
        this.lblHeaderOnError = new System.Windows.Forms.Label();
        this.chkNotifyOnError = new System.Windows.Forms.CheckBox();
        this.chkNotifyOnSuccess = new System.Windows.Forms.CheckBox();
        this.txtRecipientsOnSuccess = new System.Windows.Forms.ComboBox();
        this.chkPlaySound = new System.Windows.Forms.CheckBox();
        this.lblHeaderPlaySound = new System.Windows.Forms.Label();
        this.ChooseColor = new System.Windows.Forms.ColorDialog();
        this.Delay = new System.Windows.Forms.Timer(this.components);
        this.tlpMain.SuspendLayout();
        this.flpNotifyOnSuccess.SuspendLayout();
        this.flpSound.SuspendLayout();
        this.SuspendLayout();
        // 
        // lblHeaderOnSuccess
        // 
        resources.ApplyResources(this.lblHeaderOnSuccess, "lblHeaderOnSuccess");
        this.lblHeaderOnSuccess.Name = "lblHeaderOnSuccess";
        // 
        // tlpMain
        // 
        resources.ApplyResources(this.tlpMain, "tlpMain");
        this.tlpMain.Controls.Add(this.txtRecipientsOnMissingAttachments, 0, 8);
        this.tlpMain.Controls.Add(this.chkNotifyOnMissingAttachments, 0, 7);
        this.tlpMain.Controls.Add(this.txtRecipientsOnNoMatch, 0, 6);
        this.tlpMain.Controls.Add(this.chkNotifyOnNoMatch, 0, 5);
        this.tlpMain.Controls.Add(this.txtRecipientsOnError, 0, 4);
        this.tlpMain.Controls.Add(this.flpNotifyOnSuccess, 0, 0);
        this.tlpMain.Controls.Add(this.flpSound, 0, 11);
        this.tlpMain.Controls.Add(this.lblHeaderOnError, 0, 9);
        this.tlpMain.Controls.Add(this.chkNotifyOnError, 0, 3);
        this.tlpMain.Controls.Add(this.chkNotifyOnSuccess, 0, 1);
        this.tlpMain.Controls.Add(this.txtRecipientsOnSuccess, 0, 2);
        this.tlpMain.Controls.Add(this.chkPlaySound, 0, 10);
        this.tlpMain.Name = "tlpMain";
        // 
        // txtRecipientsOnMissingAttachments
        // 
        resources.ApplyResources(this.txtRecipientsOnMissingAttachments, "txtRecipientsOnMissingAttachments");
        this.txtRecipientsOnMissingAttachments.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
        this.txtRecipientsOnMissingAttachments.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
        this.txtRecipientsOnMissingAttachments.FormattingEnabled = true;
        this.txtRecipientsOnMissingAttachments.Name = "txtRecipientsOnMissingAttachments";
        this.txtRecipientsOnMissingAttachments.Leave += new System.EventHandler(this.TextBox3_Leave);
        // 
        // chkNotifyOnMissingAttachments
        // 
        resources.ApplyResources(this.chkNotifyOnMissingAttachments, "chkNotifyOnMissingAttachments");
        this.chkNotifyOnMissingAttachments.Name = "chkNotifyOnMissingAttachments";
        this.chkNotifyOnMissingAttachments.UseVisualStyleBackColor = true;
        this.chkNotifyOnMissingAttachments.CheckedChanged += new System.EventHandler(this.chkNotifyOnMissingAttachments_CheckedChanged);
        // 
        // txtRecipientsOnNoMatch
        // 
        resources.ApplyResources(this.txtRecipientsOnNoMatch, "txtRecipientsOnNoMatch");
        this.txtRecipientsOnNoMatch.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
        this.txtRecipientsOnNoMatch.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
        this.txtRecipientsOnNoMatch.FormattingEnabled = true;
        this.txtRecipientsOnNoMatch.Name = "txtRecipientsOnNoMatch";
        this.txtRecipientsOnNoMatch.Leave += new System.EventHandler(this.TxtRecipientsOnNoMatch_Leave);
        // 
        // chkNotifyOnNoMatch
        // 
        resources.ApplyResources(this.chkNotifyOnNoMatch, "chkNotifyOnNoMatch");
        this.chkNotifyOnNoMatch.Name = "chkNotifyOnNoMatch";
        this.chkNotifyOnNoMatch.UseVisualStyleBackColor = true;
        this.chkNotifyOnNoMatch.CheckedChanged += new System.EventHandler(this.chkNotifyOnNoMatch_CheckedChanged);
        // 
        // txtRecipientsOnError
        // 
        resources.ApplyResources(this.txtRecipientsOnError, "txtRecipientsOnError");
        this.txtRecipientsOnError.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
        this.txtRecipientsOnError.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
        this.txtRecipientsOnError.FormattingEnabled = true;
        this.txtRecipientsOnError.Name = "txtRecipientsOnError";
        this.txtRecipientsOnError.Leave += new System.EventHandler(this.TxtRecipientsOnError_Leave);
        // 
        // flpNotifyOnSuccess
        // 
        resources.ApplyResources(this.flpNotifyOnSuccess, "flpNotifyOnSuccess");
        this.flpNotifyOnSuccess.Controls.Add(this.lblHeaderOnSuccess);
        this.flpNotifyOnSuccess.Controls.Add(this.lblCaptionOnSuccess);
        this.flpNotifyOnSuccess.Name = "flpNotifyOnSuccess";
        // 
        // lblCaptionOnSuccess
        // 
        resources.ApplyResources(this.lblCaptionOnSuccess, "lblCaptionOnSuccess");
        this.lblCaptionOnSuccess.ForeColor = System.Drawing.Color.Gray;
        this.lblCaptionOnSuccess.Name = "lblCaptionOnSuccess";
        // 
        // flpSound
        // 
        resources.ApplyResources(this.flpSound, "flpSound");
        this.flpSound.Controls.Add(this.txtSoundFilename, 0, 0);
        this.flpSound.Controls.Add(this.btnChooseSoundFile, 1, 0);
        this.flpSound.Name = "flpSound";
        // 
        // txtSoundFilename
        // 
        resources.ApplyResources(this.txtSoundFilename, "txtSoundFilename");
        this.txtSoundFilename.Name = "txtSoundFilename";
        // 
        // btnChooseSoundFile
        // 
        resources.ApplyResources(this.btnChooseSoundFile, "btnChooseSoundFile");
        this.btnChooseSoundFile.Name = "btnChooseSoundFile";
        this.btnChooseSoundFile.UseVisualStyleBackColor = true;
        this.btnChooseSoundFile.Click += new System.EventHandler(this.BtnChooseSoundFile_Click);
        // 
        // lblHeaderOnError
        // 
        resources.ApplyResources(this.lblHeaderOnError, "lblHeaderOnError");
        this.lblHeaderOnError.Name = "lblHeaderOnError";
        // 
        // chkNotifyOnError
        // 
        resources.ApplyResources(this.chkNotifyOnError, "chkNotifyOnError");
        this.chkNotifyOnError.Name = "chkNotifyOnError";
        this.chkNotifyOnError.UseVisualStyleBackColor = true;
        this.chkNotifyOnError.CheckedChanged += new System.EventHandler(this.chkNotifyOnError_CheckedChanged);
        // 
        // chkNotifyOnSuccess
        // 
        resources.ApplyResources(this.chkNotifyOnSuccess, "chkNotifyOnSuccess");
        this.chkNotifyOnSuccess.Name = "chkNotifyOnSuccess";
        this.chkNotifyOnSuccess.UseVisualStyleBackColor = true;
        this.chkNotifyOnSuccess.CheckedChanged += new System.EventHandler(this.chkNotifyOnSuccess_CheckedChanged);
        // 
        // txtRecipientsOnSuccess
        // 
        resources.ApplyResources(this.txtRecipientsOnSuccess, "txtRecipientsOnSuccess");
        this.txtRecipientsOnSuccess.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
        this.txtRecipientsOnSuccess.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
        this.txtRecipientsOnSuccess.FormattingEnabled = true;
        this.txtRecipientsOnSuccess.Name = "txtRecipientsOnSuccess";
        this.txtRecipientsOnSuccess.Leave += new System.EventHandler(this.TxtRecipientsOnSuccess_Leave);
        // 
        // chkPlaySound
        // 
        resources.ApplyResources(this.chkPlaySound, "chkPlaySound");
        this.chkPlaySound.Name = "chkPlaySound";
        this.chkPlaySound.UseVisualStyleBackColor = true;
        this.chkPlaySound.CheckedChanged += new System.EventHandler(this.chkPlaySound_CheckedChanged);
        // 
        // lblHeaderPlaySound
        // 
        resources.ApplyResources(this.lblHeaderPlaySound, "lblHeaderPlaySound");
        this.lblHeaderPlaySound.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        this.lblHeaderPlaySound.ForeColor = System.Drawing.Color.DimGray;
        this.lblHeaderPlaySound.Name = "lblHeaderPlaySound";
        // 
        // Delay
        // 
        this.Delay.Interval = 10;
        this.Delay.Tick += new System.EventHandler(this.Delay_Tick);
        // 
        // NotificationSetControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tlpMain);
        this.Controls.Add(this.lblHeaderPlaySound);
        this.Name = "Control";
        this.Load += new System.EventHandler(this.Control_Load);
        this.tlpMain.ResumeLayout(false);
        this.tlpMain.PerformLayout();
        this.flpNotifyOnSuccess.ResumeLayout(false);
        this.flpNotifyOnSuccess.PerformLayout();
        this.flpSound.ResumeLayout(false);
        this.flpSound.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion
    private System.Windows.Forms.Label lblHeaderOnSuccess;
    private System.Windows.Forms.TableLayoutPanel tlpMain;
    private System.Windows.Forms.Label lblHeaderPlaySound;
    private System.Windows.Forms.ColorDialog ChooseColor;
    private System.Windows.Forms.CheckBox chkPlaySound;
    private System.Windows.Forms.CheckBox chkNotifyOnSuccess;
    private System.Windows.Forms.ComboBox txtRecipientsOnSuccess;
    private System.Windows.Forms.Timer Delay;
    private System.Windows.Forms.Label lblHeaderOnError;
    private System.Windows.Forms.CheckBox chkNotifyOnError;
    private System.Windows.Forms.TableLayoutPanel flpSound;
    private System.Windows.Forms.TextBox txtSoundFilename;
    private System.Windows.Forms.Button btnChooseSoundFile;
    private System.Windows.Forms.FlowLayoutPanel flpNotifyOnSuccess;
    private System.Windows.Forms.Label lblCaptionOnSuccess;
    private System.Windows.Forms.ComboBox txtRecipientsOnError;
    private System.Windows.Forms.CheckBox chkNotifyOnNoMatch;
    private System.Windows.Forms.ComboBox txtRecipientsOnNoMatch;
    private System.Windows.Forms.ComboBox txtRecipientsOnMissingAttachments;
    private System.Windows.Forms.CheckBox chkNotifyOnMissingAttachments;
}
