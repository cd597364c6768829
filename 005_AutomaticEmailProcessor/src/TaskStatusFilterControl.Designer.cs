using CysaVik;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

public sealed class TaskStatusFilterControl : UserControl
{
    private IContainer components;
    private GroupBox gbMain;
    private TableLayoutPanel tlpMain;
    private ComboBox cbStatuses;

    #region Public Methods
    public TaskStatusFilterControl()
    {
        InitializeComponent();

        cbStatuses.MouseWheel += (sender, e) =>
        {
            ((HandledMouseEventArgs)e).Handled = true;
        };
    }

    public TaskStatusFilter GetFilter()
    {
        if (cbStatuses.DataSource == null)
        {
            return new TaskStatusFilter();
        }

        return new TaskStatusFilter
        {
            StatusType = (TaskStatusFilter.StatusTypes)cbStatuses.SelectedValue
        };
    }

    public void SetFilter(TaskStatusFilter theFilter)
    {
        if (cbStatuses.DataSource == null)
        {
            setupData();
        }

        cbStatuses.SelectedValue = theFilter.StatusType;
    }
    #endregion

    #region Private Methods
    private void setupData()
    {
        cbStatuses.DisplayMember = StringAssets.common_Text;
        cbStatuses.ValueMember = StringAssets.common_Value;
        cbStatuses.DataSource = Enum.GetValues(typeof(TaskStatusFilter.StatusTypes))
            .Cast<TaskStatusFilter.StatusTypes>()
            .Select(thisType => new IdLabelPair<TaskStatusFilter.StatusTypes, string>(
                thisType,
                TaskStatusFilter.GetStatusTypeName(thisType)))
            .ToList();
    }
    #endregion

    #region Protected Methods
    protected override void Dispose(bool theDisposing)
    {
        if (theDisposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(theDisposing);
    }
    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskStatusFilterControl));
        this.gbMain = new System.Windows.Forms.GroupBox();
        this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
        this.cbStatuses = new System.Windows.Forms.ComboBox();
        this.gbMain.SuspendLayout();
        this.tlpMain.SuspendLayout();
        this.SuspendLayout();
        // 
        // gbMain
        // 
        this.gbMain.Controls.Add(this.tlpMain);
        resources.ApplyResources(this.gbMain, "gbMain");
        this.gbMain.Name = "gbMain";
        this.gbMain.TabStop = false;
        // 
        // tlpMain
        // 
        resources.ApplyResources(this.tlpMain, "tlpMain");
        this.tlpMain.Controls.Add(this.cbStatuses, 0, 0);
        this.tlpMain.Name = "tlpMain";
        // 
        // cbStatuses
        // 
        this.cbStatuses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbStatuses.FormattingEnabled = true;
        resources.ApplyResources(this.cbStatuses, "cbStatuses");
        this.cbStatuses.Name = "cbStatuses";
        // 
        // TaskTypeFilterControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.gbMain);
        this.DoubleBuffered = true;
        this.Name = "TaskTypeFilterControl";
        this.gbMain.ResumeLayout(false);
        this.tlpMain.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion
}
