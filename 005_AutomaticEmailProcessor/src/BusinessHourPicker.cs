/*
 * A user control that edits a BusinessHour as two time-only up-down pickers, a from time and a to
 * time, placed in one table row around a separator label. Each read of BusinessHour builds a new
 * value from the pickers, and each write pushes From and To into them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CysaVik;

public sealed class BusinessHourPicker: UserControl
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.DateTimePicker fromPicker;
    private System.Windows.Forms.DateTimePicker toPicker;
    private System.Windows.Forms.Label separatorLabel;

    public BusinessHourPicker()
    {
        InitializeComponent();
    }
    
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public BusinessHour BusinessHour
    {
        get
        {
            // In the designer an empty BusinessHour is returned so the designer never reads the
            // pickers.
            if (this.DesignMode)
            {
                return new CysaVik.BusinessHour();
            }else 
            {
                return new CysaVik.BusinessHour()
                {
                    From = fromPicker.Value,
                    To = toPicker.Value
                };
            }
        }

        set
        {
            fromPicker.Value = value.From;
            toPicker.Value = value.To;
        }
    }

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BusinessHourPicker));
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.toPicker = new System.Windows.Forms.DateTimePicker();
        this.fromPicker = new System.Windows.Forms.DateTimePicker();
        this.separatorLabel = new System.Windows.Forms.Label();
        this.tableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        resources.ApplyResources(this.tableLayoutPanel, StringResourceDecoder.GetString(-1819884464));
        this.tableLayoutPanel.Controls.Add(this.toPicker, 2, 0);
        this.tableLayoutPanel.Controls.Add(this.fromPicker, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.separatorLabel, 1, 0);
        this.tableLayoutPanel.Name = StringResourceDecoder.GetString(-1819884464);
        resources.ApplyResources(this.toPicker, StringResourceDecoder.GetString(-1819882736));
        this.toPicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
        this.toPicker.Name = StringResourceDecoder.GetString(-1819882736);
        this.toPicker.ShowUpDown = true;
        resources.ApplyResources(this.fromPicker, StringResourceDecoder.GetString(-1819882547));
        this.fromPicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
        this.fromPicker.Name = StringResourceDecoder.GetString(-1819882547);
        this.fromPicker.ShowUpDown = true;
        resources.ApplyResources(this.separatorLabel, StringResourceDecoder.GetString(-1819882497));
        this.separatorLabel.Name = StringResourceDecoder.GetString(-1819882497);
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel);
        this.DoubleBuffered = true;
        this.Name = StringResourceDecoder.GetString(-1819901482);
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
