/*
 * Builds a cached set of small envelope-shaped icons, one per Outlook provider name, and provides
 * a user control that edits an ordered list of simple mappings. Options_AdvancedIconTesting is a
 * singleton. LoadContactImages fills its ImageList once: it adds a generic blank icon first, then
 * one gradient icon for each distinct provider name found across the accounts and the namespace,
 * and it keeps a sorted list of those names. Each icon starts as DefaultIconFactory's 16×16 black
 * square with clipped corners on a white frame. ImageRenderer then fills it with a gradient and
 * recolors its outline. MappingsPanel loads mappings into stacked MappingNameBar controls and
 * reads them back in the same order for saving, and ValidateMappings rejects duplicate names.
 */
using CysaVik;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using stdole;

/// <summary>
/// Holds the shared provider icon list and the matching list of provider names. The private
/// constructor means the only instance is m_SingleInstance, so every caller reads and fills the
/// same state.
/// </summary>
public sealed class Options_AdvancedIconTesting
{
    #region Properties

    public static readonly Options_AdvancedIconTesting m_SingleInstance = new Options_AdvancedIconTesting();
    /// <summary>
    /// Null until LoadContactImages succeeds. LoadContactImages also resets it to null when loading
    /// fails, so a null value means the next load builds the list again.
    /// </summary>
    private ImageList onlineProvidersIconTest;

    #endregion Properties

    private Options_AdvancedIconTesting() { }

    #region Methods

    // Public Methods

    public ImageList GetImages()
    {
        return onlineProvidersIconTest;
    }

    public void AddItemToOnlineProviderIcon(ImageList iconItems)
    {
        onlineProvidersIconTest = iconItems;
    }

    public List<string> GetImageKeys()
    {
        return providersNames;
    }

    public void SetImageKeys(List<string> namesProvider)
    {
        providersNames = namesProvider;
    }

    /// <summary>
    /// Setting the list to null lets the next LoadContactImages call rebuild it, because that
    /// method does nothing while a list exists.
    /// </summary>
    public void ClearImages()
    {
        AddItemToOnlineProviderIcon(null);
    }

