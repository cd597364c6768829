/*
 * A dialog that edits one Profile: a column of clickable category labels on the left, and the
 * settings view for the chosen category docked on the right. The constructor picks the caption and
 * view dictionaries for the licensed edition. Load fills every view from SelectedProfile, builds
 * one label per page, copies the profile into _tmpProfile and opens the general page. Each page
 * switch writes the outgoing view into _tmpProfile and loads the incoming view from it, so values
 * carry between views. Save collects all views into a copy, validates it and may ask about missing
 * active tasks; only then are the views written into SelectedProfile and all profiles persisted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using edition = Decryption.Version3.Editions;
using CysaVik;
using AEPShared.Interfaces;

namespace AutomaticEmailProcessor
{
    public partial class frmProfileSettings : Form
    {
        #region Private Enums

        /// <summary>
        /// The position of each value sets its label's row in tpnlCategories (value + 1, because
        /// row 0 holds the designer's label15). Reordering members reorders the category list.
        /// </summary>
        private enum Pages
        {
            ProfileGeneral,
            ProfileMonitoredFolders,
            ProfileFilter,
            TaskSaveAttachments,
            TaskSaveAttachmentsStorage,
            TaskSaveAttachmentsZip,
            TaskSaveAttachmentsFurtherProcessing,
            TaskSaveEmail,
            TaskSaveEmailFileType,
            TaskSaveEmailStorage,
            TaskSaveEmailFurtherProcessing,
            TaskPrint,
            TaskPrintSettings,
            TaskPrintZip,
            TaskConfirm,
            TaskConfirmationSettings,
            ProfileEmailOperations,
            ProfileAutoReply,
            ProfileNotifications
        }

        #endregion Private Enums

        #region Public Properties

        /// <summary>
        /// The setter reads value.Name for the header label, so a null profile throws here. Load
        /// reads this profile, so it has to be set before the form is shown; setting it afterwards
        /// does not refill the views.
        /// </summary>
        public Profile SelectedProfile
        {
            get { return _selectedProfile; }
            set
            {
                _selectedProfile = value;
                lblProfileName.Text = _selectedProfile.Name;
            }
        }

        #endregion Public Properties

        #region Private Fields

        /// <summary>
        /// _selectedProfile is changed only at the end of a successful Save. _tmpProfile is the
        /// working copy that carries edits from one view to the next while the user switches pages;
        /// Load and Save replace it.
        /// </summary>
        private Profile _selectedProfile, _tmpProfile = new Profile();
        /// <summary>
        /// Null until the first page has been opened; while null, OnSelectedPageChanged has no
        /// outgoing view to collect or label to reset.
        /// </summary>
        private Pages? _previouslySelectedPage;
        /// <summary>
        /// Read by tmrUpdate_Tick, which is enabled only after this has been set.
        /// </summary>
        private Pages? _currentlySelectedPage;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// DialogResult starts as Cancel, so every way of closing except a successful OK reports
        /// Cancel to the caller.
        /// </summary>
        public frmProfileSettings()
        {
            InitializeComponent();
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            DialogResult = DialogResult.Cancel;
            // The Basic edition gets the reduced page set; the Standard set adds the save-email,
            // print and confirm pages. Both dictionaries are field initializers, so the views of
            // both sets are constructed whichever one is chosen.
            _categoryCaptions = ((Decryption.Version3.LManager3)App.Instance.LManager).Edition == edition.Basic
                                        ? _categoryCaptionsBasic
                                          : _categoryCaptionsStandard;

            // After the choice, the Standard set's save-email storage view is given the Standard
            // filter view's GetHasAttachmentFilter, so the storage view can query the filter view.
            // That page exists only in the Standard set.
            _categorySettings = ((Decryption.Version3.LManager3)App.Instance.LManager).Edition == edition.Basic
                                        ? _categorySettingsBasic
                                          : _categorySettingsStandard;
            ((UserControls.Profile.ucProfileStorage)_categorySettingsStandard[Pages.TaskSaveEmailStorage]).GetHasAttachmentFilter = ((UserControls.Profile.ucProfileEmailFilter)_categorySettingsStandard[Pages.ProfileFilter]).GetHasAttachmentFilter;
        }
        /// <summary>
        /// The doubled braces in these interpolated strings produce a literal {0}, e.g. the filter
        /// entry becomes "&lt;filter text&gt; ({0})". Each view's GetFormattedCaption fills that
        /// placeholder. Keys must cover every key of _categorySettingsBasic, because captions are
        /// looked up by the settings keys.
        /// </summary>
        private Dictionary<Pages, string> _categoryCaptionsBasic = new Dictionary<Pages, string>() {
                                                                    { Pages.ProfileGeneral, GlobalStrings.Allgemein },
                                                                    { Pages.ProfileMonitoredFolders, $"{ GlobalStrings.ÜberwachteOrdner} ({{0}})" },
                                                                    { Pages.ProfileFilter, $"{ GlobalStrings.Filter} ({{0}})" },

                                                                    { Pages.TaskSaveAttachments, $"{ GlobalStrings.Aufgabe}: {Task.GetTaskTypeAsString(Task.Types.SaveAttachments)}" },
                                                                    { Pages.TaskSaveAttachmentsStorage, GlobalStrings.Speicherort },
                                                                    { Pages.TaskSaveAttachmentsZip, GlobalStrings.ZipArchive },
                                                                    { Pages.TaskSaveAttachmentsFurtherProcessing, GlobalStrings.ImAnschluss },

                                                                    { Pages.ProfileEmailOperations, $"{ GlobalStrings.EmailOperationen} ({{0}})" },
                                                                    { Pages.ProfileAutoReply, $"{ GlobalStrings.AutomatischeAntworten} ({{0}})" },
                                                                    { Pages.ProfileNotifications, $"{ GlobalStrings.Benachrichtigungen} ({{0}})" }};

        /// <summary>
        /// Same shape as the Basic captions, plus entries for the save-email, print and confirm
        /// pages. Its keys must cover every key of _categorySettingsStandard.
        /// </summary>
        private Dictionary<Pages, string> _categoryCaptionsStandard = new Dictionary<Pages, string>() {
                                                                    { Pages.ProfileGeneral, GlobalStrings.Allgemein },
                                                                    { Pages.ProfileMonitoredFolders, $"{ GlobalStrings.ÜberwachteOrdner} ({{0}})" },
                                                                    { Pages.ProfileFilter, $"{ GlobalStrings.Filter} ({{0}})" },

                                                                    { Pages.TaskSaveAttachments, $"{ GlobalStrings.Aufgabe}: {Task.GetTaskTypeAsString(Task.Types.SaveAttachments)}" },
                                                                    { Pages.TaskSaveAttachmentsStorage, GlobalStrings.Speicherort },
                                                                    { Pages.TaskSaveAttachmentsZip, GlobalStrings.ZipArchive },
                                                                    { Pages.TaskSaveAttachmentsFurtherProcessing, GlobalStrings.ImAnschluss },

                                                                    { Pages.TaskSaveEmail, $"{ GlobalStrings.Aufgabe}: {Task.GetTaskTypeAsString(Task.Types.SaveEmail)}" },
                                                                    { Pages.TaskSaveEmailFileType, GlobalStrings.Dateityp },
                                                                    { Pages.TaskSaveEmailStorage, GlobalStrings.Speicherort },
                                                                    { Pages.TaskSaveEmailFurtherProcessing, GlobalStrings.ImAnschluss },

                                                                    { Pages.TaskPrint, $"{ GlobalStrings.Aufgabe}: {Task.GetTaskTypeAsString(Task.Types.Print)}" },
                                                                    { Pages.TaskPrintSettings, GlobalStrings.Druckeinstellungen },
                                                                    { Pages.TaskPrintZip, GlobalStrings.ZipArchive },

                                                                    { Pages.TaskConfirm, $"{ GlobalStrings.Aufgabe}: {Task.GetTaskTypeAsString(Task.Types.Confirm)}" },
                                                                    { Pages.TaskConfirmationSettings, GlobalStrings.Einstellungen },

                                                                    { Pages.ProfileEmailOperations, $"{ GlobalStrings.EmailOperationen} ({{0}})" },
                                                                    { Pages.ProfileAutoReply, $"{ GlobalStrings.AutomatischeAntworten} ({{0}})" },
                                                                    { Pages.ProfileNotifications, $"{ GlobalStrings.Benachrichtigungen} ({{0}})" }};

        /// <summary>
        /// Set in the constructor to the caption dictionary matching the edition, alongside
        /// _categorySettings.
        /// </summary>
        private Dictionary<Pages, string> _categoryCaptions;

        /// <summary>
        /// One view instance per page. ucProfileTask, ucProfileStorage and ucProfileSubsequent are
        /// reused for different pages, told apart by the TaskType set here.
        /// </summary>
        private Dictionary<Pages, IProfileSettingsView> _categorySettingsBasic = new Dictionary<Pages, IProfileSettingsView>()
                                                            {
                                                                { Pages.ProfileGeneral, new UserControls.Profile.ucProfileGeneral() },
                                                                { Pages.ProfileMonitoredFolders, new UserControls.Profile.ucProfileEmailFolder() },
                                                                { Pages.ProfileFilter, new UserControls.Profile.ucProfileEmailFilter() },

                                                                { Pages.TaskSaveAttachments, new UserControls.Profile.ucProfileTask() { TaskType = Task.Types.SaveAttachments } },
                                                                { Pages.TaskSaveAttachmentsStorage, new UserControls.Profile.ucProfileStorage() { TaskType = Task.Types.SaveAttachments } },
                                                                { Pages.TaskSaveAttachmentsZip, new UserControls.Profile.ucProfileZipStorage() },
                                                                { Pages.TaskSaveAttachmentsFurtherProcessing, new UserControls.Profile.ucProfileSubsequent() { TaskType = Task.Types.SaveAttachments } },

                                                                { Pages.ProfileEmailOperations, new UserControls.Profile.ucProfileEmail() },
                                                                { Pages.ProfileAutoReply, new UserControls.Profile.ucProfileAutoReply() },
                                                                { Pages.ProfileNotifications, new UserControls.Profile.ucProfileNotifications() }};

        /// <summary>
        /// These instances are separate from the Basic set's, so only this set's views receive the
        /// filter link made in the constructor.
        /// </summary>
        private Dictionary<Pages, IProfileSettingsView> _categorySettingsStandard = new Dictionary<Pages, IProfileSettingsView>()
                                                            {
                                                                { Pages.ProfileGeneral, new UserControls.Profile.ucProfileGeneral() },
                                                                { Pages.ProfileMonitoredFolders, new UserControls.Profile.ucProfileEmailFolder() },
                                                                { Pages.ProfileFilter, new UserControls.Profile.ucProfileEmailFilter() },

                                                                { Pages.TaskSaveAttachments, new UserControls.Profile.ucProfileTask() { TaskType = Task.Types.SaveAttachments } },
                                                                { Pages.TaskSaveAttachmentsStorage, new UserControls.Profile.ucProfileStorage() { TaskType = Task.Types.SaveAttachments } },
                                                                { Pages.TaskSaveAttachmentsZip, new UserControls.Profile.ucProfileZipStorage() },
                                                                { Pages.TaskSaveAttachmentsFurtherProcessing, new UserControls.Profile.ucProfileSubsequent() { TaskType = Task.Types.SaveAttachments } },

                                                                { Pages.TaskSaveEmail, new UserControls.Profile.ucProfileTask() { TaskType = Task.Types.SaveEmail } },
                                                                { Pages.TaskSaveEmailFileType, new UserControls.Profile.ucProfileMessageFileType() },
                                                                { Pages.TaskSaveEmailStorage, new UserControls.Profile.ucProfileStorage() { TaskType = Task.Types.SaveEmail } },
                                                                { Pages.TaskSaveEmailFurtherProcessing, new UserControls.Profile.ucProfileSubsequent() { TaskType = Task.Types.SaveEmail } },

                                                                { Pages.TaskPrint, new UserControls.Profile.ucProfileTask() { TaskType = Task.Types.Print } },
                                                                { Pages.TaskPrintSettings, new UserControls.Profile.ucProfileTaskPrint() },
                                                                { Pages.TaskPrintZip, new UserControls.Profile.ucProfileZipPrinting() },

                                                                { Pages.TaskConfirm, new UserControls.Profile.ucProfileTask() { TaskType = Task.Types.Confirm } },
                                                                { Pages.TaskConfirmationSettings, new UserControls.Profile.ucProfileTaskConfirm() },

                                                                { Pages.ProfileEmailOperations, new UserControls.Profile.ucProfileEmail() },
                                                                { Pages.ProfileAutoReply, new UserControls.Profile.ucProfileAutoReply() },
                                                                { Pages.ProfileNotifications, new UserControls.Profile.ucProfileNotifications() }};

        /// <summary>
        /// The active page set chosen in the constructor. Its keys drive every loop in this form:
        /// label creation, loading, collecting and validation.
        /// </summary>
        private Dictionary<Pages, IProfileSettingsView> _categorySettings;

        #endregion Public Constructors

        #region Private Methods

        private void frmProfileSettings_Load(object sender, EventArgs e)
        {
            // The designer's row styles are dropped. One AutoSize style is added for row 0, then
            // one more per page in the loop below.
            tpnlCategories.RowStyles.Clear();
            tpnlCategories.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            // Builds the category label for a page. Its height follows the OK button (minus 3 px),
            // its caption comes from the page's view, and its Tag holds the page; GetLabelForPage
            // and the click handler read that Tag.
            Label GetNewLabel(Pages page)
            {
                Label lbl = new Label()
                {
                    AutoSize = false,
                    Dock = DockStyle.Top,
                    TextAlign = ContentAlignment.MiddleLeft,
                    Height = btnOk.Height - 3,
                    Tag = page,
                    Text = _categorySettings[page].GetFormattedCaption(_categoryCaptions[page]),
                    Margin = new Padding(15, 0, 3, 0),
                    Padding = new Padding(7, 0, 0, 0)
                };

                // Sub-pages of a task are indented to 30 px under their task page; every other
                // label keeps the 15 px left margin set above.
                if ((new Pages[] { Pages.TaskSaveAttachmentsStorage,
                                   Pages.TaskSaveAttachmentsZip,
                                   Pages.TaskSaveAttachmentsFurtherProcessing,
                                   Pages.TaskSaveEmailFileType,
                                   Pages.TaskSaveEmailStorage,
                                   Pages.TaskSaveEmailFurtherProcessing,
                                   Pages.TaskPrintSettings,
                                   Pages.TaskPrintZip,
                                   Pages.TaskConfirmationSettings }).Contains(page))
                {
                    lbl.Margin = new Padding(30, 0, 3, 0);
                }

                // The confirm task page sits at 17 px instead of 15.
                if ((new Pages[] { Pages.TaskConfirm }).Contains(page))
                {
                    lbl.Margin = new Padding(17, 0, 3, 0);
                }

                // The page is read back from Tag at click time and handed to the same routine that
                // Load and Save use for navigation.
                lbl.Click += (s, ev) => OnSelectedPageChanged(lbl, (Pages)lbl.Tag);

                return lbl;
            }

            // Each view is filled before its label is built, so a caption computed from the view's
            // state sees the profile's values.
            foreach (Pages currentPage in _categorySettings.Keys)
            {
                _categorySettings[currentPage].SetControlValues(SelectedProfile);
                // Row index example: ProfileFilter has value 2, so its label goes into row 3.
                // Pages missing from the Basic set leave their rows unused.
                tpnlCategories.Controls.Add(GetNewLabel(currentPage), 0, (int)currentPage + 1);
                tpnlCategories.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }

            // The working copy is taken only after every view is filled. From here on, page
            // switches read and write _tmpProfile rather than SelectedProfile.
            _tmpProfile = SelectedProfile.GetObjectCopy<Profile>();

            // _previouslySelectedPage is still null here, so this first call collects nothing and
            // only opens the general page.
            Label lblProfileGeneral = GetLabelForPage(Pages.ProfileGeneral);
            OnSelectedPageChanged(lblProfileGeneral, (Pages)lblProfileGeneral.Tag);
        }

        /// <summary>
        /// Skip(1) passes over label15, the first control in the panel. Cast&lt;Label&gt; assumes
        /// every child is a Label. First throws if the page has no label, e.g. a Standard-only page
        /// in the Basic edition.
        /// </summary>
        private Label GetLabelForPage(Pages page) => tpnlCategories.Controls.Cast<Label>().Skip(1).First(l => (Pages)l.Tag == page);

        /// <summary>
        /// Returns false, leaving the dialog on the relevant page, when a view is invalid, or when
        /// the profile changed with no active task and the user answers Yes. It returns true after
        /// persisting.
        /// </summary>
        private bool Save()
        {
            Profile editedProfile = SelectedProfile.GetObjectCopy<Profile>();
            // A JSON snapshot of the profile before this Save. It is compared below to tell
            // whether the views changed anything.
            string relevantProps1 = Newtonsoft.Json.JsonConvert.SerializeObject(editedProfile, Newtonsoft.Json.Formatting.Indented);
            foreach (Pages currentPage in _categorySettings.Keys)
            {
                // The values go into a copy first, so SelectedProfile stays untouched when Save
                // returns false.
                _categorySettings[currentPage].GetControlValues(editedProfile);
            }

            // Makes the working copy match the collected values, so the page opened on a failed
            // validation shows exactly what was checked.
            _tmpProfile = editedProfile.GetObjectCopy<Profile>();

            // Validation stops at the first invalid page in key order and opens it. Later pages
            // are not checked until that one passes.
            foreach (Pages currentPage in _categorySettings.Keys)
            {
                if (!_categorySettings[currentPage].IsValid(editedProfile))
                {
                    Label lblSelected = GetLabelForPage(currentPage);
                    OnSelectedPageChanged(lblSelected, (Pages)lblSelected.Tag);
                    return false;
                }
            }

            // Any difference in the serialized JSON counts as a change; an unchanged profile skips
            // the no-active-task question.
            string relevantProps2 = Newtonsoft.Json.JsonConvert.SerializeObject(editedProfile, Newtonsoft.Json.Formatting.Indented);
            if (relevantProps1 != relevantProps2)
            {
                // Reached only when the four task Active flags are all false.
                if ((editedProfile.TaskSaveAttachments.Active ||
                     editedProfile.TaskSaveEmails.Active ||
                     editedProfile.TaskPrint.Active ||
                     editedProfile.TaskConfirm.Active) == false)
                {
                    // No is the default button. Answering No continues the save; answering Yes
                    // aborts it and opens the first task page that already holds data.
                    if (MessageBox.Show(GlobalStrings.DasProfilEnthältKeineAktivenAufgaben, GlobalStrings.Bestätigen, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        Label lblSelect = null;

                        // Order of preference: save attachments, save email, print, confirm. The
                        // ContainsKey checks keep GetLabelForPage from throwing in the Basic
                        // edition, which has only the attachments task; that page exists in both
                        // sets and needs no check.
                        if (!string.IsNullOrWhiteSpace(editedProfile.TaskSaveAttachments.StorageManager.FixedPath))
                        {
                            lblSelect = GetLabelForPage(Pages.TaskSaveAttachments);
                        }
                        else if (_categorySettings.ContainsKey(Pages.TaskSaveEmail) && !string.IsNullOrWhiteSpace(editedProfile.TaskSaveEmails.StorageManager.FixedPath))
                        {
                            lblSelect = GetLabelForPage(Pages.TaskSaveEmail);
                        }
                        else if (_categorySettings.ContainsKey(Pages.TaskPrint) && (editedProfile.TaskPrint.PrintMessage || editedProfile.TaskPrint.PrintAttachments))
                        {
                            lblSelect = GetLabelForPage(Pages.TaskPrint);
                        }
                        else if (_categorySettings.ContainsKey(Pages.TaskConfirm) && (!string.IsNullOrWhiteSpace(editedProfile.TaskConfirm.URLPrefix) || !string.IsNullOrWhiteSpace(editedProfile.TaskConfirm.MandatoryPartOfResult)))
                        {
                            lblSelect = GetLabelForPage(Pages.TaskConfirm);
                        }

                        // When no task holds data, the current page stays open and the save is
                        // still aborted.
                        if (lblSelect != null)
                        {
                            OnSelectedPageChanged(lblSelect, (Pages)lblSelect.Tag);
                        }

                        return false;
                    }
                }

                // Stamped with the current time whenever the serialized content differs from the
                // snapshot taken at the start of Save.
                SelectedProfile.CreationTime = DateTime.Now;
            }

            // Only now are the views written into the real profile. Then App persists all
            // profiles.
            foreach (Pages currentPage in _categorySettings.Keys)
            {
                _categorySettings[currentPage].GetControlValues(SelectedProfile);
            }

            App.Instance.SaveProfiles();
            return true;
        }

        /// <summary>
        /// The dialog closes with OK only after a successful Save. A failed Save keeps it open on
        /// the page that needs attention.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (Save())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// DialogResult is still the Cancel set in the constructor. Changes already stored by Apply
        /// stay saved.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Persists without closing. The result is ignored, because on failure Save has already
        /// opened the page that needs attention.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Collects the outgoing view into _tmpProfile before the incoming view is loaded from it,
        /// so edits on one page are visible on the others. Clicking the open page again collects
        /// and reloads that same view.
        /// </summary>
        private void OnSelectedPageChanged(Label selectedLabel, Pages selectedPage)
        {
            if (_previouslySelectedPage.HasValue)
            {
                IProfileSettingsView previousPage = _categorySettings[_previouslySelectedPage.Value];
                previousPage.GetControlValues(_tmpProfile);

                Label previousLabel = GetLabelForPage(_previouslySelectedPage.Value);
                previousLabel.BackColor = SystemColors.Window;
                previousLabel.ForeColor = SystemColors.ControlText;
                // The outgoing label's caption is recomputed from its view, so counts in its
                // caption follow the edits just collected.
                previousLabel.Text = previousPage.GetFormattedCaption(_categoryCaptions[_previouslySelectedPage.Value]);

                // The header follows the name being edited, not the saved name.
                lblProfileName.Text = _tmpProfile.Name;
            }

            _currentlySelectedPage = selectedPage;
            selectedLabel.BackColor = SystemColors.Highlight;
            selectedLabel.ForeColor = SystemColors.HighlightText;

            IProfileSettingsView currentPage = _categorySettings[_currentlySelectedPage.Value];
            currentPage.SetControlValues(_tmpProfile);

            // Each switch replaces the scroll container with a new panel and moves the view's
            // UserControl into it. The view instance itself is reused, so its control state
            // persists between visits.
            pnlViewsContainer.Controls.Clear();
            Panel pnlContainer = new Panel() { Padding = new Padding(0, 0, 8, 8), Dock = DockStyle.Fill };
            pnlViewsContainer.Controls.Add(pnlContainer);

            pnlContainer.Controls.Add(currentPage as UserControl);
            (currentPage as UserControl).Dock = DockStyle.Top;
            // With the view docked to the top, AutoScroll on the container lets a tall view scroll
            // instead of being cut off.
            pnlContainer.AutoScroll = true;

            _previouslySelectedPage = _currentlySelectedPage;
            // Started by the first page switch and never stopped in this form; from then on the
            // open page's caption is refreshed every tick.
            tmrUpdate.Enabled = true;
        }

        /// <summary>
        /// Fires every 1000 ms (the designer's Interval) and recomputes the open page's caption
        /// from its live view, so a count shown in brackets follows edits before the page is left.
        /// The empty catch drops any error from the lookup or from the view.
        /// </summary>
        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            try
            {
                IProfileSettingsView currentPage = _categorySettings[_currentlySelectedPage.Value];
                Label currentLabel = GetLabelForPage(_currentlySelectedPage.Value);
                currentLabel.Text = currentPage.GetFormattedCaption(_categoryCaptions[_currentlySelectedPage.Value]);
            }
            catch { }
        }

        #endregion Private Methods
    }
}
