/*
 * Lets the user choose an existing SQL Server table or name a new one, and stores the choice in
 * the shared settings object. After SetSettings, showing the form starts a background worker that
 * lists the tables; when it finishes, the list fills the combo box and a radio button is
 * preselected from the stored table name. UpdateControls keeps both input groups and the OK button
 * in step with the radio buttons and text box. OK writes the name into the settings, creating the
 * table first for the new option, and the caller reads the result through GetSettings.
 */
using CysaVik;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace AutomaticEmailProcessor
{
    public sealed class SQLServerTableForm : Form
    {
        /// <summary>
        /// Shared with the caller. SetSettings must run before the form is shown, since the loader
        /// and ShowTables dereference it, and OkButton_Click writes TableName into it.
        /// </summary>
        private SQLServerSettings settings;
        private IContainer components;
        private TableLayoutPanel mainLayout;
        private RadioButton newTableRadioButton;
        private TableLayoutPanel newTableLayout;
        private Label newTableLabel;
        private TextBox newTableTextBox;
        private RadioButton existingTableRadioButton;
        private Label existingTableLabel;
        private ComboBox tableComboBox;
        private ProgressBar loadingProgressBar;
        private BackgroundWorker tableLoader;
        private FlowLayoutPanel buttonPanel;
        private Button cancelButton;
        private Button okButton;
        private FlowLayoutPanel existingTablePanel;

        public SQLServerTableForm()
        {
            InitializeComponent();

            // OK stays disabled until the table list has loaded and UpdateControls has run.
            okButton.Enabled = false;
        }

        public SQLServerSettings GetSettings() => settings;

        public void SetSettings(SQLServerSettings newSettings) => settings = newSettings;

        private void Form_Shown(object sender, EventArgs e) => tableLoader.RunWorkerAsync();

        /// <summary>
        /// DoWork never checks for cancellation, so this only raises CancellationPending. The
        /// completed handler tests that flag to drop results that arrive after the form has closed.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e) => tableLoader.CancelAsync();

        private void TableLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            var tables = SQLServerInfo.GetTables(GetSettings(), out var error);

            // Result holds a single object, so both values go into one tuple, which the completed
            // handler unpacks by that exact type.
            e.Result = (tables, error);
        }

        private void TableLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled
                || tableLoader.CancellationPending
                || e.Error != null)
            {
                return;
            }
            if (e.Result is ValueTuple<List<string>, string> result)
            {
                ShowTables(result.Item1, result.Item2);
            }
        }

        private void ShowTables(List<string> tables, string error)
        {
            loadingProgressBar.Visible = false;
            if (!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error);
            }
            else
            {
                tables.ForEach(AddTable);
                tableComboBox.DisplayMember = StringResourceDecoder.GetString(-1819884506);
                tableComboBox.ValueMember = StringResourceDecoder.GetString(-1819884500);
                // Binding the combo box to a copy of its items lets SelectedValue return the table
                // name string that OkButton_Click reads.
                tableComboBox.DataSource = new System.Collections.ArrayList(tableComboBox.Items);
            }
            // An empty stored name preselects the new-table option.
            if (string.IsNullOrEmpty(GetSettings().TableName))
            {
                newTableRadioButton.Checked = true;
            }
            else
            {
                existingTableRadioButton.Checked = true;
                // Matching ignores case and compares against item values. With tables Log and
                // Orders and a stored name ORDERS, the lowered list is log, orders, and IndexOf
                // returns 1. A name not in the list, including the case where loading failed and
                // the list is empty, falls back to the new-table option.
                var tableIdx = tableComboBox.Items
                    .Cast<KeyValuePair<string, string>>()
                    .Select(pair => pair.Value.ToLower())
                    .ToList()
                    .IndexOf(GetSettings().TableName.ToLower());
                if (tableIdx > -1)
                {
                    tableComboBox.SelectedIndex = tableIdx;
                }
                else
                {
                    newTableRadioButton.Checked = true;
                }
            }
            UpdateControls();
        }

        private void NewTableRadioButton_CheckedChanged(object sender, EventArgs e) => UpdateControls();

        private void ExistingTableRadioButton_CheckedChanged(object sender, EventArgs e) => UpdateControls();

        private void UpdateControls()
        {
            newTableLayout.Enabled = newTableRadioButton.Checked;
            existingTablePanel.Enabled = existingTableRadioButton.Checked;

            // The text-box clause does not depend on which radio button is checked, so any
            // non-blank new name enables OK.
            okButton.Enabled = (existingTableRadioButton.Checked && tableComboBox.Items.Count > 0)
                                || !string.IsNullOrWhiteSpace(newTableTextBox.Text);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Only the new-table option reads the text box. Otherwise SelectedValue gives the
            // bound name string, or empty when nothing is selected.
            var table = !newTableRadioButton.Checked
                ? tableComboBox.SelectedValue as string ?? string.Empty
                : newTableTextBox.Text.Trim();
            if (string.IsNullOrWhiteSpace(table))
            {
                // This returns, so TableName is not overwritten with the empty string below.
                DialogResult = DialogResult.Cancel;
                return;
            }
            // TryCreateNewTable receives only the settings, so the name is stored before that
            // call.
            GetSettings().TableName = table;

            if (existingTableRadioButton.Checked)
            {
                // Assigning DialogResult closes a modal form.
                DialogResult = DialogResult.OK;
            }
            else if (newTableRadioButton.Checked)
            {
                if (SQLServerTableManager.TryCreateNewTable(GetSettings(), out string error))
                {
                    // The name is wrapped in the same resource string on both sides before being
                    // inserted into the created-table message.
                    MessageBox.Show(string.Format(ResourceText.TableCreatedMessage(),
                        StringResourceDecoder.GetString(-1819885893) + table + StringResourceDecoder.GetString(-1819885893)));
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(error);
                    DialogResult = DialogResult.Cancel;
                }
            }
        }

        private void NewTableTextBox_TextChanged(object sender, EventArgs e) => UpdateControls();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a six-row layout: the new-table radio button and its inputs, the existing-table
        /// radio button and combo box, the marquee progress bar shown while loading, and then the
        /// buttons. Cancel closes the form through its own DialogResult, while OK sets the result
        /// in code.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SQLServerTableForm));
            mainLayout = new TableLayoutPanel();
            loadingProgressBar = new ProgressBar();
            buttonPanel = new FlowLayoutPanel();
            cancelButton = new Button();
            okButton = new Button();
            newTableRadioButton = new RadioButton();
            newTableLayout = new TableLayoutPanel();
            newTableLabel = new Label();
            newTableTextBox = new TextBox();
            existingTableRadioButton = new RadioButton();
            existingTablePanel = new FlowLayoutPanel();
            existingTableLabel = new Label();
            tableComboBox = new ComboBox();
            tableLoader = new BackgroundWorker();
            mainLayout.SuspendLayout();
            buttonPanel.SuspendLayout();
            newTableLayout.SuspendLayout();
            existingTablePanel.SuspendLayout();
            SuspendLayout();
            // 
            // mainLayout
            // 
            resources.ApplyResources(mainLayout, StringResourceDecoder.GetString(-1819879408));
            mainLayout.Controls.Add(loadingProgressBar, 0, 4);
            mainLayout.Controls.Add(buttonPanel, 0, 5);
            mainLayout.Controls.Add(newTableRadioButton, 0, 0);
            mainLayout.Controls.Add(newTableLayout, 0, 1);
            mainLayout.Controls.Add(existingTableRadioButton, 0, 2);
            mainLayout.Controls.Add(existingTablePanel, 0, 3);
            mainLayout.Name = StringResourceDecoder.GetString(-1819879408);
            // 
            // loadingProgressBar
            // 
            resources.ApplyResources(loadingProgressBar, StringResourceDecoder.GetString(-1819885917));
            loadingProgressBar.Name = StringResourceDecoder.GetString(-1819885917);
            loadingProgressBar.Style = ProgressBarStyle.Marquee;
            // 
            // buttonPanel
            // 
            resources.ApplyResources(buttonPanel, StringResourceDecoder.GetString(-1819892602));
            buttonPanel.BackColor = System.Drawing.SystemColors.Control;
            buttonPanel.Controls.Add(cancelButton);
            buttonPanel.Controls.Add(okButton);
            buttonPanel.Name = StringResourceDecoder.GetString(-1819892602);
            // 
            // cancelButton
            // 
            resources.ApplyResources(cancelButton, StringResourceDecoder.GetString(-1819877841));
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = StringResourceDecoder.GetString(-1819877841);
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, StringResourceDecoder.GetString(-1819877635));
            okButton.Name = StringResourceDecoder.GetString(-1819877635);
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += OkButton_Click;
            // 
            // newTableRadioButton
            // 
            resources.ApplyResources(newTableRadioButton, StringResourceDecoder.GetString(-1819885868));
            newTableRadioButton.Name = StringResourceDecoder.GetString(-1819885868);
            newTableRadioButton.TabStop = true;
            newTableRadioButton.UseVisualStyleBackColor = true;
            newTableRadioButton.CheckedChanged += NewTableRadioButton_CheckedChanged;
            // 
            // newTableLayout
            // 
            resources.ApplyResources(newTableLayout, StringResourceDecoder.GetString(-1819885885));
            newTableLayout.Controls.Add(newTableLabel, 0, 0);
            newTableLayout.Controls.Add(newTableTextBox, 1, 0);
            newTableLayout.Name = StringResourceDecoder.GetString(-1819885885);
            // 
            // newTableLabel
            // 
            resources.ApplyResources(newTableLabel, StringResourceDecoder.GetString(-1819882497));
            newTableLabel.Name = StringResourceDecoder.GetString(-1819882497);
            // 
            // newTableTextBox
            // 
            resources.ApplyResources(newTableTextBox, StringResourceDecoder.GetString(-1819892819));
            newTableTextBox.Name = StringResourceDecoder.GetString(-1819892819);
            newTableTextBox.TextChanged += NewTableTextBox_TextChanged;
            // 
            // existingTableRadioButton
            // 
            resources.ApplyResources(existingTableRadioButton, StringResourceDecoder.GetString(-1819885826));
            existingTableRadioButton.Name = StringResourceDecoder.GetString(-1819885826);
            existingTableRadioButton.TabStop = true;
            existingTableRadioButton.UseVisualStyleBackColor = true;
            existingTableRadioButton.CheckedChanged += ExistingTableRadioButton_CheckedChanged;
            // 
            // existingTablePanel
            // 
            resources.ApplyResources(existingTablePanel, StringResourceDecoder.GetString(-1819886058));
            existingTablePanel.Controls.Add(existingTableLabel);
            existingTablePanel.Controls.Add(tableComboBox);
            existingTablePanel.Name = StringResourceDecoder.GetString(-1819886058);
            // 
            // existingTableLabel
            // 
            resources.ApplyResources(existingTableLabel, StringResourceDecoder.GetString(-1819879265));
            existingTableLabel.Name = StringResourceDecoder.GetString(-1819879265);
            // 
            // tableComboBox
            // 
            tableComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            tableComboBox.FormattingEnabled = true;
            resources.ApplyResources(tableComboBox, StringResourceDecoder.GetString(-1819886066));
            tableComboBox.Name = StringResourceDecoder.GetString(-1819886066);
            // 
            // tableLoader
            // 
            tableLoader.WorkerSupportsCancellation = true;
            tableLoader.DoWork += TableLoader_DoWork;
            tableLoader.RunWorkerCompleted += TableLoader_RunWorkerCompleted;
            // 
            // SQLServerTableForm
            // 
            resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainLayout);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = StringResourceDecoder.GetString(-1819886031);
            FormClosing += Form_FormClosing;
            Shown += Form_Shown;
            mainLayout.ResumeLayout(false);
            mainLayout.PerformLayout();
            buttonPanel.ResumeLayout(false);
            newTableLayout.ResumeLayout(false);
            newTableLayout.PerformLayout();
            existingTablePanel.ResumeLayout(false);
            existingTablePanel.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Key and value are both the table name, and ShowTables matches the stored name against
        /// Value.
        /// </summary>
        private void AddTable(string table) => tableComboBox.Items.Add(
                        new KeyValuePair<string, string>(table, table));

    }
}
