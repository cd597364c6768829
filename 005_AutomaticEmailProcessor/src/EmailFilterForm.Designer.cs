using CysaVik;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static CysaVik.CategoryFilter;
using static CysaVik.RecipientTypeFilter;
using static CysaVik.SenderEmailTypeFilter;
using static CysaVik.Classes._Filter.EInvoiceTypeFilter;

public sealed class EmailFilterForm : Form
{
    #region Variables

    private CysaVik.ExceptionRules Rule;

    private IContainer components;

    private TableLayoutPanel tableLayoutPanel;
    private FlowLayoutPanel flowLayoutPanelOK;

    private Button ButtonCancel;
    private Button ButtonOK;

    private Panel panelCustomFilterForm;

    private CheckBox checkBoxEvaluateLeadingAndTrailingSpaces;

    private Panel panelBottomMargin;

    private CategoryFilterPanel categoryFilterControlCategoryC;

    private ReadStatusFilterControl emailReadStatusFilterControl;

    private HasRepliedFilterControl hasRepliedStatusFilterControl;

    private SenderEmailTypeFilterControl senderEmailTypeFilterControl;

    private DateFilterControl dateFilterControl;

    private NumberFilterControl attachmentCountFilterControl;

    private FileSizeFilterControl fileSizeFilterControl;

    private FilterControl textBoxAttachmentName;

    private FilterControl textBoxEmailPath;

    private FilterControl textBoxMessageHeader;

    private FilterControl textBoxBody;

    private FilterControl textBoxSubject;

    private FilterControl textBoxRecipientAddress;

    private FilterControl textBoxSenderAddress;

    private Panel panelResult;

    private RecipientTypePanel recipientTypeFilterControl;

    private TaskStatusFilterControl taskStatusFilterControl;

    private CategoryFilterPanel categoryFilterControlCategoryDNC;

    private EInvoiceTypeFilterControl eInvoiceTypeFilterControl;

    #endregion

    #region Constructors

    public EmailFilterForm()
    {
        //
        // Required for Windows Form Designer support
        //

        InitializeComponent();
    }

    #endregion

    #region Properties

    public CysaVik.ExceptionRules GetExceptionRules()
    {
        return Rule;
    }

    public void SetExceptionRules(CysaVik.ExceptionRules rule)
    {
        Rule = rule;
    }

    #endregion

    #region Event Handlers

    void EmailFilterForm_Shown(object sender, EventArgs e)
    {
        PopulateFiltersFromRules();

        eInvoiceTypeFilterControl.Visible = CysaVik.Options.Instance.General.Language.Equals(CultureName.It);
    }

    void ButtonOK_Click(object sender, EventArgs e)
    {
        CollectFiltersIntoRules();

        DialogResult = DialogResult.OK;
    }

    #endregion

    #region Methods

