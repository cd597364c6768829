/*
 * Lets the user pick one database on a server. When the form is shown, a background worker loads
 * the database names, then the list is filled and the name already saved in the settings is
 * pre-checked. The caller must call SetSettings before showing the form, because the worker reads
 * that object and the select button writes the chosen name back into it. Closing the form requests
 * cancellation and sets a flag, so a late result is ignored. Checking an item clears every other
 * check, so at most one stays checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

/// <summary>
/// Presents a list of databases on the current SQL Server instance and allows the
/// user to select one as the active database.
/// </summary>
public sealed class DatabaseSelectForm : Form
{
    private SQLServerSettings _settings;
    /// <summary>
    /// Set when the form closes. The completion handler checks it because the worker can finish
    /// after the form has gone.
    /// </summary>
    private bool _formIsClosed = false;

    private IContainer components = null;
    private TableLayoutPanel tableLayoutPanel1;
    private FlowLayoutPanel flowLayoutPanel1;
    private Button CancelSelectionButton;
    private Button SelectDatabaseButton;
    private CheckedListBox ListOfDatabases;
    private BackgroundWorker backgroundWorker1;
    private ProgressBar pbRetrieving;

    public DatabaseSelectForm()
    {
        InitializeComponent();
    }

    public SQLServerSettings Settings()
    {
        return _settings;
    }

    public void SetSettings(SQLServerSettings settings)
    {
        _settings = settings;
    }

    private void ChooseDBForm_Shown(object sender, EventArgs e)
    {
        backgroundWorker1.RunWorkerAsync();
    }

    private void ChooseDBForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        backgroundWorker1.CancelAsync();
        _formIsClosed = true;
    }

    private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
    {
        // Runs on a worker thread, so it only reads the settings and returns the names and error
        // text as a tuple. The controls are touched only in the completion handler.
        var databasesOnServer = SQLServerInfo.GetDatabases(Settings(), out string error);
        e.Result = (databasesOnServer, error);
    }

    private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // Drops the result if the form closed, cancellation was asked for, or DoWork threw. In
        // those cases the marquee stays and the list is left as it was.
        if (!_formIsClosed && !e.Cancelled && !backgroundWorker1.CancellationPending && e.Error == null)
        {
            if (e.Result is ValueTuple<List<string>, string> result)
            {
                var (databasesOnServer, error) = result;
                FillDatabaseSelectionCheckListFromListOfDatabases(databasesOnServer, error);
            }
        }
    }

    private void FillDatabaseSelectionCheckListFromListOfDatabases(List<string> databasesOnServer, string error)
    {
        pbRetrieving.Visible = false;
        ListOfDatabases.Items.Clear();

        // A non-empty error takes priority: the list stays empty and only the message is shown.
        if (!string.IsNullOrEmpty(error))
        {
            MessageBox.Show(error);
            return;
        }

        var items = databasesOnServer.Select(o => new DatabaseItem { Name = o }).ToArray();
        ListOfDatabases.Items.AddRange(items);
        CheckCurrentDatabase();
    }

    private void CheckCurrentDatabase()
    {
        if (Settings() == null)
        {
            return;
        }

        // Checks only the first item whose name equals the saved name. If none matches, nothing is
        // checked.
        for (int i = 0; i < ListOfDatabases.Items.Count; ++i)
        {
            if (ListOfDatabases.Items[i] is DatabaseItem item && item.Name == Settings().DatabaseName)
            {
                ListOfDatabases.SetItemChecked(i, true);
                return;
            }
        }
    }

    /// <summary>
    /// This allows only one item to be selected at a time.
    /// </summary>
    private void ListOfDatabases_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        if (e.NewValue == CheckState.Checked)
        {
            UncheckOtherItems();
        }
    }

    /// <summary>
    /// The user can select only one item at a time here. So we have to deselect the
    /// item that is selected if it is not the item they just selected.
    /// </summary>
    private void UncheckOtherItems()
    {
        // Always unchecks index 0 and rereads the count, since each uncheck shrinks
        // CheckedIndices. ItemCheck fires before the new state is applied, so the item being
        // checked is not yet in the collection and survives.
        while (ListOfDatabases.CheckedIndices.Count > 0)
        {
            ListOfDatabases.SetItemChecked(ListOfDatabases.CheckedIndices[0], false);
        }
    }

    private void SelectDatabaseButton_Click(object sender, EventArgs e)
    {
        // At most one item can be checked, so the first checked name is the choice. With nothing
        // checked, the dialog result becomes Cancel.
        var dbItem = ListOfDatabases.CheckedItems.Cast<DatabaseItem>().Select(o => o.Name).FirstOrDefault();

        if (dbItem != null)
        {
            Settings().DatabaseName = dbItem;
            DialogResult = DialogResult.OK;
        }
        else
        {
            DialogResult = DialogResult.Cancel;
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
        var resources = new ComponentResourceManager(typeof(DatabaseSelectForm));
        tableLayoutPanel1 = new TableLayoutPanel();
        flowLayoutPanel1 = new FlowLayoutPanel();
        CancelSelectionButton = new Button();
        SelectDatabaseButton = new Button();
        ListOfDatabases = new CheckedListBox();
        pbRetrieving = new ProgressBar();
        backgroundWorker1 = new BackgroundWorker();
        tableLayoutPanel1.SuspendLayout();
        flowLayoutPanel1.SuspendLayout();
        SuspendLayout();

        resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
        tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 0, 2);
        tableLayoutPanel1.Controls.Add(ListOfDatabases, 0, 0);
        tableLayoutPanel1.Controls.Add(pbRetrieving, 0, 1);
        tableLayoutPanel1.Name = "tableLayoutPanel1";

        resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
        flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
        flowLayoutPanel1.Controls.Add(CancelSelectionButton);
        flowLayoutPanel1.Controls.Add(SelectDatabaseButton);
        flowLayoutPanel1.Name = "flowLayoutPanel1";

        resources.ApplyResources(CancelSelectionButton, "CancelSelectionButton");
        CancelSelectionButton.DialogResult = DialogResult.Cancel;
        CancelSelectionButton.Name = "CancelSelectionButton";
        CancelSelectionButton.UseVisualStyleBackColor = true;

        resources.ApplyResources(SelectDatabaseButton, "SelectDatabaseButton");
        SelectDatabaseButton.DialogResult = DialogResult.OK;
        SelectDatabaseButton.Name = "SelectDatabaseButton";
        SelectDatabaseButton.UseVisualStyleBackColor = true;
        SelectDatabaseButton.Click += SelectDatabaseButton_Click;

        resources.ApplyResources(ListOfDatabases, "ListOfDatabases");
        ListOfDatabases.CheckOnClick = true;
        ListOfDatabases.FormattingEnabled = true;
        ListOfDatabases.Name = "ListOfDatabases";
        ListOfDatabases.ItemCheck += ListOfDatabases_ItemCheck;

        resources.ApplyResources(pbRetrieving, "pbRetrieving");
        pbRetrieving.Name = "pbRetrieving";
        pbRetrieving.Style = ProgressBarStyle.Marquee;

        backgroundWorker1.WorkerSupportsCancellation = true;
        backgroundWorker1.DoWork += backgroundWorker1_DoWork;
        backgroundWorker1.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;

        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel1);
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        Name = "DatabaseSelectForm";
        FormClosing += ChooseDBForm_FormClosing;
        Shown += ChooseDBForm_Shown;
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        flowLayoutPanel1.ResumeLayout(false);
        ResumeLayout(false);
    }

    public sealed class DatabaseItem
    {
        /// <summary>
        /// Shown in the list through ToString.
        /// </summary>
        public string Name;

        public override string ToString()
        {
            return Name;
        }
    }
}
