/*
 * Lets the user pick a folder either from a tree that FolderLister fills and refills lazily, or by
 * typing a path, and exposes the choice through GetResultPath and GetSelectedNodeName after OK.
 * The manual-path check box decides which source OK reads, whether the text box is editable, and
 * whether the tag menu link works. Tag menu items insert their Tag text into the path near the
 * caret.
 */
using System;
using System.Windows.Forms;
using CysaVik;

public sealed partial class FolderPickerForm : Form
{
    /// <summary>
    /// Left unchanged when OK finds neither a usable manual path nor a selected node.
    /// </summary>
    private string resultPath;
    private string selectedNodeName;

    /// <summary>
    /// Shared by Load and BeforeExpand, which both ask it to add nodes.
    /// </summary>
    FolderLister mcFolderLister = new FolderLister();

    public FolderPickerForm()
    {
        InitializeComponent();
        Font = new System.Drawing.Font(System.Drawing.SystemFonts.MessageBoxFont, System.Drawing.FontStyle.Regular);
    }

    public string GetResultPath()
    {
        return resultPath;
    }

    public void SetResultPath(string value)
    {
        resultPath = value;
    }

    public string GetSelectedNodeName()
    {
        return selectedNodeName;
    }

    public void SetSelectedNodeName(string value)
    {
        selectedNodeName = value;
    }

    private void FolderPickerForm_Load(object sender, EventArgs e)
    {
        treeView.Nodes.Clear();
        // BeginUpdate suspends redraw while FillList adds nodes; EndUpdate must follow it.
        treeView.BeginUpdate();

        mcFolderLister.FillList(treeView);

        treeView.EndUpdate();

        // Starts in tree mode, so OK stays disabled until a non-root node is selected or manual
        // mode is checked.
        textBoxPath.ReadOnly = true;
        linkLabelMoveToPath.Enabled = false;
        buttonOk.Enabled = false;
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
        // Manual text wins only when the box is checked and the text is not blank; otherwise the
        // tree selection is used.
        bool useManualPath = checkBoxPathSelectionManual.Checked && !string.IsNullOrWhiteSpace(textBoxPath.Text);

        if (useManualPath)
        {
            SetResultPath(this.textBoxPath.Text.Trim());
            // Strips outer backslashes after trimming, e.g. " \Inbox\Sub\ " gives "Inbox\Sub".
            SetSelectedNodeName(this.textBoxPath.Text.Trim().Trim('\\'));
        }
        else
        {
            TreeNode node = this.treeView.SelectedNode;
            if (node != null)
            {
                this.SetSelectedNodeName(node.Text);

                // Walks from the selected node up to the root, prepending each name and a
                // separator; e.g. root R > "A/B" > "C" yields R + sep + escaped "A/B" + sep + "C".
                SetResultPath(String.Empty);
                while (node != null && !string.IsNullOrEmpty(node.Text))
                {
                    // Root text is used as is; only deeper levels pass through
                    // ReplaceSlashesWithEntities.
                    string folderName = node.Level == 0 ? node.Text : SubFolderHelper.ReplaceSlashesWithEntities(node.Text);
                    if (string.IsNullOrEmpty(GetResultPath()))
                    {
                        SetResultPath(folderName);
                    }
                    else
                    {
                        SetResultPath(folderName + StringResourceDecoder.GetString(-1819882310) + GetResultPath());
                    }
                    node = node.Parent;
                }                
            }
        }

        Close();
        // This is the only handler that sets DialogResult to OK.
        this.DialogResult = DialogResult.OK;
    }

