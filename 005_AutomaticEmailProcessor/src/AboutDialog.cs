/*
 * Fills the About dialog's labels when it loads and opens paths from its link labels. The version
 * comes from ClickOnce when network-deployed, otherwise from the product version cut to three
 * parts. The product name is chosen from the license manager's state: one text for each licensed
 * type, a trial text otherwise.
 */
using System;
using System.Deployment.Application;
using System.Diagnostics;
using System.Windows.Forms;
using CysaVik;

public sealed partial class AboutDialog : Form
{
    //======================================================================
    // Constructors
    //======================================================================

    public AboutDialog()
    {
        this.InitializeComponent();
        // Set after InitializeComponent so it replaces the font applied from resources; label8
        // gets its own assignment so it matches even if its resources gave it a font of its own.
        this.Font = new System.Drawing.Font(System.Drawing.SystemFonts.MessageBoxFont, System.Drawing.FontStyle.Regular);
        this.label8.Font = new System.Drawing.Font(System.Drawing.SystemFonts.MessageBoxFont, System.Drawing.FontStyle.Regular);
    }
    
    //======================================================================
    // Event Handlers
    //======================================================================

    private void aboutDialogLoaded(object sender, EventArgs e)
    {
        this.labelAppInfo.Text = AppData.AppNamePlusVersion;

        //  set version label text
        if (ApplicationDeployment.IsNetworkDeployed)
        {
            this.labelVersion.Text = ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
        }
        else
        {
            string[] version = Application.ProductVersion.Split('.');
            this.labelVersion.Text = version[0] + "." + version[1] + "." + version[2];
        }

        //  add year to copyright
        this.labelCopyright.Text = this.labelCopyright.Text.Replace("Copyright © ", DateTime.Now.Year.ToString());
        
        //  registered user
        if (((Decryption.Version4.LManager4)ProfileManager.Instance.GetLicenseManager()).Valid)
        {
            // Only a valid license reaches here; the ADD type gets its own product text, every
            // other type shares the other one.
            if (((Decryption.Version4.LManager4)ProfileManager.Instance.GetLicenseManager()).FullLInfo.LType == Decryption.Version4.PIDType.ADD)
                this.labelProductName.Text = Resources.MsgSystemInfo.AEPLicensedEvolution;
            else
                this.labelProductName.Text = ResourceText.AEPLicensedConvert();
            // Returning skips the trial text below.
            return;
        }

        //  the trial version
        this.labelProductName.Text = ResourceText.AEPVersion();
    }
    
    private void mailClick( object sender, LinkLabelLinkClickedEventArgs e )
    {
        // Process.Start passes the path to the shell, which opens it with its associated handler.
        Process.Start( AppPaths.ConfigFilePath );
    }
    
    private void websiteClick( object sender, LinkLabelLinkClickedEventArgs e )
    {
        Process.Start( AppPaths.RootPath );
    }
    
    private void facebookClick( object sender, LinkLabelLinkClickedEventArgs e )
    {
        Process.Start( AppPaths.TempPath );
    }

    /// <summary>
    /// The dialog closes through buttonOk's DialogResult, not through this handler.
    /// </summary>
    private void okClick(object sender, EventArgs e)
    {
    }

    private void assetsClick(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Process.Start(AppPaths.PresetsPath);
    }

    private void downloadLatestVersionClick( object sender, LinkLabelLinkClickedEventArgs e )
    {
        Process.Start( AppPaths.DefaultPath );
    }
    
}
