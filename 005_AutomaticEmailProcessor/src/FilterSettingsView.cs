/*
 * Edits the filter part of a profile's settings in a WinForms user control. The control lays out
 * nine text filters, the size, count, date, status, recipient-type, category and e-invoice filter
 * controls, and an option for leading and trailing spaces. SetControlValues copies a profile's
 * Filter into the controls and GetControlValues copies it back field by field, so the two methods
 * must stay mirrored whenever a filter is added. IsValid checks the text filters against the
 * spaces option, and GetFormattedCaption counts the filters the controls currently hold as active.
 * InitializeComponent builds every child and seeds most of them with an Unknown default before any
 * profile is set.
 */
using CysaVik;
using CysaVik.Classes._Filter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Implements IProfileSettingsView, so a host can load, validate, save and caption this page
/// through the four public methods without touching the child controls.
/// </summary>
public sealed class FilterSettingsView : UserControl, CysaVik.IProfileSettingsView {
    private IContainer components;
    private Label headerLabel;
    private Panel filterPanel;
    /// <summary>
    /// Each TextFilterControl holds a pair of texts: one the field must contain and one it must not
    /// contain.
    /// </summary>
    private TextFilterControl messageHeaderControl;
    private TextFilterControl attachmentNameControl;
    private TextFilterControl subjectControl;
    private TextFilterControl recipientAddressControl;
    private TextFilterControl recipientNameControl;
    private TextFilterControl senderAddressControl;
    private TextFilterControl senderNameControl;
    /// <summary>
    /// Its state is stored in the profile and is also passed to every text filter's validity check,
    /// so toggling it can change what IsValid returns.
    /// </summary>
    private CheckBox evaluateSpacesCheckBox;
    private Panel separatorPanel;
    private FileSizeFilterControl fileSizeControl;
    private TextFilterControl bodyControl;
    private AttachmentCountFilterControl attachmentCountControl;
    private DateFilterControl dateControl;
    private SenderEmailTypeFilterControl senderEmailTypeControl;
    private TextFilterControl emailPathControl;
    private EmailReadStatusFilterControl emailReadStatusControl;
    private TaskStatusFilterControl taskStatusControl;
    /// <summary>
    /// The two category controls share one type. The does-not-contain one maps to CategoryDNC and
    /// the contains one to CategoryC.
    /// </summary>
    private CategoryFilterControl categoryDoesNotContainControl;
    private CategoryFilterControl categoryContainsControl;
    private HasRepliedStatusFilterControl hasRepliedStatusControl;
    private RecipientTypeFilterControl recipientTypeControl;
    private EInvoiceTypeFilterControl eInvoiceTypeControl;
    /// <summary>
    /// InitializeComponent must run first, because every child field is null until it is created
    /// there.
    /// </summary>
    public FilterSettingsView() {
        this.InitializeComponent();
        // The comparison with "EN" is exact, so the e-invoice filter is shown only for that
        // language value. It is still read and written by the copy methods while hidden.
        this.eInvoiceTypeControl.Visible = CysaVik.Options.Instance.General.Language.Equals("EN");
    }
    /// <summary>
    /// Overwrites every listed Filter field with the current control state, including empty texts.
    /// Nothing is merged with what the profile held before.
    /// </summary>
    public void GetControlValues(Profile profile) {
        profile.Filter.SenderName = this.senderNameControl.GetContainsText();
        profile.Filter.SenderNameDNC = this.senderNameControl.GetDoesNotContainText();
        profile.Filter.SenderAddress = this.senderAddressControl.GetContainsText();
        profile.Filter.SenderAddressDNC = this.senderAddressControl.GetDoesNotContainText();
        profile.Filter.RecipientName = this.recipientNameControl.GetContainsText();
        profile.Filter.RecipientNameDNC = this.recipientNameControl.GetDoesNotContainText();
        profile.Filter.RecipientAddress = this.recipientAddressControl.GetContainsText();
        profile.Filter.RecipientAddressDNC = this.recipientAddressControl.GetDoesNotContainText();
        profile.Filter.Subject = this.subjectControl.GetContainsText();
        profile.Filter.SubjectDNC = this.subjectControl.GetDoesNotContainText();
        profile.Filter.AttachmentName = this.attachmentNameControl.GetContainsText();
        profile.Filter.AttachmentNameDNC = this.attachmentNameControl.GetDoesNotContainText();
        profile.Filter.Body = this.bodyControl.GetContainsText();
        profile.Filter.BodyDNC = this.bodyControl.GetDoesNotContainText();
        profile.Filter.MessageHeader = this.messageHeaderControl.GetContainsText();
        profile.Filter.MessageHeaderDNC = this.messageHeaderControl.GetDoesNotContainText();
        profile.Filter.EmailPath = this.emailPathControl.GetContainsText();
        profile.Filter.EmailPathDNC = this.emailPathControl.GetDoesNotContainText();
        // Unlike the text pairs, the remaining controls return a whole filter object, which is
        // assigned to the profile as returned.
        profile.Filter.FileSize = this.fileSizeControl.GetFilter();
        profile.Filter.AttachmentCount = this.attachmentCountControl.GetFilter();
        profile.Filter.Date = this.dateControl.GetFilter();
        profile.Filter.SenderEmailType = this.senderEmailTypeControl.GetFilter();
        profile.Filter.EmailReadStatus = this.emailReadStatusControl.GetFilter();
        profile.Filter.HasRepliedStatus = this.hasRepliedStatusControl.GetFilter();
        profile.Filter.TaskStatus = this.taskStatusControl.GetFilter();
        profile.Filter.RecipientType = this.recipientTypeControl.GetFilter();
        profile.Filter.CategoryC = this.categoryContainsControl.GetFilter();
        profile.Filter.CategoryDNC = this.categoryDoesNotContainControl.GetFilter();
        profile.Filter.EInvoiceType = this.eInvoiceTypeControl.GetFilter();
        profile.Filter.EvaluateLeadingAndTrailingSpaces = this.evaluateSpacesCheckBox.Checked;
    }
    /// <summary>
    /// Reverse of GetControlValues, in the same field order. Any new filter needs a line here and
    /// there, or it will not round-trip.
    /// </summary>
    public void SetControlValues(Profile profile) {
        this.senderNameControl.SetContainsText(profile.Filter.SenderName);
        this.senderNameControl.SetDoesNotContainText(profile.Filter.SenderNameDNC);
        this.senderAddressControl.SetContainsText(profile.Filter.SenderAddress);
        this.senderAddressControl.SetDoesNotContainText(profile.Filter.SenderAddressDNC);
        this.recipientNameControl.SetContainsText(profile.Filter.RecipientName);
        this.recipientNameControl.SetDoesNotContainText(profile.Filter.RecipientNameDNC);
        this.recipientAddressControl.SetContainsText(profile.Filter.RecipientAddress);
        this.recipientAddressControl.SetDoesNotContainText(profile.Filter.RecipientAddressDNC);
        this.subjectControl.SetContainsText(profile.Filter.Subject);
        this.subjectControl.SetDoesNotContainText(profile.Filter.SubjectDNC);
        this.attachmentNameControl.SetContainsText(profile.Filter.AttachmentName);
        this.attachmentNameControl.SetDoesNotContainText(profile.Filter.AttachmentNameDNC);
        this.bodyControl.SetContainsText(profile.Filter.Body);
        this.bodyControl.SetDoesNotContainText(profile.Filter.BodyDNC);
        this.messageHeaderControl.SetContainsText(profile.Filter.MessageHeader);
        this.messageHeaderControl.SetDoesNotContainText(profile.Filter.MessageHeaderDNC);
        this.emailPathControl.SetContainsText(profile.Filter.EmailPath);
        this.emailPathControl.SetDoesNotContainText(profile.Filter.EmailPathDNC);
        this.fileSizeControl.SetFilter(profile.Filter.FileSize);
        this.attachmentCountControl.SetFilter(profile.Filter.AttachmentCount);
        this.dateControl.SetFilter(profile.Filter.Date);
        this.senderEmailTypeControl.SetFilter(profile.Filter.SenderEmailType);
        this.emailReadStatusControl.SetFilter(profile.Filter.EmailReadStatus);
        this.hasRepliedStatusControl.SetFilter(profile.Filter.HasRepliedStatus);
        this.taskStatusControl.SetFilter(profile.Filter.TaskStatus);
        this.recipientTypeControl.SetFilter(profile.Filter.RecipientType);
        this.categoryContainsControl.SetFilter(profile.Filter.CategoryC);
        this.categoryDoesNotContainControl.SetFilter(profile.Filter.CategoryDNC);
        this.eInvoiceTypeControl.SetFilter(profile.Filter.EInvoiceType);
        this.evaluateSpacesCheckBox.Checked = profile.Filter.EvaluateLeadingAndTrailingSpaces;
    }
    /// <summary>
    /// The profile argument is not read; only the nine text controls are checked. All stops at the
    /// first control that reports invalid.
    /// </summary>
    public bool IsValid(Profile profile) {
        return new TextFilterControl[] { this.senderNameControl, this.senderAddressControl, this.recipientNameControl, this.recipientAddressControl, this.subjectControl, this.attachmentNameControl, this.bodyControl, this.messageHeaderControl, this.emailPathControl }.All<TextFilterControl>(new Func<TextFilterControl, bool>(this.IsTextFilterValid));
    }
    /// <summary>
    /// Counts active filters from the live controls, not from the profile, so the caption reflects
    /// unsaved edits. Each non-empty text of the 18 counts once. Each non-text filter adds one when
    /// its operator or type is not Unknown, when it reports itself active, or when it has checked
    /// categories. The spaces option is never counted.
    /// </summary>
    public string GetFormattedCaption(string caption) {
        int num = 0;
        string[] values = new string[] { this.senderNameControl.GetContainsText(), this.senderNameControl.GetDoesNotContainText(), this.senderAddressControl.GetContainsText(), this.senderAddressControl.GetDoesNotContainText(), this.recipientNameControl.GetContainsText(), this.recipientNameControl.GetDoesNotContainText(), this.recipientAddressControl.GetContainsText(), this.recipientAddressControl.GetDoesNotContainText(), this.subjectControl.GetContainsText(), this.subjectControl.GetDoesNotContainText(), this.attachmentNameControl.GetContainsText(), this.attachmentNameControl.GetDoesNotContainText(), this.bodyControl.GetContainsText(), this.bodyControl.GetDoesNotContainText(), this.messageHeaderControl.GetContainsText(), this.messageHeaderControl.GetDoesNotContainText(), this.emailPathControl.GetContainsText(), this.emailPathControl.GetDoesNotContainText() };
        string[] strArray = values;
        for (int i = 0; i < strArray.Length; i++) {
            if (!string.IsNullOrEmpty(strArray[i])) {
                num++;
            }
        }
        if (this.fileSizeControl.GetFilter().Operator != FileSizeFilter.ComparisonOperators.Unknown) {
            num++;
        }
        if (this.attachmentCountControl.GetFilter().Operator != NumberFilter.ComparisonOperators.Unknown) {
            num++;
        }
        if (this.dateControl.GetFilter().Operator != DateFilter.ComparisonOperators.Unknown) {
            num++;
        }
        if (this.senderEmailTypeControl.GetFilter().FilterType != SenderEmailTypeFilter.FilterTypes.Unknown) {
            num++;
        }
        if (this.emailReadStatusControl.GetFilter().StatusType != EmailReadStatusFilter.StatusTypes.Unknown) {
            num++;
        }
        if (this.hasRepliedStatusControl.GetFilter().StatusType != HasRepliedStatusFilter.StatusTypes.Unknown) {
            num++;
        }
        if (this.taskStatusControl.GetFilter().StatusType != TaskStatusFilter.StatusTypes.Unknown) {
            num++;
        }
        if (this.recipientTypeControl.GetFilter().GetIsActive()) {
            num++;
        }
        if (this.categoryContainsControl.GetFilter().CheckedCategories.Any<string>()) {
            num++;
        }
        if (this.categoryDoesNotContainControl.GetFilter().CheckedCategories.Any<string>()) {
            num++;
        }
        if (this.eInvoiceTypeControl.GetFilter().GetIsActive()) {
            num++;
        }
        // Example: with caption "Filter ({0})" and three active filters this returns "Filter (3)".
        // With none, the text before the last space, "Filter", is returned.
        if (num > 0) {
            return string.Format(caption, num);
        }
        // The caption must contain a space; otherwise LastIndexOf returns -1 and Substring throws
        // ArgumentOutOfRangeException.
        return caption.Substring(0, caption.LastIndexOf(' '));
    }
    /// <summary>
    /// Releases the components container when disposing explicitly, then lets the base class
    /// dispose the child controls.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && (this.components != null)) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Creates all children with layout suspended, so the many property changes cause a single
    /// layout pass at the end. The order of the Controls.Add calls sets the children's z-order.
    /// Each filter control gets a default filter with an Unknown operator or type, so before
    /// SetControlValues runs those controls count as inactive in GetFormattedCaption.
    /// </summary>
    private void InitializeComponent() {
        ComponentResourceManager manager = new ComponentResourceManager(typeof(FilterSettingsView));
        this.headerLabel = new Label();
        this.filterPanel = new Panel();
        this.evaluateSpacesCheckBox = new CheckBox();
        this.separatorPanel = new Panel();
        this.categoryDoesNotContainControl = new CategoryFilterControl();
        this.categoryContainsControl = new CategoryFilterControl();
        this.recipientTypeControl = new RecipientTypeFilterControl();
        this.taskStatusControl = new TaskStatusFilterControl();
        this.hasRepliedStatusControl = new HasRepliedStatusFilterControl();
        this.emailReadStatusControl = new EmailReadStatusFilterControl();
        this.senderEmailTypeControl = new SenderEmailTypeFilterControl();
        this.dateControl = new DateFilterControl();
        this.attachmentCountControl = new AttachmentCountFilterControl();
        this.fileSizeControl = new FileSizeFilterControl();
        this.attachmentNameControl = new TextFilterControl();
        this.emailPathControl = new TextFilterControl();
        this.messageHeaderControl = new TextFilterControl();
        this.bodyControl = new TextFilterControl();
        this.subjectControl = new TextFilterControl();
        this.recipientNameControl = new TextFilterControl();
        this.recipientAddressControl = new TextFilterControl();
        this.senderNameControl = new TextFilterControl();
        this.senderAddressControl = new TextFilterControl();
        this.eInvoiceTypeControl = new EInvoiceTypeFilterControl();
        this.filterPanel.SuspendLayout();
        base.SuspendLayout();
        this.headerLabel.BackColor = Color.FromArgb(240, 240, 240);
        manager.ApplyResources(this.headerLabel, "dje_z37MS8MZGBA52UY2_ejd");
        this.headerLabel.ForeColor = Color.DimGray;
        this.headerLabel.Name = "dje_z37MS8MZGBA52UY2_ejd";
        this.filterPanel.Controls.Add(this.evaluateSpacesCheckBox);
        this.filterPanel.Controls.Add(this.separatorPanel);
        this.filterPanel.Controls.Add(this.eInvoiceTypeControl);
        this.filterPanel.Controls.Add(this.categoryDoesNotContainControl);
        this.filterPanel.Controls.Add(this.categoryContainsControl);
        this.filterPanel.Controls.Add(this.recipientTypeControl);
        this.filterPanel.Controls.Add(this.taskStatusControl);
        this.filterPanel.Controls.Add(this.hasRepliedStatusControl);
        this.filterPanel.Controls.Add(this.emailReadStatusControl);
        this.filterPanel.Controls.Add(this.senderEmailTypeControl);
        this.filterPanel.Controls.Add(this.dateControl);
        this.filterPanel.Controls.Add(this.attachmentCountControl);
        this.filterPanel.Controls.Add(this.fileSizeControl);
        this.filterPanel.Controls.Add(this.attachmentNameControl);
        this.filterPanel.Controls.Add(this.emailPathControl);
        this.filterPanel.Controls.Add(this.messageHeaderControl);
        this.filterPanel.Controls.Add(this.bodyControl);
        this.filterPanel.Controls.Add(this.subjectControl);
        this.filterPanel.Controls.Add(this.recipientNameControl);
        this.filterPanel.Controls.Add(this.recipientAddressControl);
        this.filterPanel.Controls.Add(this.senderNameControl);
        this.filterPanel.Controls.Add(this.senderAddressControl);
        manager.ApplyResources(this.filterPanel, "dje_z522SJTW2_ejd");
        this.filterPanel.Name = "dje_z522SJTW2_ejd";
        manager.ApplyResources(this.evaluateSpacesCheckBox, "dje_z9LX3BF9NQ2DHYXQTAK5UX_ejd");
        this.evaluateSpacesCheckBox.Name = "dje_z9LX3BF9NQ2DHYXQTAK5UX_ejd";
        this.evaluateSpacesCheckBox.UseVisualStyleBackColor = true;
        manager.ApplyResources(this.separatorPanel, "dje_z7GNDMVU69DSRGJA_ejd");
        this.separatorPanel.Name = "dje_z7GNDMVU69DSRGJA_ejd";
        CategoryFilter filter = new CategoryFilter {
            CheckedCategories = (List<string>) manager.GetObject("dje_zV8NUA8X6AKDC62J62672R_ejd.CheckedCategories")
        };
        this.categoryDoesNotContainControl.SetFilter(filter);
        manager.ApplyResources(this.categoryDoesNotContainControl, "dje_zV8NUA8X6AKDC62J62672R_ejd");
        this.categoryDoesNotContainControl.Name = "dje_zV8NUA8X6AKDC62J62672R_ejd";
        CategoryFilter filter2 = new CategoryFilter {
            CheckedCategories = (List<string>) manager.GetObject("dje_zJ724UGKEUPUWHX2_ejd.CheckedCategories")
        };
        this.categoryContainsControl.SetFilter(filter2);
        manager.ApplyResources(this.categoryContainsControl, "dje_zJ724UGKEUPUWHX2_ejd");
        this.categoryContainsControl.Name = "dje_zJ724UGKEUPUWHX2_ejd";
        manager.ApplyResources(this.recipientTypeControl, "dje_z8PT5PGRWZCHY2SZ_ejd");
        this.recipientTypeControl.Name = "dje_z8PT5PGRWZCHY2SZ_ejd";
        RecipientTypeFilter filter3 = new RecipientTypeFilter {
            BCC = false,
            CC = false,
            Originator = true,
            To = false
        };
        this.recipientTypeControl.SetFilter(filter3);
        manager.ApplyResources(this.taskStatusControl, "dje_z7SRNPJ9BFMJ6CD2_ejd");
        this.taskStatusControl.Name = "dje_z7SRNPJ9BFMJ6CD2_ejd";
        TaskStatusFilter filter4 = new TaskStatusFilter {
            StatusType = TaskStatusFilter.StatusTypes.Unknown
        };
        this.taskStatusControl.SetFilter(filter4);
        manager.ApplyResources(this.hasRepliedStatusControl, "dje_zHQMJFEPQQYFSFMMCWNBV3_ejd");
        HasRepliedStatusFilter filter5 = new HasRepliedStatusFilter {
            StatusType = HasRepliedStatusFilter.StatusTypes.Unknown
        };
        this.hasRepliedStatusControl.SetFilter(filter5);
        this.hasRepliedStatusControl.Name = "dje_zHQMJFEPQQYFSFMMCWNBV3_ejd";
        manager.ApplyResources(this.emailReadStatusControl, "dje_zBHZQG7Q8BSQVMYG7UYHG4_ejd");
        EmailReadStatusFilter filter6 = new EmailReadStatusFilter {
            StatusType = EmailReadStatusFilter.StatusTypes.Unknown
        };
        this.emailReadStatusControl.SetFilter(filter6);
        this.emailReadStatusControl.Name = "dje_zBHZQG7Q8BSQVMYG7UYHG4_ejd";
        manager.ApplyResources(this.senderEmailTypeControl, "dje_zCSK4CZX4VA65QGAAHYGJ5_ejd");
        this.senderEmailTypeControl.Name = "dje_zCSK4CZX4VA65QGAAHYGJ5_ejd";
        SenderEmailTypeFilter filter7 = new SenderEmailTypeFilter {
            FilterType = SenderEmailTypeFilter.FilterTypes.Unknown
        };
        this.senderEmailTypeControl.SetFilter(filter7);
        DateFilter filter8 = new DateFilter {
            DateFrom = new DateTime(2020, 1, 1, 0, 0, 0, 0),
            DateTo = new DateTime(2020, 12, 0x1f, 0, 0, 0, 0),
            Operator = DateFilter.ComparisonOperators.Unknown,
            Period = DateFilter.Periods.Yesterday,
            Value = 1
        };
        this.dateControl.SetFilter(filter8);
        manager.ApplyResources(this.dateControl, "dje_zNWB6XWCS95V4P5Q_ejd");
        this.dateControl.Name = "dje_zNWB6XWCS95V4P5Q_ejd";
        manager.ApplyResources(this.attachmentCountControl, "dje_zTAA76MUJY2R7JU2_ejd");
        this.attachmentCountControl.Name = "dje_zTAA76MUJY2R7JU2_ejd";
        NumberFilter filter9 = new NumberFilter {
            Operator = NumberFilter.ComparisonOperators.Unknown,
            Value1 = 0,
            Value2 = 2
        };
        this.attachmentCountControl.SetFilter(filter9);
        manager.ApplyResources(this.fileSizeControl, "dje_z8BFJGP9CNRTBPR2_ejd");
        FileSizeFilter filter10 = new FileSizeFilter {
            Operator = FileSizeFilter.ComparisonOperators.Unknown
        };
        FileSizeValue value2 = new FileSizeValue {
            Unit = FileSizeValue.Units.Byte,
            Value = 0
        };
        filter10.Value1 = value2;
        FileSizeValue value3 = new FileSizeValue {
            Unit = FileSizeValue.Units.Byte,
            Value = 0
        };
        filter10.Value2 = value3;
        this.fileSizeControl.SetFilter(filter10);
        this.fileSizeControl.Name = "dje_z8BFJGP9CNRTBPR2_ejd";
        manager.ApplyResources(this.attachmentNameControl, "dje_zYJTERUKU3XGBQ2Q_ejd");
        this.attachmentNameControl.SetContainsText(string.Empty);
        this.attachmentNameControl.SetDoesNotContainText(string.Empty);
        this.attachmentNameControl.Name = "dje_zYJTERUKU3XGBQ2Q_ejd";
        this.attachmentNameControl.SetAutoCompleteValues(null);
        manager.ApplyResources(this.emailPathControl, "dje_zWFCZFWMYQR6SJP2_ejd");
        this.emailPathControl.SetContainsText(string.Empty);
        this.emailPathControl.SetDoesNotContainText(string.Empty);
        this.emailPathControl.Name = "dje_zWFCZFWMYQR6SJP2_ejd";
        this.emailPathControl.SetAutoCompleteValues(null);
        manager.ApplyResources(this.messageHeaderControl, "dje_zCREAUZJS3Z58ZLQ_ejd");
        this.messageHeaderControl.SetContainsText(string.Empty);
        this.messageHeaderControl.SetDoesNotContainText(string.Empty);
        this.messageHeaderControl.Name = "dje_zCREAUZJS3Z58ZLQ_ejd";
        this.messageHeaderControl.SetAutoCompleteValues(null);
        manager.ApplyResources(this.bodyControl, "dje_z6YXSD37F5ZCDMZQ_ejd");
        this.bodyControl.SetContainsText(string.Empty);
        this.bodyControl.SetDoesNotContainText(string.Empty);
        this.bodyControl.Name = "dje_z6YXSD37F5ZCDMZQ_ejd";
        this.bodyControl.SetAutoCompleteValues(null);
        manager.ApplyResources(this.subjectControl, "dje_z2MQKN95S58XCJZQ_ejd");
        this.subjectControl.SetContainsText(string.Empty);
        this.subjectControl.SetDoesNotContainText(string.Empty);
        this.subjectControl.Name = "dje_z2MQKN95S58XCJZQ_ejd";
        this.subjectControl.SetAutoCompleteValues(null);
        manager.ApplyResources(this.recipientNameControl, "dje_zD2W95PHNDW3PWLQ_ejd");
        this.recipientNameControl.SetContainsText(string.Empty);
        this.recipientNameControl.SetDoesNotContainText(string.Empty);
        this.recipientNameControl.Name = "dje_zD2W95PHNDW3PWLQ_ejd";
        this.recipientNameControl.SetAutoCompleteValues(null);
        manager.ApplyResources(this.recipientAddressControl, "dje_zRCLSNHWARMNGXCZ_ejd");
        this.recipientAddressControl.SetContainsText(string.Empty);
        this.recipientAddressControl.SetDoesNotContainText(string.Empty);
        this.recipientAddressControl.Name = "dje_zRCLSNHWARMNGXCZ_ejd";
        this.recipientAddressControl.SetAutoCompleteValues(null);
        manager.ApplyResources(this.senderNameControl, "dje_zT8QLPLE2VK3FWZ2_ejd");
        this.senderNameControl.SetContainsText(string.Empty);
        this.senderNameControl.SetDoesNotContainText(string.Empty);
        this.senderNameControl.Name = "dje_zT8QLPLE2VK3FWZ2_ejd";
        this.senderNameControl.SetAutoCompleteValues(null);
        manager.ApplyResources(this.senderAddressControl, "dje_zXWBKB25YKBQ93KZ_ejd");
        this.senderAddressControl.SetContainsText(string.Empty);
        this.senderAddressControl.SetDoesNotContainText(string.Empty);
        this.senderAddressControl.Name = "dje_zXWBKB25YKBQ93KZ_ejd";
        this.senderAddressControl.SetAutoCompleteValues(null);
        manager.ApplyResources(this.eInvoiceTypeControl, "dje_zYSGRD8M9UNT3ZMCZNT58S_ejd");
        EInvoiceTypeFilter filter11 = new EInvoiceTypeFilter {
            EInvoiceType = EInvoiceTypeFilter.EInvoiceTypes.Unknown
        };
        this.eInvoiceTypeControl.SetFilter(filter11);
        this.eInvoiceTypeControl.Name = "dje_zYSGRD8M9UNT3ZMCZNT58S_ejd";
        manager.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Window;
        this.Controls.Add(this.filterPanel);
        this.Controls.Add(this.headerLabel);
        this.DoubleBuffered = true;
        this.Name = "dje_z8WE8P9XMGVSTLCDHEM2WHWBP4YLQ_ejd";
        this.filterPanel.ResumeLayout(false);
        this.filterPanel.PerformLayout();
        base.ResumeLayout(false);
    }
    /// <summary>
    /// Adapter for the All call in IsValid. It reads the checkbox at call time, so validation
    /// follows its current state rather than the saved profile.
    /// </summary>
    private bool IsTextFilterValid(TextFilterControl control) {
        return control.IsValid(this.evaluateSpacesCheckBox.Checked);
    }
}
