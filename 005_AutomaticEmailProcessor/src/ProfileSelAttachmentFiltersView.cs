/*
 * Edits the attachment filters of one task in a Profile, where the task type given to SetTaskType
 * picks which task section is used. Any type other than SaveAttachments or SaveToDB falls to the
 * print section. SetControlValues fills the filter panel from that section and shows the task
 * name. GetControlValues writes the panel's filters back to the same section. Set the task type
 * before either call so that reads and writes target the same section.
 */
using CysaVik;
using static CysaVik.Task;
using System.Drawing;
using System.Windows.Forms;

public sealed class ProfileSelAttachmentFiltersView : UserControl, IProfileSettingsView
{
    private Types _taskType;
    private System.ComponentModel.IContainer components = null;
    private Panel pnlSpacer;
    private Label lblHeader;
    private Label lblTaskType;
    private AttachmentFilterPanel selAttachmentFilters;

    public ProfileSelAttachmentFiltersView()
    {
        InitializeComponent();
    }

    public Types GetTaskType()
    {
        return _taskType;
    }

    public void SetTaskType(Types taskType)
    {
        _taskType = taskType;
    }

    public void GetControlValues(Profile p)
    {
        // Only the filter list is exported here, so the inline-attachments flag loaded by
        // SetControlValues is not written back by this method.
        if (GetTaskType() == Types.SaveAttachments)
        {
            selAttachmentFilters.ExportFilters(p.TaskSaveAttachments.AttachmentFilters);
        }
        else if (GetTaskType() == Types.SaveToDB)
        {
            selAttachmentFilters.ExportFilters(p.TaskSaveToDB.AttachmentFilters);
        }
        else
        {
            selAttachmentFilters.ExportFilters(p.TaskPrint.AttachmentFilters);
        }
    }

    public void SetControlValues(Profile p)
    {
        if (GetTaskType() == Types.SaveAttachments)
        {
            // The null-coalesce keeps the label text non-null if the task type has no display
            // string.
            lblTaskType.Text = Task.GetTaskTypeAsString(Types.SaveAttachments) ?? string.Empty;
            selAttachmentFilters.LoadFilters(p.TaskSaveAttachments.AttachmentFilters,
              p.TaskSaveAttachments.ProcessInlineAttachments);
        }
        else if (GetTaskType() == Types.SaveToDB)
        {
            lblTaskType.Text = Task.GetTaskTypeAsString(Types.SaveToDB) ?? string.Empty;
            selAttachmentFilters.LoadFilters(p.TaskSaveToDB.AttachmentFilters,
              p.TaskSaveToDB.ProcessInlineAttachments);
        }
        else
        {
            lblTaskType.Text = Task.GetTaskTypeAsString(Types.Print) ?? string.Empty;
            selAttachmentFilters.LoadFilters(p.TaskPrint.AttachmentFilters, p.TaskPrint.ProcessInlineAttachments);
        }
    }

    /// <summary>
    /// Nothing in the profile is checked, so this view never blocks saving.
    /// </summary>
    public bool IsValid(Profile p)
    {
        return true;
    }

    public string GetFormattedCaption(string format)
    {
        // The panel's GetTotalHeight value is what fills the caption placeholder.
        int af = selAttachmentFilters.GetTotalHeight();

        if (af > 0)
        {
            return string.Format(format, af);
        }

        // With no value to show, the last space-separated word is dropped: "Filters ({0})" becomes
        // "Filters".
        return format.Substring(0, format.LastIndexOf(' '));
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileSelAttachmentFiltersView));
        this.pnlSpacer = new Panel();
        this.lblHeader = new Label();
        this.lblTaskType = new Label();
        this.selAttachmentFilters = new AttachmentFilterPanel();
        this.SuspendLayout();
        //
        // pnlSpacer
        //
        resources.ApplyResources(this.pnlSpacer, StringResourceDecoder.GetString(-1819888107));
        this.pnlSpacer.Name = StringResourceDecoder.GetString(-1819888107);
        //
        // lblHeader
        //
        this.lblHeader.BackColor = Color.FromArgb(248, 248, 248);
        resources.ApplyResources(this.lblHeader, StringResourceDecoder.GetString(-1819888371));
        this.lblHeader.ForeColor = Color.DimGray;
        this.lblHeader.Name = StringResourceDecoder.GetString(-1819888371);
        //
        // lblTaskType
        //
        this.lblTaskType.BackColor = Color.FromArgb(240, 240, 240);
        resources.ApplyResources(this.lblTaskType, StringResourceDecoder.GetString(-1819896066));
        this.lblTaskType.ForeColor = Color.DimGray;
        this.lblTaskType.Name = StringResourceDecoder.GetString(-1819896066);
        //
        // selAttachmentFilters
        //
        this.selAttachmentFilters.BackColor = SystemColors.Window;
        resources.ApplyResources(this.selAttachmentFilters, StringResourceDecoder.GetString(-1819896084));
        this.selAttachmentFilters.Name = StringResourceDecoder.GetString(-1819896084);
        //
        // ProfileSelAttachmentFiltersView
        //
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Window;
        this.Controls.Add(this.selAttachmentFilters);
        this.Controls.Add(this.pnlSpacer);
        this.Controls.Add(this.lblHeader);
        this.Controls.Add(this.lblTaskType);
        this.Name = StringResourceDecoder.GetString(-1819896292);
        this.ResumeLayout(false);
    }
}
