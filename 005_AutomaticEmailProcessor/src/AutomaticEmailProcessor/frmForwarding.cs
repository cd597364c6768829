/*
 * Edits up to three forwarding entries in a fixed dialog, with one tab and one forwarding control
 * per entry. The caller must set ForwardItems before the form loads. Load copies its first three
 * items into the tabs, and OK replaces its contents with the values from all three tabs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using CysaVik;
using AutomaticEmailProcessor.UserControls;

namespace AutomaticEmailProcessor
{
    public class frmForwarding : Form
    {
        public ForwardItems ForwardItems { get; set; }

        private IContainer components;
        private Button btnOk;
        private Button btnCancel;
        private TabControl tcForwarding;
        private TabPage tpgForwarding1;
        private TabPage tpgForwarding2;
        private TabPage tpgForwarding3;
        private ucProfileForwarding ucForwarding1;
        private ucProfileForwarding ucForwarding2;
        private ucProfileForwarding ucForwarding3;

        public frmForwarding()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Items beyond the third are never shown, and tabs with no matching item keep their
        /// defaults. A null ForwardItems fails here.
        /// </summary>
        private void frmForwarding_Load(object sender, EventArgs e)
        {
            var items = ForwardItems.Items;
            if (items.Count >= 1) ucForwarding1.SetValues(items[0]);
            if (items.Count >= 2) ucForwarding2.SetValues(items[1]);
            if (items.Count >= 3) ucForwarding3.SetValues(items[2]);
        }

        /// <summary>
        /// Clears the list, then passes three entries to ForwardItems.Add in tab order, one per
        /// tab, even if fewer items came in.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            ForwardItems.Items.Clear();
            var items = new List<ucProfileForwarding>
            {
                ucForwarding1,
                ucForwarding2,
                ucForwarding3
            }.Select(u => u.GetValues()).ToList();
            items.ForEach(f => ForwardItems.Add(f));
            DialogResult = DialogResult.OK;
            Close();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmForwarding));
            btnOk = new Button();
            btnCancel = new Button();
            tcForwarding = new TabControl();
            tpgForwarding1 = new TabPage();
            ucForwarding1 = new ucProfileForwarding();
            tpgForwarding2 = new TabPage();
            ucForwarding2 = new ucProfileForwarding();
            tpgForwarding3 = new TabPage();
            ucForwarding3 = new ucProfileForwarding();
            tcForwarding.SuspendLayout();
            tpgForwarding1.SuspendLayout();
            tpgForwarding2.SuspendLayout();
            tpgForwarding3.SuspendLayout();
            SuspendLayout();

            resources.ApplyResources(btnOk, "btnOk");
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);

            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;

            tcForwarding.Controls.Add(tpgForwarding1);
            tcForwarding.Controls.Add(tpgForwarding2);
            tcForwarding.Controls.Add(tpgForwarding3);
            resources.ApplyResources(tcForwarding, "tcForwarding");
            tcForwarding.Name = "tcForwarding";
            tcForwarding.SelectedIndex = 0;

            tpgForwarding1.Controls.Add(ucForwarding1);
            resources.ApplyResources(tpgForwarding1, "tpgForwarding1");
            tpgForwarding1.Name = "tpgForwarding1";
            tpgForwarding1.UseVisualStyleBackColor = true;

            resources.ApplyResources(ucForwarding1, "ucForwarding1");
            ucForwarding1.Name = "ucForwarding1";

            tpgForwarding2.Controls.Add(ucForwarding2);
            resources.ApplyResources(tpgForwarding2, "tpgForwarding2");
            tpgForwarding2.Name = "tpgForwarding2";
            tpgForwarding2.UseVisualStyleBackColor = true;

            resources.ApplyResources(ucForwarding2, "ucForwarding2");
            ucForwarding2.Name = "ucForwarding2";

            tpgForwarding3.Controls.Add(ucForwarding3);
            resources.ApplyResources(tpgForwarding3, "tpgForwarding3");
            tpgForwarding3.Name = "tpgForwarding3";
            tpgForwarding3.UseVisualStyleBackColor = true;

            resources.ApplyResources(ucForwarding3, "ucForwarding3");
            ucForwarding3.Name = "ucForwarding3";

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tcForwarding);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmForwarding";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new EventHandler(frmForwarding_Load);

            tcForwarding.ResumeLayout(false);
            tpgForwarding1.ResumeLayout(false);
            tpgForwarding2.ResumeLayout(false);
            tpgForwarding3.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
