partial class EmailFilterSettingsControl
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailFilterSettingsControl));
        CysaVik.CategoryFilter categoryFilter1 = new CysaVik.CategoryFilter();
        CysaVik.CategoryFilter categoryFilter2 = new CysaVik.CategoryFilter();
        CysaVik.RecipientTypeFilter recipientTypeFilter1 = new CysaVik.RecipientTypeFilter();
        CysaVik.TaskStatusFilter taskStatusFilter1 = new CysaVik.TaskStatusFilter();
        CysaVik.HasRepliedStatusFilter hasRepliedStatusFilter1 = new CysaVik.HasRepliedStatusFilter();
        CysaVik.EmailReadStatusFilter emailReadStatusFilter1 = new CysaVik.EmailReadStatusFilter();
        CysaVik.SenderEmailTypeFilter senderEmailTypeFilter1 = new CysaVik.SenderEmailTypeFilter();
        CysaVik.DateFilter dateFilter1 = new CysaVik.DateFilter();
        CysaVik.NumberFilter numberFilter1 = new CysaVik.NumberFilter();
        CysaVik.FileSizeFilter fileSizeFilter1 = new CysaVik.FileSizeFilter();
        CysaVik.FileSizeValue fileSizeValue1 = new CysaVik.FileSizeValue();
        CysaVik.FileSizeValue fileSizeValue2 = new CysaVik.FileSizeValue();
        CysaVik.Classes._Filter.EInvoiceTypeFilter eInvoiceTypeFilter1 = new CysaVik.Classes._Filter.EInvoiceTypeFilter();
        this.label4 = new System.Windows.Forms.Label();
        this.panel1 = new System.Windows.Forms.Panel();
        this.chkBoxLeadingTrailingSpaces = new System.Windows.Forms.CheckBox();
        this.panel2 = new System.Windows.Forms.Panel();
        this.cBoxCategoryDNC = new CategoryFilterPanel();
        this.cBoxCategoryC = new CategoryFilterPanel();
        this.recipTypeFilterSettings = new RecipientTypePanel();
        this.inpTask = new TaskStatusFilterSettings();
        this.inpHasReplied = new HasRepliedFilterControl();
        this.inpEmailReadStatus = new ReadStatusFilterControl();
        this.btnSenderEmailType = new SenderEmailTypeFilterControl();
        this.inputDate = new DateFilterSettings();
        this.inputAttachCount = new NumberFilterSettings();
        this.inputFileSize = new FileSizeFilterControl();
        this.txtBoxAttachmentName = new FilterControl();
        this.txtBoxBody = new FilterControl();
        this.txtBoxMessageHeader = new FilterControl();
        this.txtBoxEmailPath = new FilterControl();
        this.txtBoxSubject = new FilterControl();
        this.txtBoxRecipientAddress = new FilterControl();
        this.txtBoxRecipientName = new FilterControl();
        this.txtBoxSenderAddress = new FilterControl();
        this.txtBoxSenderName = new FilterControl();
        this.einvoiceButtonSenderName = new EInvoiceTypeFilterSettings();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // label4
        // 
        this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(this.label4, "label4");
        this.label4.ForeColor = System.Drawing.Color.DimGray;
        this.label4.Name = "label4";
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.chkBoxLeadingTrailingSpaces);
        this.panel1.Controls.Add(this.panel2);
        this.panel1.Controls.Add(this.einvoiceButtonSenderName);
        this.panel1.Controls.Add(this.cBoxCategoryDNC);
        this.panel1.Controls.Add(this.cBoxCategoryC);
        this.panel1.Controls.Add(this.recipTypeFilterSettings);
        this.panel1.Controls.Add(this.inpTask);
        this.panel1.Controls.Add(this.inpHasReplied);
        this.panel1.Controls.Add(this.inpEmailReadStatus);
        this.panel1.Controls.Add(this.btnSenderEmailType);
        this.panel1.Controls.Add(this.inputDate);
        this.panel1.Controls.Add(this.inputAttachCount);
        this.panel1.Controls.Add(this.inputFileSize);
        this.panel1.Controls.Add(this.txtBoxAttachmentName);
        this.panel1.Controls.Add(this.txtBoxEmailPath);
        this.panel1.Controls.Add(this.txtBoxMessageHeader);
        this.panel1.Controls.Add(this.txtBoxBody);
        this.panel1.Controls.Add(this.txtBoxSubject);
        this.panel1.Controls.Add(this.txtBoxRecipientName);
        this.panel1.Controls.Add(this.txtBoxRecipientAddress);
        this.panel1.Controls.Add(this.txtBoxSenderName);
        this.panel1.Controls.Add(this.txtBoxSenderAddress);
        resources.ApplyResources(this.panel1, "panel1");
        this.panel1.Name = "panel1";
        // 
        // chkBoxLeadingTrailingSpaces
        // 
        resources.ApplyResources(this.chkBoxLeadingTrailingSpaces, "chkBoxLeadingTrailingSpaces");
        this.chkBoxLeadingTrailingSpaces.Name = "chkBoxLeadingTrailingSpaces";
        this.chkBoxLeadingTrailingSpaces.UseVisualStyleBackColor = true;
        // 
        // panel2
        // 
        resources.ApplyResources(this.panel2, "panel2");
        this.panel2.Name = "panel2";
        // 
        // cBoxCategoryDNC
        // 
        categoryFilter1.CheckedCategories = (System.Collections.Generic.List<string>)resources.GetObject("cBoxCategoryDNC.Filter.CheckedCategories");
        this.cBoxCategoryDNC.SetFilter(categoryFilter1);
        resources.ApplyResources(this.cBoxCategoryDNC, "cBoxCategoryDNC");
        this.cBoxCategoryDNC.Name = "cBoxCategoryDNC";
        // 
        // cBoxCategoryC
        // 
        categoryFilter2.CheckedCategories = (System.Collections.Generic.List<string>)resources.GetObject("cBoxCategoryC.Filter.CheckedCategories");
        this.cBoxCategoryC.SetFilter(categoryFilter2);
        resources.ApplyResources(this.cBoxCategoryC, "cBoxCategoryC");
        this.cBoxCategoryC.Name = "cBoxCategoryC";
        // 
        // recipTypeFilterSettings
        // 
        resources.ApplyResources(this.recipTypeFilterSettings, "recipTypeFilterSettings");
        this.recipTypeFilterSettings.Name = "recipTypeFilterSettings";
        recipientTypeFilter1.BCC = false;
        recipientTypeFilter1.CC = false;
        recipientTypeFilter1.Originator = true;
        recipientTypeFilter1.To = false;
        this.recipTypeFilterSettings.SetFilter(recipientTypeFilter1);
        // 
        // inpTask
        // 
        resources.ApplyResources(this.inpTask, "inpTask");
        this.inpTask.Name = "inpTask";
        taskStatusFilter1.StatusType = CysaVik.TaskStatusFilter.StatusTypes.None;
        this.inpTask.SetFilter(taskStatusFilter1);
        // 
        // inpHasReplied
        // 
        resources.ApplyResources(this.inpHasReplied, "inpHasReplied");
        hasRepliedStatusFilter1.StatusType = CysaVik.HasRepliedStatusFilter.StatusTypes.None;
        this.inpHasReplied.SetFilter(hasRepliedStatusFilter1);
        this.inpHasReplied.Name = "inpHasReplied";
        // 
        // inpEmailReadStatus
        // 
        resources.ApplyResources(this.inpEmailReadStatus, "inpEmailReadStatus");
        emailReadStatusFilter1.StatusType = CysaVik.EmailReadStatusFilter.StatusTypes.None;
        this.inpEmailReadStatus.SetFilter(emailReadStatusFilter1);
        this.inpEmailReadStatus.Name = "inpEmailReadStatus";
        // 
        // btnSenderEmailType
        // 
        resources.ApplyResources(this.btnSenderEmailType, "btnSenderEmailType");
        this.btnSenderEmailType.Name = "btnSenderEmailType";
        senderEmailTypeFilter1.FilterType = CysaVik.SenderEmailTypeFilter.FilterTypes.None;
        this.btnSenderEmailType.SetSenderFilter(senderEmailTypeFilter1);
        // 
        // inputDate
        // 
        dateFilter1.DateFrom = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
        dateFilter1.DateTo = new System.DateTime(2020, 12, 31, 0, 0, 0, 0);
        dateFilter1.Operator = CysaVik.DateFilter.ComparisonOperators.None;
        dateFilter1.Period = CysaVik.DateFilter.Periods.Days;
        dateFilter1.Value = 1;
        this.inputDate.SetFilter(dateFilter1);
        resources.ApplyResources(this.inputDate, "inputDate");
        this.inputDate.Name = "inputDate";
        // 
        // inputAttachCount
        // 
        resources.ApplyResources(this.inputAttachCount, "inputAttachCount");
        this.inputAttachCount.Name = "inputAttachCount";
        numberFilter1.Operator = CysaVik.NumberFilter.ComparisonOperators.None;
        numberFilter1.Value1 = 0;
        numberFilter1.Value2 = 2;
        this.inputAttachCount.SetFilter(numberFilter1);
        // 
        // inputFileSize
        // 
        resources.ApplyResources(this.inputFileSize, "inputFileSize");
        fileSizeFilter1.Operator = CysaVik.FileSizeFilter.ComparisonOperators.None;
        fileSizeValue1.Unit = CysaVik.FileSizeValue.Units.Bytes;
        fileSizeValue1.Value = 0;
        fileSizeFilter1.Value1 = fileSizeValue1;
        fileSizeValue2.Unit = CysaVik.FileSizeValue.Units.Bytes;
        fileSizeValue2.Value = 0;
        fileSizeFilter1.Value2 = fileSizeValue2;
        this.inputFileSize.SetFilter(fileSizeFilter1);
        this.inputFileSize.Name = "inputFileSize";
        // 
        // txtBoxAttachmentName
        // 
        resources.ApplyResources(this.txtBoxAttachmentName, "txtBoxAttachmentName");
        this.txtBoxAttachmentName.SetSecondaryValue("");
        this.txtBoxAttachmentName.SetPrimaryValue("");
        this.txtBoxAttachmentName.Name = "txtBoxAttachmentName";
        this.txtBoxAttachmentName.SetFilterChangedHandler(null);
        // 
        // txtBoxBody
        // 
        resources.ApplyResources(this.txtBoxBody, "txtBoxBody");
        this.txtBoxBody.SetSecondaryValue("");
        this.txtBoxBody.SetPrimaryValue("");
        this.txtBoxBody.Name = "txtBoxBody";
        this.txtBoxBody.SetFilterChangedHandler(null);
        // 
        // txtBoxMessageHeader
        // 
        resources.ApplyResources(this.txtBoxMessageHeader, "txtBoxMessageHeader");
        this.txtBoxMessageHeader.SetSecondaryValue("");
        this.txtBoxMessageHeader.SetPrimaryValue("");
        this.txtBoxMessageHeader.Name = "txtBoxMessageHeader";
        this.txtBoxMessageHeader.SetFilterChangedHandler(null);
        // 
        // txtBoxEmailPath
        // 
        resources.ApplyResources(this.txtBoxEmailPath, "txtBoxEmailPath");
        this.txtBoxEmailPath.SetSecondaryValue("");
        this.txtBoxEmailPath.SetPrimaryValue("");
        this.txtBoxEmailPath.Name = "txtBoxEmailPath";
        this.txtBoxEmailPath.SetFilterChangedHandler(null);
        // 
        // txtBoxSubject
        // 
        resources.ApplyResources(this.txtBoxSubject, "txtBoxSubject");
        this.txtBoxSubject.SetSecondaryValue("");
        this.txtBoxSubject.SetPrimaryValue("");
        this.txtBoxSubject.Name = "txtBoxSubject";
        this.txtBoxSubject.SetFilterChangedHandler(null);
        // 
        // txtBoxRecipientAddress
        // 
        resources.ApplyResources(this.txtBoxRecipientAddress, "txtBoxRecipientAddress");
        this.txtBoxRecipientAddress.SetSecondaryValue("");
        this.txtBoxRecipientAddress.SetPrimaryValue("");
        this.txtBoxRecipientAddress.Name = "txtBoxRecipientAddress";
        this.txtBoxRecipientAddress.SetFilterChangedHandler(null);
        // 
        // txtBoxRecipientName
        // 
        resources.ApplyResources(this.txtBoxRecipientName, "txtBoxRecipientName");
        this.txtBoxRecipientName.SetSecondaryValue("");
        this.txtBoxRecipientName.SetPrimaryValue("");
        this.txtBoxRecipientName.Name = "txtBoxRecipientName";
        this.txtBoxRecipientName.SetFilterChangedHandler(null);
        // 
        // txtBoxSenderAddress
        // 
        resources.ApplyResources(this.txtBoxSenderAddress, "txtBoxSenderAddress");
        this.txtBoxSenderAddress.SetSecondaryValue("");
        this.txtBoxSenderAddress.SetPrimaryValue("");
        this.txtBoxSenderAddress.Name = "txtBoxSenderAddress";
        this.txtBoxSenderAddress.SetFilterChangedHandler(null);
        // 
        // txtBoxSenderName
        // 
        resources.ApplyResources(this.txtBoxSenderName, "txtBoxSenderName");
        this.txtBoxSenderName.SetSecondaryValue("");
        this.txtBoxSenderName.SetPrimaryValue("");
        this.txtBoxSenderName.Name = "txtBoxSenderName";
        this.txtBoxSenderName.SetFilterChangedHandler(null);
        // 
        // einvoiceButtonSenderName
        // 
        resources.ApplyResources(this.einvoiceButtonSenderName, "einvoiceButtonSenderName");
        eInvoiceTypeFilter1.EInvoiceType = CysaVik.Classes._Filter.EInvoiceTypeFilter.EInvoiceTypes.None;
        this.einvoiceButtonSenderName.SetFilter(eInvoiceTypeFilter1);
        this.einvoiceButtonSenderName.Name = "einvoiceButtonSenderName";
        // 
        // EmailFilterSettingsControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.label4);
        this.DoubleBuffered = true;
        this.Name = "FilterSettingsView";
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.ResumeLayout(false);
    }
    #endregion

    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Panel panel1;
    private SenderEmailTypeFilterControl btnSenderEmailType;
    private DateFilterSettings inputDate;
    private NumberFilterSettings inputAttachCount;
    private FileSizeFilterControl inputFileSize;
    private FilterControl txtBoxAttachmentName;
    private FilterControl txtBoxBody;
    private FilterControl txtBoxMessageHeader;
    private FilterControl txtBoxEmailPath;
    private FilterControl txtBoxSubject;
    private FilterControl txtBoxRecipientAddress;
    private FilterControl txtBoxRecipientName;
    private FilterControl txtBoxSenderAddress;
    private FilterControl txtBoxSenderName;
    private ReadStatusFilterControl inpEmailReadStatus;
    private HasRepliedFilterControl inpHasReplied;
    private TaskStatusFilterSettings inpTask;
    private RecipientTypePanel recipTypeFilterSettings;
    private CategoryFilterPanel cBoxCategoryC;
    private CategoryFilterPanel cBoxCategoryDNC;
    private EInvoiceTypeFilterSettings einvoiceButtonSenderName;
    private System.Windows.Forms.CheckBox chkBoxLeadingTrailingSpaces;
    private System.Windows.Forms.Panel panel2;
}
