/*
 * Shows a modal dialog that collects options for a catch-up run and returns them as a CatchUpInfo.
 * The caller sets the context and profile ids before showing the dialog. The Shown handler fills
 * the controls from a default CatchUpInfo and from the settings of ProfileManager.Instance. On OK,
 * okButton_Click copies the controls into the form's CatchUpInfo, orders and rounds the date
 * range, writes the same choices back into the settings and saves them. The caller then reads the
 * result through GetCatchUpInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CysaVik;

public sealed class CatchUpOptionsForm : Form
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CatchUpOptionsForm"/> class.
    /// </summary>
    public CatchUpOptionsForm()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Picks the window title in the Shown handler: None gets the general catch-up title, while
    /// Single and Multi both get the title for a selection.
    /// </summary>
    public enum CatchUpContext
    {
        None,
        Single,
        Multi,
    }

    public CatchUpOptionsForm.CatchUpContext GetContext()
    {
        return context;
    }

    public void SetContext(CatchUpOptionsForm.CatchUpContext value)
    {
        context = value;
    }
    /// <summary>
    /// Stays None until SetContext is called.
    /// </summary>
    CatchUpOptionsForm.CatchUpContext context;
    /// <summary>
    /// Created once per form and filled only by okButton_Click, so its values mean something to the
    /// caller only after OK.
    /// </summary>
    readonly CatchUpInfo catchUpInfo = new CatchUpInfo();

    public CatchUpInfo GetCatchUpInfo()
    {
        return catchUpInfo;
    }
    /// <summary>
    /// Passed unchanged into CatchUpInfo.ProfileIDs on OK; nothing here checks it for null or
    /// empty.
    /// </summary>
    List<int> profileIds;
    public List<int> GetProfileIds()
    {
        return profileIds;
    }

    public void SetProfileIds(List<int> value)
    {
        profileIds = value;
    }
    void CatchUpOptionsForm_Shown(object sender, EventArgs e)
    {
        Text = GetContext() == CatchUpContext.None ? ResourceText.GetCatchUpTitle() : ResourceText.GetCatchUpTitleForSelection();
        // The period panel starts disabled and follows limitPeriodCheckBox only once that box
        // raises CheckedChanged.
        periodTableLayoutPanel.Enabled = false;

        // A fresh CatchUpInfo supplies the default range; both pickers of each end get the same
        // value, and each shows its own part of it.
        dateFromPicker.Value = timeFromPicker.Value = new CatchUpInfo().DateFrom;
        dateToPicker.Value = timeToPicker.Value = new CatchUpInfo().DateTo;
        sendAutoRepliesCheckBox.Checked = ProfileManager.Instance.GetSettings().CatchUpSendAutoReplies;
        sendNotificationsCheckBox.Checked = ProfileManager.Instance.GetSettings().CatchUpSendNotifications;
        ignorePreviouslySuccessfullyProcessedItemsCheckBox.Checked = ProfileManager.Instance.GetSettings().CatchUpIgnorePreviouslySuccessfullyProcessedItems;
        ignoreItemsWithPreviousErrorsCheckBox.Checked = ProfileManager.Instance.GetSettings().CatchUpIgnoreItemsWithPreviousErrors;
        // These two boxes start from the form's CatchUpInfo rather than from the saved settings,
        // although okButton_Click writes them to both.
        ignoreProfilesWithActivePostponementsCheckBox.Checked = GetCatchUpInfo().IgnoreProfilesWithActivePostponements;
        ignorePostponementsCheckBox.Checked = GetCatchUpInfo().IgnorePostponements;

    }
    void okButton_Click(object sender, EventArgs e)
    {
        GetCatchUpInfo().ProfileIDs = GetProfileIds();
        GetCatchUpInfo().LimitPeriod = limitPeriodCheckBox.Checked;
        // Each end joins the date part of its date picker with the time of day from its time
        // picker.
        DateTime dateFrom = dateFromPicker.Value.Date + timeFromPicker.Value.TimeOfDay;
        DateTime dateTo = dateToPicker.Value.Date + timeToPicker.Value.TimeOfDay;
        GetCatchUpInfo().DateFrom = dateFrom <= dateTo ? dateFrom : dateTo;
        GetCatchUpInfo().DateTo = dateTo >= dateFrom ? dateTo : dateFrom;
        // Swaps the ends so dateFrom is never after dateTo before rounding; the assignments below
        // then replace the ordered values stored just above with rounded ones.
        if (dateFrom > dateTo)
        {
            DateTime swap = dateFrom;
            dateFrom = dateTo;
            dateTo = swap;
        }
        // Widens the range to whole seconds: from drops its milliseconds, and to is pushed to
        // millisecond 999. Example: from 10:00:00.250 and to 09:30:00.700 are swapped, then become
        // 09:30:00.000 and 10:00:00.999.
        dateFrom = dateFrom.AddMilliseconds(-dateFrom.Millisecond);
        dateTo = dateTo.AddMilliseconds(999 - dateTo.Millisecond);
        GetCatchUpInfo().DateFrom = dateFrom;
        GetCatchUpInfo().DateTo = dateTo;
        GetCatchUpInfo().SendAutoReplies = sendAutoRepliesCheckBox.Checked;
        GetCatchUpInfo().SendNotifications = sendNotificationsCheckBox.Checked;
        GetCatchUpInfo().IgnorePreviouslySuccessfullyProcessedItems = ignorePreviouslySuccessfullyProcessedItemsCheckBox.Checked;
        GetCatchUpInfo().IgnoreItemsWithPreviousErrors = ignoreItemsWithPreviousErrorsCheckBox.Checked;
        GetCatchUpInfo().IgnoreProfilesWithActivePostponements = ignoreProfilesWithActivePostponementsCheckBox.Checked;
        GetCatchUpInfo().IgnorePostponements = ignorePostponementsCheckBox.Checked;
        // Stores the same choices as defaults for the next time the dialog opens and persists them
        // before closing.
        ProfileManager.Instance.GetSettings().CatchUpSendAutoReplies = sendAutoRepliesCheckBox.Checked;
        ProfileManager.Instance.GetSettings().CatchUpSendNotifications = sendNotificationsCheckBox.Checked;
        ProfileManager.Instance.GetSettings().CatchUpIgnorePreviouslySuccessfullyProcessedItems = ignorePreviouslySuccessfullyProcessedItemsCheckBox.Checked;
        ProfileManager.Instance.GetSettings().CatchUpIgnoreItemsWithPreviousErrors = ignoreItemsWithPreviousErrorsCheckBox.Checked;
        ProfileManager.Instance.GetSettings().CatchUpIgnoreProfilesWithActivePostponements = ignoreProfilesWithActivePostponementsCheckBox.Checked;
        ProfileManager.Instance.GetSettings().CatchUpIgnorePostponements = ignorePostponementsCheckBox.Checked;
        ProfileManager.Instance.GetSettings().Save();
        // Closes the modal dialog with OK, the result the caller checks before reading
        // GetCatchUpInfo; Cancel never runs this handler, so neither the CatchUpInfo nor the
        // settings change.
        DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Wired in InitializeComponent; greys out the date and time pickers and their labels while the
    /// period is not limited.
    /// </summary>
    void limitPeriodCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        periodTableLayoutPanel.Enabled = limitPeriodCheckBox.Checked;
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // InitializeComponent never assigns components, so this guard normally skips and only
        // base.Dispose runs.
        if (disposing && (components != null))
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CatchUpOptionsForm));
        this.optionsGroupBox = new System.Windows.Forms.GroupBox();
        this.optionsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.periodTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.timeToPicker = new System.Windows.Forms.DateTimePicker();
        this.dateToPicker = new System.Windows.Forms.DateTimePicker();
        this.dateFromPicker = new System.Windows.Forms.DateTimePicker();
        this.timeFromPicker = new System.Windows.Forms.DateTimePicker();
        this.toLabel = new System.Windows.Forms.Label();
        this.fromLabel = new System.Windows.Forms.Label();
        this.ignoreItemsWithPreviousErrorsCheckBox = new System.Windows.Forms.CheckBox();
        this.ignorePreviouslySuccessfullyProcessedItemsCheckBox = new System.Windows.Forms.CheckBox();
        this.limitPeriodCheckBox = new System.Windows.Forms.CheckBox();
        this.itemsLabel = new System.Windows.Forms.Label();
        this.sendAutoRepliesCheckBox = new System.Windows.Forms.CheckBox();
        this.sendNotificationsCheckBox = new System.Windows.Forms.CheckBox();
        this.postponementsLabel = new System.Windows.Forms.Label();
        this.ignoreProfilesWithActivePostponementsCheckBox = new System.Windows.Forms.CheckBox();
        this.ignorePostponementsCheckBox = new System.Windows.Forms.CheckBox();
        this.okButton = new System.Windows.Forms.Button();
        this.cancelButton = new System.Windows.Forms.Button();
        this.optionsGroupBox.SuspendLayout();
        this.optionsTableLayoutPanel.SuspendLayout();
        this.periodTableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // optionsGroupBox
        // 
        resources.ApplyResources(this.optionsGroupBox, StringResourceDecoder.GetString(-1819893303));
        this.optionsGroupBox.Controls.Add(this.optionsTableLayoutPanel);
        this.optionsGroupBox.Name = StringResourceDecoder.GetString(-1819893303);
        this.optionsGroupBox.TabStop = false;
        // 
        // optionsTableLayoutPanel
        // 
        resources.ApplyResources(this.optionsTableLayoutPanel, StringResourceDecoder.GetString(-1819884464));
        this.optionsTableLayoutPanel.Controls.Add(this.periodTableLayoutPanel, 0, 1);
        this.optionsTableLayoutPanel.Controls.Add(this.ignoreItemsWithPreviousErrorsCheckBox, 0, 7);
        this.optionsTableLayoutPanel.Controls.Add(this.ignorePreviouslySuccessfullyProcessedItemsCheckBox, 0, 6);
        this.optionsTableLayoutPanel.Controls.Add(this.limitPeriodCheckBox, 0, 0);
        this.optionsTableLayoutPanel.Controls.Add(this.itemsLabel, 0, 5);
        this.optionsTableLayoutPanel.Controls.Add(this.sendAutoRepliesCheckBox, 0, 3);
        this.optionsTableLayoutPanel.Controls.Add(this.sendNotificationsCheckBox, 0, 4);
        this.optionsTableLayoutPanel.Controls.Add(this.postponementsLabel, 0, 8);
        this.optionsTableLayoutPanel.Controls.Add(this.ignoreProfilesWithActivePostponementsCheckBox, 0, 9);
        this.optionsTableLayoutPanel.Controls.Add(this.ignorePostponementsCheckBox, 0, 10);
        this.optionsTableLayoutPanel.Name = StringResourceDecoder.GetString(-1819884464);
        // 
        // periodTableLayoutPanel
        // 
        resources.ApplyResources(this.periodTableLayoutPanel, StringResourceDecoder.GetString(-1819893279));
        this.periodTableLayoutPanel.Controls.Add(this.timeToPicker, 2, 1);
        this.periodTableLayoutPanel.Controls.Add(this.dateToPicker, 1, 1);
        this.periodTableLayoutPanel.Controls.Add(this.dateFromPicker, 1, 0);
        this.periodTableLayoutPanel.Controls.Add(this.timeFromPicker, 2, 0);
        this.periodTableLayoutPanel.Controls.Add(this.toLabel, 0, 1);
        this.periodTableLayoutPanel.Controls.Add(this.fromLabel, 0, 0);
        this.periodTableLayoutPanel.Name = StringResourceDecoder.GetString(-1819893279);
        // 
        // timeToPicker
        // 
        this.timeToPicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
        resources.ApplyResources(this.timeToPicker, StringResourceDecoder.GetString(-1819893488));
        this.timeToPicker.Name = StringResourceDecoder.GetString(-1819893488);
        this.timeToPicker.ShowUpDown = true;
        // 
        // dateToPicker
        // 
        this.dateToPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        resources.ApplyResources(this.dateToPicker, StringResourceDecoder.GetString(-1819893504));
        this.dateToPicker.Name = StringResourceDecoder.GetString(-1819893504);
        // 
        // dateFromPicker
        // 
        this.dateFromPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        resources.ApplyResources(this.dateFromPicker, StringResourceDecoder.GetString(-1819893456));
        this.dateFromPicker.Name = StringResourceDecoder.GetString(-1819893456);
        // 
        // timeFromPicker
        // 
        this.timeFromPicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
        resources.ApplyResources(this.timeFromPicker, StringResourceDecoder.GetString(-1819893458));
        this.timeFromPicker.Name = StringResourceDecoder.GetString(-1819893458);
        this.timeFromPicker.ShowUpDown = true;
        // 
        // toLabel
        // 
        resources.ApplyResources(this.toLabel, StringResourceDecoder.GetString(-1819879307));
        this.toLabel.Name = StringResourceDecoder.GetString(-1819879307);
        // 
        // fromLabel
        // 
        resources.ApplyResources(this.fromLabel, StringResourceDecoder.GetString(-1819879265));
        this.fromLabel.Name = StringResourceDecoder.GetString(-1819879265);
        // 
        // ignoreItemsWithPreviousErrorsCheckBox
        // 
        resources.ApplyResources(this.ignoreItemsWithPreviousErrorsCheckBox, StringResourceDecoder.GetString(-1819893412));
        this.ignoreItemsWithPreviousErrorsCheckBox.Name = StringResourceDecoder.GetString(-1819893412);
        this.ignoreItemsWithPreviousErrorsCheckBox.UseVisualStyleBackColor = true;
        // 
        // ignorePreviouslySuccessfullyProcessedItemsCheckBox
        // 
        resources.ApplyResources(this.ignorePreviouslySuccessfullyProcessedItemsCheckBox, StringResourceDecoder.GetString(-1819893377));
        this.ignorePreviouslySuccessfullyProcessedItemsCheckBox.Name = StringResourceDecoder.GetString(-1819893377);
        this.ignorePreviouslySuccessfullyProcessedItemsCheckBox.UseVisualStyleBackColor = true;
        // 
        // limitPeriodCheckBox
        // 
        resources.ApplyResources(this.limitPeriodCheckBox, StringResourceDecoder.GetString(-1819893627));
        this.limitPeriodCheckBox.Name = StringResourceDecoder.GetString(-1819893627);
        this.limitPeriodCheckBox.UseVisualStyleBackColor = true;
        this.limitPeriodCheckBox.CheckedChanged += new System.EventHandler(this.limitPeriodCheckBox_CheckedChanged);
        // 
        // itemsLabel
        // 
        resources.ApplyResources(this.itemsLabel, StringResourceDecoder.GetString(-1819882497));
        this.itemsLabel.Name = StringResourceDecoder.GetString(-1819882497);
        // 
        // sendAutoRepliesCheckBox
        // 
        resources.ApplyResources(this.sendAutoRepliesCheckBox, StringResourceDecoder.GetString(-1819893570));
        this.sendAutoRepliesCheckBox.Name = StringResourceDecoder.GetString(-1819893570);
        this.sendAutoRepliesCheckBox.UseVisualStyleBackColor = true;
        // 
        // sendNotificationsCheckBox
        // 
        resources.ApplyResources(this.sendNotificationsCheckBox, StringResourceDecoder.GetString(-1819893545));
        this.sendNotificationsCheckBox.Name = StringResourceDecoder.GetString(-1819893545);
        this.sendNotificationsCheckBox.UseVisualStyleBackColor = true;
        // 
        // postponementsLabel
        // 
        resources.ApplyResources(this.postponementsLabel, StringResourceDecoder.GetString(-1819882563));
        this.postponementsLabel.Name = StringResourceDecoder.GetString(-1819882563);
        // 
        // ignoreProfilesWithActivePostponementsCheckBox
        // 
        resources.ApplyResources(this.ignoreProfilesWithActivePostponementsCheckBox, StringResourceDecoder.GetString(-1819893558));
        this.ignoreProfilesWithActivePostponementsCheckBox.Name = StringResourceDecoder.GetString(-1819893558);
        this.ignoreProfilesWithActivePostponementsCheckBox.UseVisualStyleBackColor = true;
        // 
        // ignorePostponementsCheckBox
        // 
        resources.ApplyResources(this.ignorePostponementsCheckBox, StringResourceDecoder.GetString(-1819893731));
        this.ignorePostponementsCheckBox.Name = StringResourceDecoder.GetString(-1819893731);
        this.ignorePostponementsCheckBox.UseVisualStyleBackColor = true;
        // 
        // okButton
        // 
        resources.ApplyResources(this.okButton, StringResourceDecoder.GetString(-1819877635));
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.okButton.Name = StringResourceDecoder.GetString(-1819877635);
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        // 
        // cancelButton
        // 
        resources.ApplyResources(this.cancelButton, StringResourceDecoder.GetString(-1819877841));
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Name = StringResourceDecoder.GetString(-1819877841);
        this.cancelButton.UseVisualStyleBackColor = true;
        // 
        // CatchUpOptionsForm
        // 
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.optionsGroupBox);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.cancelButton);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResourceDecoder.GetString(-1819893698);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Shown += new System.EventHandler(this.CatchUpOptionsForm_Shown);
        this.optionsGroupBox.ResumeLayout(false);
        this.optionsTableLayoutPanel.ResumeLayout(false);
        this.optionsTableLayoutPanel.PerformLayout();
        this.periodTableLayoutPanel.ResumeLayout(false);
        this.periodTableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// Controls created and laid out by InitializeComponent, which also gives okButton and
    /// cancelButton their DialogResult values.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox optionsGroupBox;
    private System.Windows.Forms.CheckBox limitPeriodCheckBox;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    private TableLayoutPanel optionsTableLayoutPanel;
    private CheckBox ignoreItemsWithPreviousErrorsCheckBox;
    private CheckBox ignorePreviouslySuccessfullyProcessedItemsCheckBox;
    private Label itemsLabel;
    private CheckBox sendAutoRepliesCheckBox;
    private CheckBox sendNotificationsCheckBox;
    private TableLayoutPanel periodTableLayoutPanel;
    private DateTimePicker timeToPicker;
    private DateTimePicker dateToPicker;
    private DateTimePicker dateFromPicker;
    private DateTimePicker timeFromPicker;
    private Label toLabel;
    private Label fromLabel;
    private Label postponementsLabel;
    private CheckBox ignoreProfilesWithActivePostponementsCheckBox;
    private CheckBox ignorePostponementsCheckBox;
}
