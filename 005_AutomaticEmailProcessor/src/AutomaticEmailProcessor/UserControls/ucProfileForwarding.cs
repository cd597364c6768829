/*
 * Edits the forwarding settings of one profile. SetValues copies a CysaVik.ForwardItem into the
 * recipients box, the file name filters, the spaces check box and the ZIP options, and GetValues
 * builds a new item from the current state of those controls. The ZIP password is shown decrypted
 * and stored encrypted, and recipients are separated by commas on screen but by semicolons in the
 * item.
 */
using System;

using System.Windows.Forms;
using System.ComponentModel;
using CysaVik;




namespace AutomaticEmailProcessor.UserControls
{
    public class ucProfileForwarding : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tpnlMain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbRecipients;
        private System.Windows.Forms.GroupBox groupBox9;
        private AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText vwFilesToForward;
        private System.Windows.Forms.CheckBox chkEvaluateLeadingAndTrailingSpaces;
        private System.Windows.Forms.GroupBox gbZIP;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox chkExtractZIPArchives;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbZipPassword;

        public ucProfileForwarding()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Returns a new item on each call. Commas typed between recipients become semicolons, so
        /// "a,b" is stored as "a;b". The password text goes through Encrypt with the same second
        /// argument that SetValues passes to Decrypt, so the two literals must stay identical.
        /// </summary>
        public CysaVik.ForwardItem GetValues()
        {
            var f = new CysaVik.ForwardItem()
            {
                Recipients = this.tbRecipients.Text.Replace(",", ";"),
                FilterForFilename = this.vwFilesToForward.FilterTextC,
                FilterForFilenameDNC = this.vwFilesToForward.FilterTextDNC,
                EvaluateLeadingAndTrailingSpaces = this.chkEvaluateLeadingAndTrailingSpaces.Checked,

                ExtractZIPArchives = this.chkExtractZIPArchives.Checked,
                ZIPPassword = EncryptionHelper.Encrypt(tbZipPassword.Text, "tbStorageDirectory.Height + 2;")
            };

            return f;

        }

        public void SetValues(CysaVik.ForwardItem item)
        {
            // item and item.Recipients must be non-null because Replace is called on them;
            // semicolons turn back into commas for display, which undoes the change made in
            // GetValues.
            this.tbRecipients.Text = item.Recipients.Replace(";", ",");
            this.vwFilesToForward.FilterTextC = item.FilterForFilename;
            this.vwFilesToForward.FilterTextDNC = item.FilterForFilenameDNC;
            this.chkEvaluateLeadingAndTrailingSpaces.Checked = item.EvaluateLeadingAndTrailingSpaces;

            this.chkExtractZIPArchives.Checked = item.ExtractZIPArchives;
            this.tbZipPassword.Text = CysaVik.EncryptionHelper.Decrypt(item.ZIPPassword, "tbStorageDirectory.Height + 2;");


        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileForwarding));
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.vwFilesToForward = new AutomaticEmailProcessor.UserControls.Filter.ucFilterGroupText();
            this.chkEvaluateLeadingAndTrailingSpaces = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbRecipients = new System.Windows.Forms.TextBox();
            this.gbZIP = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tbZipPassword = new System.Windows.Forms.TextBox();
            this.chkExtractZIPArchives = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tpnlMain.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.gbZIP.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpnlMain
            // 
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.groupBox9, 0, 3);
            this.tpnlMain.Controls.Add(this.label1, 0, 0);
            this.tpnlMain.Controls.Add(this.tbRecipients, 0, 1);
            this.tpnlMain.Controls.Add(this.gbZIP, 0, 2);
            this.tpnlMain.Name = "tpnlMain";
            // 
            // groupBox9
            // 
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Controls.Add(this.vwFilesToForward);
            this.groupBox9.Controls.Add(this.chkEvaluateLeadingAndTrailingSpaces);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // vwFilesToForward
            // 
            resources.ApplyResources(this.vwFilesToForward, "vwFilesToForward");
            this.vwFilesToForward.FilterTextC = "";
            this.vwFilesToForward.FilterTextDNC = "";
            this.vwFilesToForward.Name = "vwFilesToForward";
            // 
            // chkEvaluateLeadingAndTrailingSpaces
            // 
            resources.ApplyResources(this.chkEvaluateLeadingAndTrailingSpaces, "chkEvaluateLeadingAndTrailingSpaces");
            this.chkEvaluateLeadingAndTrailingSpaces.Name = "chkEvaluateLeadingAndTrailingSpaces";
            this.chkEvaluateLeadingAndTrailingSpaces.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbRecipients
            // 
            resources.ApplyResources(this.tbRecipients, "tbRecipients");
            this.tbRecipients.Name = "tbRecipients";
            // 
            // gbZIP
            // 
            resources.ApplyResources(this.gbZIP, "gbZIP");
            this.gbZIP.Controls.Add(this.tableLayoutPanel1);
            this.gbZIP.Name = "gbZIP";
            this.gbZIP.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tbZipPassword, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkExtractZIPArchives, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tbZipPassword
            // 
            resources.ApplyResources(this.tbZipPassword, "tbZipPassword");
            this.tbZipPassword.Name = "tbZipPassword";
            // 
            // chkExtractZIPArchives
            // 
            resources.ApplyResources(this.chkExtractZIPArchives, "chkExtractZIPArchives");
            this.chkExtractZIPArchives.Name = "chkExtractZIPArchives";
            this.chkExtractZIPArchives.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ucProfileForwarding
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tpnlMain);
            this.Name = "ucForwarding";
            this.tpnlMain.ResumeLayout(false);
            this.tpnlMain.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.gbZIP.ResumeLayout(false);
            this.gbZIP.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