    public void CollectFiltersIntoRules()
    {
        GetExceptionRules().SenderAddress = textBoxSenderAddress.GetSecondaryValue();
        GetExceptionRules().SenderAddressDNC = textBoxSenderAddress.GetPrimaryValue();

        GetExceptionRules().RecipientAddress = textBoxRecipientAddress.GetSecondaryValue();
        GetExceptionRules().RecipientAddressDNC = textBoxRecipientAddress.GetPrimaryValue();

        GetExceptionRules().Subject = textBoxSubject.GetSecondaryValue();
        GetExceptionRules().SubjectDNC = textBoxSubject.GetPrimaryValue();

        GetExceptionRules().AttachmentName = textBoxAttachmentName.GetSecondaryValue();
        GetExceptionRules().AttachmentNameDNC = textBoxAttachmentName.GetPrimaryValue();

        GetExceptionRules().Body = textBoxBody.GetSecondaryValue();
        GetExceptionRules().BodyDNC = textBoxBody.GetPrimaryValue();

        GetExceptionRules().MessageHeader = textBoxMessageHeader.GetSecondaryValue();
        GetExceptionRules().MessageHeaderDNC = textBoxMessageHeader.GetPrimaryValue();

        GetExceptionRules().EmailPath = textBoxEmailPath.GetSecondaryValue();
        GetExceptionRules().EmailPathDNC = textBoxEmailPath.GetPrimaryValue();

        GetExceptionRules().FileSize = fileSizeFilterControl.GetFilter();

        GetExceptionRules().AttachmentCount = attachmentCountFilterControl.GetFilter();

        GetExceptionRules().Date = dateFilterControl.GetFilter();

        GetExceptionRules().SenderEmailType = senderEmailTypeFilterControl.GetSenderFilter();

        GetExceptionRules().EmailReadStatus = emailReadStatusFilterControl.GetFilter();

        GetExceptionRules().HasRepliedStatus = hasRepliedStatusFilterControl.GetFilter();

        GetExceptionRules().TaskStatus = taskStatusFilterControl.GetFilter();

        GetExceptionRules().RecipientType = recipientTypeFilterControl.GetFilter();

        GetExceptionRules().CategoryC = categoryFilterControlCategoryC.BuildFilter();

        GetExceptionRules().CategoryDNC = categoryFilterControlCategoryDNC.BuildFilter();

        GetExceptionRules().EInvoiceType = eInvoiceTypeFilterControl.GetFilter();

        GetExceptionRules().EvaluateLeadingAndTrailingSpaces = checkBoxEvaluateLeadingAndTrailingSpaces.Checked;
    }

