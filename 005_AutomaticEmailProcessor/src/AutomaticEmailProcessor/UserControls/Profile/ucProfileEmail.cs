/*
 * Edits the email-handling settings of a profile. SetControlValues loads a profile's EmailManager
 * into the controls, GetControlValues writes them back, IsValid checks the enabled options before
 * saving, and GetFormattedCaption builds a caption showing how many actions are on. The
 * CheckedChanged handlers enable or disable the inputs that belong to each checkbox. Forwarding
 * settings are kept in a private working object that the forwarding dialog receives and that is
 * copied into the profile on save. Both category lists are filled once in the constructor and
 * saved as strings joined with the culture's list separator.
 */
namespace AutomaticEmailProcessor.UserControls.Profile
{
    using CysaVik;
    using CysaVik.Classes;
    using AEPShared.Interfaces;
    using Localization;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    public partial class ucProfileEmail : UserControl, IProfileSettingsView
    {
        /// <summary>
        /// Working forwarding settings. SetControlValues replaces this with the result of
        /// GetDeepCopy on the profile's ForwardItems, so dialog edits touch this object rather than
        /// the profile's until GetControlValues stores a copy back.
        /// </summary>
        private ForwardItems _forwardItems = new ForwardItems();

        public ucProfileEmail()
        {
            this.InitializeComponent();
            // Dependent inputs start disabled because setting Checked to false on an unchecked box
            // raises no CheckedChanged, so the handlers would never disable them; the two category
            // lists are not here because SetControlValues sets their Enabled directly.
            this.tbRedirectEmailTo.Enabled = this.btnConfigureForwarding.Enabled = this.tbSubjectPrefix.Enabled = this.tpnlCopyEmail.Enabled = this.tpnlMoveEmail.Enabled = this.cbReceiptOptions.Enabled = false;

            // The combo box needs its data source before SetControlValues assigns SelectedValue,
            // so this must run in the constructor.
            this.SetupCbReceiptOptions();

            this.FillLvImages();
        }

        private void ucProfileEmail_Load(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
        }

        /// <summary>
        /// Both lists share one image list and get the same items in the same order; an item's
        /// image key is its category name only when the image list holds an image under that name,
        /// otherwise it is "" and no image is shown.
        /// </summary>
        private void FillLvImages()
        {
            this.lvCategories.SmallImageList = CategoryHelper.Instance.Images;
            this.lvCopyCategories.SmallImageList = CategoryHelper.Instance.Images;

            foreach (string categoryName in CategoryHelper.Instance.CategoryNames)
            {
                string key = CategoryHelper.Instance.Images == null || !CategoryHelper.Instance.Images.Images.ContainsKey(categoryName)
                    ? "" : categoryName;

                this.lvCategories.Items.Add(categoryName, key);
                this.lvCopyCategories.Items.Add(categoryName, key);
            }
        }

        #region IProfileSettingsView

        /// <summary>
        /// Disabled inputs are still read, so a switched-off option keeps its destination, prefix
        /// or category choices in the profile.
        /// </summary>
        public void GetControlValues(Profile profile)
        {
            // Load and save both use the current culture's list separator, so a stored string
            // splits back correctly only under a culture with the same separator.
            string separator = Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;

            profile.EmailManager.MarkEmailAsRead = this.chkMarkEmailAsRead.Checked;
            profile.EmailManager.ReceiptOption = (EmailManager.ReceiptOptions)this.cbReceiptOptions.SelectedValue;
            profile.EmailManager.MarkEmailAsTask = this.chkMarkEmailAsTask.Checked;
            profile.EmailManager.AssignCategories = this.chkAssignCategories.Checked;
            // Only checked items are joined, in list order; with separator ";" and categories A
            // and B checked this gives "A;B", and none checked gives "".
            profile.EmailManager.CategoryNames = string.Join(separator, this.lvCategories.Items.Cast<ListViewItem>().Where(i => i.Checked).Select(i => i.Text));
            profile.EmailManager.AddSubjectPrefix = this.chkAddSubjectPrefix.Checked;
            profile.EmailManager.SubjectPrefix = this.tbSubjectPrefix.Text;
            profile.EmailManager.MoveEmail = this.chkMoveEmail.Checked;
            profile.EmailManager.MoveNoReprocessing = this.chkMoveNoReprocessing.Checked;
            profile.EmailManager.MoveDestination = this.ucMoveEmailDestination.Folder;
            profile.EmailManager.MoveSubDirs = this.ucMoveEmailDestination.SubFolder;
            profile.EmailManager.MovePreviewSender = this.ucMoveEmailDestination.PreviewSender;
            profile.EmailManager.MovePreviewRecipient = this.ucMoveEmailDestination.PreviewRecipient;
            profile.EmailManager.MovePreviewSubject = this.ucMoveEmailDestination.PreviewSubject;
            profile.EmailManager.CopyEmail = this.chkCopyEmail.Checked;
            profile.EmailManager.CopyDestination = this.ucCopyEmailDestination.Folder;
            profile.EmailManager.CopySubDirs = this.ucCopyEmailDestination.SubFolder;
            profile.EmailManager.CopyPreviewSender = this.ucCopyEmailDestination.PreviewSender;
            profile.EmailManager.CopyPreviewRecipient = this.ucCopyEmailDestination.PreviewRecipient;
            profile.EmailManager.CopyPreviewSubject = this.ucCopyEmailDestination.PreviewSubject;
            profile.EmailManager.CopySubjectPrefix = this.tbCopySubjectPrefix.Text;
            profile.EmailManager.CopyMarkAsRead = this.chkCopyMarkAsRead.Checked;
            profile.EmailManager.CopyMarkAsTask = this.chkCopyMarkAsTask.Checked;
            profile.EmailManager.CopyAssignCategories = this.chkCopyAssignCategories.Checked;
            profile.EmailManager.CopyCategoryNames = string.Join(separator, this.lvCopyCategories.Items.Cast<ListViewItem>().Where(i => i.Checked).Select(i => i.Text));
            profile.EmailManager.CopyRemoveDecryption = this.chkCopyRemoveDecryption.Checked;
            // The checkbox decides Active, overriding whatever the working object held after the
            // forwarding dialog.
            this._forwardItems.Active = this.chkForwardEmail.Checked;
            profile.EmailManager.ForwardItems = this._forwardItems.GetDeepCopy();
            profile.EmailManager.RedirectEmail = this.chkRedirectEmail.Checked;
            profile.EmailManager.RedirectEmailTo = this.tbRedirectEmailTo.Text;
        }

        /// <summary>
        /// Setting each Checked raises its CheckedChanged handler when the value changes, which
        /// enables or disables the matching inputs as a side effect.
        /// </summary>
        public void SetControlValues(Profile profile)
        {
            string separator = Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;

            this.chkMarkEmailAsRead.Checked = profile.EmailManager.MarkEmailAsRead;
            this.cbReceiptOptions.SelectedValue = profile.EmailManager.ReceiptOption;
            this.chkMarkEmailAsTask.Checked = profile.EmailManager.MarkEmailAsTask;
            // The list's Enabled is set directly because the handler does not run when the stored
            // value equals the current Checked state.
            this.chkAssignCategories.Checked = lvCategories.Enabled = profile.EmailManager.AssignCategories;
            // Splits on every character of the separator and drops empty parts, so "A;;B" yields A
            // and B; matching is exact, case-sensitive text, and stored names with no list item
            // are ignored and dropped on the next save.
            List<string> categoryNames = profile.EmailManager.CategoryNames.Split(separator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
            this.lvCategories.Items.Cast<ListViewItem>().ToList().ForEach(i => i.Checked = categoryNames.Contains(i.Text));
            this.chkAddSubjectPrefix.Checked = profile.EmailManager.AddSubjectPrefix;
            this.tbSubjectPrefix.Text = profile.EmailManager.SubjectPrefix;
            this.chkMoveEmail.Checked = profile.EmailManager.MoveEmail;
            this.chkMoveNoReprocessing.Checked = profile.EmailManager.MoveNoReprocessing;
            this.ucMoveEmailDestination.Folder = profile.EmailManager.MoveDestination;
            this.ucMoveEmailDestination.SubFolder = profile.EmailManager.MoveSubDirs;
            this.ucMoveEmailDestination.PreviewSender = profile.EmailManager.MovePreviewSender;
            this.ucMoveEmailDestination.PreviewRecipient = profile.EmailManager.MovePreviewRecipient;
            this.ucMoveEmailDestination.PreviewSubject = profile.EmailManager.MovePreviewSubject;
            this.chkCopyEmail.Checked = profile.EmailManager.CopyEmail;
            this.ucCopyEmailDestination.Folder = profile.EmailManager.CopyDestination;
            this.ucCopyEmailDestination.SubFolder = profile.EmailManager.CopySubDirs;
            this.ucCopyEmailDestination.PreviewSender = profile.EmailManager.CopyPreviewSender;
            this.ucCopyEmailDestination.PreviewRecipient = profile.EmailManager.CopyPreviewRecipient;
            this.ucCopyEmailDestination.PreviewSubject = profile.EmailManager.CopyPreviewSubject;
            this.tbCopySubjectPrefix.Text = profile.EmailManager.CopySubjectPrefix;
            this.chkCopyMarkAsRead.Checked = profile.EmailManager.CopyMarkAsRead;
            this.chkCopyMarkAsTask.Checked = profile.EmailManager.CopyMarkAsTask;
            this.chkCopyAssignCategories.Checked = lvCopyCategories.Enabled = profile.EmailManager.CopyAssignCategories;
            categoryNames = profile.EmailManager.CopyCategoryNames.Split(separator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
            this.lvCopyCategories.Items.Cast<ListViewItem>().ToList().ForEach(i => i.Checked = categoryNames.Contains(i.Text));
            this.chkCopyRemoveDecryption.Checked = profile.EmailManager.CopyRemoveDecryption;
            // Copied so that edits made through the forwarding dialog change only this control's
            // working object until GetControlValues runs.
            this._forwardItems = profile.EmailManager.ForwardItems.GetDeepCopy();
            this.chkForwardEmail.Checked = this._forwardItems.Active;
            this.chkRedirectEmail.Checked = profile.EmailManager.RedirectEmail;
            this.tbRedirectEmailTo.Text = profile.EmailManager.RedirectEmailTo;
        }

        /// <summary>
        /// Each of four checks passes when its option is off or its text or folder is not blank or
        /// whitespace; every failing check shows its own message, so one call can show several, and
        /// the result is true only when all four pass.
        /// </summary>
        public bool IsValid(Profile profile)
        {
            bool moveEmail = !this.chkMoveEmail.Checked || !string.IsNullOrWhiteSpace(this.ucMoveEmailDestination.Folder);

            if (!moveEmail)
            {
                MessageBox.Show(GlobalStrings.NeuerEmailOrdnerDarfNichtLeerSein, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            bool copyEmail = !this.chkCopyEmail.Checked || !string.IsNullOrWhiteSpace(this.ucCopyEmailDestination.Folder);

            if (!copyEmail)
            {
                MessageBox.Show(GlobalStrings.KopiezielordnerDarfNichtLeerSein, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            bool subjectPrefix = !this.chkAddSubjectPrefix.Checked || !string.IsNullOrWhiteSpace(this.tbSubjectPrefix.Text);

            if (!subjectPrefix)
            {
                MessageBox.Show(GlobalStrings.BetreffPräfixDarfNichtLeerSein, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            bool redirection = !this.chkRedirectEmail.Checked || !string.IsNullOrWhiteSpace(this.tbRedirectEmailTo.Text);

            if (!redirection)
            {
                MessageBox.Show(GlobalStrings.UmleitungszielDarfNichtLeerSein, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // A one-time notice about subject prefixes: it is shown whenever the prefix box is
            // checked, even if validation fails, and the saved settings flag stops it from
            // appearing again.
            if (this.chkAddSubjectPrefix.Checked && !App.Instance.Settings.MessageDisplayedForSubjectPrefix)
            {
                MessageBox.Show(GlobalStrings.BetreffPräfixImap, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                App.Instance.Settings.MessageDisplayedForSubjectPrefix = true;
                App.Instance.Settings.Save();
            }

            return moveEmail && copyEmail && subjectPrefix && redirection;
        }

        /// <summary>
        /// caption must be a format string with a {0} slot; with "Email ({0})" and three boxes
        /// checked the result is "Email (3)", while zero gives "Email (0)" and the Replace strips
        /// it to "Email".
        /// </summary>
        public string GetFormattedCaption(string caption)
        {
            int count = 0;
            var checkboxes = new List<CheckBox>()
            {
                this.chkMarkEmailAsRead,
                this.chkMarkEmailAsTask,
                this.chkAssignCategories,
                this.chkMoveEmail,
                this.chkCopyEmail,
                this.chkAddSubjectPrefix,
                this.chkRedirectEmail,
                this.chkForwardEmail,
            };

            foreach (CheckBox checkBox in checkboxes)
            {
                if (checkBox.Checked)
                {
                    count++;
                }
            }

            // Only the exact text " (0)" with its leading space is removed, so a caption without
            // that space before the slot keeps the zero.
            return string.Format(caption, count).Replace(" (0)", "");
        }

        #endregion IProfileSettingsView

        private void SetupCbReceiptOptions()
        {
            // Each entry pairs a localized label with its enum value, so SelectedValue reads and
            // writes EmailManager.ReceiptOptions directly.
            this.cbReceiptOptions.Items.Add(new KeyValuePair<string, EmailManager.ReceiptOptions>(GlobalStrings.AngefragteLesebestätigungenGemäß, EmailManager.ReceiptOptions.RequestConfig));
            this.cbReceiptOptions.Items.Add(new KeyValuePair<string, EmailManager.ReceiptOptions>(GlobalStrings.AngefragteLesebestätigungenImmerSenden, EmailManager.ReceiptOptions.Always));
            this.cbReceiptOptions.Items.Add(new KeyValuePair<string, EmailManager.ReceiptOptions>(GlobalStrings.AngefragteLesebestätigungenNieSenden, EmailManager.ReceiptOptions.Never));
            // DisplayMember and ValueMember are set before DataSource, so the binding uses Key and
            // Value from the start.
            this.cbReceiptOptions.DisplayMember = "Key";
            this.cbReceiptOptions.ValueMember = "Value";
            // A copy of the items list becomes the data source, so each item's Key is shown and its
            // enum Value is bound.
            this.cbReceiptOptions.DataSource = this.cbReceiptOptions.Items.Cast<KeyValuePair<string, EmailManager.ReceiptOptions>>().ToList();
        }

        /// <summary>
        /// The dialog receives the working object through its ForwardItems property and its result
        /// is not checked; the profile only changes when GetControlValues runs.
        /// </summary>
        private void btnConfigureForwarding_Click(object sender, EventArgs e)
        {
            using (var f = new frmForwarding { ForwardItems = this._forwardItems })
            {
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Configuring forwarding is only possible while forwarding is checked; the saved Active
        /// flag comes from this checkbox.
        /// </summary>
        private void chkForwardEmail_CheckedChanged(object sender, EventArgs e)
        {
            this.btnConfigureForwarding.Enabled = this.chkForwardEmail.Checked;
        }

        /// <summary>
        /// Disabling the panel disables the destination picker and the no-reprocessing box inside
        /// it, but their values are kept.
        /// </summary>
        private void chkMoveEmail_CheckedChanged(object sender, EventArgs e)
        {
            this.tpnlMoveEmail.Enabled = this.chkMoveEmail.Checked;
        }

        /// <summary>
        /// The whole copy panel, including its own categories, prefix and flags, follows this
        /// checkbox.
        /// </summary>
        private void ChkCopyEmail_CheckedChanged(object sender, EventArgs e)
        {
            this.tpnlCopyEmail.Enabled = this.chkCopyEmail.Checked;
        }

        /// <summary>
        /// The receipt choice is only editable while mark-as-read is on, but its selection is still
        /// saved when it is off.
        /// </summary>
        private void chkMarkEmailAsRead_CheckedChanged(object sender, EventArgs e)
        {
            this.cbReceiptOptions.Enabled = this.chkMarkEmailAsRead.Checked;
        }

        /// <summary>
        /// Only enables the prefix box; IsValid is what rejects an empty prefix while this box is
        /// checked.
        /// </summary>
        private void ChkAddSubjectPrefix_CheckedChanged(object sender, EventArgs e)
        {
            this.tbSubjectPrefix.Enabled = this.chkAddSubjectPrefix.Checked;
        }

        /// <summary>
        /// Only enables the address box; IsValid rejects a blank address only while redirection is
        /// checked.
        /// </summary>
        private void chkRedirectEmail_CheckedChanged(object sender, EventArgs e)
        {
            this.tbRedirectEmailTo.Enabled = this.chkRedirectEmail.Checked;
        }


        /// <summary>
        /// Only enables the category list; checked categories stay checked and saved while it is
        /// disabled.
        /// </summary>
        private void chkAssignCategories_CheckedChanged(object sender, EventArgs e)
        {
            this.lvCategories.Enabled = this.chkAssignCategories.Checked;
        }

        /// <summary>
        /// Controls the copy's own category list, which is separate from the main list's checked
        /// items.
        /// </summary>
        private void chkCopyAssignCategories_CheckedChanged(object sender, EventArgs e)
        {
            this.lvCopyCategories.Enabled = this.chkCopyAssignCategories.Checked;
        }
    }
}
