namespace AutomaticEmailProcessor.UserControls.ProgramOptions
{
    partial class ucProgramOptionsPresets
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProgramOptionsPresets));
            this.label15 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chkStopProcessingAfterApplying = new System.Windows.Forms.CheckBox();
            this.chkPrintImagesInActualSize = new System.Windows.Forms.CheckBox();
            this.chkShrinkOversizedImages = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkAutoCenterContentAttachments = new System.Windows.Forms.CheckBox();
            this.chkAutoRotatePagesAttachments = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkAutoRotatePagesMessage = new System.Windows.Forms.CheckBox();
            this.chkAutoCenterContentMessage = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblMessageScaling = new System.Windows.Forms.Label();
            this.cbPrintSizeModesMessage = new System.Windows.Forms.ComboBox();
            this.udMessageScaling = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblAttachmentScaling = new System.Windows.Forms.Label();
            this.cbPrintSizeModesAttachments = new System.Windows.Forms.ComboBox();
            this.udAttachmentScaling = new System.Windows.Forms.NumericUpDown();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udMessageScaling)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udAttachmentScaling)).BeginInit();
            this.SuspendLayout();
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Name = "label15";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkStopProcessingAfterApplying, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkPrintImagesInActualSize, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.chkShrinkOversizedImages, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.chkAutoCenterContentAttachments, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.chkAutoRotatePagesAttachments, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkAutoRotatePagesMessage, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkAutoCenterContentMessage, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 11);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // chkStopProcessingAfterApplying
            // 
            resources.ApplyResources(this.chkStopProcessingAfterApplying, "chkStopProcessingAfterApplying");
            this.chkStopProcessingAfterApplying.Name = "chkStopProcessingAfterApplying";
            this.chkStopProcessingAfterApplying.UseVisualStyleBackColor = true;
            // 
            // chkPrintImagesInActualSize
            // 
            resources.ApplyResources(this.chkPrintImagesInActualSize, "chkPrintImagesInActualSize");
            this.tableLayoutPanel1.SetColumnSpan(this.chkPrintImagesInActualSize, 3);
            this.chkPrintImagesInActualSize.Name = "chkPrintImagesInActualSize";
            this.chkPrintImagesInActualSize.UseVisualStyleBackColor = true;
            // 
            // chkShrinkOversizedImages
            // 
            resources.ApplyResources(this.chkShrinkOversizedImages, "chkShrinkOversizedImages");
            this.tableLayoutPanel1.SetColumnSpan(this.chkShrinkOversizedImages, 3);
            this.chkShrinkOversizedImages.Name = "chkShrinkOversizedImages";
            this.chkShrinkOversizedImages.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // chkAutoCenterContentAttachments
            // 
            resources.ApplyResources(this.chkAutoCenterContentAttachments, "chkAutoCenterContentAttachments");
            this.chkAutoCenterContentAttachments.Name = "chkAutoCenterContentAttachments";
            this.chkAutoCenterContentAttachments.UseVisualStyleBackColor = true;
            // 
            // chkAutoRotatePagesAttachments
            // 
            resources.ApplyResources(this.chkAutoRotatePagesAttachments, "chkAutoRotatePagesAttachments");
            this.chkAutoRotatePagesAttachments.Name = "chkAutoRotatePagesAttachments";
            this.chkAutoRotatePagesAttachments.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkAutoRotatePagesMessage
            // 
            resources.ApplyResources(this.chkAutoRotatePagesMessage, "chkAutoRotatePagesMessage");
            this.chkAutoRotatePagesMessage.Name = "chkAutoRotatePagesMessage";
            this.chkAutoRotatePagesMessage.UseVisualStyleBackColor = true;
            // 
            // chkAutoCenterContentMessage
            // 
            resources.ApplyResources(this.chkAutoCenterContentMessage, "chkAutoCenterContentMessage");
            this.chkAutoCenterContentMessage.Name = "chkAutoCenterContentMessage";
            this.chkAutoCenterContentMessage.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblMessageScaling, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbPrintSizeModesMessage, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.udMessageScaling, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lblMessageScaling
            // 
            resources.ApplyResources(this.lblMessageScaling, "lblMessageScaling");
            this.lblMessageScaling.Name = "lblMessageScaling";
            // 
            // cbPrintSizeModesMessage
            // 
            this.cbPrintSizeModesMessage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrintSizeModesMessage.FormattingEnabled = true;
            resources.ApplyResources(this.cbPrintSizeModesMessage, "cbPrintSizeModesMessage");
            this.cbPrintSizeModesMessage.Name = "cbPrintSizeModesMessage";
            this.cbPrintSizeModesMessage.SelectedIndexChanged += new System.EventHandler(this.cbPrintSizeModesMessage_SelectedIndexChanged);
            // 
            // udMessageScaling
            // 
            resources.ApplyResources(this.udMessageScaling, "udMessageScaling");
            this.udMessageScaling.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.udMessageScaling.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.udMessageScaling.Name = "udMessageScaling";
            this.udMessageScaling.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.lblAttachmentScaling, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.cbPrintSizeModesAttachments, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.udAttachmentScaling, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // lblAttachmentScaling
            // 
            resources.ApplyResources(this.lblAttachmentScaling, "lblAttachmentScaling");
            this.lblAttachmentScaling.Name = "lblAttachmentScaling";
            // 
            // cbPrintSizeModesAttachments
            // 
            this.cbPrintSizeModesAttachments.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrintSizeModesAttachments.FormattingEnabled = true;
            resources.ApplyResources(this.cbPrintSizeModesAttachments, "cbPrintSizeModesAttachments");
            this.cbPrintSizeModesAttachments.Name = "cbPrintSizeModesAttachments";
            this.cbPrintSizeModesAttachments.SelectedIndexChanged += new System.EventHandler(this.cbPrintSizeModesAttachments_SelectedIndexChanged);
            // 
            // udAttachmentScaling
            // 
            resources.ApplyResources(this.udAttachmentScaling, "udAttachmentScaling");
            this.udAttachmentScaling.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.udAttachmentScaling.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.udAttachmentScaling.Name = "udAttachmentScaling";
            this.udAttachmentScaling.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ucProgramOptionsPresets
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.label15);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ucProgramOptionsPresets";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udMessageScaling)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udAttachmentScaling)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ColorDialog dlgColor;
        private System.Windows.Forms.CheckBox chkAutoRotatePagesMessage;
        private System.Windows.Forms.CheckBox chkAutoRotatePagesAttachments;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkAutoCenterContentMessage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lblMessageScaling;
        private System.Windows.Forms.ComboBox cbPrintSizeModesMessage;
        private System.Windows.Forms.NumericUpDown udMessageScaling;
        private System.Windows.Forms.CheckBox chkAutoCenterContentAttachments;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label lblAttachmentScaling;
        private System.Windows.Forms.ComboBox cbPrintSizeModesAttachments;
        private System.Windows.Forms.NumericUpDown udAttachmentScaling;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkPrintImagesInActualSize;
        private System.Windows.Forms.CheckBox chkShrinkOversizedImages;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkStopProcessingAfterApplying;
        private System.Windows.Forms.Label label6;
    }
}
