/*
 * Edits two attachment filters, one for regular attachments and one for inline attachments, and
 * copies them between an AttachmentFilters object and two editors. LoadFilters must run before
 * GetTotalHeight, since it sets showInlineFilter. It also decides whether the tab control is shown
 * or the regular editor sits directly on the panel. ExportFilters reads both editors whether or
 * not the inline one is visible.
 */
using CysaVik;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

public sealed class AttachmentFilterPanel : UserControl
{
    #region - Fields - 
    private bool showInlineFilter = false;
    private System.ComponentModel.IContainer components = null;
    #endregion

    #region - Controls -
    private System.Windows.Forms.TabControl filterTabControl;
    private System.Windows.Forms.TabPage regularTabPage;
    private System.Windows.Forms.TabPage inlineTabPage;
    private AttachmentFilterEditor regularFilterEditor;
    private AttachmentFilterEditor inlineFilterEditor;
    #endregion

    #region - Constructors -
    public AttachmentFilterPanel() : base()
    {
        InitializeComponent();
    }
    #endregion

    #region - Events -
    private void AttachmentFilterPanel_SizeChanged(object sender, EventArgs e)
    {
        // The height is built from the regular editor, not from the panel. For example, an editor
        // of 200 plus a tab strip of 20 plus four top margins of 3 gives 232.
        filterTabControl.Height = (regularFilterEditor.Height + filterTabControl.ItemSize.Height) + (filterTabControl.Margin.Top * 4);
        // With top and bottom margins of 3, the panel becomes 238. The handler fires again, but it
        // computes the same value, so the repetition stops.
        Height = filterTabControl.Height + filterTabControl.Margin.Top + filterTabControl.Margin.Bottom;
    }
    #endregion

    #region - Methods -
    public void ExportFilters(AttachmentFilters filters)
    {
        filters.FilterRegular = regularFilterEditor.GetFilter();
        filters.FilterInline = inlineFilterEditor.GetFilter();
    }
    public void LoadFilters(AttachmentFilters filters, bool showInline)
    {
        showInlineFilter = showInline;
        regularFilterEditor.SetFilter(filters.FilterRegular);
        inlineFilterEditor.SetFilter(filters.FilterInline);
        // The inline editor never offers the e-invoice filter, whatever was loaded.
        inlineFilterEditor.HideEInvoiceFilter();
        if (showInline)
        {
            regularFilterEditor.Parent = regularTabPage;
            filterTabControl.Visible = true;
        }
        else
        {
            // Moving the editor onto the panel itself keeps it visible while the hidden tab
            // control takes the inline page with it.
            regularFilterEditor.Parent = this;
            filterTabControl.Visible = false;
        }
    }

    /// <summary>
    /// The result counts active filters, not pixels.
    /// </summary>
    public int GetTotalHeight()
    {
        return GetRegularCount() + GetInlineCount();
    }
    private int GetRegularCount()
    {
        return regularFilterEditor.CountActiveFilters();
    }
    private int GetInlineCount()
    {
        // A hidden inline editor adds 0, even if its loaded filter has active entries.
        if (!showInlineFilter)
        {
            return 0;
        }
        return inlineFilterEditor.CountActiveFilters();
    }
    #endregion

