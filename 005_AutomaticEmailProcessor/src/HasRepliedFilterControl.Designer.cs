using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

public sealed class HasRepliedFilterControl : UserControl
{
    private IContainer components;

    public HasRepliedFilterControl()
    {
        InitializeComponent();

        cmbStatus.MouseWheel += (sender, e) => ((HandledMouseEventArgs) e).Handled = true; // Prevent mouse scroll from changing controls
    }

    public HasRepliedStatusFilter GetFilter()
    {
        if (cmbStatus.DataSource == null)
            return new HasRepliedStatusFilter();

        return new HasRepliedStatusFilter {StatusType = (HasRepliedStatusFilter.StatusTypes) cmbStatus.SelectedValue};
    }

    public void SetFilter(HasRepliedStatusFilter newFilter)
    {
        if (cmbStatus.DataSource == null)
            SetStatusTypes();

        cmbStatus.SelectedValue = newFilter.StatusType;
    }

    private void SetStatusTypes()
    {
        cmbStatus.DisplayMember = "Key";
        cmbStatus.ValueMember = "Value";

        cmbStatus.DataSource = Enum.GetValues(typeof(HasRepliedStatusFilter.StatusTypes))
            .Cast<HasRepliedStatusFilter.StatusTypes>()
            .Select(st => new IdLabelPair<HasRepliedStatusFilter.StatusTypes, string>(st, HasRepliedStatusFilter.GetStatusTypeName(st)))
            .ToList();
    }

    #region Component Designer generated code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HasRepliedFilterControl));
        grpHasReplied = new System.Windows.Forms.GroupBox();
        tblMainLayout = new System.Windows.Forms.TableLayoutPanel();
        cmbStatus = new System.Windows.Forms.ComboBox();
        grpHasReplied.SuspendLayout();
        tblMainLayout.SuspendLayout();
        SuspendLayout();
        // 
        // grpHasReplied
        // 
        resources.ApplyResources(grpHasReplied, "grpHasReplied");
        grpHasReplied.Controls.Add(tblMainLayout);
        grpHasReplied.Name = "grpHasReplied";
        grpHasReplied.TabStop = false;
        // 
        // tblMainLayout
        // 
        resources.ApplyResources(tblMainLayout, "tblMainLayout");
        tblMainLayout.Controls.Add(cmbStatus, 0, 0);
        tblMainLayout.Name = "tblMainLayout";
        // 
        // cmbStatus
        // 
        resources.ApplyResources(cmbStatus, "cmbStatus");
        cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbStatus.FormattingEnabled = true;
        cmbStatus.Name = "cmbStatus";
        // 
        // HasRepliedFilterUserControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(grpHasReplied);
        DoubleBuffered = true;
        Name = "HasRepliedFilterUserControl";
        grpHasReplied.ResumeLayout(false);
        tblMainLayout.ResumeLayout(false);
        ResumeLayout(false);
    }

    private GroupBox grpHasReplied;
    private TableLayoutPanel tblMainLayout;
    private ComboBox cmbStatus;

    #endregion
}
