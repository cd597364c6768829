using CysaVik;

partial class FilterEditorForm
{
  /// <summary>
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.IContainer components = null;

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
  protected override void Dispose ( bool disposing )
  {
    if ( disposing && ( components != null ) )
    {
      components.Dispose ();
    }
    base.Dispose ( disposing );
  }

  #region Windows Form Designer generated code

  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent () {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterEditorForm));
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
    this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
    this.panel1 = new System.Windows.Forms.Panel();
    this.panel6 = new System.Windows.Forms.Panel();
    this.EvaluateLeadingAndTrailingSpaces = new System.Windows.Forms.CheckBox();
    this.panel4 = new System.Windows.Forms.Panel();
    this.ctrlCategoryDNC = new CategoryFilterControl();
    this.ctrlCategoryC = new CategoryFilterControl();
    this.ctrlRecipientType = new RecipientTypeFilterControl();
    this.ctrlTaskStatus = new TaskStatusFilterControl();
    this.ctrlHasRepliedStatus = new HasRepliedStatusFilterControl();
    this.ctrlEmailReadStatus = new EmailReadStatusFilterControl();
    this.ctrlSenderEmailType = new SenderEmailTypeFilterControl();
    this.mDateCtrl = new DateFilterControl();
    this.mAttachmentCount = new NumberCtrl();
    this.mFileSizeCtrl = new FileSizeFilterControl();
    this.mAttachmentName = new TextFilterControl();
    this.mEmailPath = new TextFilterControl();
    this.mMessageHeader = new TextFilterControl();
    this.mBody = new TextFilterControl();
    this.mSubject = new TextFilterControl();
    this.mRecipients = new TextFilterControl();
    this.mSenders = new TextFilterControl();
    this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
    this.bCancel = new System.Windows.Forms.Button();
    this.bOK = new System.Windows.Forms.Button();
    this.tableLayoutPanel1.SuspendLayout();
    this.panel1.SuspendLayout();
    this.flowLayoutPanel1.SuspendLayout();
    this.SuspendLayout();
    // 
    // tableLayoutPanel1
    // 
    resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
    this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
    this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 1);
    this.tableLayoutPanel1.Name = "tableLayoutPanel1";
    // 
    // panel1
    // 
    resources.ApplyResources(this.panel1, "panel1");
    this.panel1.BackColor = System.Drawing.SystemColors.Window;
    this.panel1.Controls.Add(this.panel6);
    this.panel1.Controls.Add(this.EvaluateLeadingAndTrailingSpaces);
    this.panel1.Controls.Add(this.panel4);
    this.panel1.Controls.Add(this.ctrlCategoryDNC);
    this.panel1.Controls.Add(this.ctrlCategoryC);
    this.panel1.Controls.Add(this.ctrlRecipientType);
    this.panel1.Controls.Add(this.ctrlTaskStatus);
    this.panel1.Controls.Add(this.ctrlHasRepliedStatus);
    this.panel1.Controls.Add(this.ctrlEmailReadStatus);
    this.panel1.Controls.Add(this.ctrlSenderEmailType);
    this.panel1.Controls.Add(this.mDateCtrl);
    this.panel1.Controls.Add(this.mAttachmentCount);
    this.panel1.Controls.Add(this.mFileSizeCtrl);
    this.panel1.Controls.Add(this.mAttachmentName);
    this.panel1.Controls.Add(this.mEmailPath);
    this.panel1.Controls.Add(this.mMessageHeader);
    this.panel1.Controls.Add(this.mBody);
    this.panel1.Controls.Add(this.mSubject);
    this.panel1.Controls.Add(this.mRecipients);
    this.panel1.Controls.Add(this.mSenders);
    this.panel1.Name = "panel1";
    // 
    // panel6
    // 
    resources.ApplyResources(this.panel6, "panel6");
    this.panel6.Name = "panel6";
    // 
    // EvaluateLeadingAndTrailingSpaces
    // 
    resources.ApplyResources(this.EvaluateLeadingAndTrailingSpaces, "EvaluateLeadingAndTrailingSpaces");
    this.EvaluateLeadingAndTrailingSpaces.Name = "EvaluateLeadingAndTrailingSpaces";
    this.EvaluateLeadingAndTrailingSpaces.UseVisualStyleBackColor = true;
    // 
    // panel4
    // 
    resources.ApplyResources(this.panel4, "panel4");
    this.panel4.Name = "panel4";
    // 
    // ctrlCategoryDNC
    // 
    resources.ApplyResources(this.ctrlCategoryDNC, "ctrlCategoryDNC");
    categoryFilter1.CheckedCategories = ((System.Collections.Generic.List<string>)(resources.GetObject("ctrlCategoryDNC.CheckedCategories")));
    this.ctrlCategoryDNC.SetCategoryFilter(categoryFilter1);
    this.ctrlCategoryDNC.Name = "ctrlCategoryDNC";
    // 
    // ctrlCategoryC
    // 
    resources.ApplyResources(this.ctrlCategoryC, "ctrlCategoryC");
    categoryFilter2.CheckedCategories = ((System.Collections.Generic.List<string>)(resources.GetObject("ctrlCategoryC.CheckedCategories")));
    this.ctrlCategoryC.SetCategoryFilter(categoryFilter2);
    this.ctrlCategoryC.Name = "ctrlCategoryC";
    // 
    // ctrlRecipientType
    // 
    resources.ApplyResources(this.ctrlRecipientType, "ctrlRecipientType");
    recipientTypeFilter1.BCC = false;
    recipientTypeFilter1.CC = false;
    recipientTypeFilter1.Originator = true;
    recipientTypeFilter1.To = false;
    this.ctrlRecipientType.SetRecipientType(recipientTypeFilter1);
    this.ctrlRecipientType.Name = "ctrlRecipientType";
    // 
    // ctrlTaskStatus
    // 
    resources.ApplyResources(this.ctrlTaskStatus, "ctrlTaskStatus");
    taskStatusFilter1.StatusType = CysaVik.TaskStatusFilter.StatusTypes.None;
    this.ctrlTaskStatus.SetTaskStatusFilter(taskStatusFilter1);
    this.ctrlTaskStatus.Name = "ctrlTaskStatus";
    // 
    // ctrlHasRepliedStatus
    // 
    resources.ApplyResources(this.ctrlHasRepliedStatus, "ctrlHasRepliedStatus");
    hasRepliedStatusFilter1.StatusType = CysaVik.HasRepliedStatusFilter.StatusTypes.None;
    this.ctrlHasRepliedStatus.SetHasRepliedStatusFilter(hasRepliedStatusFilter1);
    this.ctrlHasRepliedStatus.Name = "ctrlHasRepliedStatus";
    // 
    // ctrlEmailReadStatus
    // 
    resources.ApplyResources(this.ctrlEmailReadStatus, "ctrlEmailReadStatus");
    emailReadStatusFilter1.StatusType = CysaVik.EmailReadStatusFilter.StatusTypes.None;
    this.ctrlEmailReadStatus.SetEmailReadStatusFilter(emailReadStatusFilter1);
    this.ctrlEmailReadStatus.Name = "ctrlEmailReadStatus";
    // 
    // ctrlSenderEmailType
    // 
    resources.ApplyResources(this.ctrlSenderEmailType, "ctrlSenderEmailType");
    senderEmailTypeFilter1.FilterType = CysaVik.SenderEmailTypeFilter.FilterTypes.None;
    this.ctrlSenderEmailType.SetSenderEmailTypeFilter(senderEmailTypeFilter1);
    this.ctrlSenderEmailType.Name = "ctrlSenderEmailType";
    // 
    // mDateCtrl
    // 
    resources.ApplyResources(this.mDateCtrl, "mDateCtrl");
    dateFilter1.DateFrom = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
    dateFilter1.DateTo = new System.DateTime(2020, 12, 31, 0, 0, 0, 0);
    dateFilter1.Operator = CysaVik.DateFilter.ComparisonOperators.AgoEquals;
    dateFilter1.Period = CysaVik.DateFilter.Periods.Day;
    dateFilter1.Value = 1;
    this.mDateCtrl.SetDateFilter(dateFilter1);
    this.mDateCtrl.Name = "mDateCtrl";
    // 
    // mAttachmentCount
    // 
    resources.ApplyResources(this.mAttachmentCount, "mAttachmentCount");
    numberFilter1.Operator = CysaVik.NumberFilter.ComparisonOperators.Equals;
    numberFilter1.Value1 = 0;
    numberFilter1.Value2 = 2;
    this.mAttachmentCount.SetCategoryFilter(numberFilter1);
    this.mAttachmentCount.Name = "mAttachmentCount";
    // 
    // mFileSizeCtrl
    // 
    resources.ApplyResources(this.mFileSizeCtrl, "mFileSizeCtrl");
    fileSizeValue1.Unit = CysaVik.FileSizeValue.Units.B;
    fileSizeValue1.Value = 0;
    fileSizeFilter1.Operator = CysaVik.FileSizeFilter.ComparisonOperators.Equals;
    fileSizeValue2.Unit = CysaVik.FileSizeValue.Units.B;
    fileSizeValue2.Value = 0;
    fileSizeFilter1.Value1 = fileSizeValue1;
    fileSizeFilter1.Value2 = fileSizeValue2;
    this.mFileSizeCtrl.SetFileSizeFilter(fileSizeFilter1);
    this.mFileSizeCtrl.Name = "mFileSizeCtrl";
    // 
    // mAttachmentName
    // 
    resources.ApplyResources(this.mAttachmentName, "mAttachmentName");
    this.mAttachmentName.SetDNC(string.Empty);
    this.mAttachmentName.SetValues(string.Empty);
    this.mAttachmentName.Name = "mAttachmentName";
    this.mAttachmentName.SetToolTip(null);
    // 
    // mEmailPath
    // 
    resources.ApplyResources(this.mEmailPath, "mEmailPath");
    this.mEmailPath.SetDNC(string.Empty);
    this.mEmailPath.SetValues(string.Empty);
    this.mEmailPath.Name = "mEmailPath";
    this.mEmailPath.SetToolTip(null);
    // 
    // mMessageHeader
    // 
    resources.ApplyResources(this.mMessageHeader, "mMessageHeader");
    this.mMessageHeader.SetDNC(string.Empty);
    this.mMessageHeader.SetValues(string.Empty);
    this.mMessageHeader.Name = "mMessageHeader";
    this.mMessageHeader.SetToolTip(null);
    // 
    // mBody
    // 
    resources.ApplyResources(this.mBody, "mBody");
    this.mBody.SetDNC(string.Empty);
    this.mBody.SetValues(string.Empty);
    this.mBody.Name = "mBody";
    this.mBody.SetToolTip(null);
    // 
    // mSubject
    // 
    resources.ApplyResources(this.mSubject, "mSubject");
    this.mSubject.SetDNC(string.Empty);
    this.mSubject.SetValues(string.Empty);
    this.mSubject.Name = "mSubject";
    this.mSubject.SetToolTip(null);
    // 
    // mRecipients
    // 
    resources.ApplyResources(this.mRecipients, "mRecipients");
    this.mRecipients.SetDNC(string.Empty);
    this.mRecipients.SetValues(string.Empty);
    this.mRecipients.Name = "mRecipients";
    this.mRecipients.SetToolTip(null);
    // 
    // mSenders
    // 
    resources.ApplyResources(this.mSenders, "mSenders");
    this.mSenders.SetDNC(string.Empty);
    this.mSenders.SetValues(string.Empty);
    this.mSenders.Name = "mSenders";
    this.mSenders.SetToolTip(null);
    // 
    // flowLayoutPanel1
    // 
    resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
    this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
    this.flowLayoutPanel1.Controls.Add(this.bCancel);
    this.flowLayoutPanel1.Controls.Add(this.bOK);
    this.flowLayoutPanel1.Name = "flowLayoutPanel1";
    // 
    // bCancel
    // 
    resources.ApplyResources(this.bCancel, "bCancel");
    this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.bCancel.Name = "bCancel";
    this.bCancel.UseVisualStyleBackColor = true;
    // 
    // bOK
    // 
    resources.ApplyResources(this.bOK, "bOK");
    this.bOK.Name = "bOK";
    this.bOK.UseVisualStyleBackColor = true;
    this.bOK.Click += new System.EventHandler(this.bOK_Click);
    // 
    // FilterEditorForm
    // 
    resources.ApplyResources(this, "$this");
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.BackColor = System.Drawing.SystemColors.Window;
    this.Controls.Add(this.tableLayoutPanel1);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
    this.Name = "FilterForm";
    this.Shown += new System.EventHandler(this.FilterForm_Shown);
    this.tableLayoutPanel1.ResumeLayout(false);
    this.tableLayoutPanel1.PerformLayout();
    this.panel1.ResumeLayout(false);
    this.panel1.PerformLayout();
    this.flowLayoutPanel1.ResumeLayout(false);
    this.ResumeLayout(false);

  }

  #endregion

  private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
  private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
  private System.Windows.Forms.Button bCancel;
  private System.Windows.Forms.Button bOK;
  private System.Windows.Forms.Panel panel1;
  private TextFilterControl mAttachmentName;
  private TextFilterControl mEmailPath;
  private TextFilterControl mMessageHeader;
  private TextFilterControl mBody;
  private TextFilterControl mSubject;
  private TextFilterControl mRecipients;
  private TextFilterControl mSenders;
  private FileSizeFilterControl mFileSizeCtrl;
  private NumberCtrl mAttachmentCount;
  private DateFilterControl mDateCtrl;
  private SenderEmailTypeFilterControl ctrlSenderEmailType;
  private EmailReadStatusFilterControl ctrlEmailReadStatus;
  private HasRepliedStatusFilterControl ctrlHasRepliedStatus;
  private TaskStatusFilterControl ctrlTaskStatus;
  private RecipientTypeFilterControl ctrlRecipientType;
  private CategoryFilterControl ctrlCategoryDNC;
  private CategoryFilterControl ctrlCategoryC;
  private System.Windows.Forms.Panel panel4;
  private System.Windows.Forms.CheckBox EvaluateLeadingAndTrailingSpaces;
  private System.Windows.Forms.Panel panel6;
}
