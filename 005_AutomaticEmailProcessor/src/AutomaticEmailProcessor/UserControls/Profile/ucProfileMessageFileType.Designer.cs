namespace AutomaticEmailProcessor.UserControls.Profile
{
    partial class ucProfileMessageFileType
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileMessageFileType));
			this.label15 = new System.Windows.Forms.Label();
			this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this.cbFileFormat = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tpnlPDF = new System.Windows.Forms.TableLayoutPanel();
			this.gbEmbetting = new System.Windows.Forms.GroupBox();
			this.tpnlEmbedding = new System.Windows.Forms.TableLayoutPanel();
			this.chkEmbedAttachments = new System.Windows.Forms.CheckBox();
			this.cbEmbeddedEmailEncryption = new System.Windows.Forms.ComboBox();
			this.cbEmailEncryption = new System.Windows.Forms.ComboBox();
			this.chkEmbedEmail = new System.Windows.Forms.CheckBox();
			this.chkEmbedEmbeddedEmails = new System.Windows.Forms.CheckBox();
			this.grbFormat = new System.Windows.Forms.GroupBox();
			this.tpnlFormat = new System.Windows.Forms.TableLayoutPanel();
			this.cbOrientations = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbPaperSizes = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tpnlMSG = new System.Windows.Forms.TableLayoutPanel();
			this.label5 = new System.Windows.Forms.Label();
			this.chkRetainEncryption = new System.Windows.Forms.CheckBox();
			this.lblTaskType = new System.Windows.Forms.Label();
			this.tableLayoutPanel7.SuspendLayout();
			this.tpnlPDF.SuspendLayout();
			this.gbEmbetting.SuspendLayout();
			this.tpnlEmbedding.SuspendLayout();
			this.grbFormat.SuspendLayout();
			this.tpnlFormat.SuspendLayout();
			this.tpnlMSG.SuspendLayout();
			this.SuspendLayout();
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
			resources.ApplyResources(this.label15, "label15");
			this.label15.ForeColor = System.Drawing.Color.DimGray;
			this.label15.Name = "label15";
			// 
			// tableLayoutPanel7
			// 
			resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
			this.tableLayoutPanel7.Controls.Add(this.cbFileFormat, 0, 2);
			this.tableLayoutPanel7.Controls.Add(this.label1, 0, 1);
			this.tableLayoutPanel7.Controls.Add(this.tpnlPDF, 0, 3);
			this.tableLayoutPanel7.Controls.Add(this.tpnlMSG, 0, 4);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			// 
			// cbFileFormat
			// 
			this.cbFileFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFileFormat.FormattingEnabled = true;
			resources.ApplyResources(this.cbFileFormat, "cbFileFormat");
			this.cbFileFormat.Name = "cbFileFormat";
			this.cbFileFormat.SelectedIndexChanged += new System.EventHandler(this.cbFileFormat_SelectedIndexChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// tpnlPDF
			// 
			resources.ApplyResources(this.tpnlPDF, "tpnlPDF");
			this.tpnlPDF.Controls.Add(this.gbEmbetting, 0, 2);
			this.tpnlPDF.Controls.Add(this.grbFormat, 0, 1);
			this.tpnlPDF.Controls.Add(this.label2, 0, 0);
			this.tpnlPDF.Name = "tpnlPDF";
			// 
			// gbEmbetting
			// 
			resources.ApplyResources(this.gbEmbetting, "gbEmbetting");
			this.gbEmbetting.Controls.Add(this.tpnlEmbedding);
			this.gbEmbetting.Name = "gbEmbetting";
			this.gbEmbetting.TabStop = false;
			// 
			// tpnlEmbedding
			// 
			resources.ApplyResources(this.tpnlEmbedding, "tpnlEmbedding");
			this.tpnlEmbedding.Controls.Add(this.chkEmbedAttachments, 0, 4);
			this.tpnlEmbedding.Controls.Add(this.cbEmbeddedEmailEncryption, 0, 3);
			this.tpnlEmbedding.Controls.Add(this.cbEmailEncryption, 0, 1);
			this.tpnlEmbedding.Controls.Add(this.chkEmbedEmail, 0, 0);
			this.tpnlEmbedding.Controls.Add(this.chkEmbedEmbeddedEmails, 0, 2);
			this.tpnlEmbedding.Name = "tpnlEmbedding";
			// 
			// chkEmbedAttachments
			// 
			resources.ApplyResources(this.chkEmbedAttachments, "chkEmbedAttachments");
			this.chkEmbedAttachments.Name = "chkEmbedAttachments";
			this.chkEmbedAttachments.UseVisualStyleBackColor = true;
			// 
			// cbEmbeddedEmailEncryption
			// 
			this.cbEmbeddedEmailEncryption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbEmbeddedEmailEncryption, "cbEmbeddedEmailEncryption");
			this.cbEmbeddedEmailEncryption.FormattingEnabled = true;
			this.cbEmbeddedEmailEncryption.Name = "cbEmbeddedEmailEncryption";
			// 
			// cbEmailEncryption
			// 
			this.cbEmailEncryption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbEmailEncryption, "cbEmailEncryption");
			this.cbEmailEncryption.FormattingEnabled = true;
			this.cbEmailEncryption.Name = "cbEmailEncryption";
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
			// grbFormat
			// 
			resources.ApplyResources(this.grbFormat, "grbFormat");
			this.grbFormat.Controls.Add(this.tpnlFormat);
			this.grbFormat.Name = "grbFormat";
			this.grbFormat.TabStop = false;
			// 
			// tpnlFormat
			// 
			resources.ApplyResources(this.tpnlFormat, "tpnlFormat");
			this.tpnlFormat.Controls.Add(this.cbOrientations, 1, 1);
			this.tpnlFormat.Controls.Add(this.label3, 1, 0);
			this.tpnlFormat.Controls.Add(this.cbPaperSizes, 0, 1);
			this.tpnlFormat.Controls.Add(this.label4, 0, 0);
			this.tpnlFormat.Name = "tpnlFormat";
			// 
			// cbOrientations
			// 
			this.cbOrientations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbOrientations.FormattingEnabled = true;
			resources.ApplyResources(this.cbOrientations, "cbOrientations");
			this.cbOrientations.Name = "cbOrientations";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// cbPaperSizes
			// 
			this.cbPaperSizes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPaperSizes.FormattingEnabled = true;
			resources.ApplyResources(this.cbPaperSizes, "cbPaperSizes");
			this.cbPaperSizes.Name = "cbPaperSizes";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// tpnlMSG
			// 
			resources.ApplyResources(this.tpnlMSG, "tpnlMSG");
			this.tpnlMSG.Controls.Add(this.label5, 0, 0);
			this.tpnlMSG.Controls.Add(this.chkRetainEncryption, 0, 1);
			this.tpnlMSG.Name = "tpnlMSG";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// chkRetainEncryption
			// 
			resources.ApplyResources(this.chkRetainEncryption, "chkRetainEncryption");
			this.chkRetainEncryption.Name = "chkRetainEncryption";
			this.chkRetainEncryption.UseVisualStyleBackColor = true;
			// 
			// lblTaskType
			// 
			this.lblTaskType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			resources.ApplyResources(this.lblTaskType, "lblTaskType");
			this.lblTaskType.ForeColor = System.Drawing.Color.DimGray;
			this.lblTaskType.Name = "lblTaskType";
			// 
			// ucProfileMessageFileType
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.tableLayoutPanel7);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.lblTaskType);
			this.Name = "ucProfileMessageFileType";
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			this.tpnlPDF.ResumeLayout(false);
			this.tpnlPDF.PerformLayout();
			this.gbEmbetting.ResumeLayout(false);
			this.gbEmbetting.PerformLayout();
			this.tpnlEmbedding.ResumeLayout(false);
			this.tpnlEmbedding.PerformLayout();
			this.grbFormat.ResumeLayout(false);
			this.tpnlFormat.ResumeLayout(false);
			this.tpnlFormat.PerformLayout();
			this.tpnlMSG.ResumeLayout(false);
			this.tpnlMSG.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

		#endregion

		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
		private System.Windows.Forms.ComboBox cbFileFormat;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkRetainEncryption;
		private System.Windows.Forms.TableLayoutPanel tpnlPDF;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox grbFormat;
		private System.Windows.Forms.TableLayoutPanel tpnlFormat;
		private System.Windows.Forms.ComboBox cbOrientations;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbPaperSizes;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox gbEmbetting;
		private System.Windows.Forms.TableLayoutPanel tpnlEmbedding;
		private System.Windows.Forms.CheckBox chkEmbedAttachments;
		private System.Windows.Forms.ComboBox cbEmbeddedEmailEncryption;
		private System.Windows.Forms.ComboBox cbEmailEncryption;
		private System.Windows.Forms.CheckBox chkEmbedEmail;
		private System.Windows.Forms.CheckBox chkEmbedEmbeddedEmails;
		private System.Windows.Forms.TableLayoutPanel tpnlMSG;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblTaskType;
	}
}
