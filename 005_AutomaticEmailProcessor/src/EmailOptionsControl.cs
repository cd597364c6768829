/*
 * A Windows Forms panel edits one profile's email actions: mark as read, flag as task, assign
 * categories, prefix the subject, move, copy (with its own sub-options), forward and redirect.
 * SetControlValues pushes a Profile's EmailOptions into the controls, and GetControlValues writes
 * the current control state back into a Profile. IsValid is meant to run before that write-back.
 * Each CheckedChanged handler enables the input that belongs to its check box. The forwardItems
 * field is a working copy that SetControlValues, the forward dialog and GetControlValues share.
 */
using CysaVik;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed class EmailOptionsControl : UserControl, IProfileSettingsView
{
    /// <summary>
    /// Designer container disposed in Dispose; nothing in this class adds to it, so it can stay
    /// null.
    /// </summary>
    private IContainer components = null;
    private Label labelDescription;
    private TableLayoutPanel tableLayoutPanelMain;
    private CheckBox checkBoxMove;
    private CheckBox ForwardCheckBox;
    private Button chooseCategoryButton;
    private CheckBox checkBoxMarkAsRead;
    private ComboBox comboBoxMarkAsRead;
    /// <summary>
    /// Folder mapping editor for the move target; its mapping ids become MoveDestination and decide
    /// whether IsValid accepts an enabled move.
    /// </summary>
    private MailFolderMappingControl moveOptionsControl;
    private CheckBox checkBoxCopy;
    private MailFolderMappingControl copyOptionsControl;
    /// <summary>
    /// Groups every copy sub-option so that CheckBoxCopy_CheckedChanged can enable or disable them
    /// all at once.
    /// </summary>
    private TableLayoutPanel CopyFlowLayoutPanel;
    private TextBox textBoxCopyPrefixSubject;
    private TextBox textBoxPrefixSubject;
    private CheckBox checkBoxPrefixSubject;
    private CheckBox checkBoxMarkAsTask;
    private CheckBox checkBoxCopyMarkAsTask;
    private CheckBox checkBoxCopyMarkAsRead;
    private CheckBox checkBoxCopyRemoveDecryption;
    private TableLayoutPanel MoveFlowLayoutPanel;
    private CheckBox checkBoxMoveNoReprocessing;
    private CheckBox checkBoxRedirect;
    private TextBox textBoxRedirectEmailTo;
    private CheckBox checkBoxMarkMessageAs;
    private ListView listViewMarkSelectedCategories;
    private ColumnHeader columnHeaderMarkCategories;
    private ListView listViewCopyCatgories;
    private ColumnHeader columnHeaderCopyCategories;
    private CheckBox checkBoxCopyAssignCategories;
    private CheckBox checkBoxCopyPrefixSubject;
    private CheckBox chkCopyReplacedAttachemnts;
    /// <summary>
    /// Working copy of the forward settings. It is replaced by a deep copy in SetControlValues and
    /// deep-copied again into the profile in GetControlValues, so the profile's own object is never
    /// the one being edited.
    /// </summary>
    private ForwardItems forwardItems = new ForwardItems();

    public EmailOptionsControl()
    {
        InitializeComponent();
        // CheckedChanged only fires when a box actually changes state, so every dependent input
        // starts disabled to match the unchecked boxes. The two category lists are not in this
        // chain; SetControlValues sets their Enabled directly.
        comboBoxMarkAsRead.Enabled = MoveFlowLayoutPanel.Enabled = CopyFlowLayoutPanel.Enabled = textBoxCopyPrefixSubject.Enabled = textBoxPrefixSubject.Enabled = chooseCategoryButton.Enabled = textBoxRedirectEmailTo.Enabled = false;
        // Must run before SetControlValues assigns comboBoxMarkAsRead.SelectedValue, or there is
        // no bound item for the enum value to select.
        PopulateMarkAsReadComboBox();
        SetCategoriesImageList();
    }

    private void EmailOptionsControl_Load(object sender, EventArgs e)
    {
        if (DesignMode)
        {
            return;
        }
    }

    /// <summary>
    /// Fills both category lists with the same keys in the same order, so the mark and copy lists
    /// always offer identical choices. It then sizes each list to show five rows.
    /// </summary>
    void SetCategoriesImageList()
    {
        // Reading Handle forces the control's window handle to be created if it does not exist
        // yet.
        CategoryImages.Instance.LoadContactImages(Handle);
        listViewMarkSelectedCategories.SmallImageList = CategoryImages.Instance.GetImages();
        listViewCopyCatgories.SmallImageList = CategoryImages.Instance.GetImages();
        foreach (string iconName in CategoryImages.Instance.GetImageKeys())
        {
            // An item gets its icon only when an image list exists and holds that key; otherwise
            // the empty key leaves the item without an icon.
            string imageKey = CategoryImages.Instance.GetImages() != null && CategoryImages.Instance.GetImages().Images.ContainsKey(iconName) ? iconName : string.Empty;
            listViewMarkSelectedCategories.Items.Add(iconName, imageKey);
            listViewCopyCatgories.Items.Add(iconName, imageKey);
        }
        // Row height comes from the first item of either list. With both lists empty it is 0 and
        // the designer heights are kept.
        int rectHeight = listViewMarkSelectedCategories.Items.Count > 0 ? listViewMarkSelectedCategories.GetItemRect(0).Height : (listViewCopyCatgories.Items.Count > 0 ? listViewCopyCatgories.GetItemRect(0).Height : 0);
        if (rectHeight > 0)
        {
            // Five visible rows plus 4 pixels for the border, e.g. a row height of 17 gives 17 * 5
            // + 4 = 89 pixels.
            listViewMarkSelectedCategories.Height = (rectHeight * 5) + 4;
            listViewCopyCatgories.Height = (rectHeight * 5) + 4;
        }
    }

    /// <summary>
    /// Every value is copied whether or not its option is enabled, so text typed into a disabled
    /// box is still saved. Checked categories are joined in list order with the original culture's
    /// list separator, e.g. "Red" and "Blue" with ";" become "Red;Blue".
    /// </summary>
    public void GetControlValues(Profile profile)
    {
        String listSeparator = AppData.OriginalCultureInfo.TextInfo.ListSeparator;
        profile.EmailOptions.MarkAsReadOptions.MarkAsRead = checkBoxMarkAsRead.Checked;
        // SelectedValue is the enum itself because the combo box binds ValueMember to the pair's
        // Value.
        profile.EmailOptions.MarkAsReadOptions.ReceiptOption = (MarkAsReadOptions.ReceiptOptions)comboBoxMarkAsRead.SelectedValue;
        profile.EmailOptions.MarkAsTaskOptions.MarkAsTask = checkBoxMarkAsTask.Checked;
        profile.EmailOptions.CategoryOptions.AssignCategories = checkBoxMarkMessageAs.Checked;
        profile.EmailOptions.CategoryOptions.CategoryNames = String.Join(listSeparator, listViewMarkSelectedCategories.Items.Cast<ListViewItem>().Where(f => f.Checked).Select(c => c.Text));
        profile.EmailOptions.SubjectPrefixOptions.AddSubjectPrefix = checkBoxPrefixSubject.Checked;
        profile.EmailOptions.SubjectPrefixOptions.SubjectPrefix = textBoxPrefixSubject.Text;
        profile.EmailOptions.MoveOptions.MoveEmail = checkBoxMove.Checked;
        profile.EmailOptions.MoveOptions.MoveNoReprocessing = checkBoxMoveNoReprocessing.Checked;
        profile.EmailOptions.MoveOptions.MoveDestination = moveOptionsControl.GetMappingIds();
        // The mapping control's include-subfolders value is stored as
        // MoveDestinationFolderMustExist; SetControlValues reads it back through
        // SetIncludeSubfolders, so the round trip is consistent.
        profile.EmailOptions.MoveOptions.MoveDestinationFolderMustExist = moveOptionsControl.GetIncludeSubfolders();
        profile.EmailOptions.MoveOptions.ProcessStatusIfMoveDestinationFolderNotExists = moveOptionsControl.GetStatus();
        profile.EmailOptions.CopyOptions.CopyEmail = checkBoxCopy.Checked;
        profile.EmailOptions.CopyOptions.Destination = copyOptionsControl.GetMappingIds();
        profile.EmailOptions.CopyOptions.DestinationFolderMustExist = copyOptionsControl.GetIncludeSubfolders();
        profile.EmailOptions.CopyOptions.ProcessStatusIfDestinationFolderNotExists = copyOptionsControl.GetStatus();
        profile.EmailOptions.CopyOptions.SubjectPrefixOptions.AddSubjectPrefix = checkBoxCopyPrefixSubject.Checked;
        profile.EmailOptions.CopyOptions.SubjectPrefixOptions.SubjectPrefix = textBoxCopyPrefixSubject.Text;
        profile.EmailOptions.CopyOptions.MarkAsReadOptions.MarkAsRead = checkBoxCopyMarkAsRead.Checked;
        profile.EmailOptions.CopyOptions.MarkAsTaskOptions.MarkAsTask = checkBoxCopyMarkAsTask.Checked;
        profile.EmailOptions.CopyOptions.CategoryOptions.AssignCategories = checkBoxCopyAssignCategories.Checked;
        profile.EmailOptions.CopyOptions.CategoryOptions.CategoryNames = String.Join(listSeparator, listViewCopyCatgories.Items.Cast<ListViewItem>().Where(f => f.Checked).Select(c => c.Text));
        profile.EmailOptions.CopyOptions.RemoveDecryption = checkBoxCopyRemoveDecryption.Checked;
        profile.EmailOptions.CopyOptions.CopyAfterReplacingAttachments = chkCopyReplacedAttachemnts.Checked;
        // Active is only pushed into the working copy here, so the copy stored on the next line
        // carries the check box state.
        forwardItems.Active = ForwardCheckBox.Checked;
        profile.EmailOptions.ForwardItems = forwardItems.GetDeepCopy();
        profile.EmailOptions.RedirectOptions.RedirectEmail = checkBoxRedirect.Checked;
        profile.EmailOptions.RedirectOptions.RedirectEmailTo = textBoxRedirectEmailTo.Text;
    }

    /// <summary>
    /// Mirrors GetControlValues field for field; a property added to one method needs its
    /// counterpart in the other.
    /// </summary>
    public void SetControlValues(Profile profile)
    {
        List<string> categoryNamesList;
        var listSeparator = AppData.OriginalCultureInfo.TextInfo.ListSeparator;

        checkBoxMarkAsRead.Checked = profile.EmailOptions.MarkAsReadOptions.MarkAsRead;
        comboBoxMarkAsRead.SelectedValue = profile.EmailOptions.MarkAsReadOptions.ReceiptOption;

        checkBoxMarkAsTask.Checked = profile.EmailOptions.MarkAsTaskOptions.MarkAsTask;

        // Enabled is assigned alongside Checked because setting Checked to its current value
        // raises no CheckedChanged, and the list would otherwise keep a stale enabled state.
        checkBoxMarkMessageAs.Checked = listViewMarkSelectedCategories.Enabled = profile.EmailOptions.CategoryOptions.AssignCategories;
        // Every character of the separator acts as a delimiter and empty pieces are dropped, so
        // "Red;;Blue" yields Red and Blue. Matching against item text is exact and case-sensitive,
        // and stored names with no matching item are ignored.
        categoryNamesList = profile.EmailOptions.CategoryOptions.CategoryNames.Split(listSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
        listViewMarkSelectedCategories.Items.Cast<ListViewItem>().ToList().ForEach(x => x.Checked = categoryNamesList.Contains(x.Text));

        checkBoxPrefixSubject.Checked = profile.EmailOptions.SubjectPrefixOptions.AddSubjectPrefix;
        textBoxPrefixSubject.Text = profile.EmailOptions.SubjectPrefixOptions.SubjectPrefix;

        checkBoxMove.Checked = profile.EmailOptions.MoveOptions.MoveEmail;
        // Both mapping controls receive the profile's preview data in place of the placeholder
        // data set in InitializeComponent.
        moveOptionsControl.SetPreviewMailData(profile.PreviewMailData);
        checkBoxMoveNoReprocessing.Checked = profile.EmailOptions.MoveOptions.MoveNoReprocessing;
        moveOptionsControl.SetMappingNames(profile.EmailOptions.MoveOptions.MoveDestination);
        moveOptionsControl.SetIncludeSubfolders(profile.EmailOptions.MoveOptions.MoveDestinationFolderMustExist);
        moveOptionsControl.SetProcessStatusIfDestinationFolderNotExists(profile.EmailOptions.MoveOptions.ProcessStatusIfMoveDestinationFolderNotExists);

        checkBoxCopy.Checked = profile.EmailOptions.CopyOptions.CopyEmail;
        copyOptionsControl.SetPreviewMailData(profile.PreviewMailData);
        copyOptionsControl.SetMappingNames(profile.EmailOptions.CopyOptions.Destination);
        copyOptionsControl.SetIncludeSubfolders(profile.EmailOptions.CopyOptions.DestinationFolderMustExist);
        copyOptionsControl.SetProcessStatusIfDestinationFolderNotExists(profile.EmailOptions.CopyOptions.ProcessStatusIfDestinationFolderNotExists);
        checkBoxCopyPrefixSubject.Checked = profile.EmailOptions.CopyOptions.SubjectPrefixOptions.AddSubjectPrefix;
        textBoxCopyPrefixSubject.Text = profile.EmailOptions.CopyOptions.SubjectPrefixOptions.SubjectPrefix;
        checkBoxCopyMarkAsRead.Checked = profile.EmailOptions.CopyOptions.MarkAsReadOptions.MarkAsRead;
        checkBoxCopyMarkAsTask.Checked = profile.EmailOptions.CopyOptions.MarkAsTaskOptions.MarkAsTask;
        checkBoxCopyAssignCategories.Checked = listViewCopyCatgories.Enabled = profile.EmailOptions.CopyOptions.CategoryOptions.AssignCategories;
        categoryNamesList = profile.EmailOptions.CopyOptions.CategoryOptions.CategoryNames.Split(listSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
        listViewCopyCatgories.Items.Cast<ListViewItem>().ToList().ForEach(x => x.Checked = categoryNamesList.Contains(x.Text));
        checkBoxCopyRemoveDecryption.Checked = profile.EmailOptions.CopyOptions.RemoveDecryption;
        chkCopyReplacedAttachemnts.Checked = profile.EmailOptions.CopyOptions.CopyAfterReplacingAttachments;

        // Copied so that edits made through the forward dialog stay off the profile until
        // GetControlValues runs.
        forwardItems = profile.EmailOptions.ForwardItems.GetDeepCopy();
        ForwardCheckBox.Checked = forwardItems.Active;

        checkBoxRedirect.Checked = profile.EmailOptions.RedirectOptions.RedirectEmail;
        textBoxRedirectEmailTo.Text = profile.EmailOptions.RedirectOptions.RedirectEmailTo;
    }

    /// <summary>
    /// Each rule passes when its option is off, or when its required text is not blank. A message
    /// box appears for each failing rule, so several can show in a row before false is returned.
    /// </summary>
    public bool IsValid(Profile profile)
    {
        bool isValidMove = !checkBoxMove.Checked || !String.IsNullOrWhiteSpace(moveOptionsControl.GetMappingIds());
        bool isValidCopy = !checkBoxCopy.Checked || !String.IsNullOrWhiteSpace(copyOptionsControl.GetMappingIds());
        bool isValidSubjectPrefix = !checkBoxPrefixSubject.Checked || !String.IsNullOrWhiteSpace(textBoxPrefixSubject.Text);
        bool isValidRedirectTo = !checkBoxRedirect.Checked || !String.IsNullOrWhiteSpace(textBoxRedirectEmailTo.Text);

        if (!isValidMove)
        {
            MessageBox.Show(ResourceText.GetProfileMessageMoveEmailToThisDestinationNotProvided(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        if (!isValidCopy)
        {
            MessageBox.Show(ResourceText.GetProfileMessageCopyEmailToThisDestinationNotProvided(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        if (!isValidSubjectPrefix)
        {
            MessageBox.Show(ResourceText.GetProfileMessageEmailSubjectPrefixCouldNotBeEmpty(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        if (!isValidRedirectTo)
        {
            MessageBox.Show(ResourceText.GetProfileMessageEmailRedirectToCouldNotBeEmpty(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // One-time notice: the flag is set and saved right after the message, so later calls skip
        // it. It shows even when other checks fail.
        if (checkBoxPrefixSubject.Checked && !ProfileManager.Instance.GetRunningOptions().MessageDisplayedForSubjectPrefix)
        {
            MessageBox.Show(ResourceText.GetProfileMessageSubjectPrefixMayChangeUsersRule(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            ProfileManager.Instance.GetRunningOptions().MessageDisplayedForSubjectPrefix = true;
            ProfileManager.Instance.GetRunningOptions().Save();
        }

        return isValidMove && isValidCopy && isValidSubjectPrefix && isValidRedirectTo;
    }

    /// <summary>
    /// Counts eight checked top-level options, leaving out the copy sub-options and the move
    /// no-reprocessing box, and formats the count into the caption. For example "Email ({0})" with
    /// three boxes checked gives "Email (3)". The Replace removes any literal " ()" from the
    /// result.
    /// </summary>
    public string GetFormattedCaption(string tabCaption)
    {
        int num = 0;
        CheckBox[] checkBoxes = { checkBoxMarkAsRead, checkBoxMarkAsTask, checkBoxMarkMessageAs, checkBoxMove, checkBoxCopy, checkBoxPrefixSubject, checkBoxRedirect, ForwardCheckBox };

        foreach (CheckBox cb in checkBoxes)
        {
            if (cb.Checked)
            {
                num++;
            }
        }

        return String.Format(tabCaption, num).Replace(" ()", String.Empty);
    }

    void PopulateMarkAsReadComboBox()
    {
        // Each item pairs localized display text with the enum value that GetControlValues stores.
        comboBoxMarkAsRead.Items.Add(new KeyValuePair<String, MarkAsReadOptions.ReceiptOptions>(ResourceText.GetMarkAsReadOptionsComboBoxMarkCopiedMails(), MarkAsReadOptions.ReceiptOptions.MarkCopiedMails));
        comboBoxMarkAsRead.Items.Add(new KeyValuePair<String, MarkAsReadOptions.ReceiptOptions>(ResourceText.GetMarkAsReadOptionsComboBoxRequestReadReceipt(), MarkAsReadOptions.ReceiptOptions.RequestReadReceipt));
        comboBoxMarkAsRead.Items.Add(new KeyValuePair<String, MarkAsReadOptions.ReceiptOptions>(ResourceText.GetMarkAsReadOptionsComboBoxRequestReadReceiptForMarkedMails(), MarkAsReadOptions.ReceiptOptions.RequestReadReceiptForMarkedMails));

        comboBoxMarkAsRead.DisplayMember = "Key";
        comboBoxMarkAsRead.ValueMember = "Value";
        // Binding to a copy of its Items makes SelectedValue work with the enum values. Setting
        // DisplayMember and ValueMember first keeps the combo box from rebinding twice.
        comboBoxMarkAsRead.DataSource = comboBoxMarkAsRead.Items.Cast<KeyValuePair<String, MarkAsReadOptions.ReceiptOptions>>().ToList();
    }

    /// <summary>
    /// The dialog is handed this control's working forwardItems. Whatever it does with that object
    /// is what GetControlValues later copies into the profile; the dialog result is not checked.
    /// </summary>
    void ChooseCategoryClick(object sender, EventArgs e)
    {
        using (ForwardItemsDialog forwardItemsDialog = new ForwardItemsDialog())
        {
            forwardItemsDialog.SetForwardItems(forwardItems);
            forwardItemsDialog.ShowDialog();
        }
    }

    void ForwardCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        // Without an active forward there is nothing to configure, so the button follows the check
        // box.
        chooseCategoryButton.Enabled = ForwardCheckBox.Checked;
    }

    void CheckBoxMove_CheckedChanged(object sender, EventArgs e)
    {
        // Enabling the whole panel also enables the mapping control and the no-reprocessing box
        // inside it.
        MoveFlowLayoutPanel.Enabled = checkBoxMove.Checked;
    }

    void CheckBoxCopy_CheckedChanged(object sender, EventArgs e)
    {
        // Same pattern for the copy panel, which holds all nine copy sub-options.
        CopyFlowLayoutPanel.Enabled = checkBoxCopy.Checked;
    }

    void CheckBoxCopyPrefixSubject_CheckedChanged(object sender, EventArgs e)
    {
        textBoxCopyPrefixSubject.Enabled = checkBoxCopyPrefixSubject.Checked;
    }

    void CheckBoxMarkAsRead_CheckedChanged(object sender, EventArgs e)
    {
        comboBoxMarkAsRead.Enabled = checkBoxMarkAsRead.Checked;
    }

    void CheckBoxPrefixSubject_CheckedChanged(object sender, EventArgs e)
    {
        textBoxPrefixSubject.Enabled = checkBoxPrefixSubject.Checked;
    }

    void CheckBoxRedirect_CheckedChanged(object sender, EventArgs e)
    {
        textBoxRedirectEmailTo.Enabled = checkBoxRedirect.Checked;
    }

    void CheckBoxMarkMessageAs_CheckedChanged(object sender, EventArgs e)
    {
        // Keeps the list's state tied to the box after load; SetControlValues sets the same pair
        // directly.
        listViewMarkSelectedCategories.Enabled = checkBoxMarkMessageAs.Checked;
    }

    void CheckBoxCopyAssignCategories_CheckedChanged(object sender, EventArgs e)
    {
        listViewCopyCatgories.Enabled = checkBoxCopyAssignCategories.Checked;
    }

    protected override void Dispose(bool disposing)
    {
        // Disposes designer components before the base class releases the child controls and the
        // handle.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds all child controls, places them by row in the main, copy and move table panels, and
    /// applies localized text and layout from resources. It wires the CheckedChanged and Click
    /// handlers. Both mapping controls start with sample preview data, empty mappings and a Failed
    /// status until SetControlValues replaces them.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(EmailOptionsControl));
        PreviewMailData copyPreviewMailData = new PreviewMailData();
        EmailInfo.AdressInfo copyRecipientInfo = new EmailInfo.AdressInfo();
        EmailInfo.AdressInfo copySenderInfo = new EmailInfo.AdressInfo();
        PreviewMailData movePreviewMailData = new PreviewMailData();
        EmailInfo.AdressInfo moveRecipientInfo = new EmailInfo.AdressInfo();
        EmailInfo.AdressInfo moveSenderInfo = new EmailInfo.AdressInfo();
        tableLayoutPanelMain = new TableLayoutPanel();
        checkBoxMarkMessageAs = new CheckBox();
        checkBoxRedirect = new CheckBox();
        checkBoxMarkAsTask = new CheckBox();
        textBoxPrefixSubject = new TextBox();
        checkBoxPrefixSubject = new CheckBox();
        chooseCategoryButton = new Button();
        checkBoxMove = new CheckBox();
        ForwardCheckBox = new CheckBox();
        checkBoxMarkAsRead = new CheckBox();
        comboBoxMarkAsRead = new ComboBox();
        checkBoxCopy = new CheckBox();
        CopyFlowLayoutPanel = new TableLayoutPanel();
        listViewCopyCatgories = new ListView();
        columnHeaderCopyCategories = new ColumnHeader();
        checkBoxCopyAssignCategories = new CheckBox();
        checkBoxCopyMarkAsTask = new CheckBox();
        checkBoxCopyMarkAsRead = new CheckBox();
        copyOptionsControl = new MailFolderMappingControl();
        textBoxCopyPrefixSubject = new TextBox();
        checkBoxCopyRemoveDecryption = new CheckBox();
        checkBoxCopyPrefixSubject = new CheckBox();
        chkCopyReplacedAttachemnts = new CheckBox();
        MoveFlowLayoutPanel = new TableLayoutPanel();
        moveOptionsControl = new MailFolderMappingControl();
        checkBoxMoveNoReprocessing = new CheckBox();
        textBoxRedirectEmailTo = new TextBox();
        listViewMarkSelectedCategories = new ListView();
        columnHeaderMarkCategories = new ColumnHeader();
        labelDescription = new Label();
        tableLayoutPanelMain.SuspendLayout();
        CopyFlowLayoutPanel.SuspendLayout();
        MoveFlowLayoutPanel.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        resources.ApplyResources(tableLayoutPanelMain, "tableLayoutPanelMain");
        tableLayoutPanelMain.Controls.Add(checkBoxMarkMessageAs, 0, 3);
        tableLayoutPanelMain.Controls.Add(checkBoxRedirect, 0, 14);
        tableLayoutPanelMain.Controls.Add(checkBoxMarkAsTask, 0, 2);
        tableLayoutPanelMain.Controls.Add(textBoxPrefixSubject, 0, 6);
        tableLayoutPanelMain.Controls.Add(checkBoxPrefixSubject, 0, 5);
        tableLayoutPanelMain.Controls.Add(chooseCategoryButton, 0, 12);
        tableLayoutPanelMain.Controls.Add(checkBoxMove, 0, 7);
        tableLayoutPanelMain.Controls.Add(ForwardCheckBox, 0, 11);
        tableLayoutPanelMain.Controls.Add(checkBoxMarkAsRead, 0, 0);
        tableLayoutPanelMain.Controls.Add(comboBoxMarkAsRead, 0, 1);
        tableLayoutPanelMain.Controls.Add(checkBoxCopy, 0, 9);
        tableLayoutPanelMain.Controls.Add(CopyFlowLayoutPanel, 0, 10);
        tableLayoutPanelMain.Controls.Add(MoveFlowLayoutPanel, 0, 8);
        tableLayoutPanelMain.Controls.Add(textBoxRedirectEmailTo, 0, 15);
        tableLayoutPanelMain.Controls.Add(listViewMarkSelectedCategories, 0, 4);
        tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        // 
        // checkBoxMarkMessageAs
        // 
        resources.ApplyResources(checkBoxMarkMessageAs, "checkBoxMarkMessageAs");
        checkBoxMarkMessageAs.Name = "checkBoxMarkMessageAs";
        checkBoxMarkMessageAs.UseVisualStyleBackColor = true;
        checkBoxMarkMessageAs.CheckedChanged += new EventHandler(CheckBoxMarkMessageAs_CheckedChanged);
        // 
        // checkBoxRedirect
        // 
        resources.ApplyResources(checkBoxRedirect, "checkBoxRedirect");
        checkBoxRedirect.Name = "checkBoxRedirect";
        checkBoxRedirect.UseVisualStyleBackColor = true;
        checkBoxRedirect.CheckedChanged += new EventHandler(CheckBoxRedirect_CheckedChanged);
        // 
        // checkBoxMarkAsTask
        // 
        resources.ApplyResources(checkBoxMarkAsTask, "checkBoxMarkAsTask");
        checkBoxMarkAsTask.Name = "checkBoxMarkAsTask";
        checkBoxMarkAsTask.UseVisualStyleBackColor = true;
        // 
        // textBoxPrefixSubject
        // 
        resources.ApplyResources(textBoxPrefixSubject, "textBoxPrefixSubject");
        textBoxPrefixSubject.Name = "textBoxPrefixSubject";
        // 
        // checkBoxPrefixSubject
        // 
        resources.ApplyResources(checkBoxPrefixSubject, "checkBoxPrefixSubject");
        checkBoxPrefixSubject.Name = "checkBoxPrefixSubject";
        checkBoxPrefixSubject.UseVisualStyleBackColor = true;
        checkBoxPrefixSubject.CheckedChanged += new EventHandler(CheckBoxPrefixSubject_CheckedChanged);
        // 
        // chooseCategoryButton
        // 
        resources.ApplyResources(chooseCategoryButton, "chooseCategoryButton");
        chooseCategoryButton.Name = "chooseCategoryButton";
        chooseCategoryButton.UseVisualStyleBackColor = true;
        chooseCategoryButton.Click += new EventHandler(ChooseCategoryClick);
        // 
        // checkBoxMove
        // 
        resources.ApplyResources(checkBoxMove, "checkBoxMove");
        checkBoxMove.Name = "checkBoxMove";
        checkBoxMove.UseVisualStyleBackColor = true;
        checkBoxMove.CheckedChanged += new EventHandler(CheckBoxMove_CheckedChanged);
        // 
        // ForwardCheckBox
        // 
        resources.ApplyResources(ForwardCheckBox, "ForwardCheckBox");
        ForwardCheckBox.Name = "ForwardCheckBox";
        ForwardCheckBox.UseVisualStyleBackColor = true;
        ForwardCheckBox.CheckedChanged += new EventHandler(ForwardCheckBox_CheckedChanged);
        // 
        // checkBoxMarkAsRead
        // 
        resources.ApplyResources(checkBoxMarkAsRead, "checkBoxMarkAsRead");
        checkBoxMarkAsRead.Name = "checkBoxMarkAsRead";
        checkBoxMarkAsRead.UseVisualStyleBackColor = true;
        checkBoxMarkAsRead.CheckedChanged += new EventHandler(CheckBoxMarkAsRead_CheckedChanged);
        // 
        // comboBoxMarkAsRead
        // 
        resources.ApplyResources(comboBoxMarkAsRead, "comboBoxMarkAsRead");
        comboBoxMarkAsRead.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxMarkAsRead.FormattingEnabled = true;
        comboBoxMarkAsRead.Name = "comboBoxMarkAsRead";
        // 
        // checkBoxCopy
        // 
        resources.ApplyResources(checkBoxCopy, "checkBoxCopy");
        checkBoxCopy.Name = "checkBoxCopy";
        checkBoxCopy.UseVisualStyleBackColor = true;
        checkBoxCopy.CheckedChanged += new EventHandler(CheckBoxCopy_CheckedChanged);
        // 
        // CopyFlowLayoutPanel
        // 
        resources.ApplyResources(CopyFlowLayoutPanel, "CopyFlowLayoutPanel");
        CopyFlowLayoutPanel.Controls.Add(listViewCopyCatgories, 0, 6);
        CopyFlowLayoutPanel.Controls.Add(checkBoxCopyAssignCategories, 0, 5);
        CopyFlowLayoutPanel.Controls.Add(checkBoxCopyMarkAsTask, 0, 4);
        CopyFlowLayoutPanel.Controls.Add(checkBoxCopyMarkAsRead, 0, 3);
        CopyFlowLayoutPanel.Controls.Add(copyOptionsControl, 0, 0);
        CopyFlowLayoutPanel.Controls.Add(textBoxCopyPrefixSubject, 0, 2);
        CopyFlowLayoutPanel.Controls.Add(checkBoxCopyRemoveDecryption, 0, 7);
        CopyFlowLayoutPanel.Controls.Add(checkBoxCopyPrefixSubject, 0, 1);
        CopyFlowLayoutPanel.Controls.Add(chkCopyReplacedAttachemnts, 0, 8);
        CopyFlowLayoutPanel.Name = "CopyFlowLayoutPanel";
        // 
        // listViewCopyCatgories
        // 
        resources.ApplyResources(listViewCopyCatgories, "listViewCopyCatgories");
        listViewCopyCatgories.CheckBoxes = true;
        listViewCopyCatgories.Columns.AddRange(new ColumnHeader[] { columnHeaderCopyCategories });
        listViewCopyCatgories.FullRowSelect = true;
        listViewCopyCatgories.HeaderStyle = ColumnHeaderStyle.None;
        listViewCopyCatgories.HideSelection = false;
        listViewCopyCatgories.Name = "listViewCopyCatgories";
        listViewCopyCatgories.UseCompatibleStateImageBehavior = false;
        listViewCopyCatgories.View = View.Details;
        // 
        // columnHeaderCopyCategories
        // 
        resources.ApplyResources(columnHeaderCopyCategories, "columnHeaderCopyCategories");
        // 
        // checkBoxCopyAssignCategories
        // 
        resources.ApplyResources(checkBoxCopyAssignCategories, "checkBoxCopyAssignCategories");
        checkBoxCopyAssignCategories.Name = "checkBoxCopyAssignCategories";
        checkBoxCopyAssignCategories.UseVisualStyleBackColor = true;
        checkBoxCopyAssignCategories.CheckedChanged += new EventHandler(CheckBoxCopyAssignCategories_CheckedChanged);
        // 
        // checkBoxCopyMarkAsTask
        // 
        resources.ApplyResources(checkBoxCopyMarkAsTask, "checkBoxCopyMarkAsTask");
        checkBoxCopyMarkAsTask.Name = "checkBoxCopyMarkAsTask";
        checkBoxCopyMarkAsTask.UseVisualStyleBackColor = true;
        // 
        // checkBoxCopyMarkAsRead
        // 
        resources.ApplyResources(checkBoxCopyMarkAsRead, "checkBoxCopyMarkAsRead");
        checkBoxCopyMarkAsRead.Name = "checkBoxCopyMarkAsRead";
        checkBoxCopyMarkAsRead.UseVisualStyleBackColor = true;
        // 
        // copyOptionsControl
        // 
        resources.ApplyResources(copyOptionsControl, "copyOptionsControl");
        copyOptionsControl.BackColor = SystemColors.Window;
        copyOptionsControl.SetMappingNames(string.Empty);
        copyOptionsControl.SetIncludeSubfolders(false);
        copyOptionsControl.Name = "copyOptionsControl";
        copyPreviewMailData.AttachmentName = "attachment.pdf";
        copyPreviewMailData.MessageFileExtension = string.Empty;
        copyPreviewMailData.MessageText = "Message text";
        copyPreviewMailData.OnChanged = null;
        copyPreviewMailData.ParentFolderNames = (List<string>)resources.GetObject("copyOptionsControl.PreviewMailData.ParentFolderNames");
        copyPreviewMailData.ParentFolderNameToStopAt = string.Empty;
        copyRecipientInfo.Address = "recipient@example.com";
        copyRecipientInfo.Name = "Recipient";
        copyRecipientInfo.RecipientType = EmailInfo.AdressInfo.RecipientTypes.To;
        copyPreviewMailData.Recipient = copyRecipientInfo;
        copySenderInfo.Address = "sender@example.com";
        copySenderInfo.Name = "Sender";
        copySenderInfo.RecipientType = EmailInfo.AdressInfo.RecipientTypes.To;
        copyPreviewMailData.Sender = copySenderInfo;
        copyPreviewMailData.Subject = "Subject";
        copyOptionsControl.SetPreviewMailData(copyPreviewMailData);
        copyOptionsControl.SetProcessStatusIfDestinationFolderNotExists(TaskData.TaskProcessStatus.Failed);
        // 
        // textBoxCopyPrefixSubject
        // 
        resources.ApplyResources(textBoxCopyPrefixSubject, "textBoxCopyPrefixSubject");
        textBoxCopyPrefixSubject.Name = "textBoxCopyPrefixSubject";
        // 
        // checkBoxCopyRemoveDecryption
        // 
        resources.ApplyResources(checkBoxCopyRemoveDecryption, "checkBoxCopyRemoveDecryption");
        checkBoxCopyRemoveDecryption.Name = "checkBoxCopyRemoveDecryption";
        checkBoxCopyRemoveDecryption.UseVisualStyleBackColor = true;
        // 
        // checkBoxCopyPrefixSubject
        // 
        resources.ApplyResources(checkBoxCopyPrefixSubject, "checkBoxCopyPrefixSubject");
        checkBoxCopyPrefixSubject.Name = "checkBoxCopyPrefixSubject";
        checkBoxCopyPrefixSubject.UseVisualStyleBackColor = true;
        checkBoxCopyPrefixSubject.CheckedChanged += new EventHandler(CheckBoxCopyPrefixSubject_CheckedChanged);
        // 
        // chkCopyReplacedAttachemnts
        // 
        resources.ApplyResources(chkCopyReplacedAttachemnts, "chkCopyReplacedAttachemnts");
        chkCopyReplacedAttachemnts.Name = "chkCopyReplacedAttachemnts";
        chkCopyReplacedAttachemnts.UseVisualStyleBackColor = true;
        // 
        // MoveFlowLayoutPanel
        // 
        resources.ApplyResources(MoveFlowLayoutPanel, "MoveFlowLayoutPanel");
        MoveFlowLayoutPanel.Controls.Add(moveOptionsControl, 0, 0);
        MoveFlowLayoutPanel.Controls.Add(checkBoxMoveNoReprocessing, 0, 1);
        MoveFlowLayoutPanel.Name = "MoveFlowLayoutPanel";
        // 
        // moveOptionsControl
        // 
        resources.ApplyResources(moveOptionsControl, "moveOptionsControl");
        moveOptionsControl.BackColor = SystemColors.Window;
        moveOptionsControl.SetMappingNames(string.Empty);
        moveOptionsControl.SetIncludeSubfolders(false);
        moveOptionsControl.Name = "moveOptionsControl";
        movePreviewMailData.AttachmentName = "attachment.pdf";
        movePreviewMailData.MessageFileExtension = string.Empty;
        movePreviewMailData.MessageText = "Message text";
        movePreviewMailData.OnChanged = null;
        movePreviewMailData.ParentFolderNames = (List<string>)resources.GetObject("moveOptionsControl.PreviewMailData.ParentFolderNames");
        movePreviewMailData.ParentFolderNameToStopAt = string.Empty;
        moveRecipientInfo.Address = "recipient@example.com";
        moveRecipientInfo.Name = "Recipient";
        moveRecipientInfo.RecipientType = EmailInfo.AdressInfo.RecipientTypes.To;
        movePreviewMailData.Recipient = moveRecipientInfo;
        moveSenderInfo.Address = "sender@example.com";
        moveSenderInfo.Name = "Sender";
        moveSenderInfo.RecipientType = EmailInfo.AdressInfo.RecipientTypes.To;
        movePreviewMailData.Sender = moveSenderInfo;
        movePreviewMailData.Subject = "Subject";
        moveOptionsControl.SetPreviewMailData(movePreviewMailData);
        moveOptionsControl.SetProcessStatusIfDestinationFolderNotExists(TaskData.TaskProcessStatus.Failed);
        // 
        // checkBoxMoveNoReprocessing
        // 
        resources.ApplyResources(checkBoxMoveNoReprocessing, "checkBoxMoveNoReprocessing");
        checkBoxMoveNoReprocessing.Name = "checkBoxMoveNoReprocessing";
        checkBoxMoveNoReprocessing.UseVisualStyleBackColor = true;
        // 
        // textBoxRedirectEmailTo
        // 
        resources.ApplyResources(textBoxRedirectEmailTo, "textBoxRedirectEmailTo");
        textBoxRedirectEmailTo.Name = "textBoxRedirectEmailTo";
        // 
        // listViewMarkSelectedCategories
        // 
        resources.ApplyResources(listViewMarkSelectedCategories, "listViewMarkSelectedCategories");
        listViewMarkSelectedCategories.CheckBoxes = true;
        listViewMarkSelectedCategories.Columns.AddRange(new ColumnHeader[] { columnHeaderMarkCategories });
        listViewMarkSelectedCategories.FullRowSelect = true;
        listViewMarkSelectedCategories.HeaderStyle = ColumnHeaderStyle.None;
        listViewMarkSelectedCategories.HideSelection = false;
        listViewMarkSelectedCategories.Name = "listViewMarkSelectedCategories";
        listViewMarkSelectedCategories.UseCompatibleStateImageBehavior = false;
        listViewMarkSelectedCategories.View = View.Details;
        // 
        // columnHeaderMarkCategories
        // 
        resources.ApplyResources(columnHeaderMarkCategories, "columnHeaderMarkCategories");
        // 
        // labelDescription
        // 
        resources.ApplyResources(labelDescription, "labelDescription");
        labelDescription.BackColor = Color.FromArgb(240, 240, 240);
        labelDescription.ForeColor = Color.DimGray;
        labelDescription.Name = "labelDescription";
        // 
        // EmailOptionsControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(tableLayoutPanelMain);
        Controls.Add(labelDescription);
        Name = "EmailOptionsControl";
        Load += new EventHandler(EmailOptionsControl_Load);
        tableLayoutPanelMain.ResumeLayout(false);
        tableLayoutPanelMain.PerformLayout();
        CopyFlowLayoutPanel.ResumeLayout(false);
        CopyFlowLayoutPanel.PerformLayout();
        MoveFlowLayoutPanel.ResumeLayout(false);
        MoveFlowLayoutPanel.PerformLayout();
        ResumeLayout(false);
    }
}
