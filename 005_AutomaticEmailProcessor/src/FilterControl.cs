/*
 * A Windows Forms user control that puts two filter editors in a captioned group box, exposes
 * their texts as the primary and secondary values, and forwards their edits to the host through
 * one handler. The Load event subscribes to both editors' change handlers, and an edit in either
 * one raises the control's handler with the control as sender. ValidatePlaceholders checks both
 * texts against the Filter rules. It also warns once per profile about {{Date}} and {{File}} and
 * saves that flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

public sealed class FilterControl : UserControl
{
    public FilterControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Secondary reads and writes the attached-filter editor, while primary uses the
    /// embedded-filter editor.
    /// </summary>
    public string GetSecondaryValue() => txtAttachedFilter.GetFilterText();
    public void SetSecondaryValue(string value) => txtAttachedFilter.SetFilterText(value);

    public string GetPrimaryValue() => txtEmbeddedFilter.GetFilterText();
    public void SetPrimaryValue(string value) => txtEmbeddedFilter.SetFilterText(value);

    public string GetFilterDescription() => grpFilters.Text;

    /// <summary>
    /// Write-only; GetFilterDescription reads the same group box caption, which is also used in the
    /// validation messages.
    /// </summary>
    [Localizable(true)] public string FilterDescription { set { grpFilters.Text = value; } }

    public EventHandler GetFilterChangedHandler() => filterChanged;
    public void SetFilterChangedHandler(EventHandler value) => filterChanged = value;
    /// <summary>
    /// Holds a single delegate: setting it replaces what was there, and null means changes raise
    /// nothing.
    /// </summary>
    private EventHandler filterChanged;


    private void FilterControl_Load(object sender, EventArgs e)
    {
        // Adding to the existing delegate keeps any handlers already attached, and because this
        // runs on Load, text set during InitializeComponent raises no notification.
        txtAttachedFilter.SetChangedHandler(txtAttachedFilter.GetChangedHandler() + TxtAttachedFilter_Changed);
        txtEmbeddedFilter.SetChangedHandler(txtEmbeddedFilter.GetChangedHandler() + TxtEmbeddedFilter_Changed);
    }
    /// <summary>
    /// Both editors report this control as the sender, so a subscriber cannot tell which editor
    /// changed.
    /// </summary>
    private void TxtAttachedFilter_Changed(object sender, EventArgs e) => GetFilterChangedHandler()?.Invoke(this, EventArgs.Empty);
    private void TxtEmbeddedFilter_Changed(object sender, EventArgs e) => GetFilterChangedHandler()?.Invoke(this, EventArgs.Empty);

    public void ClearAll()
    {
        txtAttachedFilter.RefreshPlaceholderLink();
        txtEmbeddedFilter.RefreshPlaceholderLink();
    }

    /// <summary>
    /// Stops at the first failing check, shows a message and returns false; strictCheck is passed
    /// straight to Filter.
    /// </summary>
    public bool ValidatePlaceholders(bool strictCheck)
    {
        // if both filters do not contain correct placeholders
        if (!Filter.GetContainsValidPlaceHolders(GetSecondaryValue(), strictCheck) || !Filter.GetContainsValidPlaceHolders(GetPrimaryValue(), strictCheck))
        {
            MessageBox.Show(@"The """ + GetFilterDescription() + @""" Filter must contain at least one valid placeholder." + Environment.NewLine + Environment.NewLine + ResourceText.GetValidPlaceholdersText(), @"No Placeholders", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        // placeholders not supported
        var placeholders = new[] { "{{Date}}", "{{File}}" };
        // Runs only while the profile flag is false; a match sets and saves it, so a second call
        // with "{{Date}}" in the primary text returns true.
        if (!ProfileManager.Instance.GetCurrentProfile().MessageDisplayedPlaceholdersNotSupported)
        {
            // Contains is an ordinal, case-sensitive match, so "{{date}}" is not caught.
            if ((placeholders.Any(placeholder => GetSecondaryValue().Contains(placeholder))) ||
                (placeholders.Any(placeholder => GetPrimaryValue().Contains(placeholder))))
            {
                MessageBox.Show(@"The """ + GetFilterDescription() + @""" Filter must contain at least one valid placeholder." + Environment.NewLine + Environment.NewLine + ResourceText.GetUnsupportedPlaceholdersText(), @"No Placeholders", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ProfileManager.Instance.GetCurrentProfile().MessageDisplayedPlaceholdersNotSupported = true;
                ProfileManager.Instance.GetCurrentProfile().Save();
                return false;
            }
        }
        return true;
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

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterControl));
        this.grpFilters = new System.Windows.Forms.GroupBox();
        this.pnlFilters = new System.Windows.Forms.Panel();
        this.txtEmbeddedFilter = new FilterEditor();
        this.txtAttachedFilter = new FilterEditor();
        this.grpFilters.SuspendLayout();
        this.pnlFilters.SuspendLayout();
        this.SuspendLayout();
        // 
        // grpFilters
        // 
        this.grpFilters.Controls.Add(this.pnlFilters);
        resources.ApplyResources(this.grpFilters, "grpFilters");
        this.grpFilters.Name = "grpFilters";
        this.grpFilters.TabStop = false;
        // 
        // pnlFilters
        // 
        resources.ApplyResources(this.pnlFilters, "pnlFilters");
        this.pnlFilters.Controls.Add(this.txtEmbeddedFilter);
        this.pnlFilters.Controls.Add(this.txtAttachedFilter);
        this.pnlFilters.Name = "pnlFilters";
        // 
        // txtEmbeddedFilter
        // 
        resources.ApplyResources(this.txtEmbeddedFilter, "txtEmbeddedFilter");
        this.txtEmbeddedFilter.SetFilterText(string.Empty);
        this.txtEmbeddedFilter.Name = "txtEmbeddedFilter";
        // 
        // txtAttachedFilter
        // 
        resources.ApplyResources(this.txtAttachedFilter, "txtAttachedFilter");
        this.txtAttachedFilter.SetFilterText(string.Empty);
        this.txtAttachedFilter.Name = "txtAttachedFilter";
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.grpFilters);
        this.DoubleBuffered = true;
        this.Name = "FilterEditor";
        this.Load += new System.EventHandler(this.FilterControl_Load);
        this.grpFilters.ResumeLayout(false);
        this.pnlFilters.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox grpFilters;
    private System.Windows.Forms.Panel pnlFilters;
    private FilterEditor txtEmbeddedFilter;
    private FilterEditor txtAttachedFilter;
}
