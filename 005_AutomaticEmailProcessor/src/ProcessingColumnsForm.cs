/*
 * A dialog that lists managed column data sources on the left and edits the selected one on the
 * right. Each list item's Tag holds a tuple of an editor and its data source, and the editor stays
 * null until the item is first selected. SetManagedColumnDataSources must run first to fill the
 * list and select the first item. GetManagedColumnDataSources then reads the results back, taking
 * each item's editor output where one exists and the untouched source otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

public sealed class ProcessingColumnsForm : Form
{
    private IContainer components;
    private System.Windows.Forms.SplitContainer splitContainer;
    private DpiScaledToolStrip toolStrip;
    private ToolStripButton addButton;
    private ToolStripButton removeButton;
    private System.Windows.Forms.ListView managedColumnsListView;
    private ColumnHeader columnHeader1;
    private System.Windows.Forms.Panel panel;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.Button button1;
    /// <summary>
    /// Replaced by the caller's list in SetManagedColumnDataSources and passed to every editor
    /// created afterwards.
    /// </summary>
    private List<ManagedList> _managedLists = new List<ManagedList>();

    /// <summary>
    /// ProcessingColumnsForm Constructor.
    /// </summary>
    public ProcessingColumnsForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Dispose.
    /// </summary>
    protected override void Dispose(bool bDisposing)
    {
        // Detaching the shown editor first means every created editor is disposed once, by the
        // loop below; editors that are not in the panel are not children of the form, so disposing
        // the form alone would not reach them.
        panel.Controls.Clear();
        GetEditManagedColumnForms().ForEach(item => item.Dispose());
        if (bDisposing && components != null) {
            components.Dispose();
        }
        base.Dispose(bDisposing);
    }

    /// <summary>
    /// GetManagedColumnDataSources.
    /// </summary>
    public void GetManagedColumnDataSources(OptionsManagedColumnDataSources columnDataSources)
    {
        // Items are read in list order, so the order the user sees is the order the caller gets
        // back.
        columnDataSources.Items = GetListViewItems().Select(GetManagedColumnDataSource).ToList();
    }

    /// <summary>
    /// SetManagedColumnDataSources.
    /// </summary>
    public void SetManagedColumnDataSources(OptionsManagedColumnDataSources columnDataSources, List<ManagedList> managedLists)
    {
        _managedLists = managedLists;

        // Items are added unselected so that only the single selection below triggers editor
        // creation.
        columnDataSources.GetItemsSorted().ForEach(item => AddManagedColumnDataSourceItem(item, false));

        SetPanel();
        SetRemoveButtons();

        if (managedColumnsListView.Items.Count > 0) {
            // Selecting raises OnSelectedIndexChanged, which builds and shows the editor for the
            // first item.
            managedColumnsListView.Items[0].Selected = true;
        }
    }

    /// <summary>
    /// GetManagedColumnDataSource.
    /// </summary>
    private ManagedColumnDataSource GetManagedColumnDataSource(ListViewItem listViewItem)
    {
        (ColumnDataSourceEditor editForm, ManagedColumnDataSource managedColumnDataSource) = GetEditForm(listViewItem.Tag);

        // A never-selected item has no editor, so its original data source is returned unchanged.
        return editForm?.GetDataSource() ?? managedColumnDataSource;
    }

    /// <summary>
    /// AddManagedColumnDataSourceItem.
    /// </summary>
    private ListViewItem AddManagedColumnDataSourceItem(ManagedColumnDataSource managedColumnDataSource, bool bSelect)
    {
        ListViewItem listViewItem = managedColumnsListView.Items.Add(managedColumnDataSource.Name);
        // The editor slot starts null, so no editor is created until SetEditManagedColumn runs for
        // this item.
        listViewItem.Tag = InitializeEditForm(null, managedColumnDataSource);

        if (bSelect)
            listViewItem.Selected = true;

        return listViewItem;
    }

    /// <summary>
    /// SetPanel.
    /// </summary>
    private void SetPanel()
    {
        if (managedColumnsListView.SelectedItems.Count == 0) {
            panel.Controls.Clear();
        }
    }

    /// <summary>
    /// SetRemoveButtons.
    /// </summary>
    private void SetRemoveButtons()
    {
        removeButton.Enabled = (managedColumnsListView.SelectedItems.Count != 0);
    }

    /// <summary>
    /// SetEditManagedColumn.
    /// </summary>
    private void SetEditManagedColumn(ListViewItem listViewItem)
    {
        (ColumnDataSourceEditor editForm, ManagedColumnDataSource managedColumnDataSource) = GetEditForm(listViewItem.Tag);

        if (editForm == null) {
            editForm = new ColumnDataSourceEditor {
                Dock = DockStyle.Fill
            };
            editForm.LoadDataSource(managedColumnDataSource, _managedLists);
            // The value-changed delegate is read, combined with DisplayMessageHandler and written
            // back, so existing subscribers are kept.
            editForm.SetValueChangedHandler(editForm.GetValueChangedHandler() + new EventHandler<StringEventArgs>(DisplayMessageHandler));

            // The Tag holds a value tuple, so the new pair must be stored back or later lookups
            // would still see a null editor and build another one.
            listViewItem.Tag = InitializeEditForm(editForm, managedColumnDataSource);
        }

        panel.Controls.Clear();
        panel.Controls.Add(editForm);
    }

    /// <summary>
    /// DisplayMessageHandler.
    /// </summary>
    private void DisplayMessageHandler(object sender, StringEventArgs args)
    {
        // The item is found by comparing each Tag's editor with the sender, and its text is set to
        // the event's string value.
        GetListViewItems().Where(item => (GetEditForm(item.Tag).Item1 == sender)).First().Text = args.Value;
    }

    /// <summary>
    /// InitializeEditForm.
    /// </summary>
    private (ColumnDataSourceEditor editForm, ManagedColumnDataSource managedColumnDataSource) InitializeEditForm(ColumnDataSourceEditor editManagedColumnForm, ManagedColumnDataSource managedColumnDataSource)
    {
        return (editManagedColumnForm, managedColumnDataSource);
    }

    /// <summary>
    /// GetEditForm.
    /// </summary>
    private (ColumnDataSourceEditor editForm, ManagedColumnDataSource managedColumnDataSource) GetEditForm(object obj)
     {
        return ((ColumnDataSourceEditor editForm, ManagedColumnDataSource managedColumnDataSource))obj;
    }

    /// <summary>
    /// OnAddButtonClick.
    /// </summary>
    private void OnAddButtonClick(object sender, EventArgs e)
    {
        AddManagedColumnDataSourceItem(new ManagedColumnDataSource(), true);
    }

    /// <summary>
    /// OnRemoveButtonClick.
    /// </summary>
    private void OnRemoveButtonClick(object sender, EventArgs e)
    {
        // MultiSelect is off, so at most one item is selected.
        ListViewItem listViewItem = GetSelectedItems().FirstOrDefault();

        if (listViewItem != null) {
            int index = listViewItem.Index;

            managedColumnsListView.Items.Remove(listViewItem);

            if (managedColumnsListView.Items.Count > 0) {
                // Clamps the old index to the new last item. With three items, removing index 2
                // leaves two, so index drops to 1. Removing index 0 leaves index 0, which selects
                // the item that moved up.
                for (; index > (managedColumnsListView.Items.Count - 1); index--) {
                }

                managedColumnsListView.Items[index].Selected = true;
            }
        }
    }

    /// <summary>
    /// OnSelectedIndexChanged.
    /// </summary>
    private void OnSelectedIndexChanged(object sender, EventArgs e)
    {
        SetRemoveButtons();
        // The event also fires when the selection is cleared, and in that case the panel is
        // emptied and the remove button disabled.
        SetPanel();

        ListViewItem listViewItem = GetSelectedItems().FirstOrDefault();

        if (listViewItem != null) { 
            SetEditManagedColumn(listViewItem);
        }
    }

    /// <summary>
    /// OnOkButtonClick.
    /// </summary>
    private void OnOkButtonClick(object sender, EventArgs e)
    {
        if (ValidateForm()) {
            // Setting DialogResult on a modal form closes it with OK; Cancel comes from button2's
            // DialogResult.
            DialogResult = DialogResult.OK;
        }
    }

    private List<ColumnDataSourceEditor> GetEditManagedColumnForms()
    {
        // Only items that have been selected at least once have an editor, so only those are
        // returned.
        return GetListViewItems().Select(item => GetEditForm(item.Tag)).Where(item => (item.editForm != null)).Select(item => item.editForm).ToList();
    }

    /// <summary>
    /// ValidateForm.
    /// </summary>
    private bool ValidateForm()
    {
        // Always succeeds, so OK always closes the dialog.
        return true;
    }

    /// <summary>
    /// GetListViewItems.
    /// </summary>
    private IEnumerable<ListViewItem> GetListViewItems()
    {
        return managedColumnsListView.Items.Cast<ListViewItem>();
    }

    /// <summary>
    /// GetSelectedItems.
    /// </summary>
    private IEnumerable<ListViewItem> GetSelectedItems()
    {
        return managedColumnsListView.SelectedItems.Cast<ListViewItem>();
    }

    /// <summary>
    /// InitializeComponent.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ProcessingColumnsForm));
        this.splitContainer = new SplitContainer();
        this.managedColumnsListView = new ListView();
        this.columnHeader1 = new ColumnHeader();
        this.toolStrip = new DpiScaledToolStrip();
        this.addButton = new ToolStripButton();
        this.removeButton = new ToolStripButton();
        this.panel = new Panel();
        this.flowLayoutPanel = new FlowLayoutPanel();
        this.button2 = new Button();
        this.button1 = new Button();
        ((ISupportInitialize)this.splitContainer).BeginInit();
        this.splitContainer.Panel1.SuspendLayout();
        this.splitContainer.Panel2.SuspendLayout();
        this.splitContainer.SuspendLayout();
        this.toolStrip.SuspendLayout();
        this.flowLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        resources.ApplyResources(this.splitContainer, "splitContainer");
        this.splitContainer.Name = "splitContainer";
        // 
        // splitContainer.Panel1
        // 
        this.splitContainer.Panel1.Controls.Add(this.managedColumnsListView);
        this.splitContainer.Panel1.Controls.Add(this.toolStrip);
        // 
        // splitContainer.Panel2
        // 
        this.splitContainer.Panel2.Controls.Add(this.panel);
        // 
        // managedColumnsListView
        // 
        this.managedColumnsListView.Columns.AddRange(new ColumnHeader[] {
        this.columnHeader1});
        resources.ApplyResources(this.managedColumnsListView, "managedColumnsListView");
        this.managedColumnsListView.HideSelection = false;
        this.managedColumnsListView.MultiSelect = false;
        this.managedColumnsListView.Name = "managedColumnsListView";
        this.managedColumnsListView.UseCompatibleStateImageBehavior = false;
        this.managedColumnsListView.View = System.Windows.Forms.View.Details;
        this.managedColumnsListView.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
        // 
        // columnHeader1
        // 
        resources.ApplyResources(this.columnHeader1, "columnHeader1");
        // 
        // toolStrip
        // 
        this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip.Items.AddRange(new ToolStripItem[] {
        this.addButton,
        this.removeButton});
        resources.ApplyResources(this.toolStrip, "toolStrip");
        this.toolStrip.Name = "toolStrip";
        // 
        // addButton
        // 
        this.addButton.Image = ImageResources.Image01();
        resources.ApplyResources(this.addButton, "addButton");
        this.addButton.Name = "addButton";
        this.addButton.Click += new System.EventHandler(this.OnAddButtonClick);
        // 
        // removeButton
        // 
        this.removeButton.Image = ImageResources.Image17();
        resources.ApplyResources(this.removeButton, "removeButton");
        this.removeButton.Name = "removeButton";
        this.removeButton.Click += new System.EventHandler(this.OnRemoveButtonClick);
        // 
        // panel
        // 
        resources.ApplyResources(this.panel, "panel");
        this.panel.Name = "panel";
        // 
        // flowLayoutPanel
        // 
        resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
        this.flowLayoutPanel.BackColor = System.Drawing.SystemColors.Control;
        this.flowLayoutPanel.Controls.Add(this.button2);
        this.flowLayoutPanel.Controls.Add(this.button1);
        this.flowLayoutPanel.Name = "flowLayoutPanel";
        // 
        // button2
        // 
        resources.ApplyResources(this.button2, "button2");
        this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.button2.Name = "button2";
        this.button2.UseVisualStyleBackColor = true;
        // 
        // button1
        // 
        resources.ApplyResources(this.button1, "button1");
        this.button1.Name = "button1";
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new System.EventHandler(this.OnOkButtonClick);
        // 
        // ProcessingColumnsForm
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.splitContainer);
        this.Controls.Add(this.flowLayoutPanel);
        this.DoubleBuffered = true;
        MinimizeBox = false;
        this.Name = "ProcessingColumnsForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        this.splitContainer.Panel1.ResumeLayout(false);
        this.splitContainer.Panel1.PerformLayout();
        this.splitContainer.Panel2.ResumeLayout(false);
        ((ISupportInitialize)this.splitContainer).EndInit();
        this.splitContainer.ResumeLayout(false);
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.flowLayoutPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
