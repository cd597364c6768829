/*
 * Runs the main window: it lists profiles, shows licence state in the title bar, reports
 * processing counts in the status strip and can hide itself to the tray. The constructor restores
 * menu and filter check states from the profile manager's settings and subscribes to the shutdown
 * watcher. Load starts an update check, fills the list, registers for processed-item notifications
 * and only then asks the scheduler to process pending work, before restoring layout and possibly
 * starting hidden. Each processed notification refreshes the status labels and reruns status and
 * count updates over matching list items, while toolbar enablement follows central-file rules and
 * the current selection.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using CysaVik;

public sealed partial class MainForm : Form
{
    private bool isMouseDown;
    private bool isFilterChanging;
    private bool enterKeyHandled;
    private bool exitRequested;
    private System.ComponentModel.IContainer components;
    private DpiScaledToolStrip sortModeMenu;
    private ToolStripDropDownButton toolsDropDownButton;
    private Panel mainPanel;
    private Panel listPanel;
    private ListView profileListView;
    private ColumnHeader nameColumnHeader;
    private ColumnHeader pathColumnHeader;
    private ImageList listImageList;
    private ToolStripMenuItem fileMenuItem;
    private ToolStripMenuItem editMenuItem;
    private ToolStripMenuItem helpMenuItem;
    private NotifyIcon trayIcon;
    private ContextMenuStrip trayContextMenu;
    private ToolStripMenuItem trayShowMenuItem;
    private ToolStripMenuItem trayExitMenuItem;
    private ColumnHeader pathColumnHeaderExtra;
    private ToolStripMenuItem viewMenuItem;
    private ToolStripSeparator toolbarSeparatorOne;
    private ToolStripButton expiryWarningButton;
    private ColumnHeader dateColumnHeader;
    private ToolStripMenuItem exportMenuItem;
    private StatusStrip StatusBar;
    private ColumnHeader sizeColumnHeader;
    private SplitContainer mainSplitContainer;
    private ColumnHeader typeColumnHeader;
    private DpiScaledToolStrip toolbarSortMode;
    private ProcessedItemsView profileFilterState;
    private ToolStripStatusLabel profileCountLabel;
    private ToolStripStatusLabel lastModifiedLabel;
    private DpiScaledToolStrip mainToolStrip;
    private ToolStripButton hiddenToolbarButton;
    private ToolStripStatusLabel expiryLabel;
    private ToolStripSeparator sortMenuSeparator;
    private ToolStripMenuItem sortByNameMenuItem;
    private ToolStripMenuItem sortByDateMenuItem;
    private Timer centralFileTimer;
    private ColumnHeader sizeColumnHeaderExtra;
    private ColumnHeader countColumnHeader;
    private ToolStripMenuItem toolsMenuItem;
    private ToolStripStatusLabel StatusLabel;
    private Timer autoSaveTimer;
    private ToolStripSeparator menuSeparatorOne;
    private ToolStripMenuItem duplicatesMenuItem;
    private ToolStripMenuItem openDuplicatesMenuItem;
    private OpenFileDialog OpenBackupDialog;
    private SaveFileDialog SaveBackupDialog;
    private ToolStripButton addProfileButton;
    private ToolStripButton removeProfileButton;
    private ImageList toolbarImageList;
    private ContextMenuStrip listContextMenu;
    private ToolStripMenuItem contextEditMenuItem;
    private ToolStripMenuItem contextDeleteMenuItem;
    private ToolStripMenuItem contextCopyMenuItem;
    private ToolStripSeparator contextMenuSeparator;
    private ToolStripMenuItem contextExtraMenuItem;
    private ToolStripDropDownButton fileDropDownButton;
    private ToolStripMenuItem importMenuItem;
    private ToolStripSeparator menuSeparatorTwo;
    private ToolStripMenuItem optionsMenuItem;
    private ToolStripMenuItem settingsMenuItem;
    private ToolStripMenuItem exitMenuItem;
    private ToolStripSeparator menuSeparatorThree;
    private ToolStripSeparator toolbarSeparatorTwo;
    private ToolStripButton newProfileButton;
    private ToolStripButton editProfileButton;
    private ToolStripButton copyProfileButton;
    private ToolStripButton deleteProfileButton;
    private ToolStripButton openFolderButton;
    private ToolStripButton exportProfileButton;
    private Panel toolbarPanel;
    private Panel detailsPanel;
    private ToolStripSeparator menuSeparatorFour;
    private ToolStripMenuItem AddLinkMenuItem;
    private ToolStripMenuItem helpUpdateMenuItem;
    private ToolStripMenuItem helpAboutMenuItem;
    private ToolStripSplitButton copySplitButton;
    private ToolStripMenuItem SelectDuplicatesMenuItem;
    private ToolStripMenuItem OpenDuplicatesMenuItem;
    private ToolStripMenuItem saveAsMenuItem;
    private ToolStripMenuItem importFileMenuItem;
    private ToolStripMenuItem importFolderMenuItem;
    private ToolStripMenuItem exportSelectedMenuItem;
    private ToolStripMenuItem deleteSelectedMenuItem;
    private ContextMenuStrip ListContextMenu;
    private ToolStripMenuItem contextRenameMenuItem;
    private ColumnHeader lastUsedColumnHeader;
    private ToolStripButton searchButton;
    private ToolStripMenuItem filterNameMenuItem;
    private ToolStripMenuItem filterPathMenuItem;
    private ToolStripSeparator menuSeparatorFive;
    private ToolStripLabel searchLabel;
    private ToolStripTextBox filterTextBox;
    private HolidayComponent.CheckBoxHost activeFilter;
    private HolidayComponent.CheckBoxHost inactiveFilter;
    private ToolStripSeparator menuSeparatorSix;
    private ToolStripMenuItem closeMenuItem;
    /// <summary>
    /// Starts true, is set true again on load and false when the form is deactivated.
    /// </summary>
    private bool isActive = true;
    private DateTime centralProfileLastWriteTime = DateTime.MinValue;

    public MainForm()
    {
        InitializeComponent();
        // Everything below reads runtime singletons, so it is skipped when DesignMode reports
        // true.
        if (DesignMode) return;
        Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
        hiddenToolbarButton.Visible = false;
        // A false setting maps to Indeterminate rather than Unchecked; for example,
        // SelectDuplicatedProfile false gives CheckState.Indeterminate.
        SelectDuplicatesMenuItem.CheckState = ProfileManager.Instance.GetSettings().SelectDuplicatedProfile ? CheckState.Checked : CheckState.Indeterminate;
        OpenDuplicatesMenuItem.CheckState = ProfileManager.Instance.GetSettings().OpenDuplicatedProfile ? CheckState.Checked : CheckState.Indeterminate;
        inactiveFilter.SetChecked(ProfileManager.Instance.GetSettings().ShowMatchesOnly);
        activeFilter.SetChecked(ProfileManager.Instance.GetSettings().SelectMatches);
        // A shutdown notice from the watcher runs the same OnExitClicked handler with the
        // watcher's sender and arguments.
        ShutdownWatcher.Instance.OnShuttingDown += new EventHandler(OnExitClicked);
    }

    /// <summary>
    /// Rebuilds the title from scratch each call, so calling it twice does not append the licence
    /// text twice.
    /// </summary>
    private void UpdateTitleAndExpiry()
    {
        Text = AppData.AppNamePlusVersion;
        // The else below binds to the inner if, so an invalid licence leaves the bare name and
        // version; a valid licence whose type name ends with the decoded suffix gets the licensed
        // text, and any other valid licence gets the trial text plus MaxDate minus 21 days,
        // formatted with the original culture.
        if (ProfileManager.Instance.GetLicense().Valid)
            if (ProfileManager.Instance.GetLicense().FullLInfo.LType.ToString().EndsWith(StringResourceDecoder.GetString(-1819889799)))
                Text = Text + StringResourceDecoder.GetString(-1819891418) + ResourceText.GetLicensedText();
            else
                Text = Text + StringResourceDecoder.GetString(-1819891418) + ResourceText.GetTrialText() + StringResourceDecoder.GetString(-1819878167) + ProfileManager.Instance.GetLicense().MaxDate.AddDays(-21).ToString(StringResourceDecoder.GetString(-1819889816), AppData.OriginalCultureInfo);
        // The warning button is visible exactly when the licence is not valid.
        expiryWarningButton.Visible = !ProfileManager.Instance.GetLicense().Valid;
    }

    private void MainForm_Load(object sender, EventArgs e)
    {
        if (DesignMode) return;
        ImageLibrary.Instance.GetImages();
        isActive = true;
        // Checking for new versions
        {
            // The check runs asynchronously and reports back through OnUpdateCheckCompleted, so
            // loading continues without waiting for it.
            UpdateChecker updateChecker = new UpdateChecker(string.Empty);
            updateChecker.BeginCheck(new EventHandler(OnUpdateCheckCompleted));
        }
        UpdateTitleAndExpiry();
        PopulateProfileList();
        UpdateSortIndicators();
        UpdateToolbarState();
        // Registering the listener before ProcessPending lets work completed by that call notify
        // this form and refresh the labels and columns.
        ProcessingScheduler.Instance.AddProcessedListener(new EventHandler(OnItemsProcessed));
        ProcessingScheduler.Instance.ProcessPending();
        // Saved layout is applied only when the settings loaded successfully; otherwise the
        // designer layout stays.
        if (ProfileManager.Instance.GetSettings().SuccessfullyLoaded)
            LoadWindowLayout();
        // Starting in the tray is skipped while a startup dialog is pending, so that dialog is not
        // left behind a hidden window; WindowState is reset to Normal so a later Show does not
        // come up minimized.
        if (!ProfileManager.Instance.IsStartupDialogPending() && Options.Instance.General.StartToTray)
        {
            Hide();
            WindowState = FormWindowState.Normal;
            ShowInTaskbar = false;
        }
    }

    private void OnDeactivatedRefresh(object sender, EventArgs e)
    {
        // Clears the active flag before refreshing, so any label logic that reads it sees the
        // deactivated state.
        isActive = false;
        UpdateStatusLabels();
    }

    private void OnResizeMinimizeToTray(object sender, EventArgs e)
    {
        if (DesignMode) return;
        // Minimizing to the tray shows the tray icon, hides the form and resets WindowState to
        // Normal; the early return keeps the minimized size from being saved as layout.
        if (Options.Instance.General.MinimizeToTray && WindowState == FormWindowState.Minimized)
        {
            trayIcon.Visible = true;
            Hide();
            WindowState = FormWindowState.Normal;
            return;
        }
        // Layout is saved only when both sides exceed 200 pixels; for example, a 150 by 400 window
        // is not stored.
        if (Width > 200 && Height > 200)
        {
            SaveWindowLayout(true);

        }
    }

    private void OnItemsProcessed(object sender, EventArgs e)
    {
        // Labels are refreshed first, then both column passes run over the items currently in the
        // list.
        UpdateStatusLabels();
        MarkDuplicateItems();
        MarkOpenDuplicateItems();
    }

    /// <summary>
    /// Imports the last application times before the pass so the status columns use fresh values.
    /// ToList copies the items, so the callback runs over a snapshot rather than the live
    /// collection. The filter and action delegates are created on the first call, stored in static
    /// ActionCache fields and reused afterwards.
    /// </summary>
    private void MarkDuplicateItems()
    {
        ProfileManager.Instance.ProfileStore.ImportLastApplicationTime();
        profileListView.Items.OfType<ListViewItem>()
            .ToList()
            .FindAll(ActionCache.ProfileItemFilter ??
                     (ActionCache.ProfileItemFilter = ActionCache.Instance.TagIsProfile))
            .ForEach(ActionCache.RefreshStatusColumnsAction ??
                     (ActionCache.RefreshStatusColumnsAction = ActionCache.Instance.UpdateStatusColumns));
    }

    /// <summary>
    /// Same pattern as MarkDuplicateItems, but it keeps items for which HasProfileData returns true
    /// and updates their count column; it also reimports the application times, so it can run on
    /// its own.
    /// </summary>
    private void MarkOpenDuplicateItems()
    {
        ProfileManager.Instance.ProfileStore.ImportLastApplicationTime();
        profileListView.Items.OfType<ListViewItem>()
            .ToList()
            .FindAll(ActionCache.ProfileTagFilter ??
                     (ActionCache.ProfileTagFilter = ActionCache.Instance.HasProfileData))
            .ForEach(ActionCache.MarkSelectedAction ??
                     (ActionCache.MarkSelectedAction = ActionCache.Instance.UpdateCountColumn));
    }

    private void UpdateStatusLabels()
    {
        // Takes the scheduler state once so both the processed and skipped counts come from the
        // same object.
        MailItemSorter p = ProcessingScheduler.Instance.GetState();
        // The first label gets the active profile count and the total count as separate arguments;
        // for example, three active out of five stored profiles passes 3 and 5. The active-profile
        // predicate is cached in ActionCache on first use.
        profileCountLabel.Text = String.Format(
                                               StringResourceDecoder.GetString(-1819890032),
                                               ResourceText.GetProfilesText(),
                                               ProfileManager.Instance.ProfileStore.List.Count(ActionCache.ActiveProfileFilter ??
                                                                                               (ActionCache.ActiveProfileFilter =
                                                                                                ActionCache.Instance.IsProfileActive)),
                                               ProfileManager.Instance.ProfileStore.List.Count,
                                               ResourceText.GetProfilesSuffixText());
        lastModifiedLabel.Text = String.Format(StringResourceDecoder.GetString(-1819890037), ResourceText.GetProcessedText(),
                                               p.GetTotalCount());
        expiryLabel.Text = String.Format(StringResourceDecoder.GetString(-1819890037), ResourceText.GetSkippedText(),
                                         p.GetSkippedCount());
    }

    private void UpdateToolbarState()
    {
        // Editing is allowed when the profile file is not centrally managed, or when the options
        // permit editing a central file. With a central file and no permission, new, edit,
        // copy-split, folder, delete, export, file menu and save-as are disabled, while
        // copyProfileButton and deleteSelectedMenuItem still follow the selection alone.
        bool an = (!Profiles.GetUsesCentrallyManagedProfileFile())
	                  || (Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile);
        newProfileButton.Enabled =
                                  an;
        editProfileButton.Enabled =
                                   an
	                                   && profileListView.SelectedItems.Count > 0;
        copySplitButton.Enabled =
                                 an
	                                 && profileListView.SelectedItems.Count > 0;
        copyProfileButton.Enabled =
                                   profileListView.SelectedItems.Count > 0;
        openFolderButton.Enabled =
                                  an
	                                  && profileListView.SelectedItems.Count > 0;
        deleteProfileButton.Enabled =
                                     an
	                                     && profileListView.SelectedItems.Count > 0;
        exportProfileButton.Enabled =
                                     an
	                                     && profileListView.SelectedItems.Count > 0;

        fileDropDownButton.Enabled = an;
        saveAsMenuItem.Enabled =
                                an;
        deleteSelectedMenuItem.Enabled =
                                        profileListView.SelectedItems.Count > 0;
    }

    /// <summary>
    /// Returns the first selected item's Tag as a Profile. It returns null when nothing is
    /// selected, or when the cast throws because the tag is not a Profile; in that case the
    /// exception is logged with an empty message, so callers must handle null.
    /// </summary>
    private Profile GetSelectedProfile()
    {
        Profile pr = null;
        try
        {
            if (profileListView.SelectedItems.Count > 0) pr = (Profile)profileListView.SelectedItems[0].Tag;
        }
        catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty)); }
        return pr;
    }
}
