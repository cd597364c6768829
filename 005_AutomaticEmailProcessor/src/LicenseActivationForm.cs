/*
 * Runs a three-step license activation dialog whose three panels all fill one group box, with only
 * the current step's panel enabled and the step kept in _curShowingForm. The panels are created in
 * the Shown handler, so _Show and the button handlers rely on the form having been shown first.
 * The Next button saves the entered text as license.client.xml in the app-data folder and reloads
 * the license files. It then goes to the status step if the license manager reports a valid
 * license, and otherwise to the confirmation step with that text. Cancel returns to text entry,
 * and a change on the confirmation panel jumps to the status step.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CysaVik;
using Decryption.Version4;
using System.Drawing;
using LicenseManager = Decryption.Version4.LManager4;

public sealed class LicenseActivationForm : Form
{
    /// <summary>
    /// Each value names one step: LogoForm1 is the text-entry panel (_form1), LogoForm2 the
    /// confirmation panel (_form2), LicenceForm1 the status panel (_form3).
    /// </summary>
    private enum Forms
    {
        LogoForm1,
        LogoForm2,
        LicenceForm1
    }
    private ITextReader        _form1;
    private IConfirmationPanel _form2;
    private IResettableFlag    _form3;

    /// <summary>
    /// btnExit_Click branches on this value, so it must be set only through _Show.
    /// </summary>
    private Forms _curShowingForm;

    private IContainer components;
    private Label label1;
    private TableLayoutPanel tableLayoutPanel1;
    private PictureBox pictureBox1;
    private Button btnExit;
    private GroupBox grpWindow;
    private Button btnCancel;
    private LinkLabel linkLabel1;
    private TableLayoutPanel tableLayoutPanel2;

    public LicenseActivationForm()
    {
        InitializeComponent();
        // Set after InitializeComponent so that it replaces the font applied from resources.
        Font = new Font(SystemFonts.MessageBoxFont,FontStyle.Regular);
    }

    private void LicenseActivationForm_Shown(object sender, EventArgs e)
    {
        _form1 = new AlphanumericInputPanel();
        ((AlphanumericInputPanel)_form1).Dock = DockStyle.Fill;
        grpWindow.Controls.Add((AlphanumericInputPanel)_form1);

        _form2 = new ConfirmationPanel();
        // The handler is appended by reading the current delegate, combining it and writing it
        // back.
        _form2.SetChangedHandler(_form2.GetChangedHandler() + new EventHandler(_Form2OnChanged));
        ((ConfirmationPanel)_form2).Dock = DockStyle.Fill;
        grpWindow.Controls.Add((ConfirmationPanel)_form2);

        _form3 = new StatusControl();
        ((StatusControl)_form3).Dock = DockStyle.Fill;
        grpWindow.Controls.Add((StatusControl)_form3);

        _Show(Forms.LogoForm1);
    }

    private void btnExit_Click(object sender, EventArgs e)
    {
        if (_curShowingForm == Forms.LogoForm1)
        {
            string xml = _form1.ReadText();
            // Blank or whitespace input leaves the user on the first step and writes nothing.
            if (string.IsNullOrWhiteSpace(xml))
            {
                return;
            }

            // Overwrites any earlier file, encoded as UTF-8.
            System.IO.File.WriteAllText(AppData.GetAppDataPath($"license.client.xml"), xml, System.Text.Encoding.UTF8);

            ((LicenseManager)ProfileManager.Instance.GetLicenseManager()).ReadLicenseFiles(AppData.GetAppDataDirectory());
            // Valid is checked only after the reload above, so it reflects the text just saved.
            if (((LicenseManager)ProfileManager.Instance.GetLicenseManager()).Valid)
            {
                _form3.Reset();
                _Show(Forms.LicenceForm1);
            }
            else
            {
                // Hands the rejected text to the confirmation panel.
                _form2.SetLabel(xml);
                _Show(Forms.LogoForm2);
            }
        }
        else if (_curShowingForm == Forms.LogoForm2)
        {
            ((LicenseManager)ProfileManager.Instance.GetLicenseManager()).ReadLicenseFiles(AppData.GetAppDataDirectory());

            // Unlike the first step, this reaches the status step whether or not the license is
            // valid.
            _form3.Reset();
            _Show(Forms.LicenceForm1);
        }
        else
        {
            // On the status step the button reads Close.
            Close();
        }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        _Show(Forms.LogoForm1);
    }

    private void LinkLabel1OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        System.Diagnostics.Process.Start(AppPaths.ConfigFilePath);
    }

    private void _DidReceiveCancelEvent()
    {
        _form3.Reset();
        _Show(Forms.LicenceForm1);
    }

    private void _Show(Forms formToShow)
    {
        // All three panels stay in the group box, and only the target step's panel is passed true.
        _form1.SetEnabled(formToShow == Forms.LogoForm1);
        _form2.SetEnabled(formToShow == Forms.LogoForm2);
        _form3.SetEnabled(formToShow == Forms.LicenceForm1);

        switch (formToShow)
        {
            case Forms.LogoForm1:
            case Forms.LogoForm2:
                btnExit.Text = ResourceText.GetNextButtonText();
                break;
            case Forms.LicenceForm1:
                btnExit.Text = ResourceText.GetCloseButtonText();
                break;
        }

        // Cancel is hidden only on the status step with a valid license; on the status step with
        // an invalid license it stays visible so the user can go back.
        btnCancel.Visible = formToShow != Forms.LicenceForm1 || !((LicenseManager)ProfileManager.Instance.GetLicenseManager()).Valid;

        _curShowingForm = formToShow;
    }

    private void _Form2OnChanged(object sender, EventArgs e)
    {
        _DidReceiveCancelEvent();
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

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseActivationForm));
        this.label1 = new System.Windows.Forms.Label();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.btnExit = new System.Windows.Forms.Button();
        this.grpWindow = new System.Windows.Forms.GroupBox();
        this.btnCancel = new System.Windows.Forms.Button();
        this.linkLabel1 = new System.Windows.Forms.LinkLabel();
        this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.tableLayoutPanel2.SuspendLayout();
        this.SuspendLayout();
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, StringResourceDecoder.GetString(-1819886602));
        this.label1.Name = StringResourceDecoder.GetString(-1819886602);
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, StringResourceDecoder.GetString(-1819882870));
        this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
        this.tableLayoutPanel1.Name = StringResourceDecoder.GetString(-1819882870);
        // 
        // pictureBox1
        // 
        this.pictureBox1.Image = (System.Drawing.Image)ImageResources.Image05();
        resources.ApplyResources(this.pictureBox1, StringResourceDecoder.GetString(-1819877663));
        this.pictureBox1.Name = StringResourceDecoder.GetString(-1819877663);
        this.pictureBox1.TabStop = false;
        // 
        // btnExit
        // 
        resources.ApplyResources(this.btnExit, StringResourceDecoder.GetString(-1819887344));
        this.btnExit.Name = StringResourceDecoder.GetString(-1819887344);
        this.btnExit.UseVisualStyleBackColor = true;
        this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
        // 
        // grpWindow
        // 
        this.grpWindow.BackColor = System.Drawing.SystemColors.Control;
        resources.ApplyResources(this.grpWindow, "grpEmailReadStatus");
        this.grpWindow.Name = "grpEmailReadStatus";
        this.grpWindow.TabStop = false;
        // 
        // btnCancel
        // 
        resources.ApplyResources(this.btnCancel, StringResourceDecoder.GetString(-1819887358));
        this.btnCancel.Name = StringResourceDecoder.GetString(-1819887358);
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // linkLabel1
        // 
        resources.ApplyResources(this.linkLabel1, StringResourceDecoder.GetString(-1819887308));
        this.linkLabel1.Name = StringResourceDecoder.GetString(-1819887308);
        this.linkLabel1.TabStop = true;
        this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel1OnLinkClicked);
        // 
        // tableLayoutPanel2
        // 
        resources.ApplyResources(this.tableLayoutPanel2, StringResourceDecoder.GetString(-1819887321));
        this.tableLayoutPanel2.Controls.Add(this.linkLabel1, 0, 0);
        this.tableLayoutPanel2.Controls.Add(this.btnCancel, 1, 0);
        this.tableLayoutPanel2.Controls.Add(this.btnExit, 2, 0);
        this.tableLayoutPanel2.Name = StringResourceDecoder.GetString(-1819887321);
        // 
        // LicenseActivationForm
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.grpWindow);
        this.Controls.Add(this.tableLayoutPanel2);
        this.Controls.Add(this.tableLayoutPanel1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResourceDecoder.GetString(-1819887275);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Shown += new System.EventHandler(this.LicenseActivationForm_Shown);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.tableLayoutPanel2.ResumeLayout(false);
        this.tableLayoutPanel2.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
}