    /// <summary>
    /// Does nothing when the image list already exists, so repeated calls are cheap. If the Outlook
    /// instance is null, no list is created and a later call tries again.
    /// </summary>
    public void LoadContactImages(IntPtr pSrc)
    {
        if (GetImages() == null)
        {
            try
            {
                if (OutlookProvider.GetOutlookInstance(true) != null)
                {
                    // The pixel size is scaled from a base of 16. The bitmaps themselves are 16×16
                    // and are resized by the ImageList to this size when added.
                    int imgSize = IconHelper.ScaleValue(pSrc, 16);

                    // set the ImageList properties
                    AddItemToOnlineProviderIcon(new ImageList { ImageSize = new Size(imgSize, imgSize), ColorDepth = ColorDepth.Depth32Bit });
                    Bitmap genericBITMAP = ImageRenderer.CreateBlankIcon(DefaultIconFactory.CreateDefaultIcon());

                    // The generic icon is added before any provider icon, so it always sits at
                    // index 0.
                    GetImages().Images.Add(string.Empty, genericBITMAP);// Generic Image

                    // Shared across every account and the namespace-level pass, so a provider name
                    // seen in two places produces only one icon.
                    HashSet<string> uniqueProvidersPerAccount = new HashSet<string>();

                    foreach (OutlookStore osAccount in OutlookProvider.GetOutlookInstance(true).OutlookNameSpace.Accounts)
                    {
                        // A failure in one account is logged and the loop moves on to the next
                        // account, keeping the icons already added.
                        try
                        {
                            PopulateImagesListUsingProvidersNames(uniqueProvidersPerAccount, osAccount.Providers);
                            OutlookHelper.Collect();
                        }
                        catch (Exception exc)
                        {
                            ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
                        }
                    }

                    // Add all hidden/general providers to a list:
                    try
                    {
                        PopulateImagesListUsingProvidersNames(uniqueProvidersPerAccount, OutlookProvider.GetOutlookInstance(true).OutlookNameSpace.Providers);
                        OutlookHelper.Collect();
                    }
                    catch (Exception exc)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
                    }
                }
            }
            catch (Exception exc)
            {
                // An error outside the per-provider passes throws away the partly built list so
                // the next call starts over.
                AddItemToOnlineProviderIcon(null);
                ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            }
        }
    }

    /// <summary>
    /// Adds an icon and a key for each provider whose name is not yet in the set. It then re-sorts
    /// the key list, which runs even when providersList is null. For example, keys [Work] followed
    /// by new names Home and Archive become [Archive, Home, Work].
    /// </summary>
    private void PopulateImagesListUsingProvidersNames(HashSet<string> uniqueProvidersPerAccount, IWindowView providersList)
    {
        if (providersList != null)
        {
            foreach (OutlookContactEntry provider in providersList)
            {
                if (!uniqueProvidersPerAccount.Contains(provider.Name))
                {
                    // A fresh default bitmap is needed for each provider because CreateContactIcon
                    // draws into the bitmap it is given and returns that same object.
                    Bitmap genericBITMAP = DefaultIconFactory.CreateDefaultIcon();
                    Bitmap iconReal = ImageRenderer.CreateContactIcon(provider, genericBITMAP);

                    GetImages().Images.Add(provider.Name, iconReal);
                    GetImageKeys().Add(provider.Name);
                    uniqueProvidersPerAccount.Add(provider.Name);
                }
            }
        }
        SetImageKeys(GetImageKeys().OrderBy(p => p).ToList());
    }

    #endregion Methods

    #region Fields

    /// <summary>
    /// Provider names in sorted order, matching the keys of the non-generic images.
    /// </summary>
    List<string> providersNames = new List<string>();

    #endregion Fields

    #region Nested classes for testing icons
    /// <summary>
    /// Derives from AxHost only to reach its protected static helpers, GetIPictureDispFromPicture
    /// and GetColorFromOleColor. The private constructor keeps it from being created.
    /// </summary>
    internal sealed class ImageRenderer : AxHost
    {
        #region Constructors

        private ImageRenderer() : base(String.Empty)
        { }

        #endregion

        #region Methods

        // Public Methods

        public static IPictureDisp ToPictureDisp(Image image)
        {
            return (IPictureDisp)GetIPictureDispFromPicture((Image)image);
        }
        /// <summary>
        /// Fills the inner area with white. Border recoloring only touches non-white pixels, so the
        /// four inner corner pixels such as (2,2) stay white and only the black outline turns gray.
        /// </summary>
        public static Bitmap CreateBlankIcon(Bitmap fullSizeGenericIcon)
        {
            Color borderColor = Color.Gray;

            Graphics g = Graphics.FromImage((Image)fullSizeGenericIcon);
            LinearGradientBrush linGrBrush = new LinearGradientBrush(new Point(2, 2), new Point(2, 13), Color.White, Color.White);
            g.FillRectangle(linGrBrush, 2, 2, 12, 12);

            return DrawClippedBorderAroundEnvelope(fullSizeGenericIcon, borderColor); ;
        }


        /// <summary>
        /// Paints a vertical gradient from the provider's source color at the top to its
        /// destination color at the bottom. It then converts the OLE border color and recolors the
        /// outline in that color.
        /// </summary>
        public static Bitmap CreateContactIcon(OutlookContactEntry olEnvelopeGradient, Bitmap fullSizeGenericIcon)
        {
            Color borderColor = GetColorFromOleColor(olEnvelopeGradient.BorderColor);

            using (Graphics g = Graphics.FromImage((Image)fullSizeGenericIcon))
            {
                Color gradSrcColor = GetColorFromOleColor(olEnvelopeGradient.GradientSourceColor);
                Color gradDstColor = GetColorFromOleColor(olEnvelopeGradient.GradientDestinationColor);

                LinearGradientBrush linGrBrush = new LinearGradientBrush(new Point(2, 2), new Point(2, 13), gradSrcColor, gradDstColor);
                // FillRectangle at (2,2) with size 12 covers pixels 2 through 13 on each axis,
                // which is the whole area inside the black ring.
                g.FillRectangle(linGrBrush, 2, 2, 12, 12);
            }

            return DrawClippedBorderAroundEnvelope(fullSizeGenericIcon, borderColor);
        }
        // Private Methods

        private static Bitmap DrawClippedBorderAroundEnvelope(Bitmap image, Color color)
        {
            for (int x = 0; x < 16; x++)
            {
                for (int y = 0; y < 16; y++)
                {
                    if (image.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                    {
                        if (ClippedBorderValues(x, y))
                        {
                            image.SetPixel(x, y, color);
                        }
                    }
                }
            }

            return image;
        }

        /// <summary>
        /// Columns 1 and 14 match at every y. Columns 2 and 13 match only at y 2 or 13. Every other
        /// column matches at rows 1 and 14. Together with the non-white test, this traces a
        /// one-pixel outline whose inner corners are cut in by one pixel.
        /// </summary>
        private static bool ClippedBorderValues(int x, int y)
        {
            switch (x)
            {
                case 1:
                    return true;

                case 2:
                    if (y == 2 || y == 13)
                    {
                        return true;
                    }
                    break;

                case 13:
                    if (y == 2 || y == 13)
                    {
                        return true;
                    }
                    break;

                case 14:
                    return true;

                default:
                    switch (y)
                    {
                        case 1:
                            return true;
                        case 14:
                            return true;
                    }
                    break;
            }

            return false;
        }

        #endregion
    }

    public sealed class DefaultIconFactory
    {
        public DefaultIconFactory() { }

        #region Public Methods

        /// <summary>
        /// Produces the base bitmap: a white outer frame (rows and columns 0 and 15), a white notch
        /// of three pixels at each corner, and black everywhere else.
        /// </summary>
        public static Bitmap CreateDefaultIcon()
        {
            Bitmap envelopeB = new Bitmap(16, 16);
            for (int x = 0; x < 16; x++)
            {
                for (int y = 0; y < 16; y++)
                {
                    if (HideEdges(x, y))
                    {
                        envelopeB.SetPixel(x, y, Color.Black);
                    }
                    else
                    {
                        envelopeB.SetPixel(x, y, Color.White);
                    }
                }
            }
            return envelopeB;
        }

        #endregion Public Methods

        #region Private Members
        /// <summary>
        /// Returns true when the pixel should be black. The outer frame and the corner notches
        /// found by ShowInnerEnvelopeBitmapValues return false.
        /// </summary>
        private static bool HideEdges(int x, int y)
        {
            switch (x)
            {
                case 0:
                    return false;
                case 15:
                    return false;
                default:
                    switch (y)
                    {
                        case 0:
                            return false;
                        case 15:
                            return false;
                        default:
                            if (ShowInnerEnvelopeBitmapValues(x, y))
                            {
                                return false;
                            }
                            return true;
                    }
            }
        }

        /// <summary>
        /// Marks the corner notches. Columns 1 and 14 are notched at y 1, 2, 13 and 14, and columns
        /// 2 and 13 only at y 1 and 14. For example, at the top-left this whitens (1,1), (1,2) and
        /// (2,1).
        /// </summary>
        private static bool ShowInnerEnvelopeBitmapValues(int x, int y)
        {
            switch (x)
            {
                case 1:
                    return ShowInnerEnvelopeBitmapValueArgs01_13and14(y);

                case 2:
                    return ShowInnerEnvelopeBitmapValueArgs02_13(y);

                case 13:
                    return ShowInnerEnvelopeBitmapValueArgs02_13(y);

                case 14:
                    return ShowInnerEnvelopeBitmapValueArgs01_13and14(y);

                default:
                    return false;
            }
        }

        private static bool ShowInnerEnvelopeBitmapValueArgs02_13(int y)
        {
            switch (y)
            {
                case 1:
                    return true;

                case 14:
                    return true;
                default:
                    return false;
            }
        }
        private static bool ShowInnerEnvelopeBitmapValueArgs01_13and14(int y)
        {
            switch (y)
            {
                case 1:
                    return true;

                case 2:
                    return true;

                case 13:
                    return true;

                case 14:
                    return true;

                default:
                    return false;
            }
        }

        #endregion
    }
    #endregion
}

