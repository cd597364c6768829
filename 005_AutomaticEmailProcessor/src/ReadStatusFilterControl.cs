/*
 * Lets the user pick an email read-status filter from a drop-down list built from every
 * StatusTypes value. The list is filled lazily on the first SetFilter call. Until then, Get
 * returns a default filter instead of reading a selection.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

public sealed class ReadStatusFilterControl : UserControl
{
    public ReadStatusFilterControl()
    {
        InitializeComponent();
        // Marking wheel events as handled stops scrolling over the closed box from changing the
        // selection.
        cboEmailReadStatus.MouseWheel += (_, e) => ((HandledMouseEventArgs)e).Handled = true;
    }

    public EmailReadStatusFilter Get() =>
        cboEmailReadStatus.DataSource == null ? new EmailReadStatusFilter() : new EmailReadStatusFilter
        {
            StatusType = (EmailReadStatusFilter.StatusTypes)cboEmailReadStatus.SelectedValue
        };

    public void SetFilter(EmailReadStatusFilter gui)
    {
        // Init runs only while no data source is set, so the list is built once.
        if (cboEmailReadStatus.DataSource == null) Init();

        cboEmailReadStatus.SelectedValue = gui.StatusType;
    }

    private void Init()
    {
        // These must match the anonymous type's property names below, including case.
        cboEmailReadStatus.DisplayMember = "name";
        cboEmailReadStatus.ValueMember = "value";
        // ToList is needed because DataSource accepts an IList, not a lazy sequence.
        cboEmailReadStatus.DataSource = Enum
            .GetValues(typeof(EmailReadStatusFilter.StatusTypes))
            .Cast<EmailReadStatusFilter.StatusTypes>()
            .Select(x => new { value = x, name = EmailReadStatusFilter.GetStatusTypeName(x) })
            .ToList();
    }

    #region dispose

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion dispose

    #region Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadStatusFilterControl));
        this.grpEmailReadStatus = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.cboEmailReadStatus = new System.Windows.Forms.ComboBox();
        this.grpEmailReadStatus.SuspendLayout();
        this.tableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // grpEmailReadStatus
        // 
        resources.ApplyResources(this.grpEmailReadStatus, "grpEmailReadStatus");
        this.grpEmailReadStatus.Controls.Add(this.tableLayoutPanel1);
        this.grpEmailReadStatus.Name = "grpEmailReadStatus";
        this.grpEmailReadStatus.TabStop = false;
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.Controls.Add(this.cboEmailReadStatus, 0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // cboEmailReadStatus
        // 
        resources.ApplyResources(this.cboEmailReadStatus, "cboEmailReadStatus");
        this.cboEmailReadStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboEmailReadStatus.FormattingEnabled = true;
        this.cboEmailReadStatus.Name = "cboEmailReadStatus";
        // 
        // ReadStatusFilterControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.grpEmailReadStatus);
        this.DoubleBuffered = true;
        this.Name = "cEmailReadStatusControl";
        this.grpEmailReadStatus.ResumeLayout(false);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private IContainer components;
    private GroupBox grpEmailReadStatus;
    private TableLayoutPanel tableLayoutPanel1;
    private ComboBox cboEmailReadStatus;
}
