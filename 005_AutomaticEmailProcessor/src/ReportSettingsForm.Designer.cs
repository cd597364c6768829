public sealed partial class ReportSettingsForm
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportSettingsForm));
        lblDateTo = new System.Windows.Forms.Label();
        txtLastXDays = new System.Windows.Forms.DateTimePicker();
        dtmpDateTo = new System.Windows.Forms.DateTimePicker();
        btnCreate = new System.Windows.Forms.Button();
        btnCancel = new System.Windows.Forms.Button();
        tlpButtons = new System.Windows.Forms.TableLayoutPanel();
        lblLastXDays = new System.Windows.Forms.Label();
        cbxPeriod = new System.Windows.Forms.ComboBox();
        panelFreeChoice = new System.Windows.Forms.Panel();
        flpLast = new System.Windows.Forms.FlowLayoutPanel();
        flpFree = new System.Windows.Forms.FlowLayoutPanel();
        flpPast = new System.Windows.Forms.FlowLayoutPanel();
        numLastXDays = new System.Windows.Forms.NumericUpDown();
        lblSelectPeriod = new System.Windows.Forms.Label();
        tlbOutputOptions = new System.Windows.Forms.TableLayoutPanel();
        chkOpenReportAfterCreating = new System.Windows.Forms.CheckBox();
        lblStorageDirectory = new System.Windows.Forms.Label();
        txtStorageDirectory = new System.Windows.Forms.TextBox();
        btnStorageDirectory = new System.Windows.Forms.Button();
        chkAddDateToFileName = new System.Windows.Forms.CheckBox();
        lblFileNameDateFormat = new System.Windows.Forms.Label();
        gbxOutputSettings = new System.Windows.Forms.GroupBox();
        fbdStorageDirectory = new System.Windows.Forms.FolderBrowserDialog();
        tlpButtons.SuspendLayout();
        flpLast.SuspendLayout();
        flpFree.SuspendLayout();
        flpPast.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numLastXDays).BeginInit();
        tlbOutputOptions.SuspendLayout();
        gbxOutputSettings.SuspendLayout();
        SuspendLayout();
        // 
        // lblDateTo
        // 
        resources.ApplyResources(lblDateTo, "lblDateTo");
        lblDateTo.Name = "lblDateTo";
        // 
        // txtLastXDays
        // 
        txtLastXDays.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        resources.ApplyResources(txtLastXDays, "txtLastXDays");
        txtLastXDays.Name = "txtLastXDays";
        // 
        // dtmpDateTo
        // 
        dtmpDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        resources.ApplyResources(dtmpDateTo, "dtmpDateTo");
        dtmpDateTo.Name = "dtmpDateTo";
        // 
        // btnCreate
        // 
        resources.ApplyResources(btnCreate, "btnCreate");
        btnCreate.DialogResult = System.Windows.Forms.DialogResult.OK;
        btnCreate.Name = "btnCreate";
        btnCreate.UseVisualStyleBackColor = true;
        btnCreate.Click += btnCreate_Click;
        // 
        // btnCancel
        // 
        resources.ApplyResources(btnCancel, "btnCancel");
        btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btnCancel.Name = "btnCancel";
        btnCancel.UseVisualStyleBackColor = true;
        // 
        // tlpButtons
        // 
        resources.ApplyResources(tlpButtons, "tlpButtons");
        tlpButtons.Controls.Add(lblSelectPeriod, 0, 0);
        tlpButtons.Controls.Add(cbxPeriod, 0, 1);
        tlpButtons.Controls.Add(panelFreeChoice, 1, 1);
        tlpButtons.Controls.Add(flpLast, 1, 0);
        tlpButtons.Name = "tlpButtons";
        // 
        // lblLastXDays
        // 
        resources.ApplyResources(lblLastXDays, "lblLastXDays");
        lblLastXDays.Name = "lblLastXDays";
        // 
        // cbxPeriod
        // 
        resources.ApplyResources(cbxPeriod, "cbxPeriod");
        cbxPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbxPeriod.FormattingEnabled = true;
        cbxPeriod.Name = "cbxPeriod";
        cbxPeriod.SelectedIndexChanged += cbxPeriod_SelectedIndexChanged;
        // 
        // panelFreeChoice
        // 
        resources.ApplyResources(panelFreeChoice, "panelFreeChoice");
        panelFreeChoice.Name = "panelFreeChoice";
        // 
        // flpLast
        // 
        resources.ApplyResources(flpLast, "flpLast");
        flpLast.Controls.Add(flpFree);
        flpLast.Controls.Add(flpPast);
        flpLast.Name = "flpLast";
        // 
        // flpFree
        // 
        resources.ApplyResources(flpFree, "flpFree");
        flpFree.Controls.Add(dtmpDateTo);
        flpFree.Controls.Add(lblDateTo);
        flpFree.Controls.Add(txtLastXDays);
        flpFree.Name = "flpFree";
        // 
        // flpPast
        // 
        resources.ApplyResources(flpPast, "flpPast");
        flpPast.Controls.Add(numLastXDays);
        flpPast.Controls.Add(lblLastXDays);
        flpPast.Name = "flpPast";
        // 
        // numLastXDays
        // 
        resources.ApplyResources(numLastXDays, "numLastXDays");
        numLastXDays.Name = "numLastXDays";
        // 
        // lblSelectPeriod
        // 
        resources.ApplyResources(lblSelectPeriod, "lblSelectPeriod");
        lblSelectPeriod.Name = "lblSelectPeriod";
        // 
        // tlbOutputOptions
        // 
        resources.ApplyResources(tlbOutputOptions, "tlbOutputOptions");
        tlbOutputOptions.Controls.Add(chkOpenReportAfterCreating, 0, 4);
        tlbOutputOptions.Controls.Add(lblStorageDirectory, 0, 0);
        tlbOutputOptions.Controls.Add(txtStorageDirectory, 0, 2);
        tlbOutputOptions.Controls.Add(btnStorageDirectory, 1, 2);
        tlbOutputOptions.Controls.Add(chkAddDateToFileName, 0, 3);
        tlbOutputOptions.Controls.Add(lblFileNameDateFormat, 0, 1);
        tlbOutputOptions.Name = "tlbOutputOptions";
        // 
        // chkOpenReportAfterCreating
        // 
        resources.ApplyResources(chkOpenReportAfterCreating, "chkOpenReportAfterCreating");
        chkOpenReportAfterCreating.Name = "chkOpenReportAfterCreating";
        chkOpenReportAfterCreating.UseVisualStyleBackColor = true;
        // 
        // lblStorageDirectory
        // 
        resources.ApplyResources(lblStorageDirectory, "lblStorageDirectory");
        lblStorageDirectory.Name = "lblStorageDirectory";
        // 
        // txtStorageDirectory
        // 
        resources.ApplyResources(txtStorageDirectory, "txtStorageDirectory");
        txtStorageDirectory.Name = "txtStorageDirectory";
        txtStorageDirectory.TextChanged += txtStorageDirectory_TextChanged;
        // 
        // btnStorageDirectory
        // 
        resources.ApplyResources(btnStorageDirectory, "btnStorageDirectory");
        btnStorageDirectory.Name = "btnStorageDirectory";
        btnStorageDirectory.UseVisualStyleBackColor = true;
        btnStorageDirectory.Click += btnStorageDirectory_Click;
        // 
        // chkAddDateToFileName
        // 
        resources.ApplyResources(chkAddDateToFileName, "chkAddDateToFileName");
        chkAddDateToFileName.Name = "chkAddDateToFileName";
        chkAddDateToFileName.UseVisualStyleBackColor = true;
        // 
        // lblFileNameDateFormat
        // 
        resources.ApplyResources(lblFileNameDateFormat, "lblFileNameDateFormat");
        lblFileNameDateFormat.Name = "lblFileNameDateFormat";
        // 
        // gbxOutputSettings
        // 
        resources.ApplyResources(gbxOutputSettings, "gbxOutputSettings");
        gbxOutputSettings.Controls.Add(tlbOutputOptions);
        gbxOutputSettings.Controls.Add(tlpButtons);
        gbxOutputSettings.Name = "gbxOutputSettings";
        gbxOutputSettings.TabStop = false;
        // 
        // ReportSettingsForm
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(gbxOutputSettings);
        Controls.Add(btnCreate);
        Controls.Add(btnCancel);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "GenerateReportForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        Shown += ReportSettingsForm_Shown;
        tlpButtons.ResumeLayout(false);
        tlpButtons.PerformLayout();
        flpLast.ResumeLayout(false);
        flpLast.PerformLayout();
        flpFree.ResumeLayout(false);
        flpFree.PerformLayout();
        flpPast.ResumeLayout(false);
        flpPast.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numLastXDays).EndInit();
        tlbOutputOptions.ResumeLayout(false);
        tlbOutputOptions.PerformLayout();
        gbxOutputSettings.ResumeLayout(false);
        gbxOutputSettings.PerformLayout();
        ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Label lblDateTo;
    private System.Windows.Forms.DateTimePicker txtLastXDays;
    private System.Windows.Forms.DateTimePicker dtmpDateTo;
    private System.Windows.Forms.Button btnCreate;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.TableLayoutPanel tlpButtons;
    private System.Windows.Forms.Label lblLastXDays;
    private System.Windows.Forms.NumericUpDown numLastXDays;
    private System.Windows.Forms.Label lblSelectPeriod;
    private System.Windows.Forms.CheckBox chkOpenReportAfterCreating;
    private System.Windows.Forms.Label lblStorageDirectory;
    private System.Windows.Forms.TextBox txtStorageDirectory;
    private System.Windows.Forms.Button btnStorageDirectory;
    private System.Windows.Forms.CheckBox chkAddDateToFileName;
    private System.Windows.Forms.TableLayoutPanel tlbOutputOptions;
    private System.Windows.Forms.Label lblFileNameDateFormat;
    private System.Windows.Forms.GroupBox gbxOutputSettings;
    private System.Windows.Forms.ComboBox cbxPeriod;
    private System.Windows.Forms.FlowLayoutPanel flpFree;
    private System.Windows.Forms.Panel panelFreeChoice;
    private System.Windows.Forms.FlowLayoutPanel flpLast;
    private System.Windows.Forms.FlowLayoutPanel flpPast;
    private System.Windows.Forms.FolderBrowserDialog fbdStorageDirectory;
}
