/*
 * Lets the user edit which folders a profile monitors and whether subfolders are included, as one
 * settings page. SetControlValues stores the profile and fills the list from it. GetControlValues
 * later writes the list and checkbox back into a profile. The add and remove handlers change the
 * stored profile's folder collection directly, and the list is rebuilt from it. The link below the
 * list toggles and saves an application-wide option, separate from the profile.
 */
using CysaVik;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Panel to select the monitored folders
/// </summary>
public sealed class MonitoredFoldersView : UserControl, IProfileSettingsView
{
    #region members

    // The current instance of the Profile being edited.
    Profile profile;

    #endregion


    #region control events


    /// <summary>
    /// Constructor
    /// </summary>
    public MonitoredFoldersView()
    {
        // The list starts with nothing selected, so the button stays disabled until
        // foldersList_SelectedIndexChanged sees a selection.
        InitializeComponent();

        // Prevent buttons to be pressed when no selection was made
        removeButton.Enabled = false;
    }

    public void GetControlValues(Profile settings)
    {
        // MonitoredFolders
        settings.MonitoredFolders.Folders.Clear();
        for (int i = 0; i < foldersList.Items.Count; i++)
        {
            // Tag holds the stored folder string, not the displayed text, so the value written
            // back keeps its original form.
            settings.MonitoredFolders.Folders.Add((string)foldersList.Items[i].Tag);
        }
        settings.MonitoredFolders.IncludingSubFolders = includeSubFoldersCheckBox.Checked;
    }

    public void SetControlValues(Profile settings)
    {
        // The add and remove handlers use this field, so this method must run before either button
        // is clicked.
        profile = settings;

        // MonitoredFolders
        RefreshFolderList();
        UpdateRedemptionLink();
        includeSubFoldersCheckBox.Checked = settings.MonitoredFolders.IncludingSubFolders;
    }

