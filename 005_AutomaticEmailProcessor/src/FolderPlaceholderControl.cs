/*
 * A WinForms user control for editing a folder path that may contain placeholders. The text box
 * shows mapping ids replaced by names, and GetPathWithIds converts names back to ids. The
 * placeholder link opens a context menu filled by PlaceholderMenuProvider, and the browse button
 * puts a chosen folder into the box. Clicks on the two lower links and later text edits are passed
 * to handlers that the owner sets. Text-change notifications stay off until SetPath has run once.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CysaVik;

public sealed class FolderPlaceholderControl : UserControl
{
    /// <summary>
    /// Each handler is a single delegate slot, not an event: setting one replaces the previous one,
    /// and a null slot makes the matching action do nothing.
    /// </summary>
    private EventHandler primaryLinkHandler;
    private EventHandler secondaryLinkHandler;
    private EventHandler textChangedHandler;

    private PlaceholderMenuProvider placeholderMenu { get; }

    private System.ComponentModel.IContainer components;
    private TableLayoutPanel tableLayoutPanel;
    private LinkLabel placeholderLinkLabel;
    private Label titleLabel;
    private TextBox pathTextBox;
    private Button browseButton;
    private FlowLayoutPanel linksFlowPanel;
    private LinkLabel primaryLinkLabel;
    private LinkLabel secondaryLinkLabel;
    private Panel separatorPanel;
    private ContextMenuStrip placeholderContextMenu;

    /// <summary>
    /// Stays true until the first SetPath call, so text set while the control is being filled does
    /// not reach the text-changed handler.
    /// </summary>
    private bool isLoading = true;

    public FolderPlaceholderControl()
    {
        InitializeComponent();

        //add a placeholder resolver to the location box
        placeholderMenu = new PlaceholderMenuProvider(placeholderContextMenu, pathTextBox);
        placeholderMenu.BuildMenu(false);
        // These two placeholder items are removed from this control's menu after it is built.
        placeholderMenu.HideItems("%FolderPath_Watch%", "%FolderPath_Search%");
    }

    public EventHandler GetPrimaryLinkHandler() => primaryLinkHandler;

    public void SetPrimaryLinkHandler(EventHandler handler) => primaryLinkHandler = handler;

    public EventHandler GetSecondaryLinkHandler() => secondaryLinkHandler;

    public void SetSecondaryLinkHandler(EventHandler handler) => secondaryLinkHandler = handler;

    public EventHandler GetTextChangedHandler() => textChangedHandler;

    public void SetTextChangedHandler(EventHandler handler) => textChangedHandler = handler;

    protected override CreateParams CreateParams
    {
        get
        {
            var cp = base.CreateParams;
            cp.ExStyle |= 0x02000000;
            return cp;
        }
    }

    public void SetPath(string path)
    {
        // A null path becomes empty. On the first call isLoading is still true during this
        // assignment, so the handler is not called. Later calls do fire it.
        pathTextBox.Text = PlaceholderReplacer.GetMappingIdsReplacedWithName(path ?? string.Empty);
        isLoading = false;
    }

    /// <summary>
    /// Surrounding whitespace is trimmed before names are mapped back to ids.
    /// </summary>
    public string GetPathWithIds() => PlaceholderReplacer.GetMappingNamesReplacedWithId(pathTextBox.Text.Trim());

    #region UI Callbacks

    private void BrowseButton_Click(object sender, EventArgs e)
    {
        using (var dialog = new FolderBrowserDialog())
        {
            // The dialog starts from the raw box text, which may still hold placeholder names.
            dialog.SelectedPath = pathTextBox.Text;

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen folder goes through the helper instead of directly replacing Text.
                MappingMenuHelper.InsertText(pathTextBox, dialog.SelectedPath);
            }
        }
    }

    private void PlaceholderLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        placeholderMenu.RefreshMappingMenus();
        // The menu opens one pixel below the link's bottom edge.
        placeholderContextMenu.Show(placeholderLinkLabel, 0, placeholderLinkLabel.Height + 1);
    }

    private void PlaceholderLink_MouseUp(object sender, MouseEventArgs e) => pathTextBox.Focus();

    private void PrimaryLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => GetPrimaryLinkHandler()?.Invoke(this, EventArgs.Empty);

    private void SecondaryLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => GetSecondaryLinkHandler()?.Invoke(this, EventArgs.Empty);

    private void PathTextBox_TextChanged(object sender, EventArgs e)
    {
        // Ignores changes made before the first SetPath call.
        if (isLoading) return;

        GetTextChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    #endregion

    #region Dispose

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Table grid: the title sits at column 0 and the placeholder link at column 1 in row 0. The
    /// text box spans columns 0–1 with browse at column 2 in row 1. The links span two columns in
    /// row 2, and the separator spans all three in row 3.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderPlaceholderControl));
        tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        placeholderLinkLabel = new System.Windows.Forms.LinkLabel();
        titleLabel = new System.Windows.Forms.Label();
        pathTextBox = new System.Windows.Forms.TextBox();
        browseButton = new System.Windows.Forms.Button();
        linksFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
        primaryLinkLabel = new System.Windows.Forms.LinkLabel();
        secondaryLinkLabel = new System.Windows.Forms.LinkLabel();
        separatorPanel = new System.Windows.Forms.Panel();
        placeholderContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
        tableLayoutPanel.SuspendLayout();
        linksFlowPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources(tableLayoutPanel, "dje_z4HSKUZA6394LBP2_ejd");
        tableLayoutPanel.Controls.Add(placeholderLinkLabel, 1, 0);
        tableLayoutPanel.Controls.Add(titleLabel, 0, 0);
        tableLayoutPanel.Controls.Add(pathTextBox, 0, 1);
        tableLayoutPanel.Controls.Add(browseButton, 2, 1);
        tableLayoutPanel.Controls.Add(linksFlowPanel, 0, 2);
        tableLayoutPanel.Controls.Add(separatorPanel, 0, 3);
        tableLayoutPanel.Name = "dje_z4HSKUZA6394LBP2_ejd";
        // 
        // placeholderLinkLabel
        // 
        resources.ApplyResources(placeholderLinkLabel, "dje_zWQTVUKVPNZ5BNDA_ejd");
        placeholderLinkLabel.Name = "dje_zWQTVUKVPNZ5BNDA_ejd";
        placeholderLinkLabel.TabStop = true;
        placeholderLinkLabel.LinkClicked += PlaceholderLink_LinkClicked;
        placeholderLinkLabel.MouseUp += PlaceholderLink_MouseUp;
        // 
        // titleLabel
        // 
        resources.ApplyResources(titleLabel, "dje_zPPHGNMDF_ejd");
        titleLabel.Name = "dje_zPPHGNMDF_ejd";
        // 
        // pathTextBox
        // 
        tableLayoutPanel.SetColumnSpan(pathTextBox, 2);
        resources.ApplyResources(pathTextBox, "dje_zGMMZYNJMHDRF6KZ_ejd");
        pathTextBox.HideSelection = false;
        pathTextBox.Name = "dje_zGMMZYNJMHDRF6KZ_ejd";
        pathTextBox.TextChanged += PathTextBox_TextChanged;
        // 
        // browseButton
        // 
        resources.ApplyResources(browseButton, "dje_zUGQRWSPVRTSUQQZ_ejd");
        browseButton.Name = "dje_zUGQRWSPVRTSUQQZ_ejd";
        browseButton.UseVisualStyleBackColor = true;
        browseButton.Click += BrowseButton_Click;
        // 
        // linksFlowPanel
        // 
        resources.ApplyResources(linksFlowPanel, "dje_z65EVVTMP77ZLVGZ_ejd");
        tableLayoutPanel.SetColumnSpan(linksFlowPanel, 2);
        linksFlowPanel.Controls.Add(primaryLinkLabel);
        linksFlowPanel.Controls.Add(secondaryLinkLabel);
        linksFlowPanel.Name = "dje_z65EVVTMP77ZLVGZ_ejd";
        // 
        // primaryLinkLabel
        // 
        resources.ApplyResources(primaryLinkLabel, "dje_zZH6KY7UTMXHXE32_ejd");
        primaryLinkLabel.Name = "dje_zZH6KY7UTMXHXE32_ejd";
        primaryLinkLabel.TabStop = true;
        primaryLinkLabel.LinkClicked += PrimaryLink_LinkClicked;
        // 
        // secondaryLinkLabel
        // 
        resources.ApplyResources(secondaryLinkLabel, "dje_zHZTU6MM3GLVK55Z_ejd");
        secondaryLinkLabel.Name = "dje_zHZTU6MM3GLVK55Z_ejd";
        secondaryLinkLabel.TabStop = true;
        secondaryLinkLabel.LinkClicked += SecondaryLink_LinkClicked;
        // 
        // separatorPanel
        // 
        separatorPanel.BackColor = Color.Gainsboro;
        tableLayoutPanel.SetColumnSpan(separatorPanel, 3);
        resources.ApplyResources(separatorPanel, "dje_zFZPUSR8VJ275XQQ_ejd");
        separatorPanel.Name = "dje_zFZPUSR8VJ275XQQ_ejd";
        // 
        // placeholderContextMenu
        // 
        placeholderContextMenu.Name = "dje_zGDS6Z78GQC5JLNZ_ejd";
        resources.ApplyResources(placeholderContextMenu, "dje_zGDS6Z78GQC5JLNZ_ejd");
        // 
        // FolderPlaceholderControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel);
        DoubleBuffered = true;
        Name = "dje_zMRENCNYJS4GXM4UTRLVVXZWSX3VA_ejd";
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        linksFlowPanel.ResumeLayout(false);
        linksFlowPanel.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