    private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
        // Root nodes alone (Level 0) cannot be chosen from the tree.
        buttonOk.Enabled = checkBoxPathSelectionManual.Checked || (treeView.SelectedNode != null && treeView.SelectedNode.Level > 0);
        if (this.checkBoxPathSelectionManual.Checked)
        {
            // Overwrites typed text with FullPath, which uses the tree's own separator and no
            // escaping.
            this.textBoxPath.Text = this.treeView.SelectedNode.FullPath;
        }
    }

    private void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
    {
        treeView.BeginUpdate();
        // Clearing first makes each expand reload the children instead of duplicating them.
        e.Node.Nodes.Clear();
        mcFolderLister.AddChildNodes(e.Node);
        treeView.EndUpdate();
    }

    private void checkBoxPathSelectionManual_CheckedChanged(object sender, EventArgs e)
    {
        // Same enabling rule as in treeView_AfterSelect; keep the two in step.
        buttonOk.Enabled = checkBoxPathSelectionManual.Checked || (treeView.SelectedNode != null && treeView.SelectedNode.Level > 0);
        this.textBoxPath.ReadOnly = !this.checkBoxPathSelectionManual.Checked;
        this.linkLabelMoveToPath.Enabled = this.checkBoxPathSelectionManual.Checked;

        // Seeds the text box only when it is empty, so typed text survives.
        if (this.checkBoxPathSelectionManual.Checked
            && string.IsNullOrWhiteSpace(this.textBoxPath.Text)
            && this.treeView.SelectedNode != null)
        {
            this.textBoxPath.Text = this.treeView.SelectedNode.FullPath;
        }

        if (!this.checkBoxPathSelectionManual.Checked)
        {
            // Unchecking discards any typed path.
            this.textBoxPath.Clear();
        }
    }

    private void toolStripMenuItemTag_Click(object sender, EventArgs e)
    {
        // Both searches start at the caret, so only markers after it count.
        var insert = textBoxPath.SelectionStart;
        var lastFolderDelimiterIndex = textBoxPath.Text.IndexOf(StringResourceDecoder.GetString(-1819880006), insert);
        var lastEmailDomainIndex = textBoxPath.Text.IndexOf(StringResourceDecoder.GetString(-1819880030), insert);
        if (lastEmailDomainIndex > -1)
        {
            // Marker at 5 and delimiter at 9 gives insert 9; with no delimiter, insert is 6; a
            // delimiter before the marker leaves the caret position.
            if (lastFolderDelimiterIndex != -1 && lastEmailDomainIndex < lastFolderDelimiterIndex)
            {
                insert = lastFolderDelimiterIndex;
            }
            else if (lastFolderDelimiterIndex == -1)
            {
                insert = lastEmailDomainIndex + 1;
            }
        }

        // Tag is read as the text to insert, and the whole text is replaced.
        this.textBoxPath.Text = this.textBoxPath.Text.Insert(insert, (string)(sender as ToolStripMenuItem).Tag);
    }

    private void linkLabelMoveToPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // The check stops the example labels from being appended again on every click.
        if (!toolStripMenuItemTagFirstNameLastName.Text.Contains(StringResourceDecoder.GetString(-1819876946)))
        {
            // Build example lables
            toolStripMenuItemTagFirstNameLastName.Text += StringResourceDecoder.GetString(-1819887542) + UserInfo.Instance.UserName + StringResourceDecoder.GetString(-1819887504);
            toolStripMenuItemTagEmailAddress.Text += StringResourceDecoder.GetString(-1819887542) + UserInfo.Instance.DefaultEmailAddress + StringResourceDecoder.GetString(-1819887504);
            toolStripMenuItemCurrentFirstLast.Text += StringResourceDecoder.GetString(-1819887542) + UserInfo.Instance.CurrentName + StringResourceDecoder.GetString(-1819887504);
            toolStripMenuItemCurrentEmailAddress.Text += StringResourceDecoder.GetString(-1819887542) + UserInfo.Instance.CurrentEmailAddress + StringResourceDecoder.GetString(-1819887504);
        }

        // Opens the menu just below the link label.
        contextMenuStripTags.Show(linkLabelMoveToPath, 0, linkLabelMoveToPath.Height + 1);
    }
}
