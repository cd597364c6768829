/*
 * Edits a profile's save-to-database options. SetControlValues loads a copy of the SQL Server
 * settings into _SQLServerSettings and fills the controls. The link labels and the column button
 * open dialogs that change that shared object, and each refreshes the view through
 * SetDBManagementControls. GetControlValues writes the object and the option controls back to the
 * profile. SetControlValues must run before IsValid or any handler, because they all dereference
 * _SQLServerSettings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CysaVik;
using Newtonsoft.Json;

public sealed partial class SqlProfileSettingsControl : UserControl, IProfileSettingsView
{
    /// <summary>
    /// Working settings object that the dialogs edit; it stays null until SetControlValues assigns
    /// it.
    /// </summary>
    private SQLServerSettings _SQLServerSettings;
    /// <summary>
    /// The profile's Active flag, taken in SetControlValues; it decides whether
    /// SetDBManagementControls queries the server for columns.
    /// </summary>
    private bool _TaskActive; 

    public SqlProfileSettingsControl()
    {
        InitializeComponent();
        this.SetupControls();
    }

    private void SqlProfileSettingsControl_Load(object sender, EventArgs e)
    {
    }

    public void GetControlValues(Profile profile)
    {
        profile.TaskSaveToDB.DBStorageOptions.SQLServerSettings = this._SQLServerSettings;
        profile.TaskSaveToDB.ProcessInlineAttachments = chkSaveMessageMediaToDB.Checked;
        profile.TaskSaveToDB.PrimaryAttachmentIsOptional = chkPrimaryAttachmentIsOptional.Checked;
        // SelectedValue yields the enum itself because SetupControls sets ValueMember to "Value"
        // on KeyValuePair items.
        profile.TaskSaveToDB.EntryExistsOption = (TaskSaveToDB.EntryExistsOptions)cboEntryExists.SelectedValue;
        profile.TaskSaveToDB.RemoveHeaderFromMessageText = chkRemoveHeaderFromMessageText.Checked;
    }

    public void SetControlValues(Profile profile)
    {
        var dbStorageOptions = profile.TaskSaveToDB.DBStorageOptions;
        // The dialogs edit this object, so the profile's own settings change only when
        // GetControlValues assigns it back.
        this._SQLServerSettings = Serializer.GetObjectCopy(dbStorageOptions.SQLServerSettings);
        this._TaskActive = profile.TaskSaveToDB.Active;

        chkSaveMessageMediaToDB.Checked = profile.TaskSaveToDB.ProcessInlineAttachments;
        chkPrimaryAttachmentIsOptional.Checked = profile.TaskSaveToDB.PrimaryAttachmentIsOptional;
        cboEntryExists.SelectedValue = profile.TaskSaveToDB.EntryExistsOption;
        chkRemoveHeaderFromMessageText.Checked = profile.TaskSaveToDB.RemoveHeaderFromMessageText;

        // Passing false hides the "table missing" message while loading, because a table may not
        // exist yet.
        this.SetDBManagementControls(false);
        this.SetMessageFieldDataGrid();
    }

    public bool IsValid(Profile profile)
    {
        var isValid = true;

        // Connection settings are only required when the task is active; otherwise any setting
        // passes.
        if (profile.TaskSaveToDB.Active)
        {
            if (isValid && !this._SQLServerSettings.GetIsConfigured())
            {
                isValid = false;
                MessageBox.Show(
                    ResourceText.NotConfiguredMessage(),
                    ResourceText.NotConfiguredCaption(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        return isValid;
    }

    public string GetFormattedCaption(string caption)
    {
        return caption;
    }

    private void tvwServerName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Snapshot taken before the dialog, because SettingsForm edits _SQLServerSettings in place
        // and the result is compared with this copy afterwards.
        var origServerInfo = Serializer.GetObjectCopy(this._SQLServerSettings);

        using (var frm = new SettingsForm())
        {
            frm.SetSettings(this._SQLServerSettings);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                var origSettingsJson = JsonConvert.SerializeObject(origServerInfo, Formatting.Indented);
                var newSettingsJson = JsonConvert.SerializeObject(this._SQLServerSettings, Formatting.Indented);

                // The comparison ignores case, so renaming a server from "SQL01" to "sql01" counts
                // as no change and keeps the chosen database and table.
                if (origSettingsJson.ToLower() != newSettingsJson.ToLower())
                {
                    // A different server makes the chosen database and table meaningless, so both
                    // are cleared and the user must pick them again in order.
                    this._SQLServerSettings.DatabaseName = string.Empty;
                    this._SQLServerSettings.TableName = string.Empty;
                }

                this.SetDBManagementControls(false);
            }
        }
    }

    private void tvwDatabaseName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        var origServerInfo = Serializer.GetObjectCopy(this._SQLServerSettings);

        using (var frm = new DatabaseSelectForm())
        {
            frm.SetSettings(this._SQLServerSettings);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                var origSettingsJson = JsonConvert.SerializeObject(origServerInfo, Formatting.Indented);
                var newSettingsJson = JsonConvert.SerializeObject(this._SQLServerSettings, Formatting.Indented);

                if (origSettingsJson.ToLower() != newSettingsJson.ToLower())
                {
                    // Only the table depends on the database, so the server stays and just the
                    // table is cleared.
                    this._SQLServerSettings.TableName = string.Empty;
                }

                this.SetDBManagementControls(false);
            }
        }
    }

    private void tvwTableName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // The table is the last link in the chain, so nothing needs clearing and no snapshot is
        // taken.
        using (var frm = new SQLServerTableSelectorView())
        {
            frm.SetSettings(this._SQLServerSettings);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.SetDBManagementControls(false);
            }
        }
    }

    private void cmdUpdateDBTableColumns_Click(object sender, EventArgs e)
    {
        using (var frm = new SQLServerTableMessageColumnEditorView())
        {
            frm.SetMessageTable(this._SQLServerSettings.MessageDataTable);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // With incomplete settings there is no table to alter, so the list is left as it
                // was.
                if (!this._SQLServerSettings.GetIsConfigured())
                {
                    return;
                }

                // Pushes the edited column definitions to the database table. On failure the error
                // is shown, but the view is still refreshed from the server.
                if (!SQLServerTableManager.TryAddOrUpdateColumns(this._SQLServerSettings, out var error))
                {
                    MessageBox.Show(error);
                }

                // True here, so even a "table missing" message is shown, since the user asked for
                // the update.
                this.SetDBManagementControls(true);
                this.SetMessageFieldDataGrid();
            }
        }
    }

    private void SetDBManagementControls(bool calledExternally)
    {
        lblServerName.Text = this._SQLServerSettings.ServerInfo.GetFullNameForDisplay();
        lblDatabaseName.Text = this._SQLServerSettings.DatabaseName;
        lblTableName.Text = this._SQLServerSettings.TableName;

        if (this._TaskActive)
        {
            if (this._SQLServerSettings.GetIsConfigured())
            {
                // Replaces MessageDataTable's columns with those read from the server, but only
                // for an active task with complete settings.
                if (!SQLServerInfo.TryReadCurrentColumnsIntoMessageDataTable(this._SQLServerSettings, out var message))
                {
                    // A message with the table-missing prefix stays silent after load or a link
                    // dialog (false) and is shown after a column update (true); any other message
                    // is always shown.
                    if (!message.StartsWith(ResourceText.TableMissingPrefix()) || calledExternally)
                    {
                        MessageBox.Show(message);
                    }
                }
            }
        }

        this.lstMessageColumns.Items.Clear();
        this.lstMessageColumns.BeginUpdate();
        try
        {
            foreach (var messageColumn in this._SQLServerSettings.MessageDataTable.GetColumns())
            {
                // Each item's check mirrors the column's Enabled flag, with one row per column.
                this.lstMessageColumns.Items.Add(messageColumn.Name).Checked = messageColumn.Enabled;
            }
        }
        finally
        {
            this.lstMessageColumns.EndUpdate();
        }

        this.SetControlStatesForSelectedPrimaryAttachmentCombination();
    }

    private void SetControlStatesForSelectedPrimaryAttachmentCombination()
    {
        // Enables the choices in order. The database link needs a server name, the table link a
        // database, and the column button a table; clearing the database therefore disables the
        // last two.
        this.tvwDatabaseName.Enabled = !string.IsNullOrWhiteSpace(this._SQLServerSettings.ServerInfo.ServerName);
        this.tvwTableName.Enabled = !string.IsNullOrWhiteSpace(this._SQLServerSettings.DatabaseName);
        this.cmdUpdateDBTableColumns.Enabled = !string.IsNullOrWhiteSpace(this._SQLServerSettings.TableName);
    }

    private void SetMessageFieldDataGrid()
    {
        // The "optional" box only matters when the primary attachment column is enabled, so
        // otherwise it is hidden.
        chkPrimaryAttachmentIsOptional.Visible = this._SQLServerSettings.MessageDataTable.PrimaryAttachment.Enabled;
    }

    private void SetupControls()
    {
        // Each item pairs display text (Key) with the enum value stored on the profile (Value).
        cboEntryExists.Items.Add(new KeyValuePair<string, TaskSaveToDB.EntryExistsOptions>(ResourceText.EntryExistsFirstText(), TaskSaveToDB.EntryExistsOptions.CheckBackend));
        cboEntryExists.Items.Add(new KeyValuePair<string, TaskSaveToDB.EntryExistsOptions>(ResourceText.TrySaveNewResource(), TaskSaveToDB.EntryExistsOptions.TrySaveNew));
        cboEntryExists.DisplayMember = "Key";
        cboEntryExists.ValueMember = "Value";
        // The combo binds to a copy of its Items, so both options must be added before DataSource
        // is set.
        cboEntryExists.DataSource = new System.Collections.ArrayList(cboEntryExists.Items);
    }
}
