/*
 * Shows an icon and a message saying whether the profile manager's license manager reports a valid
 * license. Reset refreshes both parts, and SetEnabled only toggles visibility.
 */
using System.Drawing;
using System.Windows.Forms;
using Decryption.Version4;

public sealed class StatusControl : UserControl, IResettableFlag
{
    private System.ComponentModel.IContainer components = null;
    private TableLayoutPanel tlpStatus;
    private PictureBox picStatus;
    private Label lblStatus;

    public StatusControl()
    {
        InitializeComponent();

        // This runs after InitializeComponent, so the system message-box font replaces the
        // designer font.
        this.Font = new System.Drawing.Font(SystemFonts.MessageBoxFont, System.Drawing.FontStyle.Regular);
    }

    public void Reset()
    {
        // The cast assumes the manager is an LManager4 and throws InvalidCastException otherwise.
        if (((LManager4)ProfileManager.Instance.GetLicenseManager()).Valid == false)
        {
            picStatus.Image = ImageResources.Image20();
            lblStatus.Text = ResourceText.LicenseInvalid();
        }
        else
        {
            picStatus.Image = ImageResources.Image39();
            lblStatus.Text = ResourceText.LicenseGood();
        }
    }

    public void SetEnabled(bool show)
    {
        Visible = show;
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusControl));
        this.tlpStatus = new TableLayoutPanel();
        this.picStatus = new PictureBox();
        this.lblStatus = new Label();
        this.tlpStatus.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
        this.SuspendLayout();
        //
        // tlpStatus
        //
        resources.ApplyResources(this.tlpStatus, StringResourceDecoder.GetString(-1819884464));
        this.tlpStatus.Controls.Add(this.picStatus, 0, 0);
        this.tlpStatus.Controls.Add(this.lblStatus, 1, 0);
        this.tlpStatus.Name = StringResourceDecoder.GetString(-1819884464);
        //
        // picStatus
        //
        this.picStatus.Image = ImageResources.Image39();
        resources.ApplyResources(this.picStatus, StringResourceDecoder.GetString(-1819877469));
        this.picStatus.Name = StringResourceDecoder.GetString(-1819877469);
        this.picStatus.TabStop = false;
        //
        // lblStatus
        //
        resources.ApplyResources(this.lblStatus, StringResourceDecoder.GetString(-1819877422));
        this.lblStatus.Name = StringResourceDecoder.GetString(-1819877422);
        //
        // StatusControl
        //
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.tlpStatus);
        this.Name = StringResourceDecoder.GetString(-1819877438);
        this.tlpStatus.ResumeLayout(false);
        this.tlpStatus.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
        this.ResumeLayout(false);
    }
}
