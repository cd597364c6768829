/*
 * Edits a list of filter lists on a settings page, with one editor control per list stacked in
 * editorsPanel. LoadOptions rebuilds the editors from Options, the add button appends a blank
 * editor, and an editor's navigate callback removes it. GetFilterLists reads the values back from
 * the editors for SaveOptions and ValidateMappings. The panel's controls are the only state kept.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CysaVik;


public sealed class FilterListsSettingsPage : UserControl, IOptionsStore
{
    private IContainer components;
    private Label titleLabel;
    private ColorDialog colorDialog;
    private Panel containerPanel;
    private Panel editorsPanel;
    private DpiScaledToolStrip toolStrip;
    private ToolStripButton addButton;
    private Label hintLabel;

    public FilterListsSettingsPage()
    {
        InitializeComponent();
    }

    private void FilterListsSettingsPage_Load(object sender, EventArgs e)
    {
        AutoSize = true;
    }

    public void SaveOptions(Options options)
    {
        options.FilterLists.Items = GetFilterLists();
    }

    public void LoadOptions(Options options)
    {
        // Copying first keeps options untouched by Reverse. This reverse and the one in
        // GetFilterLists cancel, so [A, B] is added as B then A and read back as A, B.
        var filterLists = new List<CysaVik.Classes._Filter.FilterList>(options.FilterLists.Items);
        filterLists.Reverse();

        // Clearing first makes a repeated load replace the editors rather than append to them.
        editorsPanel.Controls.Clear();
        editorsPanel.SuspendLayout();
        foreach (var filterList in filterLists)
        {
            AddFilterEditor(filterList);
        }
        editorsPanel.ResumeLayout();
    }

    public bool ValidateMappings()
    {
        var allHavePaths = GetFilterLists().All(
            filterList => !string.IsNullOrWhiteSpace(filterList.Path));

        if (!allHavePaths)
        {
            _ = MessageBox.Show(ResourceText.FilterListPathRequired(),
                ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        // Names use default equality. For names A, B, A the count is 3 but the distinct count is
        // 2, so the check fails.
        var namesAreUnique = GetFilterLists().Count ==
                             GetFilterLists().Select(
                                 filterList => filterList.Name).Distinct().Count();

        if (!namesAreUnique)
        {
            _ = MessageBox.Show(ResourceText.DuplicateFilterListName(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            return false;
        }

        // This query is lazy, so it runs once in Any and again in the Join below.
        var missingFiles = GetFilterLists().Where(
            filterList => !File.Exists(filterList.Path)).Select(
            filterList => "\"" + filterList.Path + "\"");

        if (missingFiles.Any())
        {
            _ = MessageBox.Show(ResourceText.MissingFilterListFiles() + StringResourceDecoder.GetString(-1819908494) +
                                Environment.NewLine + Environment.NewLine +
                                string.Join(Environment.NewLine, missingFiles),
                ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        // This line is reached only after all three checks pass, so it returns true.
        return allHavePaths && namesAreUnique;
    }

    private List<CysaVik.Classes._Filter.FilterList> GetFilterLists()
    {
        // Cast throws if the panel holds any control other than an EncodingFilterEditor; only
        // AddFilterEditor adds controls here.
        return editorsPanel.Controls.Cast<EncodingFilterEditor>().Reverse().Select(
            editor => editor.GetFilter()).ToList();
    }

    private void AddButton_Click(object sender, EventArgs e)
    {
        AddFilterEditor(new CysaVik.Classes._Filter.FilterList());
    }

    private void AddFilterEditor(CysaVik.Classes._Filter.FilterList filterList)
    {
        var editor = new EncodingFilterEditor();

        editorsPanel.Controls.Add(editor);
        editor.Parent = editorsPanel;
        editor.Dock = DockStyle.Top;
        editor.Tag = filterList;
        editor.SetFilter(filterList);
        editor.SetNavigateHandler(FilterEditor_Navigate);
    }

    private void RemoveFilterEditor(EncodingFilterEditor editor)
    {
        editorsPanel.Controls.Remove(editor);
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
        var resources = new System.ComponentModel.ComponentResourceManager(
            typeof(FilterListsSettingsPage));
        titleLabel = new Label();
        colorDialog = new ColorDialog();
        containerPanel = new Panel();
        editorsPanel = new Panel();
        toolStrip = new DpiScaledToolStrip();
        addButton = new ToolStripButton();
        hintLabel = new Label();
        containerPanel.SuspendLayout();
        toolStrip.SuspendLayout();
        SuspendLayout();
        // 
        // lblIdTitle
        // 
        titleLabel.BackColor = Color.FromArgb(240, 240, 240);
        resources.ApplyResources(titleLabel, "lblIdTitle");
        titleLabel.ForeColor = Color.DimGray;
        titleLabel.Name = "lblIdTitle";
        // 
        // thumbPanel
        // 
        resources.ApplyResources(containerPanel, "thumbPanel");
        containerPanel.Controls.Add(editorsPanel);
        containerPanel.Controls.Add(toolStrip);
        containerPanel.Name = "thumbPanel";
        // 
        // thumbsManagementPanel
        // 
        resources.ApplyResources(editorsPanel, "thumbsManagementPanel");
        editorsPanel.Name = "thumbsManagementPanel";
        // 
        // thumbsToolStrip
        // 
        toolStrip.SetDpiScaling(true);
        toolStrip.GripStyle = ToolStripGripStyle.Hidden;
        toolStrip.ImageScalingSize = new Size(32, 32);
        toolStrip.Items.AddRange(new ToolStripItem[] { addButton });
        resources.ApplyResources(toolStrip, "thumbsToolStrip");
        toolStrip.Name = "thumbsToolStrip";
        // 
        // btnAddThumb
        // 
        addButton.Image = ImageResources.Image01();
        resources.ApplyResources(addButton, "btnAddThumb");
        addButton.Name = "btnAddThumb";
        addButton.Click += AddButton_Click;
        // 
        // label1
        // 
        resources.ApplyResources(hintLabel, "label1");
        hintLabel.ForeColor = Color.Gray;
        hintLabel.Name = "label1";
        // 
        // FilterListThumbConfiguration
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(hintLabel);
        Controls.Add(containerPanel);
        Controls.Add(titleLabel);
        Name = "FilterListThumbConfiguration";
        Load += FilterListsSettingsPage_Load;
        containerPanel.ResumeLayout(false);
        containerPanel.PerformLayout();
        toolStrip.ResumeLayout(false);
        toolStrip.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private void FilterEditor_Navigate(object sender, EventArgs e)
    {
        // Removes the editor that raised the callback. A sender of another type throws
        // InvalidCastException.
        RemoveFilterEditor((EncodingFilterEditor)sender);
    }
}
