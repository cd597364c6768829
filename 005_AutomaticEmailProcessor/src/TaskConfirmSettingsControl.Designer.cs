using System.ComponentModel;
using System.Windows.Forms;

partial class TaskConfirmSettingsControl
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    /// Clean up any resources being used. Genutzte Ressourcen bereinigen. 
    /// </summary>
    /// <param name="pDisposing">true if managed resources should be
    /// disposed; otherwise, false.</param>
    protected override void Dispose(bool pDisposing)
    {
        if (pDisposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(pDisposing);
    }
}

partial class TaskConfirmSettingsControl
{
    private Label lblHeader;
    private Label lblDescription;

    private TableLayoutPanel tlpMain;

    private Label lblURLPrefix;
    private TextBox tbURLPrefix;
    private TextBox tbMandatoryPartOfResult;
    private Label lblHelpEnterURLPrefix;

    private TableLayoutPanel tlpURLPrefix;
    private Label lblMandatoryPartOfResult;
    private TableLayoutPanel tlpMandatoryPartOfResult;
    private Label lblHelpEnterMandatoryPartOfResult;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskConfirmSettingsControl));
        this.lblDescription = new System.Windows.Forms.Label();
        this.lblHeader = new System.Windows.Forms.Label();
        this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
        this.tlpMandatoryPartOfResult = new System.Windows.Forms.TableLayoutPanel();
        this.lblHelpEnterMandatoryPartOfResult = new System.Windows.Forms.Label();
        this.lblMandatoryPartOfResult = new System.Windows.Forms.Label();
        this.tbMandatoryPartOfResult = new System.Windows.Forms.TextBox();
        this.tlpURLPrefix = new System.Windows.Forms.TableLayoutPanel();
        this.lblURLPrefix = new System.Windows.Forms.Label();
        this.lblHelpEnterURLPrefix = new System.Windows.Forms.Label();
        this.tbURLPrefix = new System.Windows.Forms.TextBox();
        this.tlpMain.SuspendLayout();
        this.tlpMandatoryPartOfResult.SuspendLayout();
        this.tlpURLPrefix.SuspendLayout();
        this.SuspendLayout();
        resources.ApplyResources(this.lblDescription, "lblDescription");
        this.lblDescription.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
        this.lblDescription.ForeColor = System.Drawing.Color.DimGray;
        this.lblDescription.Name = "lblDescription";
        resources.ApplyResources(this.lblHeader, "lblHeader");
        this.lblHeader.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        this.lblHeader.ForeColor = System.Drawing.Color.DimGray;
        this.lblHeader.Name = "lblHeader";
        resources.ApplyResources(this.tlpMain, "tlpMain");
        this.tlpMain.Controls.Add(this.tlpMandatoryPartOfResult, 0, 2);
        this.tlpMain.Controls.Add(this.tbMandatoryPartOfResult, 0, 3);
        this.tlpMain.Controls.Add(this.tlpURLPrefix, 0, 0);
        this.tlpMain.Controls.Add(this.tbURLPrefix, 0, 1);
        this.tlpMain.Name = "tlpMain";
        resources.ApplyResources(this.tlpMandatoryPartOfResult, "tlpMandatoryPartOfResult");
        this.tlpMandatoryPartOfResult.Controls.Add(this.lblHelpEnterMandatoryPartOfResult, 1, 0);
        this.tlpMandatoryPartOfResult.Controls.Add(this.lblMandatoryPartOfResult, 0, 0);
        this.tlpMandatoryPartOfResult.Name = "tlpMandatoryPartOfResult";
        resources.ApplyResources(this.lblHelpEnterMandatoryPartOfResult, "lblHelpEnterMandatoryPartOfResult");
        this.lblHelpEnterMandatoryPartOfResult.ForeColor = System.Drawing.Color.Gray;
        this.lblHelpEnterMandatoryPartOfResult.Name = "lblHelpEnterMandatoryPartOfResult";
        resources.ApplyResources(this.lblMandatoryPartOfResult, "lblMandatoryPartOfResult");
        this.lblMandatoryPartOfResult.Name = "lblMandatoryPartOfResult";
        resources.ApplyResources(this.tbMandatoryPartOfResult, "tbMandatoryPartOfResult");
        this.tbMandatoryPartOfResult.Name = "tbMandatoryPartOfResult";
        resources.ApplyResources(this.tlpURLPrefix, "tlpURLPrefix");
        this.tlpURLPrefix.Controls.Add(this.lblURLPrefix, 0, 0);
        this.tlpURLPrefix.Controls.Add(this.lblHelpEnterURLPrefix, 1, 0);
        this.tlpURLPrefix.Name = "tlpURLPrefix";
        resources.ApplyResources(this.lblURLPrefix, "lblURLPrefix");
        this.lblURLPrefix.Name = "lblURLPrefix";
        resources.ApplyResources(this.lblHelpEnterURLPrefix, "lblHelpEnterURLPrefix");
        this.lblHelpEnterURLPrefix.ForeColor = System.Drawing.Color.Gray;
        this.lblHelpEnterURLPrefix.Name = "lblHelpEnterURLPrefix";
        resources.ApplyResources(this.tbURLPrefix, "tbURLPrefix");
        this.tbURLPrefix.Name = "tbURLPrefix";
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tlpMain);
        this.Controls.Add(this.lblDescription);
        this.Controls.Add(this.lblHeader);
        this.DoubleBuffered = true;
        this.Name = "TaskConfirmCtrl";
        this.tlpMain.ResumeLayout(false);
        this.tlpMain.PerformLayout();
        this.tlpMandatoryPartOfResult.ResumeLayout(false);
        this.tlpMandatoryPartOfResult.PerformLayout();
        this.tlpURLPrefix.ResumeLayout(false);
        this.tlpURLPrefix.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