    public void PopulateFiltersFromRules()
    {
        textBoxSenderAddress.SetSecondaryValue(GetExceptionRules().SenderAddress);
        textBoxSenderAddress.SetPrimaryValue(GetExceptionRules().SenderAddressDNC);

        textBoxRecipientAddress.SetSecondaryValue(GetExceptionRules().RecipientAddress);
        textBoxRecipientAddress.SetPrimaryValue(GetExceptionRules().RecipientAddressDNC);

        textBoxSubject.SetSecondaryValue(GetExceptionRules().Subject);
        textBoxSubject.SetPrimaryValue(GetExceptionRules().SubjectDNC);

        textBoxAttachmentName.SetSecondaryValue(GetExceptionRules().AttachmentName);
        textBoxAttachmentName.SetPrimaryValue(GetExceptionRules().AttachmentNameDNC);

        textBoxBody.SetSecondaryValue(GetExceptionRules().Body);
        textBoxBody.SetPrimaryValue(GetExceptionRules().BodyDNC);

        textBoxMessageHeader.SetSecondaryValue(GetExceptionRules().MessageHeader);
        textBoxMessageHeader.SetPrimaryValue(GetExceptionRules().MessageHeaderDNC);

        textBoxEmailPath.SetSecondaryValue(GetExceptionRules().EmailPath);
        textBoxEmailPath.SetPrimaryValue(GetExceptionRules().EmailPathDNC);

        fileSizeFilterControl.SetFilter(GetExceptionRules().FileSize);

        attachmentCountFilterControl.SetFilter(GetExceptionRules().AttachmentCount);

        dateFilterControl.SetFilter(GetExceptionRules().Date);

        senderEmailTypeFilterControl.SetSenderFilter(GetExceptionRules().SenderEmailType);

        emailReadStatusFilterControl.SetFilter(GetExceptionRules().EmailReadStatus);

        hasRepliedStatusFilterControl.SetFilter(GetExceptionRules().HasRepliedStatus);

        taskStatusFilterControl.SetFilter(GetExceptionRules().TaskStatus);

        recipientTypeFilterControl.SetFilter(GetExceptionRules().RecipientType);

        categoryFilterControlCategoryC.SetFilter(GetExceptionRules().CategoryC);

        categoryFilterControlCategoryDNC.SetFilter(GetExceptionRules().CategoryDNC);

        eInvoiceTypeFilterControl.SetFilter(GetExceptionRules().EInvoiceType);

        checkBoxEvaluateLeadingAndTrailingSpaces.Checked = GetExceptionRules().EvaluateLeadingAndTrailingSpaces;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailFilterForm));

        tableLayoutPanel = new TableLayoutPanel();
        panelCustomFilterForm = new Panel();
        panelResult = new Panel();
        checkBoxEvaluateLeadingAndTrailingSpaces = new CheckBox();
        panelBottomMargin = new Panel();
        categoryFilterControlCategoryDNC = new CategoryFilterPanel();
        categoryFilterControlCategoryC = new CategoryFilterPanel();
        recipientTypeFilterControl = new RecipientTypePanel();
        taskStatusFilterControl = new TaskStatusFilterControl();
        hasRepliedStatusFilterControl = new HasRepliedFilterControl();
        emailReadStatusFilterControl = new ReadStatusFilterControl();
        senderEmailTypeFilterControl = new SenderEmailTypeFilterControl();
        dateFilterControl = new DateFilterControl();
        attachmentCountFilterControl = new NumberFilterControl();
        fileSizeFilterControl = new FileSizeFilterControl();
        textBoxAttachmentName = new FilterControl();
        textBoxEmailPath = new FilterControl();
        textBoxMessageHeader = new FilterControl();
        textBoxBody = new FilterControl();
        textBoxSubject = new FilterControl();
        textBoxRecipientAddress = new FilterControl();
        textBoxSenderAddress = new FilterControl();
        flowLayoutPanelOK = new FlowLayoutPanel();
        ButtonCancel = new Button();
        ButtonOK = new Button();
        eInvoiceTypeFilterControl = new EInvoiceTypeFilterControl();

        tableLayoutPanel.SuspendLayout();
        panelCustomFilterForm.SuspendLayout();
        flowLayoutPanelOK.SuspendLayout();
        SuspendLayout();

        //
        // tableLayoutPanel
        //

        resources.ApplyResources(tableLayoutPanel, nameof(tableLayoutPanel));

        tableLayoutPanel.Controls.Add(panelCustomFilterForm, 0, 0);
        tableLayoutPanel.Controls.Add(flowLayoutPanelOK, 0, 1);
        tableLayoutPanel.Name = nameof(tableLayoutPanel);

        //
        // panelCustomFilterForm
        //

        resources.ApplyResources(panelCustomFilterForm, nameof(panelCustomFilterForm));
        panelCustomFilterForm.BackColor = SystemColors.Window;
        panelCustomFilterForm.Controls.Add(panelResult);
        panelCustomFilterForm.Controls.Add(checkBoxEvaluateLeadingAndTrailingSpaces);
        panelCustomFilterForm.Controls.Add(panelBottomMargin);
        panelCustomFilterForm.Controls.Add(eInvoiceTypeFilterControl);
        panelCustomFilterForm.Controls.Add(categoryFilterControlCategoryDNC);
        panelCustomFilterForm.Controls.Add(categoryFilterControlCategoryC);
        panelCustomFilterForm.Controls.Add(recipientTypeFilterControl);
        panelCustomFilterForm.Controls.Add(taskStatusFilterControl);
        panelCustomFilterForm.Controls.Add(hasRepliedStatusFilterControl);
        panelCustomFilterForm.Controls.Add(emailReadStatusFilterControl);
        panelCustomFilterForm.Controls.Add(senderEmailTypeFilterControl);
        panelCustomFilterForm.Controls.Add(dateFilterControl);
        panelCustomFilterForm.Controls.Add(attachmentCountFilterControl);
        panelCustomFilterForm.Controls.Add(fileSizeFilterControl);
        panelCustomFilterForm.Controls.Add(textBoxAttachmentName);
        panelCustomFilterForm.Controls.Add(textBoxEmailPath);
        panelCustomFilterForm.Controls.Add(textBoxMessageHeader);
        panelCustomFilterForm.Controls.Add(textBoxBody);
        panelCustomFilterForm.Controls.Add(textBoxSubject);
        panelCustomFilterForm.Controls.Add(textBoxRecipientAddress);
        panelCustomFilterForm.Controls.Add(textBoxSenderAddress);

        panelCustomFilterForm.Name = nameof(panelCustomFilterForm);

        //
        // panelBottomMargin
        //         
        resources.ApplyResources(panelBottomMargin, nameof(panelBottomMargin));
        panelBottomMargin.Name = nameof(panelBottomMargin);

        //
        // checkBoxEvaluateLeadingAndTrailingSpaces
        //
        resources.ApplyResources(checkBoxEvaluateLeadingAndTrailingSpaces, nameof(checkBoxEvaluateLeadingAndTrailingSpaces));

        checkBoxEvaluateLeadingAndTrailingSpaces.Name = nameof(checkBoxEvaluateLeadingAndTrailingSpaces);
        checkBoxEvaluateLeadingAndTrailingSpaces.UseVisualStyleBackColor = true;

        //
        // categoryFilterControlCategoryC
        //

        resources.ApplyResources(categoryFilterControlCategoryC, nameof(categoryFilterControlCategoryC));

        var categoryFilterControlCategoryCFilter = new CategoryFilter()
        {
            CheckedCategories = (System.Collections.Generic.List<string>)resources.GetObject("Categories")
        };

        categoryFilterControlCategoryC.SetFilter(categoryFilterControlCategoryCFilter);
        categoryFilterControlCategoryC.Name = nameof(categoryFilterControlCategoryC);

        //
        // categoryFilterControlCategoryDNC
        //

        resources.ApplyResources(categoryFilterControlCategoryDNC, nameof(categoryFilterControlCategoryDNC));

        var categoryFilterControlCategoryDNCFilter = new CategoryFilter()
        {
            CheckedCategories = (System.Collections.Generic.List<string>)resources.GetObject("Categories_2")
        };

        categoryFilterControlCategoryDNC.SetFilter(categoryFilterControlCategoryDNCFilter);
        categoryFilterControlCategoryDNC.Name = nameof(categoryFilterControlCategoryDNC);

        //
        // recipientTypeFilterControl
        //

        resources.ApplyResources(recipientTypeFilterControl, nameof(recipientTypeFilterControl));

        var recipientTypeFilterControlFilter = new RecipientTypeFilter()
        {
            BCC = false,
            CC = false,
            Originator = true,
            To = false
        };

        recipientTypeFilterControl.SetFilter(recipientTypeFilterControlFilter);
        recipientTypeFilterControl.Name = nameof(recipientTypeFilterControl);

        //
        // taskStatusFilterControl
        //

        resources.ApplyResources(taskStatusFilterControl, nameof(taskStatusFilterControl));

        var taskStatusFilterControlFilter = new TaskStatusFilter()
        {
            StatusType = TaskStatusFilter.StatusTypes.Any
        };

        taskStatusFilterControl.SetFilter(taskStatusFilterControlFilter);
        taskStatusFilterControl.Name = nameof(taskStatusFilterControl);

        //
        // hasRepliedStatusFilterControl
        //

        resources.ApplyResources(hasRepliedStatusFilterControl, nameof(hasRepliedStatusFilterControl));

        var hasRepliedStatusFilterControlFilter = new HasRepliedStatusFilter()
        {
            StatusType = HasRepliedStatusFilter.StatusTypes.Any
        };

        hasRepliedStatusFilterControl.SetFilter(hasRepliedStatusFilterControlFilter);

        hasRepliedStatusFilterControl.Name = nameof(hasRepliedStatusFilterControl);

        //
        // emailReadStatusFilterControl
        //

        resources.ApplyResources(emailReadStatusFilterControl, nameof(emailReadStatusFilterControl));

        var emailReadStatusFilterControlFilter = new EmailReadStatusFilter()
        {
            StatusType = EmailReadStatusFilter.StatusTypes.Any
        };

        emailReadStatusFilterControl.SetFilter(emailReadStatusFilterControlFilter);
        emailReadStatusFilterControl.Name = nameof(emailReadStatusFilterControl);

        //
        // senderEmailTypeFilterControl
        //

        resources.ApplyResources(senderEmailTypeFilterControl, nameof(senderEmailTypeFilterControl));
        senderEmailTypeFilterControl.Name = nameof(senderEmailTypeFilterControl);

        var senderEmailTypeFilterControlFilter = new SenderEmailTypeFilter()
        {
            FilterType = FilterTypes.Any
        };

        senderEmailTypeFilterControl.SetSenderFilter(senderEmailTypeFilterControlFilter);

        //
        // dateFilterControl
        //

        resources.ApplyResources(dateFilterControl, nameof(dateFilterControl));

        var dateFilterControlFilter = new DateFilter()
        {
            DateFrom = new System.DateTime(2020, 1, 1, 0, 0, 0, System.DateTimeKind.Unspecified),
            DateTo = new System.DateTime(2020, 12, 31, 0, 0, 0, System.DateTimeKind.Unspecified),
            Operator = DateFilter.ComparisonOperators.InTheLast,
            Period = DateFilter.Periods.Months,
            Value = 1
        };

        dateFilterControl.SetFilter(dateFilterControlFilter);
        dateFilterControl.Name = nameof(dateFilterControl);

        //
        // attachmentCountFilterControl
        //

        resources.ApplyResources(attachmentCountFilterControl, nameof(attachmentCountFilterControl));

        var attachmentCountFilterControlFilter = new NumberFilter()
        {
            Operator = NumberFilter.ComparisonOperators.Equal,
            Value1 = 0,
            Value2 = 2
        };

        attachmentCountFilterControl.SetFilter(attachmentCountFilterControlFilter);

        attachmentCountFilterControl.Name = nameof(attachmentCountFilterControl);

        //
        // fileSizeFilterControl
        //

        resources.ApplyResources(fileSizeFilterControl, nameof(fileSizeFilterControl));

        var fileSizeFilterControlFilter1Value = new FileSizeValue()
        {
            Unit = FileSizeValue.Units.Bytes,
            Value = 0
        };

        var fileSizeFilterControlFilter2Value = new FileSizeValue()
        {
            Unit = FileSizeValue.Units.Bytes,
            Value = 0
        };

        var fileSizeFilterControlFilter = new FileSizeFilter()
        {
            Operator = FileSizeFilter.ComparisonOperators.LargerThan,
            Value1 = fileSizeFilterControlFilter1Value,
            Value2 = fileSizeFilterControlFilter2Value
        };

        fileSizeFilterControl.SetFilter(fileSizeFilterControlFilter);

        fileSizeFilterControl.Name = nameof(fileSizeFilterControl);

        //
        // textBoxAttachmentName
        //       
        resources.ApplyResources(textBoxAttachmentName, nameof(textBoxAttachmentName));

        textBoxAttachmentName.SetSecondaryValue(string.Empty);
        textBoxAttachmentName.SetPrimaryValue(string.Empty);

        textBoxAttachmentName.Name = nameof(textBoxAttachmentName);

        textBoxAttachmentName.SetFilterChangedHandler(null);

        //
        // textBoxEmailPath
        //         
        resources.ApplyResources(textBoxEmailPath, nameof(textBoxEmailPath));
        textBoxEmailPath.SetSecondaryValue(string.Empty);
        textBoxEmailPath.SetPrimaryValue(string.Empty);

        textBoxEmailPath.Name = nameof(textBoxEmailPath);

        textBoxEmailPath.SetFilterChangedHandler(null);

        //
        // textBoxMessageHeader
        //         
        resources.ApplyResources(textBoxMessageHeader, nameof(textBoxMessageHeader));
        textBoxMessageHeader.SetSecondaryValue(string.Empty);
        textBoxMessageHeader.SetPrimaryValue(string.Empty);

        textBoxMessageHeader.Name = nameof(textBoxMessageHeader);

        textBoxMessageHeader.SetFilterChangedHandler(null);

        //
        // textBoxBody
        //         
        resources.ApplyResources(textBoxBody, nameof(textBoxBody));
        textBoxBody.SetSecondaryValue(string.Empty);
        textBoxBody.SetPrimaryValue(string.Empty);

        textBoxBody.Name = nameof(textBoxBody);

        textBoxBody.SetFilterChangedHandler(null);

        //
        // textBoxSubject
        //         
        resources.ApplyResources(textBoxSubject, nameof(textBoxSubject));
        textBoxSubject.SetSecondaryValue(string.Empty);
        textBoxSubject.SetPrimaryValue(string.Empty);

        textBoxSubject.Name = nameof(textBoxSubject);

        textBoxSubject.SetFilterChangedHandler(null);

        //
        // textBoxRecipientAddress
        //         
        resources.ApplyResources(textBoxRecipientAddress, nameof(textBoxRecipientAddress));
        textBoxRecipientAddress.SetSecondaryValue(string.Empty);
        textBoxRecipientAddress.SetPrimaryValue(string.Empty);

        textBoxRecipientAddress.Name = nameof(textBoxRecipientAddress);

        textBoxRecipientAddress.SetFilterChangedHandler(null);

        //
        // textBoxSenderAddress
        //
        resources.ApplyResources(textBoxSenderAddress, nameof(textBoxSenderAddress));
        textBoxSenderAddress.SetSecondaryValue(string.Empty);
        textBoxSenderAddress.SetPrimaryValue(string.Empty);

        textBoxSenderAddress.Name = nameof(textBoxSenderAddress);

        textBoxSenderAddress.SetFilterChangedHandler(null);

        //
        // panelResult
        //

        resources.ApplyResources(panelResult, nameof(panelResult));

        panelResult.Name = nameof(panelResult);

        //
        // eInvoiceTypeFilterControl
        //
        resources.ApplyResources(eInvoiceTypeFilterControl, nameof(eInvoiceTypeFilterControl));

        var eInvoiceTypeFilterControlFilter = new CysaVik.Classes._Filter.EInvoiceTypeFilter()
        {
            EInvoiceType = EInvoiceTypes.Any
        };

        eInvoiceTypeFilterControl.SetFilter(eInvoiceTypeFilterControlFilter);
        eInvoiceTypeFilterControl.Name = nameof(eInvoiceTypeFilterControl);

        //
        // flowLayoutPanelOK
        //
        resources.ApplyResources(flowLayoutPanelOK, nameof(flowLayoutPanelOK));
        flowLayoutPanelOK.BackColor = SystemColors.Control;
        flowLayoutPanelOK.Controls.Add(ButtonCancel);
        flowLayoutPanelOK.Controls.Add(ButtonOK);
        flowLayoutPanelOK.Name = nameof(flowLayoutPanelOK);

        //
        // ButtonCancel
        //
        resources.ApplyResources(ButtonCancel, nameof(ButtonCancel));
        ButtonCancel.DialogResult = DialogResult.Cancel;
        ButtonCancel.Name = nameof(ButtonCancel);
        ButtonCancel.UseVisualStyleBackColor = true;

        // ButtonOK
        resources.ApplyResources(ButtonOK, nameof(ButtonOK));
        ButtonOK.Name = nameof(ButtonOK);
        ButtonOK.UseVisualStyleBackColor = true;
        ButtonOK.Click += ButtonOK_Click;

        //
        // EmailFilterForm
        //

        resources.ApplyResources(this, "$this");

        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(tableLayoutPanel);
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        Name = "CustomFilterForm";

        //
        // Events
        //

        Shown += EmailFilterForm_Shown;

        //
        // Clean-up
        //

        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        panelCustomFilterForm.ResumeLayout(false);
        panelCustomFilterForm.PerformLayout();

        flowLayoutPanelOK.ResumeLayout(false);

        ResumeLayout(false);
    }

    #endregion
}
