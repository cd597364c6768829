/*
 * Modal dialog that edits a PageRange: SetResult loads one into the controls, and GetResult reads
 * the user's choice back. The first radio button means all pages. The second adds from/to page
 * numbers with relation combo boxes and a minimum page count.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using CysaVik;

public sealed class PageRangeDialog : Form
{
    private IContainer components;
    private Button okButton;
    private Button cancelButton;
    private GroupBox groupBox1;
    private TableLayoutPanel tableLayoutPanel1;
    private NumericUpDown minNumberOfPages;
    private Label label3;
    private TableLayoutPanel groupBox2;
    private ComboBox toRelation;
    private NumericUpDown toPage;
    private Label label2;
    private NumericUpDown fromPage;
    private Label label1;
    private ComboBox fromRelation;
    private RadioButton Range1;
    private RadioButton Range2;

    public PageRangeDialog()
    {
        InitializeComponent();
        // Must follow InitializeComponent, which creates both combo boxes.
        InitializeComboBoxes(fromRelation);
        InitializeComboBoxes(toRelation);
    }
    
    public PageRange GetResult()
    {
        PageRange result = new PageRange();
        // When all pages are selected, only Range is set and the other fields keep their defaults.
        if(Range2.Checked)
        {
            result.Range = PageRange.Ranges.Range;
            result.FromPage = (int)fromPage.Value;
            result.ToPage = (int)toPage.Value;
            result.FromPageRelation = (PageRange.Relations)fromRelation.SelectedValue;
            result.ToPageRelation = (PageRange.Relations)toRelation.SelectedValue;
            result.MinNumberOfPages = (int) minNumberOfPages.Value;
        }
        else
        {
            result.Range = PageRange.Ranges.All;
        }
        return result;
    }

    public void SetResult(PageRange pageRange)
    {
        Range1.Checked = pageRange.Range == PageRange.Ranges.All;
        Range2.Checked = pageRange.Range == PageRange.Ranges.Range;
        if(Range2.Checked)
        {
            // NumericUpDown rejects values outside 1–10000 with ArgumentOutOfRangeException, so
            // stored page numbers must lie in that range.
            fromPage.Value = (decimal)pageRange.FromPage;
            toPage.Value = (decimal)pageRange.ToPage;
            fromRelation.SelectedValue = pageRange.FromPageRelation;
            toRelation.SelectedValue = pageRange.ToPageRelation;
            minNumberOfPages.Value = (decimal)pageRange.MinNumberOfPages;
        }
        groupBox2.Enabled = Range2.Checked;
    }

    private void InitializeComboBoxes(ComboBox comboBox)
    {
        comboBox.Items.Add(new KeyValuePair<string, PageRange.Relations>(ResourceText.PageRangeRelation_GreaterorEqual(), PageRange.Relations.GreaterorEqual));
        comboBox.Items.Add(new KeyValuePair<string, PageRange.Relations>(ResourceText.PageRangeRelation_LessorEqual(), PageRange.Relations.LessorEqual));
        comboBox.DisplayMember = StringResourceDecoder.GetString(-1819884506);
        comboBox.ValueMember = StringResourceDecoder.GetString(-1819884500);
        // The items are copied into the data source. GetResult casts SelectedValue to Relations,
        // so the value member chosen here must yield the enum half of each pair.
        comboBox.DataSource = new System.Collections.ArrayList(comboBox.Items);
    }

    private void Range2_CheckedChanged(object sender, EventArgs e)
    {
        // Both radio buttons are wired to this handler, so switching either way keeps the page
        // fields' enabled state in step.
        groupBox2.Enabled = Range2.Checked;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. OK and Cancel set DialogResult, which closes the dialog when it is shown
    /// modally.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(PageRangeDialog));
        okButton = new Button();
        cancelButton = new Button();
        groupBox1 = new GroupBox();
        tableLayoutPanel1 = new TableLayoutPanel();
        minNumberOfPages = new NumericUpDown();
        label3 = new Label();
        groupBox2 = new TableLayoutPanel();
        toRelation = new ComboBox();
        toPage = new NumericUpDown();
        label2 = new Label();
        fromPage = new NumericUpDown();
        label1 = new Label();
        fromRelation = new ComboBox();
        Range1 = new RadioButton();
        Range2 = new RadioButton();
        groupBox1.SuspendLayout();
        tableLayoutPanel1.SuspendLayout();
        ((ISupportInitialize)minNumberOfPages).BeginInit();
        groupBox2.SuspendLayout();
        ((ISupportInitialize)toPage).BeginInit();
        ((ISupportInitialize)fromPage).BeginInit();
        SuspendLayout();

        resources.ApplyResources(okButton, StringResourceDecoder.GetString(-1819877635));
        okButton.DialogResult = DialogResult.OK;
        okButton.Name = StringResourceDecoder.GetString(-1819877635);
        okButton.UseVisualStyleBackColor = true;

        resources.ApplyResources(cancelButton, StringResourceDecoder.GetString(-1819877841));
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Name = StringResourceDecoder.GetString(-1819877841);
        cancelButton.UseVisualStyleBackColor = true;

        resources.ApplyResources(groupBox1, StringResourceDecoder.GetString(-1819877603));
        groupBox1.Controls.Add(tableLayoutPanel1);
        groupBox1.Name = StringResourceDecoder.GetString(-1819877603);
        groupBox1.TabStop = false;

        resources.ApplyResources(tableLayoutPanel1, StringResourceDecoder.GetString(-1819884464));
        tableLayoutPanel1.Controls.Add(minNumberOfPages, 0, 4);
        tableLayoutPanel1.Controls.Add(label3, 0, 3);
        tableLayoutPanel1.Controls.Add(groupBox2, 0, 2);
        tableLayoutPanel1.Controls.Add(Range1, 0, 0);
        tableLayoutPanel1.Controls.Add(Range2, 0, 1);
        tableLayoutPanel1.Name = StringResourceDecoder.GetString(-1819884464);

        resources.ApplyResources(minNumberOfPages, StringResourceDecoder.GetString(-1819886833));
        minNumberOfPages.Maximum = 10000m;
        minNumberOfPages.Minimum = 1m;
        minNumberOfPages.Name = StringResourceDecoder.GetString(-1819886833);
        minNumberOfPages.Value = 1m;

        resources.ApplyResources(label3, StringResourceDecoder.GetString(-1819882497));
        label3.Name = StringResourceDecoder.GetString(-1819882497);

        resources.ApplyResources(groupBox2, StringResourceDecoder.GetString(-1819886788));
        groupBox2.Controls.Add(toRelation, 2, 2);
        groupBox2.Controls.Add(toPage, 1, 2);
        groupBox2.Controls.Add(label2, 0, 2);
        groupBox2.Controls.Add(fromPage, 1, 0);
        groupBox2.Controls.Add(label1, 0, 0);
        groupBox2.Controls.Add(fromRelation, 2, 0);
        groupBox2.Name = StringResourceDecoder.GetString(-1819886788);

        toRelation.DropDownStyle = ComboBoxStyle.DropDownList;
        toRelation.FormattingEnabled = true;
        resources.ApplyResources(toRelation, StringResourceDecoder.GetString(-1819886808));
        toRelation.Name = StringResourceDecoder.GetString(-1819886808);

        resources.ApplyResources(toPage, StringResourceDecoder.GetString(-1819886757));
        toPage.Maximum = 10000m;
        toPage.Minimum = 1m;
        toPage.Name = StringResourceDecoder.GetString(-1819886757);
        toPage.Value = 1m;

        resources.ApplyResources(label2, StringResourceDecoder.GetString(-1819886651));
        label2.Name = StringResourceDecoder.GetString(-1819886651);

        resources.ApplyResources(fromPage, StringResourceDecoder.GetString(-1819886770));
        fromPage.Maximum = 10000m;
        fromPage.Minimum = 1m;
        fromPage.Name = StringResourceDecoder.GetString(-1819886770);
        fromPage.Value = 1m;

        resources.ApplyResources(label1, StringResourceDecoder.GetString(-1819879307));
        label1.Name = StringResourceDecoder.GetString(-1819879307);

        fromRelation.DropDownStyle = ComboBoxStyle.DropDownList;
        fromRelation.FormattingEnabled = true;
        resources.ApplyResources(fromRelation, StringResourceDecoder.GetString(-1819886733));
        fromRelation.Name = StringResourceDecoder.GetString(-1819886733);

        resources.ApplyResources(Range1, StringResourceDecoder.GetString(-1819886752));
        Range1.Name = StringResourceDecoder.GetString(-1819886752);
        Range1.TabStop = true;
        Range1.UseVisualStyleBackColor = true;
        Range1.CheckedChanged += new EventHandler(Range2_CheckedChanged);

        resources.ApplyResources(Range2, StringResourceDecoder.GetString(-1819886945));
        Range2.Name = StringResourceDecoder.GetString(-1819886945);
        Range2.TabStop = true;
        Range2.UseVisualStyleBackColor = true;
        Range2.CheckedChanged += new EventHandler(Range2_CheckedChanged);

        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(groupBox1);
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringResourceDecoder.GetString(-1819886965);
        ShowIcon = false;
        ShowInTaskbar = false;
        groupBox1.ResumeLayout(false);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ((ISupportInitialize)minNumberOfPages).EndInit();
        groupBox2.ResumeLayout(false);
        groupBox2.PerformLayout();
        ((ISupportInitialize)toPage).EndInit();
        ((ISupportInitialize)fromPage).EndInit();
        ResumeLayout(false);
    }
}
