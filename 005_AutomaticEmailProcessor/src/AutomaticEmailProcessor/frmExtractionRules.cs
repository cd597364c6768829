/*
 * Shows a fixed dialog where a rule list and a rule settings panel edit text extraction rules.
 * Callers assign Rules before showing it, the Shown handler loads them into the list, and after OK
 * the caller reads Rules back from the list control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CysaVik;
using AutomaticEmailProcessor.UserControls.Profile;

namespace AutomaticEmailProcessor
{
    public class frmExtractionRules : Form
    {
        /// <summary>
        /// Reads and writes differ: the setter only stores the list for the Shown handler, while
        /// the getter returns the list control's current contents.
        /// </summary>
        public List<TextExtractionRule> Rules
        {
            get { return vwRules.GetValues(); }
            set => _rules = value;
        }

        private List<TextExtractionRule> _rules;

        private IContainer components;
        private SplitContainer scMain;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tpnlBottom;
        private Button btnCancel;
        private Button btnOk;
        private ucRuleList vwRules;
        private Label lblInfo;
        private ucRuleSettings vwRuleSettings;

        public frmExtractionRules()
        {
            InitializeComponent();
            vwRules.Initialize(vwRuleSettings);
        }

        private void frmExtractionRules_Shown(object sender, EventArgs e)
        {
            vwRules.SetValues(_rules);
        }

        /// <summary>
        /// The dialog stays open when the rule names fail validation; Cancel closes it through its
        /// own DialogResult instead.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (vwRules.GetAreRuleNamesValid())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmExtractionRules));
            scMain = new SplitContainer();
            vwRules = new ucRuleList();
            vwRuleSettings = new ucRuleSettings();
            tableLayoutPanel1 = new TableLayoutPanel();
            tpnlBottom = new TableLayoutPanel();
            btnCancel = new Button();
            btnOk = new Button();
            lblInfo = new Label();
            ((ISupportInitialize)scMain).BeginInit();
            scMain.Panel1.SuspendLayout();
            scMain.Panel2.SuspendLayout();
            scMain.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tpnlBottom.SuspendLayout();
            SuspendLayout();

            resources.ApplyResources(scMain, "scMain");
            scMain.Name = "scMain";
            resources.ApplyResources(scMain.Panel1, "scMain.Panel1");
            scMain.Panel1.Controls.Add(vwRules);
            resources.ApplyResources(scMain.Panel2, "scMain.Panel2");
            scMain.Panel2.Controls.Add(vwRuleSettings);

            resources.ApplyResources(vwRules, "vwRules");
            vwRules.BackColor = SystemColors.Window;
            vwRules.Name = "vwRules";

            resources.ApplyResources(vwRuleSettings, "vwRuleSettings");
            vwRuleSettings.BackColor = SystemColors.Window;
            vwRuleSettings.Name = "vwRuleSettings";
            vwRuleSettings.OnNameChanged = null;

            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(scMain, 0, 0);
            tableLayoutPanel1.Controls.Add(tpnlBottom, 0, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";

            resources.ApplyResources(tpnlBottom, "tpnlBottom");
            tpnlBottom.Controls.Add(btnCancel, 2, 0);
            tpnlBottom.Controls.Add(btnOk, 1, 0);
            tpnlBottom.Controls.Add(lblInfo, 0, 0);
            tpnlBottom.Name = "tpnlBottom";

            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;

            resources.ApplyResources(btnOk, "btnOk");
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);

            resources.ApplyResources(lblInfo, "lblInfo");
            lblInfo.ForeColor = Color.DimGray;
            lblInfo.Name = "lblInfo";

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmExtractionRules";
            ShowInTaskbar = false;
            Shown += new EventHandler(frmExtractionRules_Shown);

            scMain.Panel1.ResumeLayout(false);
            scMain.Panel2.ResumeLayout(false);
            ((ISupportInitialize)scMain).EndInit();
            scMain.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tpnlBottom.ResumeLayout(false);
            tpnlBottom.PerformLayout();
            ResumeLayout(false);
        }
    }
}
