/*
 * Builds the print task's settings page and moves values between it and a profile's TaskPrint
 * section. SetControlValues fills the controls, and GetControlValues writes them back. Two font
 * dialogs hold the chosen fonts between those calls. The isLoading flag keeps checkbox changes
 * made during loading from reaching the sub-task handler, and after loading one notification
 * reports the attachment checkbox state. The control must be loaded through SetControlValues
 * before GetControlValues can return values that came from a profile.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CysaVik;

public sealed class PrintTaskSettingsControl : UserControl, IProfileSettingsView
{
    /// <summary>
    /// Holds a single handler that is replaced, not combined, by SetSubTaskActiveHandler. When it
    /// is null, the ?. calls skip the notification.
    /// </summary>
    private EventHandler<SubTaskActiveEventArgs> subTaskActiveHandler;
    private System.ComponentModel.IContainer components;
    private TableLayoutPanel tableLayoutPanel;
    private Label headerLabel;
    private CheckBox printAttachmentsCheckBox;
    private CheckBox printMessageCheckBox;
    private Button plainTextFontButton;
    private Label plainTextFontLabel;
    private FontDialog plainTextFontDialog;
    private PrintSettingsControl messagePrintSettingsControl;
    private PrintSettingsControl attachmentPrintSettingsControl;
    private Label descriptionLabel;
    private Label hintLabel;
    private Label imagesLabel;
    private CheckBox printImagesInActualSizeCheckBox;
    private CheckBox shrinkOversizedImagesCheckBox;
    private Button messageFontButton;
    private CheckBox useCustomMessageFontCheckBox;
    private FontDialog messageFontDialog;
    private CheckBox printOnlyOneAttachmentPerNameCheckBox;
    private CheckBox processInlineAttachmentsCheckBox;
    private Label wordFilesLabel;
    private CheckBox convertWordFilesToPdfCheckBox;

    /// <summary>
    /// Starts as true, so CheckedChanged events raised while InitializeComponent or
    /// SetControlValues set checkboxes do not notify the handler.
    /// </summary>
    private bool isLoading = true;

    /// <summary>
    /// Initializes a new instance of the PrintTaskSettingsControl class.
    /// </summary>
    public PrintTaskSettingsControl()
    {
        // This call is required by the Windows Form Designer.
        InitializeComponent();
    }

    public EventHandler<SubTaskActiveEventArgs> GetSubTaskActiveHandler()
    {
        return subTaskActiveHandler;
    }

    public void SetSubTaskActiveHandler(EventHandler<SubTaskActiveEventArgs> handler)
    {
        subTaskActiveHandler = handler;
    }

    /// <summary>
    /// The checkbox is only hidden here, so GetControlValues and SetControlValues still read and
    /// write its value.
    /// </summary>
    private void PrintTaskSettingsControl_Load( object sender, EventArgs e )
    {
        // Show the 'PrintOnlyOneAttachmentPerName' setting only if the options allow it.
        printOnlyOneAttachmentPerNameCheckBox.Visible = Options.Instance.Other.ShowPrintOnlyOneAttachmentPerName;
    }

    /// <summary>
    /// Read the values from the user interface controls and populate the profile's properties with this data.
    /// </summary>
    /// <param name="profile">The profile object to populate with data obtained from the user interface controls.</param>
    public void GetControlValues( Profile profile )
    {
        profile.TaskPrint.PrintMessage = printMessageCheckBox.Checked;
        // The nested control writes its own fields into the message print settings object.
        messagePrintSettingsControl.ApplySettings( profile.TaskPrint.MessagePrintSettings );
        profile.TaskPrint.UseCustomMessageFontSettings = useCustomMessageFontCheckBox.Checked;
        // The message font is always stored with Regular style, so a Bold Arial 10 picked in the
        // dialog is saved as Arial, 10, Regular.
        profile.TaskPrint.MessageFontSettings.Name = this.messageFontDialog.Font.Name;
        profile.TaskPrint.MessageFontSettings.Size = this.messageFontDialog.Font.Size;
        profile.TaskPrint.MessageFontSettings.Style = FontStyle.Regular;
        profile.TaskPrint.PrintAttachments = printAttachmentsCheckBox.Checked;
        profile.TaskPrint.ProcessInlineAttachments = processInlineAttachmentsCheckBox.Checked;
        attachmentPrintSettingsControl.ApplySettings( profile.TaskPrint.AttachmentPrintSettings );
        
        // Unlike the message font, the plain-text font keeps its style.
        profile.TaskPrint.PlainTextFontSettings.Name = this.plainTextFontDialog.Font.Name;
        profile.TaskPrint.PlainTextFontSettings.Size = this.plainTextFontDialog.Font.Size;
        profile.TaskPrint.PlainTextFontSettings.Style = this.plainTextFontDialog.Font.Style;

        // These four flags are written after ApplySettings, so they end up with the checkbox
        // values whatever ApplySettings does to the same object.
        profile.TaskPrint.AttachmentPrintSettings.PrintOnlyOneAttachmentPerName = printOnlyOneAttachmentPerNameCheckBox.Checked;
        profile.TaskPrint.AttachmentPrintSettings.PrintImagesInActualSize = printImagesInActualSizeCheckBox.Checked;
        profile.TaskPrint.AttachmentPrintSettings.ShrinkOversizedImages = shrinkOversizedImagesCheckBox.Checked;
        profile.TaskPrint.AttachmentPrintSettings.ConvertWordFilesToPDF = convertWordFilesToPdfCheckBox.Checked;
    }

    /// <summary>
    /// Read the profile properties and populate the user interface controls with this data.
    /// </summary>
    /// <param name="profile">The profile object containing the values to read.</param>
    public void SetControlValues( Profile profile )
    {
        // Set first, so the checkbox assignments below do not fire the sub-task notification one
        // change at a time.
        this.isLoading = true;

        printMessageCheckBox.Checked = profile.TaskPrint.PrintMessage;
        // The data type is set before LoadSettings, replacing the Unknown type that
        // InitializeComponent gave the control.
        messagePrintSettingsControl.SetTaskDataType( TaskDataPrint.Types.Message );
        messagePrintSettingsControl.LoadSettings( profile.TaskPrint.MessagePrintSettings );
        useCustomMessageFontCheckBox.Checked = profile.TaskPrint.UseCustomMessageFontSettings;
        // This dialog font becomes the value GetControlValues reads later. It stays until the user
        // picks another one and confirms the dialog.
        messageFontDialog.Font = new Font( profile.TaskPrint.MessageFontSettings.Name, profile.TaskPrint.MessageFontSettings.Size, FontStyle.Regular );
        printAttachmentsCheckBox.Checked = profile.TaskPrint.PrintAttachments;
        processInlineAttachmentsCheckBox.Checked = profile.TaskPrint.ProcessInlineAttachments;
        attachmentPrintSettingsControl.SetTaskDataType( TaskDataPrint.Types.Attachments );
        attachmentPrintSettingsControl.LoadSettings( profile.TaskPrint.AttachmentPrintSettings );
        printOnlyOneAttachmentPerNameCheckBox.Checked = profile.TaskPrint.AttachmentPrintSettings.PrintOnlyOneAttachmentPerName;
        printImagesInActualSizeCheckBox.Checked = profile.TaskPrint.AttachmentPrintSettings.PrintImagesInActualSize;
        shrinkOversizedImagesCheckBox.Checked = profile.TaskPrint.AttachmentPrintSettings.ShrinkOversizedImages;
        convertWordFilesToPdfCheckBox.Checked = profile.TaskPrint.AttachmentPrintSettings.ConvertWordFilesToPDF;
        plainTextFontDialog.Font = new Font( profile.TaskPrint.PlainTextFontSettings.Name, profile.TaskPrint.PlainTextFontSettings.Size, profile.TaskPrint.PlainTextFontSettings.Style );

        // Cleared only after every control is set, so later user clicks on the attachments
        // checkbox notify the handler.
        this.isLoading = false;

        // Raise the sub task active handler to indicate the initial active status explicitly.
        this.GetSubTaskActiveHandler()?.Invoke( this, new SubTaskActiveEventArgs() { Active = printAttachmentsCheckBox.Checked } );

        // Called explicitly because CheckedChanged fires only when the value changes. Loading a
        // value equal to the current one would otherwise leave the button state unset.
        UpdateMessageFontButtonState();
    }

    /// <summary>
    /// Validates the user-entered values.
    /// </summary>
    /// <param name="profile">
    /// The profile instance used to store the user entered values 
    /// It's also a good idea to use this variable when you check for inter-control dependencies.
    /// </param>
    /// <returns>True if all values properly validate, returns false otherwise.</returns>
    public bool IsValid( Profile profile )
    {
        // No checks are made, so any combination of values is accepted.
        return true;
    }

    /// <summary>
    /// Returns the caption to use for the tab.  The caption can be
    /// formatted to show some kind of visual indication of the settings
    /// stored in the profile.  The default caption is just returned if
    /// no special formatting has been done.
    /// </summary>
    /// <param name="defaultCaption">The default caption passed to this method to be formatted.</param>
    public string GetFormattedCaption( string defaultCaption )
    {
        return defaultCaption;
    }

    private void plainTextFontButton_Click( object sender, EventArgs e )
    {
        // The dialog result is ignored. The dialog keeps its Font across calls, and
        // GetControlValues reads whatever font it holds.
        this.plainTextFontDialog.ShowDialog();
    }

    private void messageFontButton_Click( object sender, EventArgs e )
    {
        this.messageFontDialog.ShowDialog();
    }

    private void useCustomMessageFontCheckBox_CheckedChanged( object sender, EventArgs e )
    {
        UpdateMessageFontButtonState();
    }

    private void UpdateMessageFontButtonState()
    {
        // The message font button can be used only while the custom message font option is
        // checked.
        messageFontButton.Enabled = useCustomMessageFontCheckBox.Checked;
    }

    private void printAttachmentsCheckBox_CheckedChanged( object sender, EventArgs e )
    {
        // During SetControlValues this is skipped, and the single explicit notification there
        // reports the final state instead.
        if ( !this.isLoading )
        {
            this.GetSubTaskActiveHandler()?.Invoke( this, new SubTaskActiveEventArgs() { Active = printAttachmentsCheckBox.Checked } );
        }
    }

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if ( disposing && components != null )
		{
            components.Dispose();
        }
        
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Places every setting in column 0 of table rows 0 to 15 and wires the click, CheckedChanged
	/// and Load handlers. Both nested print settings controls start with the Unknown data type
	/// until SetControlValues assigns theirs.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof( PrintTaskSettingsControl ) );
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.printOnlyOneAttachmentPerNameCheckBox = new System.Windows.Forms.CheckBox();
        this.messageFontButton = new System.Windows.Forms.Button();
        this.useCustomMessageFontCheckBox = new System.Windows.Forms.CheckBox();
        this.printImagesInActualSizeCheckBox = new System.Windows.Forms.CheckBox();
        this.shrinkOversizedImagesCheckBox = new System.Windows.Forms.CheckBox();
        this.imagesLabel = new System.Windows.Forms.Label();
        this.attachmentPrintSettingsControl = new PrintSettingsControl();
        this.plainTextFontButton = new System.Windows.Forms.Button();
        this.printAttachmentsCheckBox = new System.Windows.Forms.CheckBox();
        this.printMessageCheckBox = new System.Windows.Forms.CheckBox();
        this.plainTextFontLabel = new System.Windows.Forms.Label();
        this.messagePrintSettingsControl = new PrintSettingsControl();
        this.hintLabel = new System.Windows.Forms.Label();
        this.processInlineAttachmentsCheckBox = new System.Windows.Forms.CheckBox();
        this.wordFilesLabel = new System.Windows.Forms.Label();
        this.convertWordFilesToPdfCheckBox = new System.Windows.Forms.CheckBox();
        this.headerLabel = new System.Windows.Forms.Label();
        this.plainTextFontDialog = new System.Windows.Forms.FontDialog();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.messageFontDialog = new System.Windows.Forms.FontDialog();
        this.tableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources( this.tableLayoutPanel, StringResourceDecoder.GetString( -1819879408 ) );
        this.tableLayoutPanel.Controls.Add( this.printOnlyOneAttachmentPerNameCheckBox, 0, 7 );
        this.tableLayoutPanel.Controls.Add( this.messageFontButton, 0, 3 );
        this.tableLayoutPanel.Controls.Add( this.useCustomMessageFontCheckBox, 0, 2 );
        this.tableLayoutPanel.Controls.Add( this.printImagesInActualSizeCheckBox, 0, 9 );
        this.tableLayoutPanel.Controls.Add( this.shrinkOversizedImagesCheckBox, 0, 10 );
        this.tableLayoutPanel.Controls.Add( this.imagesLabel, 0, 8 );
        this.tableLayoutPanel.Controls.Add( this.attachmentPrintSettingsControl, 0, 5 );
        this.tableLayoutPanel.Controls.Add( this.plainTextFontButton, 0, 14 );
        this.tableLayoutPanel.Controls.Add( this.printAttachmentsCheckBox, 0, 4 );
        this.tableLayoutPanel.Controls.Add( this.printMessageCheckBox, 0, 0 );
        this.tableLayoutPanel.Controls.Add( this.plainTextFontLabel, 0, 13 );
        this.tableLayoutPanel.Controls.Add( this.messagePrintSettingsControl, 0, 1 );
        this.tableLayoutPanel.Controls.Add( this.hintLabel, 0, 15 );
        this.tableLayoutPanel.Controls.Add( this.processInlineAttachmentsCheckBox, 0, 6 );
        this.tableLayoutPanel.Controls.Add( this.wordFilesLabel, 0, 11 );
        this.tableLayoutPanel.Controls.Add( this.convertWordFilesToPdfCheckBox, 0, 12 );
        this.tableLayoutPanel.Name = StringResourceDecoder.GetString( -1819879408 );
        // 
        // printOnlyOneAttachmentPerNameCheckBox
        // 
        resources.ApplyResources( this.printOnlyOneAttachmentPerNameCheckBox, StringResourceDecoder.GetString( -1819908021 ) );
        this.printOnlyOneAttachmentPerNameCheckBox.Name = StringResourceDecoder.GetString( -1819908021 );
        this.printOnlyOneAttachmentPerNameCheckBox.UseVisualStyleBackColor = true;
        // 
        // messageFontButton
        // 
        resources.ApplyResources( this.messageFontButton, StringResourceDecoder.GetString( -1819906158 ) );
        this.messageFontButton.Name = StringResourceDecoder.GetString( -1819906158 );
        this.messageFontButton.UseVisualStyleBackColor = true;
        this.messageFontButton.Click += new System.EventHandler( this.messageFontButton_Click );
        // 
        // useCustomMessageFontCheckBox
        // 
        resources.ApplyResources( this.useCustomMessageFontCheckBox, StringResourceDecoder.GetString( -1819906127 ) );
        this.tableLayoutPanel.SetColumnSpan( this.useCustomMessageFontCheckBox, 3 );
        this.useCustomMessageFontCheckBox.Name = StringResourceDecoder.GetString( -1819906127 );
        this.useCustomMessageFontCheckBox.UseVisualStyleBackColor = true;
        this.useCustomMessageFontCheckBox.CheckedChanged += new System.EventHandler( this.useCustomMessageFontCheckBox_CheckedChanged );
        // 
        // printImagesInActualSizeCheckBox
        // 
        resources.ApplyResources( this.printImagesInActualSizeCheckBox, StringResourceDecoder.GetString( -1819906085 ) );
        this.tableLayoutPanel.SetColumnSpan( this.printImagesInActualSizeCheckBox, 3 );
        this.printImagesInActualSizeCheckBox.Name = StringResourceDecoder.GetString( -1819906085 );
        this.printImagesInActualSizeCheckBox.UseVisualStyleBackColor = true;
        // 
        // shrinkOversizedImagesCheckBox
        // 
        resources.ApplyResources( this.shrinkOversizedImagesCheckBox, StringResourceDecoder.GetString( -1819906056 ) );
        this.tableLayoutPanel.SetColumnSpan( this.shrinkOversizedImagesCheckBox, 3 );
        this.shrinkOversizedImagesCheckBox.Name = StringResourceDecoder.GetString( -1819906056 );
        this.shrinkOversizedImagesCheckBox.UseVisualStyleBackColor = true;
        // 
        // imagesLabel
        // 
        resources.ApplyResources( this.imagesLabel, StringResourceDecoder.GetString( -1819879307 ) );
        this.imagesLabel.Name = StringResourceDecoder.GetString( -1819879307 );
        // 
        // attachmentPrintSettingsControl
        // 
        resources.ApplyResources( this.attachmentPrintSettingsControl, StringResourceDecoder.GetString( -1819906277 ) );
        this.attachmentPrintSettingsControl.BackColor = System.Drawing.SystemColors.Window;
        this.attachmentPrintSettingsControl.Name = StringResourceDecoder.GetString( -1819906277 );
        this.attachmentPrintSettingsControl.SetTaskDataType( TaskDataPrint.Types.Unknown );
        // 
        // plainTextFontButton
        // 
        resources.ApplyResources( this.plainTextFontButton, StringResourceDecoder.GetString( -1819906245 ) );
        this.plainTextFontButton.Name = StringResourceDecoder.GetString( -1819906245 );
        this.plainTextFontButton.UseVisualStyleBackColor = true;
        this.plainTextFontButton.Click += new System.EventHandler( this.plainTextFontButton_Click );
        // 
        // printAttachmentsCheckBox
        // 
        resources.ApplyResources( this.printAttachmentsCheckBox, StringResourceDecoder.GetString( -1819906223 ) );
        this.printAttachmentsCheckBox.Name = StringResourceDecoder.GetString( -1819906223 );
        this.printAttachmentsCheckBox.UseVisualStyleBackColor = true;
        this.printAttachmentsCheckBox.CheckedChanged += new System.EventHandler( this.printAttachmentsCheckBox_CheckedChanged );
        // 
        // printMessageCheckBox
        // 
        resources.ApplyResources( this.printMessageCheckBox, StringResourceDecoder.GetString( -1819906185 ) );
        this.printMessageCheckBox.Name = StringResourceDecoder.GetString( -1819906185 );
        this.printMessageCheckBox.UseVisualStyleBackColor = true;
        // 
        // plainTextFontLabel
        // 
        resources.ApplyResources( this.plainTextFontLabel, StringResourceDecoder.GetString( -1819882497 ) );
        this.plainTextFontLabel.Name = StringResourceDecoder.GetString( -1819882497 );
        // 
        // messagePrintSettingsControl
        // 
        resources.ApplyResources( this.messagePrintSettingsControl, StringResourceDecoder.GetString( -1819906207 ) );
        this.messagePrintSettingsControl.BackColor = System.Drawing.SystemColors.Window;
        this.messagePrintSettingsControl.Name = StringResourceDecoder.GetString( -1819906207 );
        this.messagePrintSettingsControl.SetTaskDataType( TaskDataPrint.Types.Unknown );
        // 
        // hintLabel
        // 
        resources.ApplyResources( this.hintLabel, StringResourceDecoder.GetString( -1819879265 ) );
        this.hintLabel.ForeColor = System.Drawing.Color.Gray;
        this.hintLabel.Name = StringResourceDecoder.GetString( -1819879265 );
        // 
        // processInlineAttachmentsCheckBox
        // 
        resources.ApplyResources( this.processInlineAttachmentsCheckBox, StringResourceDecoder.GetString( -1819908928 ) );
        this.processInlineAttachmentsCheckBox.Name = StringResourceDecoder.GetString( -1819908928 );
        this.processInlineAttachmentsCheckBox.UseVisualStyleBackColor = true;
        // 
        // wordFilesLabel
        // 
        resources.ApplyResources( this.wordFilesLabel, StringResourceDecoder.GetString( -1819882563 ) );
        this.wordFilesLabel.Name = StringResourceDecoder.GetString( -1819882563 );
        // 
        // convertWordFilesToPdfCheckBox
        // 
        resources.ApplyResources( this.convertWordFilesToPdfCheckBox, StringResourceDecoder.GetString( -1819906430 ) );
        this.convertWordFilesToPdfCheckBox.Name = StringResourceDecoder.GetString( -1819906430 );
        this.convertWordFilesToPdfCheckBox.UseVisualStyleBackColor = true;
        // 
        // headerLabel
        // 
        resources.ApplyResources( this.headerLabel, StringResourceDecoder.GetString( -1819888371 ) );
        this.headerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
        this.headerLabel.ForeColor = System.Drawing.Color.DimGray;
        this.headerLabel.Name = StringResourceDecoder.GetString( -1819888371 );
        // 
        // plainTextFontDialog
        // 
        this.plainTextFontDialog.AllowScriptChange = false;
        // 
        // descriptionLabel
        // 
        resources.ApplyResources( this.descriptionLabel, StringResourceDecoder.GetString( -1819896066 ) );
        this.descriptionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        this.descriptionLabel.ForeColor = System.Drawing.Color.DimGray;
        this.descriptionLabel.Name = StringResourceDecoder.GetString( -1819896066 );
        // 
        // messageFontDialog
        // 
        this.messageFontDialog.AllowScriptChange = false;
        this.messageFontDialog.ShowEffects = false;
        // 
        // PrintTaskSettingsControl
        // 
        resources.ApplyResources( this, StringResourceDecoder.GetString( -1819879142 ) );
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add( this.tableLayoutPanel );
        this.Controls.Add( this.headerLabel );
        this.Controls.Add( this.descriptionLabel );
        this.DoubleBuffered = true;
        this.Name = StringResourceDecoder.GetString( -1819906395 );
        this.Load += new System.EventHandler( this.PrintTaskSettingsControl_Load );
        this.tableLayoutPanel.ResumeLayout( false );
        this.tableLayoutPanel.PerformLayout();
        this.ResumeLayout( false );
    }
	#endregion
}
