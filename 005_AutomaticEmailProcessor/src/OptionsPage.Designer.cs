using System;
using CysaVik;

public sealed class OptionsPage : System.Windows.Forms.UserControl, IOptionsStore
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public OptionsPage()
    {
        InitializeComponent();
    }

    public void SaveOptions(Options options)
    {
        options.Processing.ReportMalfunction = cbReportMalfunction.Checked;
        options.Processing.MalfunctionMinutes = (int)nuResendMinutes.Value;
        options.Processing.RecipientsOnMalfunction = tbRecipientsOnMalfunction.Text;
        options.Processing.LogErrors = cbLogErrors.Checked;
        options.Processing.ShowMessages = cbShowMessages.Checked;
        options.Processing.CheckMessageID = cbCheckMessageID.Checked;
        options.Processing.UseExtraThread = cbUseExtraThread.Checked;
        options.Processing.PauseUntilProcessingNextMessage = (int)nuPauseSteps.Value;
        options.Processing.PauseBetweenWordProcessingSteps = (int)nuPauseNextMessage.Value;
        options.Processing.FileDateToUse = cbUseMessageDateForFiles.Checked ? OptionsProcessing.FileDates.MessageDate : OptionsProcessing.FileDates.ProcessingDate;
        options.Processing.EmbedImagesInHTMLFiles = cbEmbedImages.Checked;
        options.Processing.UseArialForPDFFiles = cbUseArialPDF.Checked;
        options.Processing.RestartNotRespondingProcess = cbRestartNotRespondingProcess.Checked;
        options.Processing.ConfirmationMethod = rbMethodMoveMessage.Checked ? OptionsProcessing.ConfirmationMethods.MoveMessage : OptionsProcessing.ConfirmationMethods.MarkMessageAsRead;
    }

    public void LoadOptions(Options options)
    {
        cbReportMalfunction.Checked = options.Processing.ReportMalfunction;
        nuResendMinutes.Value = options.Processing.MalfunctionMinutes;
        tbRecipientsOnMalfunction.Text = options.Processing.RecipientsOnMalfunction;
        cbLogErrors.Checked = options.Processing.LogErrors;
        cbShowMessages.Checked = options.Processing.ShowMessages;
        cbCheckMessageID.Checked = options.Processing.CheckMessageID;
        cbUseExtraThread.Checked = options.Processing.UseExtraThread;
        nuPauseSteps.Value = options.Processing.PauseUntilProcessingNextMessage;
        nuPauseNextMessage.Value = options.Processing.PauseBetweenWordProcessingSteps;
        cbUseMessageDateForFiles.Checked = options.Processing.FileDateToUse == OptionsProcessing.FileDates.MessageDate;
        cbEmbedImages.Checked = options.Processing.EmbedImagesInHTMLFiles;
        cbUseArialPDF.Checked = options.Processing.UseArialForPDFFiles;
        cbRestartNotRespondingProcess.Checked = options.Processing.RestartNotRespondingProcess;
        rbMethodMoveMessage.Checked = options.Processing.ConfirmationMethod == OptionsProcessing.ConfirmationMethods.MoveMessage;
        rbMethodMarkMessageAsRead.Checked = options.Processing.ConfirmationMethod == OptionsProcessing.ConfirmationMethods.MarkMessageAsRead;
        UpdateMalfunctionControls();
    }

    public bool ValidateMappings()
    {
        return true;
    }

    private void cbReportMalfunction_CheckedChanged(object sender, EventArgs e)
    {
        UpdateMalfunctionControls();
    }

    private void UpdateMalfunctionControls()
    {
        tbResend.Enabled = cbReportMalfunction.Checked;
    }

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsPage));
        taBase = new System.Windows.Forms.TableLayoutPanel();
        cbCheckMessageID = new System.Windows.Forms.CheckBox();
        cbReportMalfunction = new System.Windows.Forms.CheckBox();
        cbUseArialPDF = new System.Windows.Forms.CheckBox();
        cbEmbedImages = new System.Windows.Forms.CheckBox();
        cbUseMessageDateForFiles = new System.Windows.Forms.CheckBox();
        pnPauseUntilNextStep = new System.Windows.Forms.FlowLayoutPanel();
        nuPauseSteps = new System.Windows.Forms.NumericUpDown();
        labelPauseUntilNextStep = new System.Windows.Forms.Label();
        cbUseExtraThread = new System.Windows.Forms.CheckBox();
        labelPause = new System.Windows.Forms.Label();
        cbShowMessages = new System.Windows.Forms.CheckBox();
        pnPauseNextMessage = new System.Windows.Forms.FlowLayoutPanel();
        nuPauseNextMessage = new System.Windows.Forms.NumericUpDown();
        labelPauseNextMessage = new System.Windows.Forms.Label();
        cbLogErrors = new System.Windows.Forms.CheckBox();
        labelResendConditions = new System.Windows.Forms.Label();
        labelMisc = new System.Windows.Forms.Label();
        pnMethod = new System.Windows.Forms.TableLayoutPanel();
        rbMethodMoveMessage = new System.Windows.Forms.RadioButton();
        rbMethodMarkMessageAsRead = new System.Windows.Forms.RadioButton();
        tbResend = new System.Windows.Forms.TableLayoutPanel();
        labelMaxResend = new System.Windows.Forms.Label();
        labelMinutes = new System.Windows.Forms.Label();
        nuResendMinutes = new System.Windows.Forms.NumericUpDown();
        tbRecipientsOnMalfunction = new System.Windows.Forms.TextBox();
        labelMalfunctionTimout = new System.Windows.Forms.Label();
        labelRecipientsOnMalfunction = new System.Windows.Forms.Label();
        cbRestartNotRespondingProcess = new System.Windows.Forms.CheckBox();
        this.labelIntro = new System.Windows.Forms.Label();
        labelColorDialog = new System.Windows.Forms.ColorDialog();
        taBase.SuspendLayout();
        pnPauseUntilNextStep.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)nuPauseSteps).BeginInit();
        pnPauseNextMessage.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)nuPauseNextMessage).BeginInit();
        pnMethod.SuspendLayout();
        tbResend.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)nuResendMinutes).BeginInit();
        SuspendLayout();
        // 
        // taBase
        // 
        resources.ApplyResources(taBase, "taBase");
        taBase.Controls.Add(cbCheckMessageID, 0, 4);
        taBase.Controls.Add(cbReportMalfunction, 0, 0);
        taBase.Controls.Add(cbUseArialPDF, 0, 12);
        taBase.Controls.Add(cbEmbedImages, 0, 11);
        taBase.Controls.Add(cbUseMessageDateForFiles, 0, 10);
        taBase.Controls.Add(pnPauseUntilNextStep, 0, 7);
        taBase.Controls.Add(cbUseExtraThread, 0, 5);
        taBase.Controls.Add(labelPause, 0, 8);
        taBase.Controls.Add(cbShowMessages, 0, 3);
        taBase.Controls.Add(pnPauseNextMessage, 0, 9);
        taBase.Controls.Add(cbLogErrors, 0, 2);
        taBase.Controls.Add(labelResendConditions, 0, 6);
        taBase.Controls.Add(labelMisc, 0, 14);
        taBase.Controls.Add(pnMethod, 0, 15);
        taBase.Controls.Add(tbResend, 0, 1);
        taBase.Controls.Add(cbRestartNotRespondingProcess, 0, 13);
        taBase.Name = "taBase";
        // 
        // cbCheckMessageID
        // 
        resources.ApplyResources(cbCheckMessageID, "cbCheckMessageID");
        cbCheckMessageID.Name = "cbCheckMessageID";
        cbCheckMessageID.UseVisualStyleBackColor = true;
        // 
        // cbReportMalfunction
        // 
        resources.ApplyResources(cbReportMalfunction, "cbReportMalfunction");
        cbReportMalfunction.Name = "cbReportMalfunction";
        cbReportMalfunction.UseVisualStyleBackColor = true;
        cbReportMalfunction.CheckedChanged += cbReportMalfunction_CheckedChanged;
        // 
        // cbUseArialPDF
        // 
        resources.ApplyResources(cbUseArialPDF, "cbUseArialPDF");
        cbUseArialPDF.Name = "cbUseArialPDF";
        cbUseArialPDF.UseVisualStyleBackColor = true;
        // 
        // cbEmbedImages
        // 
        resources.ApplyResources(cbEmbedImages, "cbEmbedImages");
        cbEmbedImages.Name = "cbEmbedImages";
        cbEmbedImages.UseVisualStyleBackColor = true;
        // 
        // cbUseMessageDateForFiles
        // 
        resources.ApplyResources(cbUseMessageDateForFiles, "cbUseMessageDateForFiles");
        cbUseMessageDateForFiles.Name = "cbUseMessageDateForFiles";
        cbUseMessageDateForFiles.UseVisualStyleBackColor = true;
        // 
        // pnPauseUntilNextStep
        // 
        resources.ApplyResources(pnPauseUntilNextStep, "pnPauseUntilNextStep");
        pnPauseUntilNextStep.Controls.Add(nuPauseSteps);
        pnPauseUntilNextStep.Controls.Add(labelPauseUntilNextStep);
        pnPauseUntilNextStep.Name = "pnPauseUntilNextStep";
        // 
        // nuPauseSteps
        // 
        resources.ApplyResources(nuPauseSteps, "nuPauseSteps");
        nuPauseSteps.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
        nuPauseSteps.Name = "nuPauseSteps";
        nuPauseSteps.Value = new decimal(new int[] { 30, 0, 0, 0 });
        // 
        // labelPauseUntilNextStep
        // 
        resources.ApplyResources(labelPauseUntilNextStep, "labelPauseUntilNextStep");
        labelPauseUntilNextStep.Name = "labelPauseUntilNextStep";
        // 
        // cbUseExtraThread
        // 
        resources.ApplyResources(cbUseExtraThread, "cbUseExtraThread");
        cbUseExtraThread.Name = "cbUseExtraThread";
        cbUseExtraThread.UseVisualStyleBackColor = true;
        // 
        // labelPause
        // 
        resources.ApplyResources(labelPause, "labelPause");
        labelPause.Name = "labelPause";
        // 
        // cbShowMessages
        // 
        resources.ApplyResources(cbShowMessages, "cbShowMessages");
        cbShowMessages.Name = "cbShowMessages";
        cbShowMessages.UseVisualStyleBackColor = true;
        // 
        // pnPauseNextMessage
        // 
        resources.ApplyResources(pnPauseNextMessage, "pnPauseNextMessage");
        pnPauseNextMessage.Controls.Add(nuPauseNextMessage);
        pnPauseNextMessage.Controls.Add(labelPauseNextMessage);
        pnPauseNextMessage.Name = "pnPauseNextMessage";
        // 
        // nuPauseNextMessage
        // 
        resources.ApplyResources(nuPauseNextMessage, "nuPauseNextMessage");
        nuPauseNextMessage.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
        nuPauseNextMessage.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
        nuPauseNextMessage.Name = "nuPauseNextMessage";
        nuPauseNextMessage.Value = new decimal(new int[] { 30, 0, 0, 0 });
        // 
        // labelPauseNextMessage
        // 
        resources.ApplyResources(labelPauseNextMessage, "labelPauseNextMessage");
        labelPauseNextMessage.Name = "labelPauseNextMessage";
        // 
        // cbLogErrors
        // 
        resources.ApplyResources(cbLogErrors, "cbLogErrors");
        cbLogErrors.Name = "cbLogErrors";
        cbLogErrors.UseVisualStyleBackColor = true;
        // 
        // labelResendConditions
        // 
        resources.ApplyResources(labelResendConditions, "labelResendConditions");
        labelResendConditions.Name = "labelResendConditions";
        // 
        // labelMisc
        // 
        resources.ApplyResources(labelMisc, "labelMisc");
        labelMisc.Name = "labelMisc";
        // 
        // pnMethod
        // 
        resources.ApplyResources(pnMethod, "pnMethod");
        pnMethod.Controls.Add(rbMethodMoveMessage, 0, 0);
        pnMethod.Controls.Add(rbMethodMarkMessageAsRead, 0, 1);
        pnMethod.Name = "pnMethod";
        // 
        // rbMethodMoveMessage
        // 
        resources.ApplyResources(rbMethodMoveMessage, "rbMethodMoveMessage");
        rbMethodMoveMessage.Name = "rbMethodMoveMessage";
        rbMethodMoveMessage.TabStop = true;
        rbMethodMoveMessage.UseVisualStyleBackColor = true;
        // 
        // rbMethodMarkMessageAsRead
        // 
        resources.ApplyResources(rbMethodMarkMessageAsRead, "rbMethodMarkMessageAsRead");
        rbMethodMarkMessageAsRead.Name = "rbMethodMarkMessageAsRead";
        rbMethodMarkMessageAsRead.TabStop = true;
        rbMethodMarkMessageAsRead.UseVisualStyleBackColor = true;
        // 
        // tbResend
        // 
        resources.ApplyResources(tbResend, "tbResend");
        tbResend.Controls.Add(labelMaxResend, 0, 0);
        tbResend.Controls.Add(labelMinutes, 2, 0);
        tbResend.Controls.Add(nuResendMinutes, 1, 0);
        tbResend.Controls.Add(tbRecipientsOnMalfunction, 1, 2);
        tbResend.Controls.Add(labelMalfunctionTimout, 0, 2);
        tbResend.Controls.Add(labelRecipientsOnMalfunction, 1, 1);
        tbResend.Name = "tbResend";
        // 
        // labelMaxResend
        // 
        resources.ApplyResources(labelMaxResend, "labelMaxResend");
        labelMaxResend.Name = "labelMaxResend";
        // 
        // labelMinutes
        // 
        resources.ApplyResources(labelMinutes, "labelMinutes");
        labelMinutes.Name = "labelMinutes";
        // 
        // nuResendMinutes
        // 
        resources.ApplyResources(nuResendMinutes, "nuResendMinutes");
        nuResendMinutes.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
        nuResendMinutes.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        nuResendMinutes.Name = "nuResendMinutes";
        nuResendMinutes.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // tbRecipientsOnMalfunction
        // 
        tbResend.SetColumnSpan(tbRecipientsOnMalfunction, 2);
        resources.ApplyResources(tbRecipientsOnMalfunction, "tbRecipientsOnMalfunction");
        tbRecipientsOnMalfunction.Name = "tbRecipientsOnMalfunction";
        // 
        // labelMalfunctionTimout
        // 
        resources.ApplyResources(labelMalfunctionTimout, "labelMalfunctionTimout");
        labelMalfunctionTimout.Name = "labelMalfunctionTimout";
        // 
        // labelRecipientsOnMalfunction
        // 
        resources.ApplyResources(labelRecipientsOnMalfunction, "labelRecipientsOnMalfunction");
        tbResend.SetColumnSpan(labelRecipientsOnMalfunction, 2);
        labelRecipientsOnMalfunction.ForeColor = System.Drawing.Color.Gray;
        labelRecipientsOnMalfunction.Name = "labelRecipientsOnMalfunction";
        // 
        // cbRestartNotRespondingProcess
        // 
        resources.ApplyResources(cbRestartNotRespondingProcess, "cbRestartNotRespondingProcess");
        cbRestartNotRespondingProcess.Name = "cbRestartNotRespondingProcess";
        cbRestartNotRespondingProcess.UseVisualStyleBackColor = true;
        // 
        // labelIntro
        // 
        resources.ApplyResources(labelIntro, "labelIntro");
        labelIntro.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        labelIntro.ForeColor = System.Drawing.Color.DimGray;
        labelIntro.Name = "labelIntro";
        // 
        // Processing
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(taBase);
        Controls.Add(labelIntro);
        Name = "Processing";
        taBase.ResumeLayout(false);
        taBase.PerformLayout();
        pnPauseUntilNextStep.ResumeLayout(false);
        pnPauseUntilNextStep.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)nuPauseSteps).EndInit();
        pnPauseNextMessage.ResumeLayout(false);
        pnPauseNextMessage.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)nuPauseNextMessage).EndInit();
        pnMethod.ResumeLayout(false);
        pnMethod.PerformLayout();
        tbResend.ResumeLayout(false);
        tbResend.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)nuResendMinutes).EndInit();
        ResumeLayout(false);
    }

    #endregion
    private System.Windows.Forms.TableLayoutPanel taBase;
    private System.Windows.Forms.NumericUpDown nuResendMinutes;
    private System.Windows.Forms.Label labelMinutes;
    private System.Windows.Forms.Label labelMaxResend;
    private System.Windows.Forms.ColorDialog labelColorDialog;
    private System.Windows.Forms.FlowLayoutPanel pnPauseUntilNextStep;
    private System.Windows.Forms.Label labelPauseUntilNextStep;
    private System.Windows.Forms.CheckBox cbReportMalfunction;
    private System.Windows.Forms.CheckBox cbUseExtraThread;
    private System.Windows.Forms.Label labelResendConditions;
    private System.Windows.Forms.FlowLayoutPanel pnPauseNextMessage;
    private System.Windows.Forms.NumericUpDown nuPauseNextMessage;
    private System.Windows.Forms.Label labelPauseNextMessage;
    private System.Windows.Forms.CheckBox cbUseMessageDateForFiles;
    private System.Windows.Forms.CheckBox cbLogErrors;
    private System.Windows.Forms.NumericUpDown nuPauseSteps;
    private System.Windows.Forms.Label labelRecipientsOnMalfunction;
    private System.Windows.Forms.CheckBox cbShowMessages;
    private System.Windows.Forms.CheckBox cbUseArialPDF;
    private System.Windows.Forms.CheckBox cbEmbedImages;
    private System.Windows.Forms.TableLayoutPanel pnMethod;
    private System.Windows.Forms.RadioButton rbMethodMoveMessage;
    private System.Windows.Forms.RadioButton rbMethodMarkMessageAsRead;
    private System.Windows.Forms.CheckBox cbCheckMessageID;
    private System.Windows.Forms.TableLayoutPanel tbResend;
    private System.Windows.Forms.TextBox tbRecipientsOnMalfunction;
    private System.Windows.Forms.Label labelMalfunctionTimout;
    private System.Windows.Forms.CheckBox cbRestartNotRespondingProcess;
    private System.Windows.Forms.Label labelPause;
    private System.Windows.Forms.Label labelMisc;
    private System.Windows.Forms.Label labelIntro;
}
