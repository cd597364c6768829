using System.ComponentModel;
using System.Windows.Forms;

partial class ForwardAccountControl
{
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ForwardAccountControl));
        tlpMain = new TableLayoutPanel();
        grpBMessage = new GroupBox();
        tlpBMessage = new TableLayoutPanel();
        cbRemoveOriginalMessageText = new CheckBox();
        grpAttachments = new GroupBox();
        tlpAttachments = new TableLayoutPanel();
        tlpRestoreOutsourcedAttachments = new TableLayoutPanel();
        tlbPDFConversionOptionsBlank = new Panel();
        cbPDFFileFormats = new ComboBox();
        lblPDFFileFormats = new Label();
        cbPDFConverter = new ComboBox();
        lblPDFConverter = new Label();
        flpFileTypes3 = new FlowLayoutPanel();
        cbImageCgm = new CheckBox();
        cbImage = new CheckBox();
        cbImageMetafile = new CheckBox();
        cbImagePtr = new CheckBox();
        cbImageSvg = new CheckBox();
        flpFileTypes4 = new FlowLayoutPanel();
        cbExcelShowFormulas = new CheckBox();
        cbExcelFitSheetOnOnePage = new CheckBox();
        flpFileTypes5 = new FlowLayoutPanel();
        cbOpenOfficeSpreadsheet = new CheckBox();
        cbOpenOfficePresentation = new CheckBox();
        flpFileTypes6 = new FlowLayoutPanel();
        cbText = new CheckBox();
        cbXPS = new CheckBox();
        pnlAttachmentHead = new Panel();
        lblFiles = new Label();
        pnlAttachments = new Panel();
        tbxZIPPassword = new TextBox();
        lblZIPPassword = new Label();
        cbEvaluateLeadingAndTrailingSpaces = new CheckBox();
        cbExtractZipArchives = new CheckBox();
        cbForwardMail = new CheckBox();
        cbForwardAttachments = new CheckBox();
        cbRestoreOutsourcedAttachments = new CheckBox();
        tlpRecipients = new TableLayoutPanel();
        tbxFromEMail = new TextBox();
        lblForm = new Label();
        lklRecipients = new LinkLabel();
        tbxRecipients = new TextBox();
        lblTo = new Label();
        grpForwarding = new GroupBox();
        tlpForwarding = new TableLayoutPanel();
        cbForceHtmlFormat = new CheckBox();
        tbxBody = new TextBox();
        lklBody = new LinkLabel();
        cmsPlaceholders = new ContextMenuStrip(components);
        tsmiReceivedMessage = new ToolStripMenuItem();
        tsmiForwardedMessage = new ToolStripMenuItem();
        cmsTextReplacement = new ContextMenuStrip(components);
        ucTokenizedFileNameFilter = new FilterControl();
        tlpMain.SuspendLayout();
        grpBMessage.SuspendLayout();
        tlpBMessage.SuspendLayout();
        grpAttachments.SuspendLayout();
        tlpAttachments.SuspendLayout();
        tlpRestoreOutsourcedAttachments.SuspendLayout();
        flpFileTypes3.SuspendLayout();
        flpFileTypes4.SuspendLayout();
        flpFileTypes5.SuspendLayout();
        flpFileTypes6.SuspendLayout();
        tlpRecipients.SuspendLayout();
        grpForwarding.SuspendLayout();
        tlpForwarding.SuspendLayout();
        cmsPlaceholders.SuspendLayout();
        SuspendLayout();
        // 
        // tlpMain
        // 
        resources.ApplyResources(tlpMain, "tlpMain");
        tlpMain.Controls.Add(grpBMessage, 0, 3);
        tlpMain.Controls.Add(grpAttachments, 0, 1);
        tlpMain.Controls.Add(tlpRecipients, 0, 0);
        tlpMain.Controls.Add(grpForwarding, 0, 2);
        tlpMain.Name = "tlpMain";
        // 
        // grpBMessage
        // 
        grpBMessage.Controls.Add(tlpBMessage);
        resources.ApplyResources(grpBMessage, "grpBMessage");
        grpBMessage.Name = "grpBMessage";
        grpBMessage.TabStop = false;
        // 
        // tlpBMessage
        // 
        resources.ApplyResources(tlpBMessage, "tlpBMessage");
        tlpBMessage.Controls.Add(cbRemoveOriginalMessageText, 0, 0);
        tlpBMessage.Name = "tlpBMessage";
        // 
        // cbRemoveOriginalMessageText
        // 
        resources.ApplyResources(cbRemoveOriginalMessageText, "cbRemoveOriginalMessageText");
        cbRemoveOriginalMessageText.Name = "cbRemoveOriginalMessageText";
        cbRemoveOriginalMessageText.UseVisualStyleBackColor = true;
        // 
        // grpAttachments
        // 
        grpAttachments.Controls.Add(tlpAttachments);
        resources.ApplyResources(grpAttachments, "grpAttachments");
        grpAttachments.Name = "grpAttachments";
        grpAttachments.TabStop = false;
        // 
        // tlpAttachments
        // 
        resources.ApplyResources(tlpAttachments, "tlpAttachments");
        tlpAttachments.Controls.Add(tlpRestoreOutsourcedAttachments, 0, 3);
        tlpAttachments.Controls.Add(cbForwardMail, 0, 0);
        tlpAttachments.Controls.Add(cbForwardAttachments, 0, 1);
        tlpAttachments.Controls.Add(cbRestoreOutsourcedAttachments, 0, 2);
        tlpAttachments.Name = "tlpAttachments";
        // 
        // tlpRestoreOutsourcedAttachments
        // 
        resources.ApplyResources(tlpRestoreOutsourcedAttachments, "tlpRestoreOutsourcedAttachments");
        tlpRestoreOutsourcedAttachments.Controls.Add(tlbPDFConversionOptionsBlank, 0, 0);
        tlpRestoreOutsourcedAttachments.Controls.Add(cbPDFFileFormats, 0, 16);
        tlpRestoreOutsourcedAttachments.Controls.Add(lblPDFFileFormats, 0, 15);
        tlpRestoreOutsourcedAttachments.Controls.Add(cbPDFConverter, 0, 14);
        tlpRestoreOutsourcedAttachments.Controls.Add(lblPDFConverter, 0, 13);
        tlpRestoreOutsourcedAttachments.Controls.Add(flpFileTypes3, 0, 12);
        tlpRestoreOutsourcedAttachments.Controls.Add(flpFileTypes4, 0, 11);
        tlpRestoreOutsourcedAttachments.Controls.Add(flpFileTypes5, 0, 10);
        tlpRestoreOutsourcedAttachments.Controls.Add(flpFileTypes6, 0, 9);
        tlpRestoreOutsourcedAttachments.Controls.Add(pnlAttachmentHead, 0, 7);
        tlpRestoreOutsourcedAttachments.Controls.Add(lblFiles, 0, 8);
        tlpRestoreOutsourcedAttachments.Controls.Add(pnlAttachments, 0, 3);
        tlpRestoreOutsourcedAttachments.Controls.Add(tbxZIPPassword, 0, 6);
        tlpRestoreOutsourcedAttachments.Controls.Add(ucTokenizedFileNameFilter, 0, 1);
        tlpRestoreOutsourcedAttachments.Controls.Add(lblZIPPassword, 0, 5);
        tlpRestoreOutsourcedAttachments.Controls.Add(cbEvaluateLeadingAndTrailingSpaces, 0, 2);
        tlpRestoreOutsourcedAttachments.Controls.Add(cbExtractZipArchives, 0, 4);
        tlpRestoreOutsourcedAttachments.Name = "tlpRestoreOutsourcedAttachments";
        // 
        // tlbPDFConversionOptionsBlank
        // 
        tlbPDFConversionOptionsBlank.BackColor = System.Drawing.Color.Gainsboro;
        resources.ApplyResources(tlbPDFConversionOptionsBlank, "tlbPDFConversionOptionsBlank");
        tlbPDFConversionOptionsBlank.Name = "tlbPDFConversionOptionsBlank";
        // 
        // cbPDFFileFormats
        // 
        tlpRestoreOutsourcedAttachments.SetColumnSpan(cbPDFFileFormats, 3);
        cbPDFFileFormats.DropDownStyle = ComboBoxStyle.DropDownList;
        cbPDFFileFormats.FormattingEnabled = true;
        resources.ApplyResources(cbPDFFileFormats, "cbPDFFileFormats");
        cbPDFFileFormats.Name = "cbPDFFileFormats";
        // 
        // lblPDFFileFormats
        // 
        resources.ApplyResources(lblPDFFileFormats, "lblPDFFileFormats");
        tlpRestoreOutsourcedAttachments.SetColumnSpan(lblPDFFileFormats, 3);
        lblPDFFileFormats.Name = "lblPDFFileFormats";
        // 
        // cbPDFConverter
        // 
        tlpRestoreOutsourcedAttachments.SetColumnSpan(cbPDFConverter, 3);
        cbPDFConverter.DropDownStyle = ComboBoxStyle.DropDownList;
        cbPDFConverter.FormattingEnabled = true;
        resources.ApplyResources(cbPDFConverter, "cbPDFConverter");
        cbPDFConverter.Name = "cbPDFConverter";
        cbPDFConverter.SelectedIndexChanged += cbPDFConverter_SelectedIndexChanged;
        // 
        // lblPDFConverter
        // 
        resources.ApplyResources(lblPDFConverter, "lblPDFConverter");
        tlpRestoreOutsourcedAttachments.SetColumnSpan(lblPDFConverter, 3);
        lblPDFConverter.Name = "lblPDFConverter";
        // 
        // flpFileTypes3
        // 
        resources.ApplyResources(flpFileTypes3, "flpFileTypes3");
        tlpRestoreOutsourcedAttachments.SetColumnSpan(flpFileTypes3, 3);
        flpFileTypes3.Controls.Add(cbImageCgm);
        flpFileTypes3.Controls.Add(cbImage);
        flpFileTypes3.Controls.Add(cbImageMetafile);
        flpFileTypes3.Controls.Add(cbImagePtr);
        flpFileTypes3.Controls.Add(cbImageSvg);
        flpFileTypes3.Name = "flpFileTypes3";
        // 
        // cbImageCgm
        // 
        resources.ApplyResources(cbImageCgm, "cbImageCgm");
        cbImageCgm.Name = "cbImageCgm";
        cbImageCgm.UseVisualStyleBackColor = true;
        // 
        // cbImage
        // 
        resources.ApplyResources(cbImage, "cbImage");
        cbImage.Name = "cbImage";
        cbImage.UseVisualStyleBackColor = true;
        // 
        // cbImageMetafile
        // 
        resources.ApplyResources(cbImageMetafile, "cbImageMetafile");
        cbImageMetafile.Name = "cbImageMetafile";
        cbImageMetafile.UseVisualStyleBackColor = true;
        // 
        // cbImagePtr
        // 
        resources.ApplyResources(cbImagePtr, "cbImagePtr");
        cbImagePtr.Name = "cbImagePtr";
        cbImagePtr.UseVisualStyleBackColor = true;
        // 
        // cbImageSvg
        // 
        resources.ApplyResources(cbImageSvg, "cbImageSvg");
        cbImageSvg.Name = "cbImageSvg";
        cbImageSvg.UseVisualStyleBackColor = true;
        // 
        // flpFileTypes4
        // 
        resources.ApplyResources(flpFileTypes4, "flpFileTypes4");
        tlpRestoreOutsourcedAttachments.SetColumnSpan(flpFileTypes4, 3);
        flpFileTypes4.Controls.Add(cbExcelShowFormulas);
        flpFileTypes4.Controls.Add(cbExcelFitSheetOnOnePage);
        flpFileTypes4.Name = "flpFileTypes4";
        // 
        // cbExcelShowFormulas
        // 
        resources.ApplyResources(cbExcelShowFormulas, "cbExcelShowFormulas");
        cbExcelShowFormulas.Name = "cbExcelShowFormulas";
        cbExcelShowFormulas.UseVisualStyleBackColor = true;
        // 
        // cbExcelFitSheetOnOnePage
        // 
        resources.ApplyResources(cbExcelFitSheetOnOnePage, "cbExcelFitSheetOnOnePage");
        cbExcelFitSheetOnOnePage.Name = "cbExcelFitSheetOnOnePage";
        cbExcelFitSheetOnOnePage.UseVisualStyleBackColor = true;
        // 
        // flpFileTypes5
        // 
        resources.ApplyResources(flpFileTypes5, "flpFileTypes5");
        tlpRestoreOutsourcedAttachments.SetColumnSpan(flpFileTypes5, 3);
        flpFileTypes5.Controls.Add(cbOpenOfficeSpreadsheet);
        flpFileTypes5.Controls.Add(cbOpenOfficePresentation);
        flpFileTypes5.Name = "flpFileTypes5";
        // 
        // cbOpenOfficeSpreadsheet
        // 
        resources.ApplyResources(cbOpenOfficeSpreadsheet, "cbOpenOfficeSpreadsheet");
        cbOpenOfficeSpreadsheet.Name = "cbOpenOfficeSpreadsheet";
        cbOpenOfficeSpreadsheet.UseVisualStyleBackColor = true;
        // 
        // cbOpenOfficePresentation
        // 
        resources.ApplyResources(cbOpenOfficePresentation, "cbOpenOfficePresentation");
        cbOpenOfficePresentation.Name = "cbOpenOfficePresentation";
        cbOpenOfficePresentation.UseVisualStyleBackColor = true;
        // 
        // flpFileTypes6
        // 
        resources.ApplyResources(flpFileTypes6, "flpFileTypes6");
        tlpRestoreOutsourcedAttachments.SetColumnSpan(flpFileTypes6, 3);
        flpFileTypes6.Controls.Add(cbText);
        flpFileTypes6.Controls.Add(cbXPS);
        flpFileTypes6.Name = "flpFileTypes6";
        // 
        // cbText
        // 
        resources.ApplyResources(cbText, "cbText");
        cbText.Name = "cbText";
        cbText.UseVisualStyleBackColor = true;
        // 
        // cbXPS
        // 
        resources.ApplyResources(cbXPS, "cbXPS");
        cbXPS.Name = "cbXPS";
        cbXPS.UseVisualStyleBackColor = true;
        // 
        // pnlAttachmentHead
        // 
        pnlAttachmentHead.BackColor = System.Drawing.Color.Gainsboro;
        resources.ApplyResources(pnlAttachmentHead, "pnlAttachmentHead");
        pnlAttachmentHead.Name = "pnlAttachmentHead";
        // 
        // lblFiles
        // 
        resources.ApplyResources(lblFiles, "lblFiles");
        tlpRestoreOutsourcedAttachments.SetColumnSpan(lblFiles, 3);
        lblFiles.Name = "lblFiles";
        // 
        // pnlAttachments
        // 
        pnlAttachments.BackColor = System.Drawing.Color.Gainsboro;
        resources.ApplyResources(pnlAttachments, "pnlAttachments");
        pnlAttachments.Name = "pnlAttachments";
        // 
        // tbxZIPPassword
        // 
        resources.ApplyResources(tbxZIPPassword, "tbxZIPPassword");
        tbxZIPPassword.Name = "tbxZIPPassword";
        // 
        // lblZIPPassword
        // 
        resources.ApplyResources(lblZIPPassword, "lblZIPPassword");
        lblZIPPassword.Name = "lblZIPPassword";
        // 
        // cbEvaluateLeadingAndTrailingSpaces
        // 
        resources.ApplyResources(cbEvaluateLeadingAndTrailingSpaces, "cbEvaluateLeadingAndTrailingSpaces");
        cbEvaluateLeadingAndTrailingSpaces.Name = "cbEvaluateLeadingAndTrailingSpaces";
        cbEvaluateLeadingAndTrailingSpaces.UseVisualStyleBackColor = true;
        // 
        // cbExtractZipArchives
        // 
        resources.ApplyResources(cbExtractZipArchives, "cbExtractZipArchives");
        cbExtractZipArchives.Name = "cbExtractZipArchives";
        cbExtractZipArchives.UseVisualStyleBackColor = true;
        // 
        // cbForwardMail
        // 
        resources.ApplyResources(cbForwardMail, "cbForwardMail");
        cbForwardMail.Name = "cbForwardMail";
        cbForwardMail.UseVisualStyleBackColor = true;
        // 
        // cbForwardAttachments
        // 
        resources.ApplyResources(cbForwardAttachments, "cbForwardAttachments");
        cbForwardAttachments.Name = "cbForwardAttachments";
        cbForwardAttachments.UseVisualStyleBackColor = true;
        cbForwardAttachments.CheckedChanged += cbForwardAttachments_CheckedChanged;
        // 
        // cbRestoreOutsourcedAttachments
        // 
        resources.ApplyResources(cbRestoreOutsourcedAttachments, "cbRestoreOutsourcedAttachments");
        cbRestoreOutsourcedAttachments.Name = "cbRestoreOutsourcedAttachments";
        cbRestoreOutsourcedAttachments.UseVisualStyleBackColor = true;
        // 
        // tlpRecipients
        // 
        resources.ApplyResources(tlpRecipients, "tlpRecipients");
        tlpRecipients.Controls.Add(tbxFromEMail, 0, 3);
        tlpRecipients.Controls.Add(lblForm, 0, 2);
        tlpRecipients.Controls.Add(lklRecipients, 1, 0);
        tlpRecipients.Controls.Add(tbxRecipients, 0, 1);
        tlpRecipients.Controls.Add(lblTo, 0, 0);
        tlpRecipients.Name = "tlpRecipients";
        tlpRecipients.SetColumnSpan(tbxFromEMail, 2);
        resources.ApplyResources(tbxFromEMail, "tbxFromEMail");
        tbxFromEMail.Name = "tbxFromEMail";
        resources.ApplyResources(lblForm, "lblForm");
        tlpRecipients.SetColumnSpan(lblForm, 2);
        lblForm.Name = "lblForm";
        resources.ApplyResources(lklRecipients, "lklRecipients");
        lklRecipients.Name = "lklRecipients";
        lklRecipients.TabStop = true;
        lklRecipients.LinkClicked += lklRecipients_LinkClicked;
        lklRecipients.MouseUp += lklRecipients_MouseUp;
        tlpRecipients.SetColumnSpan(tbxRecipients, 2);
        resources.ApplyResources(tbxRecipients, "tbxRecipients");
        tbxRecipients.Name = "tbxRecipients";
        resources.ApplyResources(lblTo, "lblTo");
        lblTo.Name = "lblTo";
        // 
        // grpForwarding
        // 
        grpForwarding.Controls.Add(tlpForwarding);
        resources.ApplyResources(grpForwarding, "grpForwarding");
        grpForwarding.Name = "grpForwarding";
        grpForwarding.TabStop = false;
        // 
        // tlpForwarding
        // 
        resources.ApplyResources(tlpForwarding, "tlpForwarding");
        tlpForwarding.Controls.Add(cbForceHtmlFormat, 0, 2);
        tlpForwarding.Controls.Add(tbxBody, 0, 1);
        tlpForwarding.Controls.Add(lklBody, 0, 0);
        tlpForwarding.Name = "tlpForwarding";
        // 
        // cbForceHtmlFormat
        // 
        resources.ApplyResources(cbForceHtmlFormat, "cbForceHtmlFormat");
        cbForceHtmlFormat.Name = "cbForceHtmlFormat";
        cbForceHtmlFormat.UseVisualStyleBackColor = true;
        // 
        // tbxBody
        // 
        tbxBody.AcceptsReturn = true;
        tbxBody.AcceptsTab = true;
        resources.ApplyResources(tbxBody, "tbxBody");
        tbxBody.Name = "tbxBody";
        // 
        // lklBody
        // 
        resources.ApplyResources(lklBody, "lklBody");
        lklBody.Name = "lklBody";
        lklBody.TabStop = true;
        lklBody.LinkClicked += lklBody_LinkClicked;
        lklBody.MouseUp += lklBody_MouseUp;
        // 
        // cmsPlaceholders
        // 
        cmsPlaceholders.ImageScalingSize = new System.Drawing.Size(32, 32);
        cmsPlaceholders.Items.AddRange(new ToolStripItem[] { tsmiReceivedMessage, tsmiForwardedMessage });
        cmsPlaceholders.Name = "cmsPlaceholders";
        resources.ApplyResources(cmsPlaceholders, "cmsPlaceholders");
        // 
        // tsmiReceivedMessage
        // 
        resources.ApplyResources(tsmiReceivedMessage, "tsmiReceivedMessage");
        tsmiReceivedMessage.Name = "tsmiReceivedMessage";
        // 
        // tsmiForwardedMessage
        // 
        resources.ApplyResources(tsmiForwardedMessage, "tsmiForwardedMessage");
        tsmiForwardedMessage.Name = "tsmiForwardedMessage";
        // 
        // cmsTextReplacement
        // 
        cmsTextReplacement.ImageScalingSize = new System.Drawing.Size(18, 18);
        cmsTextReplacement.Name = "cmsTextReplacement";
        resources.ApplyResources(cmsTextReplacement, "cmsTextReplacement");
        cmsTextReplacement.Tag = "Liste dynamisch gefüllt";
        // 
        // ucTokenizedFileNameFilter
        // 
        resources.ApplyResources(ucTokenizedFileNameFilter, "ucTokenizedFileNameFilter");
        ucTokenizedFileNameFilter.SetSecondaryValue(string.Empty);
        ucTokenizedFileNameFilter.SetPrimaryValue(string.Empty);
        ucTokenizedFileNameFilter.Name = "ucTokenizedFileNameFilter";
        ucTokenizedFileNameFilter.SetFilterChangedHandler(null);
        // 
        // ForwardAccountControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tlpMain);
        DoubleBuffered = true;
        Name = "ForwardAccountControl";
        Load += ForwardAccountControl_Load;
        tlpMain.ResumeLayout(false);
        tlpMain.PerformLayout();
        grpBMessage.ResumeLayout(false);
        grpBMessage.PerformLayout();
        tlpBMessage.ResumeLayout(false);
        tlpBMessage.PerformLayout();
        grpAttachments.ResumeLayout(false);
        grpAttachments.PerformLayout();
        tlpAttachments.ResumeLayout(false);
        tlpAttachments.PerformLayout();
        tlpRestoreOutsourcedAttachments.ResumeLayout(false);
        tlpRestoreOutsourcedAttachments.PerformLayout();
        flpFileTypes3.ResumeLayout(false);
        flpFileTypes3.PerformLayout();
        flpFileTypes4.ResumeLayout(false);
        flpFileTypes4.PerformLayout();
        flpFileTypes5.ResumeLayout(false);
        flpFileTypes5.PerformLayout();
        flpFileTypes6.ResumeLayout(false);
        flpFileTypes6.PerformLayout();
        tlpRecipients.ResumeLayout(false);
        tlpRecipients.PerformLayout();
        grpForwarding.ResumeLayout(false);
        grpForwarding.PerformLayout();
        tlpForwarding.ResumeLayout(false);
        tlpForwarding.PerformLayout();
        cmsPlaceholders.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tlpMain;
    private System.Windows.Forms.Label lblTo;
    private System.Windows.Forms.TextBox tbxRecipients;
    private System.Windows.Forms.GroupBox grpAttachments;
    private System.Windows.Forms.TableLayoutPanel tlpAttachments;
    private System.Windows.Forms.CheckBox cbForwardMail;
    private System.Windows.Forms.CheckBox cbForwardAttachments;
    private System.Windows.Forms.TableLayoutPanel tlpRestoreOutsourcedAttachments;
    private System.Windows.Forms.Panel pnlAttachments;
    private System.Windows.Forms.TextBox tbxZIPPassword;
    private FilterControl ucTokenizedFileNameFilter;
    private System.Windows.Forms.Panel pnlAttachmentHead;
    private System.Windows.Forms.Label lblZIPPassword;
    private System.Windows.Forms.CheckBox cbEvaluateLeadingAndTrailingSpaces;
    private System.Windows.Forms.CheckBox cbExtractZipArchives;
    private System.Windows.Forms.GroupBox grpBMessage;
    private System.Windows.Forms.GroupBox grpForwarding;
    private System.Windows.Forms.LinkLabel lklRecipients;
    private System.Windows.Forms.ContextMenuStrip cmsPlaceholders;
    private System.Windows.Forms.ToolStripMenuItem tsmiReceivedMessage;
    private System.Windows.Forms.ToolStripMenuItem tsmiForwardedMessage;
    private System.Windows.Forms.CheckBox cbRemoveOriginalMessageText;
    private System.Windows.Forms.ContextMenuStrip cmsTextReplacement;
    private System.Windows.Forms.TextBox tbxBody;
    private System.Windows.Forms.LinkLabel lklBody;
    private System.Windows.Forms.TableLayoutPanel tlpBMessage;
    private System.Windows.Forms.TableLayoutPanel tlpForwarding;
    private System.Windows.Forms.CheckBox cbForceHtmlFormat;
    private System.Windows.Forms.TableLayoutPanel tlpRecipients;
    private System.Windows.Forms.TextBox tbxFromEMail;
    private System.Windows.Forms.Label lblForm;
    private System.Windows.Forms.ComboBox cbPDFFileFormats;
    private System.Windows.Forms.Label lblPDFFileFormats;
    private System.Windows.Forms.ComboBox cbPDFConverter;
    private System.Windows.Forms.Label lblPDFConverter;
    private System.Windows.Forms.FlowLayoutPanel flpFileTypes6;
    private System.Windows.Forms.CheckBox cbText;
    private System.Windows.Forms.CheckBox cbXPS;
    private System.Windows.Forms.FlowLayoutPanel flpFileTypes5;
    private System.Windows.Forms.CheckBox cbOpenOfficeSpreadsheet;
    private System.Windows.Forms.CheckBox cbOpenOfficePresentation;
    private System.Windows.Forms.FlowLayoutPanel flpFileTypes4;
    private System.Windows.Forms.CheckBox cbExcelShowFormulas;
    private System.Windows.Forms.CheckBox cbExcelFitSheetOnOnePage;
    private System.Windows.Forms.FlowLayoutPanel flpFileTypes3;
    private System.Windows.Forms.CheckBox cbImageCgm;
    private System.Windows.Forms.CheckBox cbImage;
    private System.Windows.Forms.CheckBox cbImageMetafile;
    private System.Windows.Forms.CheckBox cbImagePtr;
    private System.Windows.Forms.CheckBox cbImageSvg;
    private System.Windows.Forms.Panel tlbPDFConversionOptionsBlank;
    private System.Windows.Forms.CheckBox cbRestoreOutsourcedAttachments;
    private System.Windows.Forms.Label lblFiles;
}
