/*
 * A Windows Forms options page that lets the user build a list of CSV mappings, each shown as a
 * MappingSelectorControl stacked in a panel. LoadOptions keeps the managed lists and column data
 * sources objects from Options and adds one selector per mapping, and SaveOptions reads the
 * mappings back from the panel and writes them, with those lists, into Options. Adding or
 * selecting a mapping opens CsvMappingForm, and the managed lists can be edited from the toolbar
 * or from inside that form. LoadOptions must run before any dialog opens, since the dialogs read
 * the fields it sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CysaVik;

public sealed class CsvMappingOptionsControl : UserControl, IOptionsStore
{
    private OptionsManagedLists managedLists;
    private OptionsManagedColumnDataSources managedColumnDataSources;

    public CsvMappingOptionsControl()
    {
        InitializeComponent();
    }
    
    private void CsvMappingOptionsControl_Load(object sender, EventArgs e)
    {
        AutoSize = true;
    }

    public void SaveOptions(Options options)
    {
        options.CSVMappings.Items = GetMappings();
        options.ManagedLists.Items = managedLists.Items;
        options.ManagedColumnDataSources.Items = managedColumnDataSources.Items;
    }

    public void LoadOptions(Options options)
    {
        managedLists = options.ManagedLists;
        managedColumnDataSources = options.ManagedColumnDataSources;

        List<CSVMapping> items = new List<CSVMapping>(options.CSVMappings.GetItemsSorted());
        // Each selector docks Top, so the last one added shows at the top; adding the sorted items
        // in reverse puts them in sorted order from top to bottom.
        items.Reverse();

        flowLayoutPanel1.Controls.Clear();
        // Layout is suspended so the panel is not laid out again after each control is added.
        flowLayoutPanel1.SuspendLayout();
        foreach (CSVMapping item in items)
        {
            AddMappingControl(item);
        }
        flowLayoutPanel1.ResumeLayout();
    }

    public bool ValidateMappings()
    {
        List<CSVMapping> mappings = GetMappings();

        int id = mappings.Count();
        // Duplicates are found by comparing the total with the count of distinct names; for names
        // A, B, A this gives 3 against 2, so a message is shown and false is returned.
        int cnt = mappings.Select(m => m.Name).Distinct().Count();

        bool b = id == cnt;
        if (!b)
        {
            MessageBox.Show(ResourceText.DuplicateMappingNamesMessage(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);

            return false;
        }
        return b;
    }

    private List<CSVMapping> GetMappings()
    {
        // The panel's collection holds the selectors in the reverse of their display order, so
        // reversing it returns the mappings top to bottom.
        return
            flowLayoutPanel1.Controls.Cast<MappingSelectorControl>().Reverse().Select(c => c.GetMapping()).ToList();
    }

    private void bAdd_Click(object sender, EventArgs e)
    {
        // A blank mapping gets its selector first, and that selector appears at the top; if the
        // dialog ends with anything other than OK, the selector is removed again, so a cancelled
        // add leaves nothing behind.
        MappingSelectorControl newCat = AddMappingControl(new CSVMapping());
        Application.DoEvents(); // This forces the panel to resize

        DialogResult dr = ShowMappingDialog(newCat);
        newCat.RefreshName();
        if (dr != DialogResult.OK)
        {
            flowLayoutPanel1.Controls.Remove(newCat);
        }
    }

    private MappingSelectorControl AddMappingControl(CSVMapping mapping)
    {
        MappingSelectorControl cat = new MappingSelectorControl();
        flowLayoutPanel1.Controls.Add(cat);
        cat.Parent = flowLayoutPanel1;
        cat.Dock = DockStyle.Top;
        cat.Padding = new Padding(0, 0, 0, 7);
        cat.Tag = mapping;
        cat.SetMapping(mapping);
        cat.SetSelectHandler(Mapping_Select);
        cat.SetClearHandler(Mapping_Clear);
        return cat;
    }

    private void EditMapping(MappingSelectorControl control)
    {
        ShowMappingDialog(control);
    }

    private DialogResult ShowMappingDialog(MappingSelectorControl control)
    {
        DialogResult dr = DialogResult.Cancel;
        using (CsvMappingForm frm = new CsvMappingForm())
        {
            frm.LoadMapping(control.GetMapping(), managedLists);
            // The delegate is combined with the form's existing accepted handler rather than
            // replacing it, so the user can edit the managed lists while the mapping form stays
            // open.
            frm.SetAcceptedHandler(frm.GetAcceptedHandler() + new EventHandler(delegate(object s, EventArgs e) { EditListsFromMappingForm(frm); }));
            dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // Only on OK is the form written into the selector's own mapping object, which is
                // the one GetMappings later collects.
                frm.ApplyFormToMapping(control.GetMapping());
            }
        }
        return dr;
    }

    private void EditListsFromMappingForm(CsvMappingForm form)
    {
        ShowListsDialog();
        // The form reloads the lists so it shows any changes just made in the lists dialog.
        form.LoadManagedLists(managedLists);
    }

    private void RemoveMapping(MappingSelectorControl control)
    {
        flowLayoutPanel1.Controls.Remove(control);
    }

    private void bOptions_Click(object sender, EventArgs e)
    {
        ShowListsDialog();
    }

    private void ShowListsDialog()
    {
        using (OptionsListsForm frm = new OptionsListsForm())
        {
            frm.LoadItems(managedLists, managedColumnDataSources);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // SaveItems writes into the shared list objects, and SaveOptions later copies
                // their items into Options.
                frm.SaveItems(managedLists, managedColumnDataSources);
            }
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

    #region Component Designer generated code
    
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CsvMappingOptionsControl));
        this.toolStrip2 = new DpiScaledToolStrip();
        this.bAdd = new System.Windows.Forms.ToolStripButton();
        this.bOptions = new System.Windows.Forms.ToolStripButton();
        this.label17 = new System.Windows.Forms.Label();
        this.flowLayoutPanel1 = new System.Windows.Forms.Panel();
        this.panelButtons = new System.Windows.Forms.Panel();
        this.toolStrip2.SuspendLayout();
        this.panelButtons.SuspendLayout();
        this.SuspendLayout();
        // 
        // toolStrip2
        // 
        resources.ApplyResources(this.toolStrip2, "toolStrip2");
        this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bAdd,
            this.bOptions});
        this.toolStrip2.Name = "toolStrip2";
        // 
        // bAdd
        // 
        resources.ApplyResources(this.bAdd, "bAdd");
        this.bAdd.Image = ImageResources.Image01();
        this.bAdd.Name = "bAdd";
        this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
        // 
        // bOptions
        // 
        resources.ApplyResources(this.bOptions, "bOptions");
        this.bOptions.Image = ImageResources.Image31();
        this.bOptions.Name = "bOptions";
        this.bOptions.Click += new System.EventHandler(this.bOptions_Click);
        // 
        // label17
        // 
        resources.ApplyResources(this.label17, "label17");
        this.label17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        this.label17.ForeColor = System.Drawing.Color.DimGray;
        this.label17.Name = "label17";
        // 
        // flowLayoutPanel1
        // 
        resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
        this.flowLayoutPanel1.Name = "flowLayoutPanel1";
        // 
        // panelButtons
        // 
        resources.ApplyResources(this.panelButtons, "panelButtons");
        this.panelButtons.Controls.Add(this.flowLayoutPanel1);
        this.panelButtons.Controls.Add(this.toolStrip2);
        this.panelButtons.Name = "panelButtons";
        // 
        // ctlONAEGTask_New
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.panelButtons);
        this.Controls.Add(this.label17);
        this.Name = "ctlONAEGTask_New";
        this.Load += new System.EventHandler(this.CsvMappingOptionsControl_Load);
        this.toolStrip2.ResumeLayout(false);
        this.toolStrip2.PerformLayout();
        this.panelButtons.ResumeLayout(false);
        this.panelButtons.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion


    /// <summary>
    /// Each selector passes itself as sender, so the cast gives the control whose mapping is edited
    /// or removed.
    /// </summary>
    private void Mapping_Select(object sender, System.EventArgs e)
    {
        EditMapping((MappingSelectorControl)sender);
    }

    private void Mapping_Clear(object sender, System.EventArgs e)
    {
        RemoveMapping((MappingSelectorControl)sender);
    }
    private Panel panelButtons;
    private Label label17;
    private ToolStripButton bAdd;
    private ToolStripButton bOptions;
    private Panel flowLayoutPanel1;
    private IContainer components;
    private DpiScaledToolStrip toolStrip2;
};
