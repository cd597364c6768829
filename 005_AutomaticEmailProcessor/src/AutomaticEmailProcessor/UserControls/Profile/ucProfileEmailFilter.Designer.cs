namespace AutomaticEmailProcessor.UserControls.Profile
{
    partial class ucProfileEmailFilter
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileEmailFilter));
            CysaVik.EmailReadStatusFilter emailReadStatusFilter1 = new CysaVik.EmailReadStatusFilter();
            CysaVik.SenderEmailTypeFilter senderEmailTypeFilter1 = new CysaVik.SenderEmailTypeFilter();
            CysaVik.DateFilter dateFilter1 = new CysaVik.DateFilter();
            CysaVik.AttachmentCountFilter attachmentCountFilter1 = new CysaVik.AttachmentCountFilter();
            CysaVik.FileSizeFilter fileSizeFilter1 = new CysaVik.FileSizeFilter();
            CysaVik.FileSizeValue fileSizeValue1 = new CysaVik.FileSizeValue();
            CysaVik.FileSizeValue fileSizeValue2 = new CysaVik.FileSizeValue();
            this.label15 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkEvaluateLeadingAndTrailingSpaces = new System.Windows.Forms.CheckBox();
            this.pnlSpace = new System.Windows.Forms.Panel();
            this.vwFilterEmailReadStatus = new AutomaticEmailProcessor.UserControls.Filter.ucFilterEmailReadStatus();
            this.vwFilterSenderEmailType = new AutomaticEmailProcessor.UserControls.Filter.ucFilterSenderEmailType();
            this.vwFilterDate = new AutomaticEmailProcessor.UserControls.Filter.ucFilterDate();
            this.vwFilterAttachmentCount = new AutomaticEmailProcessor.UserControls.Filter.ucFilterAttachmentCount();
            this.vwFileSize = new AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupFileSize();
            this.vwFileName = new AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText();
            this.vwEmailFolderPath = new AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText();
            this.vwMessageHeader = new AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText();
            this.vwBody = new AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText();
            this.vwSubject = new AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText();
            this.vwRecipientName = new AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText();
            this.vwRecipientAddress = new AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText();
            this.vwSenderName = new AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText();
            this.vwSenderAddress = new AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Name = "label15";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkEvaluateLeadingAndTrailingSpaces);
            this.panel1.Controls.Add(this.pnlSpace);
            this.panel1.Controls.Add(this.vwFilterEmailReadStatus);
            this.panel1.Controls.Add(this.vwFilterSenderEmailType);
            this.panel1.Controls.Add(this.vwFilterDate);
            this.panel1.Controls.Add(this.vwFilterAttachmentCount);
            this.panel1.Controls.Add(this.vwFileSize);
            this.panel1.Controls.Add(this.vwFileName);
            this.panel1.Controls.Add(this.vwEmailFolderPath);
            this.panel1.Controls.Add(this.vwMessageHeader);
            this.panel1.Controls.Add(this.vwBody);
            this.panel1.Controls.Add(this.vwSubject);
            this.panel1.Controls.Add(this.vwRecipientName);
            this.panel1.Controls.Add(this.vwRecipientAddress);
            this.panel1.Controls.Add(this.vwSenderName);
            this.panel1.Controls.Add(this.vwSenderAddress);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // chkEvaluateLeadingAndTrailingSpaces
            // 
            resources.ApplyResources(this.chkEvaluateLeadingAndTrailingSpaces, "chkEvaluateLeadingAndTrailingSpaces");
            this.chkEvaluateLeadingAndTrailingSpaces.Name = "chkEvaluateLeadingAndTrailingSpaces";
            this.chkEvaluateLeadingAndTrailingSpaces.UseVisualStyleBackColor = true;
            // 
            // pnlSpace
            // 
            resources.ApplyResources(this.pnlSpace, "pnlSpace");
            this.pnlSpace.Name = "pnlSpace";
            // 
            // vwFilterEmailReadStatus
            // 
            resources.ApplyResources(this.vwFilterEmailReadStatus, "vwFilterEmailReadStatus");
            emailReadStatusFilter1.StatusType = CysaVik.EmailReadStatusFilter.StatusTypes.NoType;
            this.vwFilterEmailReadStatus.EmailReadStatusFilter = emailReadStatusFilter1;
            this.vwFilterEmailReadStatus.Name = "vwFilterEmailReadStatus";
            // 
            // vwFilterSenderEmailType
            // 
            resources.ApplyResources(this.vwFilterSenderEmailType, "vwFilterSenderEmailType");
            this.vwFilterSenderEmailType.Name = "vwFilterSenderEmailType";
            senderEmailTypeFilter1.FilterType = CysaVik.SenderEmailTypeFilter.FilterTypes.NoType;
            this.vwFilterSenderEmailType.SenderEmailTypeFilter = senderEmailTypeFilter1;
            // 
            // vwFilterDate
            // 
            dateFilter1.DateFrom = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            dateFilter1.DateTo = new System.DateTime(2020, 12, 31, 0, 0, 0, 0);
            dateFilter1.Operator = CysaVik.DateFilter.ComparisonOperators.NoType;
            this.vwFilterDate.DateFilter = dateFilter1;
            resources.ApplyResources(this.vwFilterDate, "vwFilterDate");
            this.vwFilterDate.Name = "vwFilterDate";
            // 
            // vwFilterAttachmentCount
            // 
            attachmentCountFilter1.Operator = CysaVik.AttachmentCountFilter.ComparisonOperators.NoType;
            attachmentCountFilter1.Value1 = 0;
            attachmentCountFilter1.Value2 = 2;
            this.vwFilterAttachmentCount.AttachmentCountFilter = attachmentCountFilter1;
            resources.ApplyResources(this.vwFilterAttachmentCount, "vwFilterAttachmentCount");
            this.vwFilterAttachmentCount.Name = "vwFilterAttachmentCount";
            // 
            // vwFileSize
            // 
            resources.ApplyResources(this.vwFileSize, "vwFileSize");
            fileSizeFilter1.Operator = CysaVik.FileSizeFilter.ComparisonOperators.NoType;
            fileSizeValue1.Unit = default(CysaVik.FileSizeValue.Units);
            fileSizeValue1.Value = 0;
            fileSizeFilter1.Value1 = fileSizeValue1;
            fileSizeValue2.Unit = default(CysaVik.FileSizeValue.Units);
            fileSizeValue2.Value = 0;
            fileSizeFilter1.Value2 = fileSizeValue2;
            this.vwFileSize.FileSizeFilter = fileSizeFilter1;
            this.vwFileSize.Name = "vwFileSize";
            // 
            // vwFileName
            // 
            resources.ApplyResources(this.vwFileName, "vwFileName");
            this.vwFileName.FilterTextC = "";
            this.vwFileName.FilterTextDNC = "";
            this.vwFileName.Name = "vwFileName";
            this.vwFileName.OnValueChanged = null;
            // 
            // vwEmailFolderPath
            // 
            resources.ApplyResources(this.vwEmailFolderPath, "vwEmailFolderPath");
            this.vwEmailFolderPath.FilterTextC = "";
            this.vwEmailFolderPath.FilterTextDNC = "";
            this.vwEmailFolderPath.Name = "vwEmailFolderPath";
            this.vwEmailFolderPath.OnValueChanged = null;
            // 
            // vwMessageHeader
            // 
            resources.ApplyResources(this.vwMessageHeader, "vwMessageHeader");
            this.vwMessageHeader.FilterTextC = "";
            this.vwMessageHeader.FilterTextDNC = "";
            this.vwMessageHeader.Name = "vwMessageHeader";
            this.vwMessageHeader.OnValueChanged = null;
            // 
            // vwBody
            // 
            resources.ApplyResources(this.vwBody, "vwBody");
            this.vwBody.FilterTextC = "";
            this.vwBody.FilterTextDNC = "";
            this.vwBody.Name = "vwBody";
            this.vwBody.OnValueChanged = null;
            // 
            // vwSubject
            // 
            resources.ApplyResources(this.vwSubject, "vwSubject");
            this.vwSubject.FilterTextC = "";
            this.vwSubject.FilterTextDNC = "";
            this.vwSubject.Name = "vwSubject";
            this.vwSubject.OnValueChanged = null;
            // 
            // vwRecipientName
            // 
            resources.ApplyResources(this.vwRecipientName, "vwRecipientName");
            this.vwRecipientName.FilterTextC = "";
            this.vwRecipientName.FilterTextDNC = "";
            this.vwRecipientName.Name = "vwRecipientName";
            this.vwRecipientName.OnValueChanged = null;
            // 
            // vwRecipientAddress
            // 
            resources.ApplyResources(this.vwRecipientAddress, "vwRecipientAddress");
            this.vwRecipientAddress.FilterTextC = "";
            this.vwRecipientAddress.FilterTextDNC = "";
            this.vwRecipientAddress.Name = "vwRecipientAddress";
            this.vwRecipientAddress.OnValueChanged = null;
            // 
            // vwSenderName
            // 
            resources.ApplyResources(this.vwSenderName, "vwSenderName");
            this.vwSenderName.FilterTextC = "";
            this.vwSenderName.FilterTextDNC = "";
            this.vwSenderName.Name = "vwSenderName";
            this.vwSenderName.OnValueChanged = null;
            // 
            // vwSenderAddress
            // 
            resources.ApplyResources(this.vwSenderAddress, "vwSenderAddress");
            this.vwSenderAddress.FilterTextC = "";
            this.vwSenderAddress.FilterTextDNC = "";
            this.vwSenderAddress.Name = "vwSenderAddress";
            this.vwSenderAddress.OnValueChanged = null;
            // 
            // ucProfileEmailFilter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label15);
            this.DoubleBuffered = true;
            this.Name = "ucProfileEmailFilter";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel1;
        private AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText vwMessageHeader;
        private AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText vwFileName;
        private AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText vwSubject;
        private AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText vwRecipientAddress;
        private AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText vwRecipientName;
        private AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText vwSenderAddress;
        private AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText vwSenderName;
        private System.Windows.Forms.CheckBox chkEvaluateLeadingAndTrailingSpaces;
        private System.Windows.Forms.Panel pnlSpace;
        private AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupFileSize vwFileSize;
        private AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText vwBody;
        private AutomaticEmailProcessor.UserControls.Filter.ucFilterAttachmentCount vwFilterAttachmentCount;
        private AutomaticEmailProcessor.UserControls.Filter.ucFilterDate vwFilterDate;
        private AutomaticEmailProcessor.UserControls.Filter.ucFilterSenderEmailType vwFilterSenderEmailType;
        private AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText vwEmailFolderPath;
        private AutomaticEmailProcessor.UserControls.Filter.ucFilterEmailReadStatus vwFilterEmailReadStatus;
    }
}
