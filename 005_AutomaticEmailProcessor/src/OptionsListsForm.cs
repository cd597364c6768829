/*
 * A Windows Forms dialog for editing a set of managed lists and the column data sources they
 * share. LoadItems fills the list view, and each item's Tag holds a tuple of an editor and the
 * loaded ManagedList. The editor starts as null and is created the first time its item is
 * selected, then docked in the editor panel. SaveItems writes back either the list built by the
 * item's editor or, for items never opened, the original list. The loading flag keeps selection
 * handling idle until LoadItems finishes, so LoadItems must run before the user interacts.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using CysaVik;

public sealed class OptionsListsForm : Form
{
    private EventHandler confirmedHandler;
    private OptionsManagedColumnDataSources columnDataSources;
    private System.ComponentModel.IContainer components;

    private FlowLayoutPanel buttonPanel;
    private Button btnCancel;
    private Button btnOK;
    private SplitContainer splitContainer;
    private ListView listsListView;
    private ColumnHeader nameColumnHeader;
    private DpiScaledToolStrip toolStrip;
    private ToolStripButton addToolStripButton;
    private ToolStripButton removeToolStripButton;
    private Panel editorPanel;
    private ManagedListEditor defaultEditor;
    private Panel separatorPanel;
    /// <summary>
    /// While true, the selection handler and the panel and button updaters return at once, so
    /// adding items during LoadItems creates no editors.
    /// </summary>
    private bool loading = true;

    public OptionsListsForm()
        : base()
    {
        InitializeComponent();
    }

    public EventHandler GetConfirmedHandler()
    {
        return confirmedHandler;
    }

    public void SetConfirmedHandler(EventHandler handler)
    {
        confirmedHandler = handler;
    }

    protected override void Dispose(bool disposing)
    {
        // Editors live only in item tags and are in the panel only while shown. They are therefore
        // disposed here by walking the tags.
        editorPanel.Controls.Clear();
        GetEditors().ForEach((editor) => editor.Dispose());

        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    public void SaveItems(OptionsManagedLists managedLists, OptionsManagedColumnDataSources dataSources)
    {
        managedLists.Items = GetManagedLists();
        // columnDataSources is the object passed to LoadItems, which the data sources dialog
        // writes into.
        dataSources.Items = columnDataSources.Items;
    }

    private List<ManagedList> GetManagedLists()
    {
        return GetListItems().Select(GetManagedList).ToList();
    }

    public void LoadItems(OptionsManagedLists managedLists, OptionsManagedColumnDataSources dataSources)
    {
        columnDataSources = dataSources;
        // Items appear in the order GetItemsSorted returns them.
        managedLists.GetItemsSorted().ForEach((managedList) => AddListItem(managedList));
        loading = false;
        UpdateEditorPanel();
        UpdateToolStripButtons();
        if (listsListView.Items.Count > 0)
        {
            // loading is already false, so this selection raises SelectedIndexChanged and shows
            // the first item's editor.
            listsListView.Items[0].Selected = true;
        }
    }

    private ManagedList GetManagedList(ListViewItem listItem)
    {
        var tag = ParseTag(listItem.Tag);
        var workControl = tag.Item1;
        var managedList = tag.Item2;

        // An item never opened has no editor, so its original list is returned unchanged.
        return workControl?.BuildManagedList() ?? managedList;
    }

    private ListViewItem AddListItem(ManagedList managedList, bool select = false)
    {
        var listItem = listsListView.Items.Add(managedList.Name);
        listItem.Tag = CreateTag(null, managedList);

        if (select)
            listItem.Selected = true;

        return listItem;
    }

    private void UpdateEditorPanel()
    {
        if (loading)
            return;

        // With a selection present, the panel is left alone because ShowEditor replaces its
        // content.
        if (listsListView.SelectedItems.Count == 0)
            editorPanel.Controls.Clear();
    }

    private void UpdateToolStripButtons()
    {
        if (loading)
            return;

        removeToolStripButton.Enabled = listsListView.SelectedItems.Count > 0;
    }

    private void ShowEditor(ListViewItem listItem)
    {
        var tag = ParseTag(listItem.Tag);
        var workControl = tag.Item1;
        var managedList = tag.Item2;

        if (workControl == null)
        {
            workControl = new ManagedListEditor();
            workControl.Dock = DockStyle.Fill;
            // GetManagedLists is passed as a method, so the editor gets the current lists each
            // time it calls it, not a snapshot.
            workControl.LoadFromManagedList(managedList, columnDataSources, GetManagedLists);
            // Handlers are combined with + so any existing handlers are kept. A change request
            // opens the data sources dialog, and a value change renames the list item.
            workControl.SetChangedHandler(workControl.GetChangedHandler() + Editor_EditDataSources);
            workControl.SetValueChangedHandler(workControl.GetValueChangedHandler() + Editor_NameChanged);
            listItem.Tag = CreateTag(workControl, managedList);
        }

        editorPanel.Controls.Clear();
        editorPanel.Controls.Add(workControl);
    }

    private void Editor_EditDataSources(object sender, EventArgs e)
    {
        using (var dialog = new ColumnDataSourcesForm())
        {
            dialog.LoadItems(columnDataSources, GetManagedLists());
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                dialog.SaveItems(columnDataSources);
                // Data sources are shared, so every editor created so far is refreshed.
                GetEditors().ForEach((editor) => editor.RefreshDataSources(columnDataSources));
            }
        }
    }

    private void Editor_NameChanged(object sender, StringEventArgs e)
    {
        // The sender must be an editor stored in some item's tag by ShowEditor.
        var listItem = GetListItems().Select((item) => new { Item = item, Tag = ParseTag(item.Tag) }).Where((entry) => entry.Tag.editor == sender).First().Item;
        listItem.Text = e.Value;
    }

    private (ManagedListEditor editor, ManagedList list) CreateTag(ManagedListEditor editor, ManagedList managedList)
    {
        return new System.ValueTuple<ManagedListEditor, ManagedList>(editor, managedList);
    }

    private (ManagedListEditor editor, ManagedList list) ParseTag(object tag)
    {
        // The tag must be a tuple produced by CreateTag.
        return ((ManagedListEditor, ManagedList))tag;
    }

    private void AddToolStripButton_Click(object sender, EventArgs e)
    {
        AddListItem(new ManagedList(), true);
    }

    private void RemoveToolStripButton_Click(object sender, EventArgs e)
    {
        // MultiSelect is off, so at most one item is selected.
        var item = GetSelectedListItems().FirstOrDefault();
        if (item != null)
        {
            var selectedIndex = item.Index;
            listsListView.Items.Remove(item);
            if (listsListView.Items.Count > 0)
            {
                // Steps the index back until it fits. For example, removing index 2 of 3 items
                // leaves 2, so index 1 (the new last item) is selected. Removing index 0 keeps 0.
                for (; selectedIndex > listsListView.Items.Count - 1; selectedIndex -= 1)
                    ;

                listsListView.Items[selectedIndex].Selected = true;
            }
        }
    }

    private void ListView_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (loading)
            return;

        UpdateToolStripButtons();
        UpdateEditorPanel();
        var item = GetSelectedListItems().FirstOrDefault();
        if (item != null)
            ShowEditor(item);
    }

    private void BtnOK_Click(object sender, EventArgs e)
    {
        // On failure the dialog stays open and ValidateEditors has selected the offending item.
        if (ValidateEditors())
            DialogResult = DialogResult.OK;
    }

    private List<ManagedListEditor> GetEditors()
    {
        // Only items opened at least once have an editor, so unopened lists are neither validated
        // nor refreshed.
        return listsListView.Items.Cast<ListViewItem>().Select((item) => ParseTag(item.Tag)).Where((tag) => tag.editor != null).Select((tag) => tag.editor).ToList();
    }

    private bool ValidateEditors()
    {
        foreach (var editor in GetEditors())
        {
            if (!editor.ValidateName())
            {
                // Selecting the item raises SelectedIndexChanged, which shows the failing editor.
                GetListItems().Where((item) => ParseTag(item.Tag).editor == editor).First().Selected = true;
                return false;
            }
        }

        return true;
    }

    private IEnumerable<ListViewItem> GetListItems()
    {
        return listsListView.Items.Cast<ListViewItem>();
    }

    private IEnumerable<ListViewItem> GetSelectedListItems()
    {
        return listsListView.SelectedItems.Cast<ListViewItem>();
    }

    /// <summary>
    /// defaultEditor, with null handlers, fills the editor panel until a selection replaces it or
    /// clears the panel.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsListsForm));
        splitContainer = new SplitContainer();
        listsListView = new ListView();
        nameColumnHeader = new ColumnHeader();
        toolStrip = new DpiScaledToolStrip();
        addToolStripButton = new ToolStripButton();
        removeToolStripButton = new ToolStripButton();
        separatorPanel = new Panel();
        editorPanel = new Panel();
        defaultEditor = new ManagedListEditor();
        buttonPanel = new FlowLayoutPanel();
        btnCancel = new Button();
        btnOK = new Button();
        ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
        splitContainer.Panel1.SuspendLayout();
        splitContainer.Panel2.SuspendLayout();
        splitContainer.SuspendLayout();
        toolStrip.SuspendLayout();
        editorPanel.SuspendLayout();
        buttonPanel.SuspendLayout();
        SuspendLayout();
        resources.ApplyResources(splitContainer, StringResourceDecoder.GetString(-1819887952));
        splitContainer.Name = StringResourceDecoder.GetString(-1819887952);
        splitContainer.Panel1.Controls.Add(listsListView);
        splitContainer.Panel1.Controls.Add(toolStrip);
        splitContainer.Panel1.Controls.Add(separatorPanel);
        splitContainer.Panel2.Controls.Add(editorPanel);
        listsListView.Columns.AddRange(new ColumnHeader[] { nameColumnHeader });
        resources.ApplyResources(listsListView, StringResourceDecoder.GetString(-1819887900));
        listsListView.HideSelection = false;
        listsListView.MultiSelect = false;
        listsListView.Name = StringResourceDecoder.GetString(-1819887900);
        listsListView.UseCompatibleStateImageBehavior = false;
        listsListView.View = View.Details;
        listsListView.SelectedIndexChanged += ListView_SelectedIndexChanged;
        resources.ApplyResources(nameColumnHeader, StringResourceDecoder.GetString(-1819879100));
        toolStrip.GripStyle = ToolStripGripStyle.Hidden;
        toolStrip.Items.AddRange(new ToolStripItem[] { addToolStripButton, removeToolStripButton });
        resources.ApplyResources(toolStrip, StringResourceDecoder.GetString(-1819892748));
        toolStrip.Name = StringResourceDecoder.GetString(-1819892748);
        addToolStripButton.Image = (System.Drawing.Image)ImageResources.Image01();
        resources.ApplyResources(addToolStripButton, StringResourceDecoder.GetString(-1819887915));
        addToolStripButton.Name = StringResourceDecoder.GetString(-1819887915);
        addToolStripButton.Click += AddToolStripButton_Click;
        removeToolStripButton.Image = (System.Drawing.Image)ImageResources.Image17();
        resources.ApplyResources(removeToolStripButton, StringResourceDecoder.GetString(-1819890514));
        removeToolStripButton.Name = StringResourceDecoder.GetString(-1819890514);
        removeToolStripButton.Click += RemoveToolStripButton_Click;
        separatorPanel.BackColor = System.Drawing.Color.Gray;
        resources.ApplyResources(separatorPanel, StringResourceDecoder.GetString(-1819888107));
        separatorPanel.Name = StringResourceDecoder.GetString(-1819888107);
        editorPanel.BorderStyle = BorderStyle.FixedSingle;
        editorPanel.Controls.Add(defaultEditor);
        resources.ApplyResources(editorPanel, StringResourceDecoder.GetString(-1819893673));
        editorPanel.Name = StringResourceDecoder.GetString(-1819893673);
        defaultEditor.BackColor = System.Drawing.SystemColors.Control;
        resources.ApplyResources(defaultEditor, StringResourceDecoder.GetString(-1819888121));
        defaultEditor.Name = StringResourceDecoder.GetString(-1819888121);
        defaultEditor.SetValueChangedHandler(null);
        defaultEditor.SetChangedHandler(null);
        resources.ApplyResources(buttonPanel, StringResourceDecoder.GetString(-1819877576));
        buttonPanel.BackColor = System.Drawing.SystemColors.Control;
        buttonPanel.Controls.Add(btnCancel);
        buttonPanel.Controls.Add(btnOK);
        buttonPanel.Name = StringResourceDecoder.GetString(-1819877576);
        resources.ApplyResources(btnCancel, StringResourceDecoder.GetString(-1819877841));
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Name = StringResourceDecoder.GetString(-1819877841);
        btnCancel.UseVisualStyleBackColor = true;
        resources.ApplyResources(btnOK, StringResourceDecoder.GetString(-1819877635));
        btnOK.Name = StringResourceDecoder.GetString(-1819877635);
        btnOK.UseVisualStyleBackColor = true;
        btnOK.Click += BtnOK_Click;
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Control;
        Controls.Add(splitContainer);
        Controls.Add(buttonPanel);
        MinimizeBox = false;
        Name = StringResourceDecoder.GetString(-1819888076);
        ShowIcon = false;
        ShowInTaskbar = false;
        splitContainer.Panel1.ResumeLayout(false);
        splitContainer.Panel1.PerformLayout();
        splitContainer.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
        splitContainer.ResumeLayout(false);
        toolStrip.ResumeLayout(false);
        toolStrip.PerformLayout();
        editorPanel.ResumeLayout(false);
        buttonPanel.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