    public bool IsValid(Profile settings)
    {
        // A profile with no monitored folders is rejected and the user is told why.
        var valid = (foldersList.Items.Count > 0);
        if (!valid)
        {
            MessageBox.Show(ResourceText.NoFolderSelectedMessage(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        return valid;
    }

    public string GetFormattedCaption(string format)
    {
        // To make sure the scrollbar doesn't cover the column.
        if (foldersList.Columns[0].Width < foldersList.ClientSize.Width - SystemInformation.VerticalScrollBarWidth)
        {
            foldersList.Columns[0].Width = foldersList.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
        }

        // The format receives the folder count as argument 0; "{0} folders" with three items gives
        // "3 folders".
        return string.Format(format, foldersList.Items.Count);
    }

    /// <summary>
    /// Add a monitored folder
    /// </summary>
    private void addButton_Click(object sender, EventArgs e)
    {
        // The finally block restores the cursor even if the picker throws.
        Cursor.Current = Cursors.WaitCursor;
        try
        {
            using (FolderPickerForm picker = new FolderPickerForm())
            {
                // Cancelled picks, blank paths and folders already in the profile are ignored, so
                // the collection gains no duplicates.
                if (picker.ShowDialog() != DialogResult.Cancel &&
                    !string.IsNullOrWhiteSpace(picker.GetResultPath()) &&
                    !profile.MonitoredFolders.Folders.Contains(picker.GetResultPath()))
                {
                    // The profile is changed first and the list is rebuilt from it, which keeps
                    // the two in step.
                    profile.MonitoredFolders.Folders.Add(picker.GetResultPath());
                    RefreshFolderList();
                }
            }
        }
        finally
        {
            Cursor.Current = Cursors.Default;
        }
    }

    /// <summary>
    /// Remove a monitored folder
    /// </summary>
    private void removeButton_Click(object sender, EventArgs e)
    {
        // The selected item's Tag holds the stored folder string, so the matching folder is
        // removed by value; RefreshFolderList skips blank entries, so indexes need not match.
        // Removing from the profile must happen before the item leaves the list,
        // because SelectedItems[0] changes once it is removed.
        profile.MonitoredFolders.Folders.Remove((string)foldersList.SelectedItems[0].Tag);
        foldersList.Items.Remove(foldersList.SelectedItems[0]);
    }

    private void RefreshFolderList()
    {
        foldersList.Items.Clear();
        // Blank entries in the profile are not shown, so list positions can differ from collection
        // positions.
        foreach (string folder in profile.MonitoredFolders.Folders.Where(f => !string.IsNullOrWhiteSpace(f)))
        {
            // Display text has entities replaced with slashes for readability, while Tag keeps the
            // raw string.
            foldersList.Items.Add(new ListViewItem(SubFolderHelper.ReplaceEntitiesWithSlashes(folder)) { Tag = folder });
        }
    }

    /// <summary>
    /// Set button state
    /// </summary>
    private void foldersList_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Guards removeButton_Click, which reads SelectedItems[0] and would fail with an empty
        // selection.
        removeButton.Enabled = (foldersList.SelectedItems.Count > 0);
    }

    private void redemptionLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // This option is global rather than part of the profile, so it is saved immediately
        // instead of waiting for the profile to be saved.
        Options.Instance.Outlook.UseRedemption = !Options.Instance.Outlook.UseRedemption;
        Options.Instance.Save();
        UpdateRedemptionLink();
    }

    private void UpdateRedemptionLink()
    {
        // Both branches build the same text from resource pieces and differ only in the enabled or
        // disabled status text in the middle.
        redemptionLink.Text = Options.Instance.Outlook.UseRedemption ? ResourceText.RedemptionLinkPrefix() + StringResourceDecoder.GetString(-1819876561) + ResourceText.RedemptionLinkText() + StringResourceDecoder.GetString(-1819876971) + ResourceText.RedemptionEnabledText() + StringResourceDecoder.GetString(-1819876524) : ResourceText.RedemptionLinkPrefix() + StringResourceDecoder.GetString(-1819876561) + ResourceText.RedemptionLinkText() + StringResourceDecoder.GetString(-1819876971) + ResourceText.RedemptionDisabledText() + StringResourceDecoder.GetString(-1819876524);
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form component

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitoredFoldersView));
        this.headerLabel = new System.Windows.Forms.Label();
        this.foldersList = new System.Windows.Forms.ListView();
        this.folderColumn = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.secondColumn = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.removeButton = new System.Windows.Forms.Button();
        this.addButton = new System.Windows.Forms.Button();
        this.foldersTable = new System.Windows.Forms.TableLayoutPanel();
        this.includeSubFoldersCheckBox = new System.Windows.Forms.CheckBox();
        this.buttonsPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.mainTable = new System.Windows.Forms.TableLayoutPanel();
        this.hintLabel = new System.Windows.Forms.Label();
        this.redemptionHintLabel = new System.Windows.Forms.Label();
        this.redemptionLink = new System.Windows.Forms.LinkLabel();
        this.foldersTable.SuspendLayout();
        this.buttonsPanel.SuspendLayout();
        this.mainTable.SuspendLayout();
        this.SuspendLayout();
        // 
        // label9
        // 
        resources.ApplyResources(this.headerLabel, "label9");
        this.headerLabel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        this.headerLabel.ForeColor = System.Drawing.Color.DimGray;
        this.headerLabel.Name = "label9";
        // 
        // folders
        // 
        resources.ApplyResources(this.foldersList, "folders");
        this.foldersList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.folderColumn});
        this.foldersTable.SetColumnSpan(this.foldersList, 2);
        this.foldersList.HideSelection = false;
        this.foldersList.Name = "folders";
        this.foldersList.UseCompatibleStateImageBehavior = false;
        this.foldersList.View = System.Windows.Forms.View.Details;
        this.foldersList.SelectedIndexChanged += new System.EventHandler(this.foldersList_SelectedIndexChanged);
        // 
        // columnHeader1
        // 
        resources.ApplyResources(this.folderColumn, "columnHeader1");
        // 
        // columnHeader2
        // 
        resources.ApplyResources(this.secondColumn, "columnHeader2");
        // 
        // remB
        // 
        resources.ApplyResources(this.removeButton, "remB");
        this.removeButton.Image = ImageResources.Image17();
        this.removeButton.Name = "remB";
        this.removeButton.UseVisualStyleBackColor = true;
        this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
        // 
        // addB
        // 
        resources.ApplyResources(this.addButton, "addB");
        this.addButton.Image = ImageResources.Image01();
        this.addButton.Name = "addB";
        this.addButton.UseVisualStyleBackColor = true;
        this.addButton.Click += new System.EventHandler(this.addButton_Click);
        // 
        // tableLayoutPanel5
        // 
        resources.ApplyResources(this.foldersTable, "tableLayoutPanel5");
        this.foldersTable.Controls.Add(this.includeSubFoldersCheckBox, 0, 1);
        this.foldersTable.Controls.Add(this.buttonsPanel, 1, 1);
        this.foldersTable.Controls.Add(this.foldersList, 0, 0);
        this.foldersTable.Name = "tableLayoutPanel5";
        // 
        // Subs
        // 
        resources.ApplyResources(this.includeSubFoldersCheckBox, "Subs");
        this.includeSubFoldersCheckBox.Name = "Subs";
        this.includeSubFoldersCheckBox.UseVisualStyleBackColor = true;
        // 
        // flowLayoutPanel1
        // 
        resources.ApplyResources(this.buttonsPanel, "flowLayoutPanel1");
        this.buttonsPanel.Controls.Add(this.removeButton);
        this.buttonsPanel.Controls.Add(this.addButton);
        this.buttonsPanel.Name = "flowLayoutPanel1";
        // 
        // tableLayoutPanel2
        // 
        resources.ApplyResources(this.mainTable, "tableLayoutPanel2");
        this.mainTable.Controls.Add(this.hintLabel, 0, 3);
        this.mainTable.Controls.Add(this.foldersTable, 0, 0);
        this.mainTable.Controls.Add(this.redemptionHintLabel, 0, 1);
        this.mainTable.Controls.Add(this.redemptionLink, 0, 2);
        this.mainTable.Name = "tableLayoutPanel2";
        // 
        // label1
        // 
        resources.ApplyResources(this.hintLabel, "label1");
        this.hintLabel.ForeColor = System.Drawing.Color.Gray;
        this.hintLabel.Name = "label1";
        // 
        // label10
        // 
        resources.ApplyResources(this.redemptionHintLabel, "label10");
        this.redemptionHintLabel.ForeColor = System.Drawing.Color.Gray;
        this.redemptionHintLabel.Name = "label10";
        // 
        // linkLabel1
        // 
        resources.ApplyResources(this.redemptionLink, "linkLabel1");
        this.redemptionLink.Name = "linkLabel1";
        this.redemptionLink.TabStop = true;
        this.redemptionLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.redemptionLink_LinkClicked);
        // 
        // FolderConnectionView
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainTable);
        this.Controls.Add(this.headerLabel);
        this.DoubleBuffered = true;
        this.Name = "FolderConnectionView";
        this.foldersTable.ResumeLayout(false);
        this.foldersTable.PerformLayout();
        this.buttonsPanel.ResumeLayout(false);
        this.mainTable.ResumeLayout(false);
        this.mainTable.PerformLayout();
        this.ResumeLayout(false);

    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label headerLabel;
    /// <summary>
    /// Each item's Tag holds the folder string as stored in the profile.
    /// </summary>
    private System.Windows.Forms.ListView foldersList;
    private System.Windows.Forms.ColumnHeader secondColumn;
    private System.Windows.Forms.Button removeButton;
    private System.Windows.Forms.Button addButton;
    private System.Windows.Forms.TableLayoutPanel foldersTable;
    private System.Windows.Forms.FlowLayoutPanel buttonsPanel;
    private System.Windows.Forms.CheckBox includeSubFoldersCheckBox;
    private System.Windows.Forms.TableLayoutPanel mainTable;
    private System.Windows.Forms.Label redemptionHintLabel;
    private System.Windows.Forms.ColumnHeader folderColumn;
    private System.Windows.Forms.Label hintLabel;
    private System.Windows.Forms.LinkLabel redemptionLink;

    #endregion
}