    #region - Dispose -
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region - Initialize Components -
    /// <summary>
    /// Both editors start with identical default filters. These have empty name and extension texts
    /// and None operators, and they are replaced once LoadFilters runs.
    /// </summary>
    private void InitializeComponent()
    { 
        var regularFilter = new AttachmentFilter();
        var regularEInvoiceFilter = new CysaVik.Classes._Filter.EInvoiceTypeFilter();
        var regularFileSizeFilter = new FileSizeFilter();
        var regularFileSizeValue1 = new FileSizeValue();
        var regularFileSizeValue2 = new FileSizeValue();
        var regularImageHeight = new NumberFilter();
        var regularImageWidth = new NumberFilter();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentFilterPanel));
        var inlineFilter = new AttachmentFilter();
        var inlineEInvoiceFilter = new CysaVik.Classes._Filter.EInvoiceTypeFilter();
        var inlineFileSizeFilter = new FileSizeFilter();
        var inlineFileSizeValue1 = new FileSizeValue();
        var inlineFileSizeValue2 = new FileSizeValue();
        var inlineImageHeight = new NumberFilter();
        var inlineImageWidth = new NumberFilter();
        this.filterTabControl = new System.Windows.Forms.TabControl();
        this.regularTabPage = new System.Windows.Forms.TabPage();
        this.regularFilterEditor = new AttachmentFilterEditor();
        this.inlineTabPage = new System.Windows.Forms.TabPage();
        this.inlineFilterEditor = new AttachmentFilterEditor();
        this.filterTabControl.SuspendLayout();
        this.regularTabPage.SuspendLayout();
        this.inlineTabPage.SuspendLayout();
        this.SuspendLayout();
        // 
        // filterTabControl
        // 
        this.filterTabControl.Controls.Add(this.regularTabPage);
        this.filterTabControl.Controls.Add(this.inlineTabPage);
        resources.ApplyResources(this.filterTabControl, StringResourceDecoder.GetString(-1819879003));
        this.filterTabControl.Name = StringResourceDecoder.GetString(-1819879003);
        this.filterTabControl.SelectedIndex = 0;
        // 
        // regularTabPage
        // 
        this.regularTabPage.Controls.Add(this.regularFilterEditor);
        resources.ApplyResources(this.regularTabPage, StringResourceDecoder.GetString(-1819878954));
        this.regularTabPage.Name = StringResourceDecoder.GetString(-1819878954);
        this.regularTabPage.UseVisualStyleBackColor = true;
        // 
        // regularFilterEditor
        // 
        regularFilter.AttachmentName = string.Empty;
        regularFilter.AttachmentNameDNC = string.Empty;
        regularEInvoiceFilter.EInvoiceType = CysaVik.Classes._Filter.EInvoiceTypeFilter.EInvoiceTypes.None;
        regularEInvoiceFilter.Operator = CysaVik.Classes._Filter.EInvoiceTypeFilter.Operators.EqualOrHigher;
        regularFilter.EInvoiceType = regularEInvoiceFilter;
        regularFilter.EvaluateLeadingAndTrailingSpaces = false;
        regularFilter.FileExtension = string.Empty;
        regularFilter.FileExtensionDNC = string.Empty;
        regularFileSizeFilter.Operator = CysaVik.FileSizeFilter.ComparisonOperators.None;
        regularFileSizeValue1.Unit = CysaVik.FileSizeValue.Units.MB;
        regularFileSizeValue1.Value = 20;
        regularFileSizeFilter.Value1 = regularFileSizeValue1;
        regularFileSizeValue2.Unit = CysaVik.FileSizeValue.Units.MB;
        regularFileSizeValue2.Value = 20;
        regularFileSizeFilter.Value2 = regularFileSizeValue2;
        regularFilter.FileSize = regularFileSizeFilter;
        regularImageHeight.Operator = CysaVik.NumberFilter.ComparisonOperators.None;
        regularImageHeight.Value1 = 300;
        regularImageHeight.Value2 = 2;
        regularFilter.ImageHeight = regularImageHeight;
        regularImageWidth.Operator = CysaVik.NumberFilter.ComparisonOperators.None;
        regularImageWidth.Value1 = 300;
        regularImageWidth.Value2 = 2;
        regularFilter.ImageWidth = regularImageWidth;
        this.regularFilterEditor.SetFilter(regularFilter);
        this.regularFilterEditor.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(this.regularFilterEditor, StringResourceDecoder.GetString(-1819878969));
        this.regularFilterEditor.Name = StringResourceDecoder.GetString(-1819878969);
        // 
        // inlineTabPage
        // 
        this.inlineTabPage.Controls.Add(this.inlineFilterEditor);
        resources.ApplyResources(this.inlineTabPage, StringResourceDecoder.GetString(-1819878927));
        this.inlineTabPage.Name = StringResourceDecoder.GetString(-1819878927);
        this.inlineTabPage.UseVisualStyleBackColor = true;
        // 
        // inlineFilterEditor
        // 
        inlineFilter.AttachmentName = string.Empty;
        inlineFilter.AttachmentNameDNC = string.Empty;
        inlineEInvoiceFilter.EInvoiceType = CysaVik.Classes._Filter.EInvoiceTypeFilter.EInvoiceTypes.None;
        inlineEInvoiceFilter.Operator = CysaVik.Classes._Filter.EInvoiceTypeFilter.Operators.EqualOrHigher;
        inlineFilter.EInvoiceType = inlineEInvoiceFilter;
        inlineFilter.EvaluateLeadingAndTrailingSpaces = false;
        inlineFilter.FileExtension = string.Empty;
        inlineFilter.FileExtensionDNC = string.Empty;
        inlineFileSizeFilter.Operator = CysaVik.FileSizeFilter.ComparisonOperators.None;
        inlineFileSizeValue1.Unit = CysaVik.FileSizeValue.Units.MB;
        inlineFileSizeValue1.Value = 20;
        inlineFileSizeFilter.Value1 = inlineFileSizeValue1;
        inlineFileSizeValue2.Unit = CysaVik.FileSizeValue.Units.MB;
        inlineFileSizeValue2.Value = 20;
        inlineFileSizeFilter.Value2 = inlineFileSizeValue2;
        inlineFilter.FileSize = inlineFileSizeFilter;
        inlineImageHeight.Operator = CysaVik.NumberFilter.ComparisonOperators.None;
        inlineImageHeight.Value1 = 300;
        inlineImageHeight.Value2 = 2;
        inlineFilter.ImageHeight = inlineImageHeight;
        inlineImageWidth.Operator = CysaVik.NumberFilter.ComparisonOperators.None;
        inlineImageWidth.Value1 = 300;
        inlineImageWidth.Value2 = 2;
        inlineFilter.ImageWidth = inlineImageWidth;
        this.inlineFilterEditor.SetFilter(inlineFilter);
        this.inlineFilterEditor.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(this.inlineFilterEditor, StringResourceDecoder.GetString(-1819878943));
        this.inlineFilterEditor.Name = StringResourceDecoder.GetString(-1819878943);
        // 
        // AttachmentFilterPanel
        // 
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.filterTabControl);
        this.Name = StringResourceDecoder.GetString(-1819879154);
        this.SizeChanged += new System.EventHandler(AttachmentFilterPanel_SizeChanged);
        this.filterTabControl.ResumeLayout(false);
        this.regularTabPage.ResumeLayout(false);
        this.inlineTabPage.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion
}
