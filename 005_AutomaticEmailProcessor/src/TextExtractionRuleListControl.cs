/*
 * Shows a list of text extraction rules, with each list item carrying its rule in Tag, and passes
 * the selected rule to a bound editor. LoadRules fills the list, GetRules reads the rules back in
 * list order, and the add and remove buttons change it. selectedIndex remembers the last selected
 * position, so a removal or a click on empty space can select a nearby item again. BindEditor has
 * to be called before any rule is shown, because ShowRule hands every rule to the editor. When the
 * editor completes, the selected item's text is updated from its rule's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using CysaVik;

public sealed class TextExtractionRuleListControl : UserControl
{
    /// <summary>
    /// Highest rule ID seen so far; new rules take the next value. It is not reset when rules are
    /// reloaded.
    /// </summary>
    private int maxRuleId;
    private ITextExtractionSink ruleEditor;
    /// <summary>
    /// Index of the last selected item, or -1 when there is none; it survives deselection so the
    /// selection can be restored.
    /// </summary>
    private int selectedIndex = -1;

    public TextExtractionRuleListControl()
    {
        InitializeComponent();
    }


    private void TextExtractionRuleListControl_Load(object sender, EventArgs e)
    {
        if (this.DesignMode)
            return;
    }


    public void BindEditor(ITextExtractionSink editor)
    {
        this.ruleEditor = editor;

        // Adds this control's handler to the editor's current completion handler, so any handlers
        // already set are kept.
        ruleEditor.SetCompletedHandler(ruleEditor.GetCompletedHandler() + new EventHandler(ruleEditor_Completed));
    }

    public bool ValidateRuleNames()
    {
        foreach (ListViewItem item in listView.Items.Cast<ListViewItem>())
        {
            // Stops at the first rule with an invalid name and selects it, which also shows it in
            // the editor.
            if (!((TextExtractionRule)item.Tag).GetIsValidRuleName())
            {
                item.Selected = true;
                return false;
            }
        }

        return true;
    }

    public void LoadRules(List<TextExtractionRule> rules)
    {
        selectedIndex = -1;
        listView.Items.Clear();
        foreach (var rule in rules)
        {
            listView.Items.Add(rule.Name).Tag = rule;
            maxRuleId = Math.Max(maxRuleId, rule.ID);
            // Loading any rule makes the first item the one to select.
            selectedIndex = 0;
        }

        if (!SelectCurrentIndex())
            ShowRule(null);
    }

    public List<TextExtractionRule> GetRules()
    {
        return listView.Items.Cast<ListViewItem>().Select(item => (TextExtractionRule)item.Tag).ToList();
    }


    private void toolAdd_Click(object sender, EventArgs e)
    {
        // For example, after loading rules with IDs 3 and 7, the new rule gets ID 8.
        var rule = new TextExtractionRule()
        {
            ID = ++maxRuleId
        };

        var item = listView.Items.Add(rule.Name);
        item.Tag = rule;

        selectedIndex = item.Index;

        SelectCurrentIndex();
    }

    private void toolRemove_Click(object sender, EventArgs e)
    {
        if (listView.SelectedItems.Count == 0)
            return;

        var selectedItem = listView.SelectedItems[0];

        listView.Items.Remove(selectedItem);

        // selectedIndex still points at the removed position. SelectCurrentIndex moves it back
        // until it fits, so removing the last of three items selects the new last one, and an
        // emptied list shows a blank rule.
        if (!SelectCurrentIndex())
            ShowRule(null);
    }

    private void listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        selectedIndex = e.ItemIndex;
    }

    private void listView_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Moving the selection passes through a moment with nothing selected; ignoring it keeps
        // the editor from being blanked, which happens only once the list is empty.
        if (listView.Items.Count > 0 && listView.SelectedItems.Count == 0)
            return;

        var rule = listView.SelectedItems.Count > 0 ? listView.SelectedItems[0].Tag as TextExtractionRule : null;

        ShowRule(rule);
    }

    private void listView_MouseUp(object sender, MouseEventArgs e)
    {
        // A click on empty space clears the selection, so the remembered index is selected again.
        if (listView.GetItemAt(e.X, e.Y) == null)
            SelectCurrentIndex();
    }


    /// <summary>
    /// Steps selectedIndex down until it names an existing item, then selects that item; returns
    /// false once it falls below zero.
    /// </summary>
    private bool SelectCurrentIndex()
    {
        while (selectedIndex >= 0)
        {
            if (selectedIndex >= 0 && selectedIndex < listView.Items.Count)
            {
                listView.Items[selectedIndex].Selected = true;
                return true;
            }

            selectedIndex--;
        }

        return false;
    }

    private void ShowRule(TextExtractionRule rule)
    {
        if (rule == null)
            rule = new TextExtractionRule { Name = string.Empty, ID = -1 };

        ruleEditor.ApplyRule(rule);
    }



    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }


    // Required designer variable.
    private System.ComponentModel.IContainer components;
    private DpiScaledToolStrip toolStrip;
    private ToolStripButton toolAdd;
    private ToolStripButton toolRemove;
    private ListView listView;
    private ColumnHeader columnName;

    // Required method for Designer support - do not modify
    // the contents of this method with the code editor.
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(TextExtractionRuleListControl));
        toolStrip = new DpiScaledToolStrip();
        toolAdd = new System.Windows.Forms.ToolStripButton();
        toolRemove = new System.Windows.Forms.ToolStripButton();
        listView = new System.Windows.Forms.ListView();
        columnName = new System.Windows.Forms.ColumnHeader();
        toolStrip.SuspendLayout();
        SuspendLayout();
        // 
        // toolStrip
        // 
        resources.ApplyResources(toolStrip, "toolStrip");
        toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        toolStrip.Items.AddRange(new ToolStripItem[] {
        toolAdd,
        toolRemove});
        toolStrip.Name = "toolStrip";
        // 
        // toolAdd
        // 
        resources.ApplyResources(toolAdd, "toolAdd");
        toolAdd.Image = (System.Drawing.Image)ImageResources.Image01();
        toolAdd.Name = "toolAdd";
        toolAdd.Click += new System.EventHandler(toolAdd_Click);
        // 
        // toolRemove
        // 
        resources.ApplyResources(toolRemove, "toolRemove");
        toolRemove.Image = (System.Drawing.Image)ImageResources.Image17();
        toolRemove.Name = "toolRemove";
        toolRemove.Click += new System.EventHandler(toolRemove_Click);
        // 
        // listView
        // 
        resources.ApplyResources(listView, "dje_zYXFDA9S9HGWLXCZ_ejd");
        listView.Columns.AddRange(new ColumnHeader[] {
        columnName});
        listView.FullRowSelect = true;
        listView.HideSelection = false;
        listView.MultiSelect = false;
        listView.Name = "dje_zYXFDA9S9HGWLXCZ_ejd";
        listView.UseCompatibleStateImageBehavior = false;
        listView.View = System.Windows.Forms.View.Details;
        listView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(listView_ItemSelectionChanged);
        listView.SelectedIndexChanged += new System.EventHandler(listView_SelectedIndexChanged);
        listView.MouseUp += new MouseEventHandler(listView_MouseUp);
        // 
        // columnName
        // 
        resources.ApplyResources(columnName, "dje_zGTQ7EYUSXJFJBJQ_ejd");
        // 
        // TextExtractionRuleListControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(listView);
        Controls.Add(toolStrip);
        Name = "dje_zN4DKVWXTD2JLCVE2XQTQV8SZS3ZA_ejd";
        Load += new System.EventHandler(TextExtractionRuleListControl_Load);
        toolStrip.ResumeLayout(false);
        toolStrip.PerformLayout();
        ResumeLayout(false);
        PerformLayout();

    }

    private void ruleEditor_Completed(object sender, EventArgs e)
    {
        if (listView.SelectedItems.Count == 0)
            return;

        // Copies the rule's name into the item text once the editor finishes, since the name may
        // have been edited.
        listView.SelectedItems[0].Text = ((TextExtractionRule)listView.SelectedItems[0].Tag).Name;
        listView.Invalidate();
    }
}
