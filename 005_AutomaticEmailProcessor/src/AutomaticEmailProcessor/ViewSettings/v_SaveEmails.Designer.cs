namespace AutomaticEmailProcessor.ViewSettings
{
    sealed partial class v_SaveEmails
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(v_SaveEmails));
            this.lblPageHeader = new System.Windows.Forms.Label();
            this.TableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.cboMessageFiletype = new System.Windows.Forms.ComboBox();
            this.lblMessageFileType = new System.Windows.Forms.Label();
            this.PDFOptions = new System.Windows.Forms.TableLayoutPanel();
            this.PDFOptions_Encryption = new System.Windows.Forms.GroupBox();
            this.OptionsTable = new System.Windows.Forms.TableLayoutPanel();
            this.AppendInlineAttachments = new System.Windows.Forms.CheckBox();
            this.AppendAttachments = new System.Windows.Forms.CheckBox();
            this.cboEmbeddedEmailEncryption = new System.Windows.Forms.ComboBox();
            this.cboEmailEncryption = new System.Windows.Forms.ComboBox();
            this.chkEmbedEmail = new System.Windows.Forms.CheckBox();
            this.chkEmbedEmbeddedEmails = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.EmbedInlineAttachments = new System.Windows.Forms.CheckBox();
            this.EmbedAttachments = new System.Windows.Forms.CheckBox();
            this.LineBreak = new System.Windows.Forms.Panel();
            this.PDFGeneral = new System.Windows.Forms.GroupBox();
            this.PDFGeneralTable = new System.Windows.Forms.TableLayoutPanel();
            this.PDFPaperSize = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.PDFOrientation = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblHardCodedFileType = new System.Windows.Forms.Label();
            this.pnlHardCoded = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.chkHardCodedPDF = new System.Windows.Forms.CheckBox();
            this.lblTaskType = new System.Windows.Forms.Label();
            this.TableLayout.SuspendLayout();
            this.PDFOptions.SuspendLayout();
            this.PDFOptions_Encryption.SuspendLayout();
            this.OptionsTable.SuspendLayout();
            this.PDFGeneral.SuspendLayout();
            this.PDFGeneralTable.SuspendLayout();
            this.pnlHardCoded.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPageHeader
            // 
            resources.ApplyResources(this.lblPageHeader, "lblPageHeader");
            this.lblPageHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.lblPageHeader.ForeColor = System.Drawing.Color.DimGray;
            this.lblPageHeader.Name = "lblPageHeader";
            // 
            // TableLayout
            // 
            resources.ApplyResources(this.TableLayout, "TableLayout");
            this.TableLayout.Controls.Add(this.cboMessageFiletype, 0, 2);
            this.TableLayout.Controls.Add(this.lblMessageFileType, 0, 1);
            this.TableLayout.Controls.Add(this.PDFOptions, 0, 3);
            this.TableLayout.Controls.Add(this.pnlHardCoded, 0, 4);
            this.TableLayout.Name = "TableLayout";
            // 
            // cboMessageFiletype
            // 
            this.cboMessageFiletype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMessageFiletype.FormattingEnabled = true;
            resources.ApplyResources(this.cboMessageFiletype, "cboMessageFiletype");
            this.cboMessageFiletype.Name = "cboMessageFiletype";
            this.cboMessageFiletype.SelectedIndexChanged += new System.EventHandler(this.cboMessageFiletype_SelectedIndexChanged);
            // 
            // lblMessageFileType
            // 
            resources.ApplyResources(this.lblMessageFileType, "lblMessageFileType");
            this.lblMessageFileType.Name = "lblMessageFileType";
            // 
            // PDFOptions
            // 
            resources.ApplyResources(this.PDFOptions, "PDFOptions");
            this.PDFOptions.Controls.Add(this.PDFOptions_Encryption, 0, 2);
            this.PDFOptions.Controls.Add(this.PDFGeneral, 0, 1);
            this.PDFOptions.Controls.Add(this.label2, 0, 0);
            this.PDFOptions.Name = "PDFOptions";
            // 
            // PDFOptions_Encryption
            // 
            resources.ApplyResources(this.PDFOptions_Encryption, "PDFOptions_Encryption");
            this.PDFOptions_Encryption.Controls.Add(this.OptionsTable);
            this.PDFOptions_Encryption.Name = "PDFOptions_Encryption";
            this.PDFOptions_Encryption.TabStop = false;
            // 
            // OptionsTable
            // 
            resources.ApplyResources(this.OptionsTable, "OptionsTable");
            this.OptionsTable.Controls.Add(this.AppendAttachments, 0, 7);
            this.OptionsTable.Controls.Add(this.EmbedAttachments, 0, 4);
            this.OptionsTable.Controls.Add(this.cboEmbeddedEmailEncryption, 0, 3);
            this.OptionsTable.Controls.Add(this.cboEmailEncryption, 0, 1);
            this.OptionsTable.Controls.Add(this.chkEmbedEmail, 0, 0);
            this.OptionsTable.Controls.Add(this.chkEmbedEmbeddedEmails, 0, 2);
            this.OptionsTable.Controls.Add(this.label4, 0, 8);
            this.OptionsTable.Controls.Add(this.EmbedInlineAttachments, 0, 5);
            this.OptionsTable.Controls.Add(this.AppendInlineAttachments, 0, 9);
            this.OptionsTable.Controls.Add(this.LineBreak, 0, 6);
            this.OptionsTable.Name = "OptionsTable";
            // 
            // AppendInlineAttachments
            // 
            resources.ApplyResources(this.AppendInlineAttachments, "AppendInlineAttachments");
            this.AppendInlineAttachments.Name = "AppendInlineAttachments";
            this.AppendInlineAttachments.UseVisualStyleBackColor = true;
            // 
            // AppendAttachments
            // 
            resources.ApplyResources(this.AppendAttachments, "AppendAttachments");
            this.AppendAttachments.Name = "AppendAttachments";
            this.AppendAttachments.UseVisualStyleBackColor = true;
            // 
            // cboEmbeddedEmailEncryption
            // 
            resources.ApplyResources(this.cboEmbeddedEmailEncryption, "cboEmbeddedEmailEncryption");
            this.cboEmbeddedEmailEncryption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEmbeddedEmailEncryption.FormattingEnabled = true;
            this.cboEmbeddedEmailEncryption.Name = "cboEmbeddedEmailEncryption";
            // 
            // cboEmailEncryption
            // 
            resources.ApplyResources(this.cboEmailEncryption, "cboEmailEncryption");
            this.cboEmailEncryption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEmailEncryption.FormattingEnabled = true;
            this.cboEmailEncryption.Name = "cboEmailEncryption";
            // 
            // chkEmbedEmail
            // 
            resources.ApplyResources(this.chkEmbedEmail, "chkEmbedEmail");
            this.chkEmbedEmail.Name = "chkEmbedEmail";
            this.chkEmbedEmail.UseVisualStyleBackColor = true;
            // 
            // chkEmbedEmbeddedEmails
            // 
            resources.ApplyResources(this.chkEmbedEmbeddedEmails, "chkEmbedEmbeddedEmails");
            this.chkEmbedEmbeddedEmails.Name = "chkEmbedEmbeddedEmails";
            this.chkEmbedEmbeddedEmails.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // EmbedInlineAttachments
            // 
            resources.ApplyResources(this.EmbedInlineAttachments, "EmbedInlineAttachments");
            this.EmbedInlineAttachments.Name = "EmbedInlineAttachments";
            this.EmbedInlineAttachments.UseVisualStyleBackColor = true;
            // 
            // EmbedAttachments
            // 
            resources.ApplyResources(this.EmbedAttachments, "EmbedAttachments");
            this.EmbedAttachments.Name = "EmbedAttachments";
            this.EmbedAttachments.UseVisualStyleBackColor = true;
            // 
            // LineBreak
            // 
            resources.ApplyResources(this.LineBreak, "LineBreak");
            this.LineBreak.BackColor = System.Drawing.Color.LightGray;
            this.LineBreak.Name = "LineBreak";
            // 
            // PDFGeneral
            // 
            resources.ApplyResources(this.PDFGeneral, "PDFGeneral");
            this.PDFGeneral.Controls.Add(this.PDFGeneralTable);
            this.PDFGeneral.Name = "PDFGeneral";
            this.PDFGeneral.TabStop = false;
            // 
            // PDFGeneralTable
            // 
            resources.ApplyResources(this.PDFGeneralTable, "PDFGeneralTable");
            this.PDFGeneralTable.Controls.Add(this.PDFPaperSize, 0, 1);
            this.PDFGeneralTable.Controls.Add(this.label1, 0, 0);
            this.PDFGeneralTable.Controls.Add(this.PDFOrientation, 1, 1);
            this.PDFGeneralTable.Controls.Add(this.label3, 1, 0);
            this.PDFGeneralTable.Name = "PDFGeneralTable";
            // 
            // PDFPaperSize
            // 
            this.PDFPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PDFPaperSize.FormattingEnabled = true;
            resources.ApplyResources(this.PDFPaperSize, "PDFPaperSize");
            this.PDFPaperSize.Name = "PDFPaperSize";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // PDFOrientation
            // 
            this.PDFOrientation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PDFOrientation.FormattingEnabled = true;
            resources.ApplyResources(this.PDFOrientation, "PDFOrientation");
            this.PDFOrientation.Name = "PDFOrientation";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblHardCodedFileType
            // 
            resources.ApplyResources(this.lblHardCodedFileType, "lblHardCodedFileType");
            this.lblHardCodedFileType.Name = "lblHardCodedFileType";
            // 
            // pnlHardCoded
            // 
            resources.ApplyResources(this.pnlHardCoded, "pnlHardCoded");
            this.pnlHardCoded.Controls.Add(this.lblHardCodedFileType, 0, 0);
            this.pnlHardCoded.Controls.Add(this.chkHardCodedPDF, 0, 1);
            this.pnlHardCoded.Name = "pnlHardCoded";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Gray;
            this.label4.Name = "label4";
            // 
            // chkHardCodedPDF
            // 
            resources.ApplyResources(this.chkHardCodedPDF, "chkHardCodedPDF");
            this.chkHardCodedPDF.Name = "chkHardCodedPDF";
            this.chkHardCodedPDF.UseVisualStyleBackColor = true;
            // 
            // lblTaskType
            // 
            resources.ApplyResources(this.lblTaskType, "lblTaskType");
            this.lblTaskType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblTaskType.ForeColor = System.Drawing.Color.DimGray;
            this.lblTaskType.Name = "lblTaskType";
            // 
            // v_SaveEmails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.TableLayout);
            this.Controls.Add(this.lblPageHeader);
            this.Controls.Add(this.lblTaskType);
            this.Name = "v_SaveEmails";
            this.TableLayout.ResumeLayout(false);
            this.TableLayout.PerformLayout();
            this.PDFOptions.ResumeLayout(false);
            this.PDFOptions.PerformLayout();
            this.PDFOptions_Encryption.ResumeLayout(false);
            this.PDFOptions_Encryption.PerformLayout();
            this.OptionsTable.ResumeLayout(false);
            this.OptionsTable.PerformLayout();
            this.PDFGeneral.ResumeLayout(false);
            this.PDFGeneralTable.ResumeLayout(false);
            this.PDFGeneralTable.PerformLayout();
            this.pnlHardCoded.ResumeLayout(false);
            this.pnlHardCoded.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPageHeader;
        private System.Windows.Forms.TableLayoutPanel TableLayout;
        private System.Windows.Forms.ComboBox cboMessageFiletype;
        private System.Windows.Forms.Label lblMessageFileType;
        private System.Windows.Forms.TableLayoutPanel PDFOptions;
        private System.Windows.Forms.GroupBox PDFOptions_Encryption;
        private System.Windows.Forms.TableLayoutPanel OptionsTable;
        private System.Windows.Forms.CheckBox AppendInlineAttachments;
        private System.Windows.Forms.CheckBox AppendAttachments;
        private System.Windows.Forms.ComboBox cboEmbeddedEmailEncryption;
        private System.Windows.Forms.ComboBox cboEmailEncryption;
        private System.Windows.Forms.CheckBox chkEmbedEmail;
        private System.Windows.Forms.CheckBox chkEmbedEmbeddedEmails;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox EmbedInlineAttachments;
        private System.Windows.Forms.CheckBox EmbedAttachments;
        private System.Windows.Forms.Panel LineBreak;
        private System.Windows.Forms.GroupBox PDFGeneral;
        private System.Windows.Forms.TableLayoutPanel PDFGeneralTable;
        private System.Windows.Forms.ComboBox PDFPaperSize;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox PDFOrientation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblHardCodedFileType;
        private System.Windows.Forms.TableLayoutPanel pnlHardCoded;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkHardCodedPDF;
        private System.Windows.Forms.Label lblTaskType;
    }
}