/// <summary>
/// Edits the list of simple mappings as a vertical stack of MappingNameBar controls. It implements
/// IOptionsStore so the options object can be loaded into it and saved from it.
/// </summary>
public sealed class MappingsPanel : UserControl, IOptionsStore
{
    public MappingsPanel()
    {
        InitializeComponent();
    }
    private void OptionsAdvancedIconTesting_Load(object sender, EventArgs e) { this.AutoSize = true; }
    public void SaveOptions(CysaVik.Options options)
    {
        options.SimpleMappings.Items = GetMappings();
    }
    /// <summary>
    /// The list is reversed before the bars are added, and GetMappings reverses the panel's
    /// controls again when saving. Items [A, B, C] are added as C, B, A and saved back as [A, B,
    /// C].
    /// </summary>
    public void LoadOptions(CysaVik.Options options)
    {
        List<CysaVik.SimpleMapping> mappings = new List<CysaVik.SimpleMapping>(options.SimpleMappings.Items);
        mappings.Reverse();
        pnlMappings.Controls.Clear();
        // Layout is suspended while the bars are added so the docked stack is arranged once at the
        // end instead of after every Add.
        pnlMappings.SuspendLayout();
        foreach (CysaVik.SimpleMapping mapping in mappings)
        {
            AddMappingControl(mapping);
        }
        pnlMappings.ResumeLayout();
    }
    /// <summary>
    /// Compares the total count with the count of distinct names. Names are compared as ordinary
    /// case-sensitive strings. For example, names [x, x, y] give 3 against 2, so the method shows a
    /// message box and returns false.
    /// </summary>
    public bool ValidateMappings()
    {
        bool result = GetMappings().Count() == GetMappings().Select(x => x.Name).Distinct().Count();

        if (!result)
        {
            MessageBox.Show(ResourceText.MappedNamesMustBeUnique(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }

        return result;
    }

    private System.ComponentModel.IContainer components = null;
    private DpiScaledToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripButton addMappingButton;
    private System.Windows.Forms.Label SimpleMappingsLabel;
    private System.Windows.Forms.Panel pnlMapSplitter;
    private System.Windows.Forms.Panel pnlMappings;

    /// <summary>
    /// Cast requires every child of pnlMappings to be a MappingNameBar, otherwise an exception is
    /// thrown. A bar added later by the Add button ends up last in Controls, so after reversing it
    /// comes first: Controls [C, B, A, D] saves as [D, A, B, C].
    /// </summary>
    private List<SimpleMapping> GetMappings()
    {
        return pnlMappings.Controls.Cast<MappingNameBar>().Reverse().Select(x => x.GetMapping()).ToList();
    }
    /// <summary>
    /// The new bar stays in the list even if the editor is cancelled, keeping the default values of
    /// a new SimpleMapping.
    /// </summary>
    private void addMapping_Click(object sender, EventArgs e)
    {
        MappingNameBar sm = AddMappingControl(new CysaVik.SimpleMapping());
        // Processes pending messages, such as the layout and painting of the new bar, before the
        // modal editor blocks the UI.
        Application.DoEvents();
        EditMapping(sm);
        sm.RefreshName();
    }
    /// <summary>
    /// Docks the bar to the top with a 7-pixel bottom gap. It keeps the mapping in Tag and routes
    /// the bar's edit and remove events to this panel.
    /// </summary>
    private MappingNameBar AddMappingControl(CysaVik.SimpleMapping mapping)
    {
        MappingNameBar sme = new MappingNameBar();
        pnlMappings.Controls.Add(sme);
        sme.Parent = pnlMappings;
        sme.Dock = DockStyle.Top;
        sme.Padding = new Padding(0, 0, 0, 7);
        sme.Tag = mapping;
        sme.SetMapping(mapping);
        sme.SetEditedHandler(new EventHandler(mapping_EditClick));
        sme.SetRemovedHandler(new EventHandler(mapping_RemoveClick));
        return sme;
    }
    /// <summary>
    /// ApplyToMapping runs only when the dialog returns OK. Any other result skips it, and the
    /// dialog is disposed in both cases.
    /// </summary>
    private void EditMapping(MappingNameBar mapping)
    {
        using (MappingEditDialog editor = new MappingEditDialog())
        {
            editor.LoadFromMapping(mapping.GetMapping());
            if (editor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                editor.ApplyToMapping(mapping.GetMapping());
            }
        }
    }
    private void RemoveMapping(MappingNameBar mapping)
    {
        pnlMappings.Controls.Remove(mapping);
    }

    #region Windows Forms Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Places pnlMappings and the tool strip inside pnlMapSplitter, puts the header label beside
    /// it, and wires the add button and the Load handler. Layout stays suspended until every child
    /// is configured.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MappingsPanel));
        toolStrip1 = new DpiScaledToolStrip();
        addMappingButton = new System.Windows.Forms.ToolStripButton();
        SimpleMappingsLabel = new System.Windows.Forms.Label();
        pnlMappings = new System.Windows.Forms.Panel();
        pnlMapSplitter = new System.Windows.Forms.Panel();
        toolStrip1.SuspendLayout();
        pnlMapSplitter.SuspendLayout();
        SuspendLayout();
        // 
        // SimpleConversionLabel
        // 
        resources.ApplyResources(toolStrip1, "SimpleConversionLabel");
        toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { addMappingButton });
        toolStrip1.Name = "SimpleConversionLabel";
        // 
        // addMappingButton
        // 
        resources.ApplyResources(addMappingButton, "addMappingButton");
        addMappingButton.Image = ImageResources.Image01();
        addMappingButton.Name = "addMappingButton";
        addMappingButton.Click += new System.EventHandler(addMapping_Click);
        // 
        // SimpleMappingsLabel
        // 
        resources.ApplyResources(SimpleMappingsLabel, "SimpleMappingsLabel");
        SimpleMappingsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        SimpleMappingsLabel.ForeColor = System.Drawing.Color.DimGray;
        SimpleMappingsLabel.Name = "SimpleMappingsLabel";
        // 
        // pnlMappings
        // 
        resources.ApplyResources(pnlMappings, "pnlMappings");
        pnlMappings.Name = "pnlMappings";
        // 
        // pnlMapSplitter
        // 
        resources.ApplyResources(pnlMapSplitter, "pnlMapSplitter");
        pnlMapSplitter.Controls.Add(pnlMappings);
        pnlMapSplitter.Controls.Add(toolStrip1);
        pnlMapSplitter.Name = "pnlMapSplitter";
        // 
        // OptionsAdvancedIconTesting
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(pnlMapSplitter);
        Controls.Add(SimpleMappingsLabel);
        Name = "OptionsAdvancedIconTesting";
        Load += new EventHandler(OptionsAdvancedIconTesting_Load);
        toolStrip1.ResumeLayout(false);
        toolStrip1.PerformLayout();
        pnlMapSplitter.ResumeLayout(false);
        pnlMapSplitter.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    /// <summary>
    /// The cast requires the bar to raise its edit and remove events with itself as the sender.
    /// </summary>
    private void mapping_EditClick(object sender, EventArgs e)
    { EditMapping((MappingNameBar)sender); }

    private void mapping_RemoveClick(object sender, EventArgs e)
    { RemoveMapping((MappingNameBar)sender); }
}
