/*
 * Shows license activation details, and other code drives it through ILicensePanel. SetLabel fills
 * the text box from a license key, and SetEnabled shows or hides the whole panel. The reload
 * button rereads license files from the application data directory. The handler stored by
 * SetChangedHandler is invoked only when the license manager then reports Valid. The folder button
 * starts a process with that directory formatted into its arguments, and links in the text box are
 * opened by Process.Start.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

public sealed class LicenseActivationPanel : UserControl, ILicensePanel
{
    #region - Fields -
    /// <summary>
    /// Stays null until SetChangedHandler is called. The reload click uses a null-conditional
    /// invoke, so a null handler does nothing.
    /// </summary>
    private EventHandler changedHandler;
    private System.ComponentModel.IContainer components = null;
    #endregion

    #region - Controls -
    private System.Windows.Forms.TableLayoutPanel layoutPanel;
    private System.Windows.Forms.Label titleLabel;
    private System.Windows.Forms.Label linkLabel;
    private System.Windows.Forms.RichTextBox licenseTextBox;
    private System.Windows.Forms.Button openFolderButton;
    private System.Windows.Forms.Button reloadLicenseButton;
    private System.Windows.Forms.Label hintLabel;
    private System.Windows.Forms.Panel upperSeparatorPanel;
    private System.Windows.Forms.Panel lowerSeparatorPanel;
    private System.Windows.Forms.Label infoLabel;
    #endregion

    #region - Constructors -
    public LicenseActivationPanel() : base()
    {
        InitializeComponent();

        // This is set after InitializeComponent, so it replaces any font applied from resources
        // there.
        Font = new System.Drawing.Font(System.Drawing.SystemFonts.MessageBoxFont, System.Drawing.FontStyle.Regular);
    }
    #endregion

    #region - Changed handler -
    public EventHandler GetChangedHandler()
    {
        return changedHandler;
    }
    public void SetChangedHandler(EventHandler handler)
    {
        changedHandler = handler;
    }
    #endregion

    #region - Events -
    private void ReloadLicenseButton_Click(object sender, EventArgs e)
    {
        ((Decryption.Version4.LManager4)ProfileManager.Instance.GetLicenseManager()).ReadLicenseFiles(CysaVik.AppData.GetAppDataDirectory());
        // If reading the files leaves the manager invalid, no handler is invoked and the panel
        // shows no change.
        if (((Decryption.Version4.LManager4)ProfileManager.Instance.GetLicenseManager()).Valid)
        {
            GetChangedHandler()?.Invoke(this, EventArgs.Empty);
        }
    }
    private void OpenFolderButton_Click(object sender, EventArgs e)
    {
        // When the directory does not exist, no process is started and nothing is reported.
        if (Directory.Exists(CysaVik.AppData.GetAppDataDirectory()) == true)
        {
            Process.Start(StringResourceDecoder.GetString(-1819883008), string.Format(StringResourceDecoder.GetString(-1819879260), CysaVik.AppData.GetAppDataDirectory()));
        }
    }
    #endregion

    #region - ILicensePanel -
    public void SetEnabled(bool enabled)
    {
        // Toggles Visible rather than Enabled, so a disabled panel also takes up no visible space.
        Visible = enabled;
    }
    public void SetLabel(string licenseKey)
    {
        // The key's hash is wrapped between two fixed strings. The whole result, fixed parts
        // included, is lowercased before display.
        string LicenseKeyHash = Decryption.Version4.HashProvider.GetLicenseKeyHash(licenseKey);
        string PublicKeyBlob = StringResourceDecoder.GetString(-1819879256) + LicenseKeyHash + StringResourceDecoder.GetString(-1819879196);
        licenseTextBox.Text = PublicKeyBlob.ToLower();
    }
    #endregion

    #region - Methods (event handler) -
    private void LicenseTextBox_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
    {
        // The clicked link text is passed unchanged as the program to start.
        Process.Start(e.LinkText);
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
    /// The layout rows run from title (0) and reload button (1) down to link label (6), text box
    /// (7) and folder button (8).
    /// </summary>
    private void InitializeComponent()
    { 
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseActivationPanel));
        this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.titleLabel = new System.Windows.Forms.Label();
        this.linkLabel = new System.Windows.Forms.Label();
        this.licenseTextBox = new System.Windows.Forms.RichTextBox();
        this.openFolderButton = new System.Windows.Forms.Button();
        this.reloadLicenseButton = new System.Windows.Forms.Button();
        this.hintLabel = new System.Windows.Forms.Label();
        this.upperSeparatorPanel = new System.Windows.Forms.Panel();
        this.lowerSeparatorPanel = new System.Windows.Forms.Panel();
        this.infoLabel = new System.Windows.Forms.Label();
        this.layoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // layoutPanel
        // 
        resources.ApplyResources(this.layoutPanel, StringResourceDecoder.GetString(-1819879408));
        this.layoutPanel.Controls.Add(this.titleLabel, 0, 0);
        this.layoutPanel.Controls.Add(this.linkLabel, 0, 6);
        this.layoutPanel.Controls.Add(this.licenseTextBox, 0, 7);
        this.layoutPanel.Controls.Add(this.openFolderButton, 0, 8);
        this.layoutPanel.Controls.Add(this.reloadLicenseButton, 0, 1);
        this.layoutPanel.Controls.Add(this.hintLabel, 0, 3);
        this.layoutPanel.Controls.Add(this.upperSeparatorPanel, 0, 2);
        this.layoutPanel.Controls.Add(this.lowerSeparatorPanel, 0, 4);
        this.layoutPanel.Controls.Add(this.infoLabel, 0, 5);
        this.layoutPanel.Name = StringResourceDecoder.GetString(-1819879408);
        // 
        // titleLabel
        // 
        resources.ApplyResources(this.titleLabel, StringResourceDecoder.GetString(-1819882497));
        this.titleLabel.Name = StringResourceDecoder.GetString(-1819882497);
        // 
        // linkLabel
        // 
        resources.ApplyResources(this.linkLabel, StringResourceDecoder.GetString(-1819879265));
        this.linkLabel.Name = StringResourceDecoder.GetString(-1819879265);
        // 
        // licenseTextBox
        // 
        resources.ApplyResources(this.licenseTextBox, StringResourceDecoder.GetString(-1819879421));
        this.licenseTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.licenseTextBox.Name = StringResourceDecoder.GetString(-1819879421);
        this.licenseTextBox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(LicenseTextBox_LinkClicked);
        // 
        // openFolderButton
        // 
        this.openFolderButton.Image = global::ImageResources.Image22();
        resources.ApplyResources(this.openFolderButton, StringResourceDecoder.GetString(-1819879371));
        this.openFolderButton.Name = StringResourceDecoder.GetString(-1819879371);
        this.openFolderButton.UseVisualStyleBackColor = true;
        this.openFolderButton.Click += new System.EventHandler(OpenFolderButton_Click);
        // 
        // reloadLicenseButton
        // 
        this.reloadLicenseButton.Image = global::ImageResources.Image30();
        resources.ApplyResources(this.reloadLicenseButton, StringResourceDecoder.GetString(-1819879384));
        this.reloadLicenseButton.Name = StringResourceDecoder.GetString(-1819879384);
        this.reloadLicenseButton.UseVisualStyleBackColor = true;
        this.reloadLicenseButton.Click += new System.EventHandler(ReloadLicenseButton_Click);
        // 
        // hintLabel
        // 
        resources.ApplyResources(this.hintLabel, StringResourceDecoder.GetString(-1819879307));
        this.hintLabel.ForeColor = System.Drawing.Color.DimGray;
        this.hintLabel.Name = StringResourceDecoder.GetString(-1819879307);
        // 
        // upperSeparatorPanel
        // 
        resources.ApplyResources(this.upperSeparatorPanel, StringResourceDecoder.GetString(-1819879322));
        this.upperSeparatorPanel.BackColor = System.Drawing.Color.DimGray;
        this.upperSeparatorPanel.Name = StringResourceDecoder.GetString(-1819879322);
        // 
        // lowerSeparatorPanel
        // 
        resources.ApplyResources(this.lowerSeparatorPanel, StringResourceDecoder.GetString(-1819877481));
        this.lowerSeparatorPanel.BackColor = System.Drawing.Color.DimGray;
        this.lowerSeparatorPanel.Name = StringResourceDecoder.GetString(-1819877481);
        // 
        // infoLabel
        // 
        resources.ApplyResources(this.infoLabel, StringResourceDecoder.GetString(-1819882563));
        this.infoLabel.Name = StringResourceDecoder.GetString(-1819882563);
        // 
        // LicenseActivationPanel
        // 
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.layoutPanel);
        this.Name = StringResourceDecoder.GetString(-1819877501);
        this.layoutPanel.ResumeLayout(false);
        this.layoutPanel.PerformLayout();
        this.ResumeLayout(false);

    }
    #endregion
}
