/*
 * Handles the main window's user actions on a profile list: turning profiles active or inactive
 * through checkboxes or bulk commands, opening editors and dialogs from menus and keys, hiding to
 * the tray on close, and storing window size, splitter position and column widths in the options.
 * The flags isActive, isFilterChanging, isMouseDown and enterKeyHandled are shared between
 * handlers. They keep list changes made by code apart from user clicks, and a check toggle only
 * counts when it starts on the checkbox image or from the space key. A change of active state from
 * SetItemsActive or ProfileItemChecked stamps a time, saves the profiles and refreshes the status
 * labels. When the centrally managed profile file is read-only, checking is blocked and a timer
 * reloads the list after that file is written again.
 */
using CysaVik;
using AutomaticEmailProcessor;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

#region Form events

public sealed partial class MainForm : Form
{
    /// <summary>
    /// Only items whose profile state differs from active are touched. isActive stays true during
    /// the batch so that SaveWindowLayout and the check handlers treat these changes as coming from
    /// code.
    /// </summary>
    private void SetItemsActive(IEnumerable<ListViewItem> lvis, bool active)
    {
        isActive = true;

        // The check handlers are detached so setting lvi.Checked below is not reverted by
        // ProfileItemCheck and does not trigger a save per item in ProfileItemChecked. The finally
        // block reattaches them even if an item throws.
        profileListView.ItemCheck -= ProfileItemCheck;
        profileListView.ItemChecked -= ProfileItemChecked;
        try
        {
            // One timestamp is shared by the whole batch, so every changed profile gets the same
            // creation time.
            DateTime dt = DateTime.Now;
            foreach (ListViewItem lvi in lvis)
            {
                Profile ops = (Profile)lvi.Tag;

                if (ops != null && ops.General.Active != active)
                {
                    ops.General.Active = active;
                    lvi.Checked = active;
                    ops.General.CreationTime = dt;
                    // Sub-item 0 holds the status text and sub-item 3 the timestamp, formatted
                    // with the original culture.
                    lvi.SubItems[0].Text = (active) ? ResourceText.Active() : ResourceText.Inactive();
                    lvi.SubItems[3].Text = ops.General.CreationTime.ToString(AppData.OriginalCultureInfo);
                }
            }
        }
        finally
        {
            profileListView.ItemCheck += ProfileItemCheck;
            profileListView.ItemChecked += ProfileItemChecked;
        }

        // Profiles are saved once after the loop, even when no item changed.
        ProfileManager.Instance.SaveProfiles(true);
        isActive = false;

        UpdateStatusLabels();
    }

    private void ProfileListKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            // enterKeyHandled is only cleared in ProfileListKeyUp, so a held Enter key with
            // auto-repeat opens the editor once per press.
            if (!enterKeyHandled)
            {
                EditProfile(ProfileAction.Edit);
                enterKeyHandled = true;
            }
        }
        else if (e.KeyCode == Keys.Space)
        {
            if (profileListView.SelectedItems.Count == 1)
            {
                // Marks the coming check toggle as user-driven so that ProfileItemChecked accepts
                // it.
                isFilterChanging = true;
            }
            else
            {
                //avoid deselecting everything if more than one item is selected
                e.Handled = true;
            }
        }
    }

    private void ProfileItemChecked(object sender, ItemCheckedEventArgs e)
    {
        // Toggles are acted on only when isFilterChanging was set by a press on the checkbox image
        // or by Space, and not during a fill by code. The flag is cleared at the end either way,
        // so later check changes made by code are ignored.
        if (!isActive && isFilterChanging)
        {
            e.Item.Text = (e.Item.Checked) ? ResourceText.Active() : ResourceText.Inactive();
            if (profileListView.Items.Count > 0)
            {
                UpdateToolbarState();
                Profile ops = (Profile)e.Item.Tag;
                // The save and new timestamp happen only when the checked state really differs
                // from the profile's stored state.
                if (ops != null && ops.General.Active != e.Item.Checked)
                {
                    ops.General.Active = e.Item.Checked;
                    ops.General.CreationTime = DateTime.Now;
                    e.Item.SubItems[3].Text = ops.General.CreationTime.ToString(AppData.OriginalCultureInfo);
                    ProfileManager.Instance.SaveProfiles(true);
                    UpdateStatusLabels();
                }
            }
        }
        isFilterChanging = false;
    }

    private void ProfileListMouseDown(object sender, MouseEventArgs e)
    {
        isMouseDown = true;
        // isFilterChanging is true only when the press lands on the state image, that is the
        // checkbox, and not on the label or other columns.
        isFilterChanging = profileListView.HitTest(e.Location).Location.Equals(ListViewHitTestLocations.StateImage);
    }

    private void ProfileListMouseUp(object sender, MouseEventArgs e)
    {
        isMouseDown = false;
    }

    private void ProfileItemCheck(object sender, ItemCheckEventArgs e)
    {
        // While the mouse button is held, or when the list is not being filled by code and the
        // central file is read-only, the new value is set back to the current one, so the check
        // state does not change.
        if (isMouseDown ||
            (!isActive && Profiles.GetUsesCentrallyManagedProfileFile() && !Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile))
        {
            e.NewValue = e.CurrentValue;
        }
    }

    private void ProfileListClick(object sender, MouseEventArgs e)
    {
        // The click ends the press, so isMouseDown no longer blocks check changes.
        isMouseDown = false;

        if (profileListView.SelectedItems.Count > 0)
            EditProfile(ProfileAction.Edit);
    }

    private void ProfileListKeyUp(object sender, KeyEventArgs e)
    {
        enterKeyHandled = false;
    }

    private void ProfileSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        UpdateToolbarState();
    }

    private void ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
    {
        SaveWindowLayout(true);
    }

    private void OptionsMenuClick(object sender, EventArgs e)
    {
        // Both settings are captured before the dialog so the profiles are only reloaded when
        // either one changes.
        bool UsesCentrallyManagedProfileFile = Profiles.GetUsesCentrallyManagedProfileFile();
        bool AllowEditing = Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile;

        using (OptionsForm frm = new OptionsForm())
        {
            DialogResult dr = frm.ShowDialog();
            if (dr != DialogResult.Cancel)
            {
                // The options change time is published to the IPC data in ticks.
                IpcProcessMonitor.Instance.GetIpcData().LastOptionsChanged = DateTime.Now.Ticks;

                if (UsesCentrallyManagedProfileFile != Profiles.GetUsesCentrallyManagedProfileFile() || AllowEditing != Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile)
                {
                    ProfileManager.Instance.ReloadProfiles();
                    // With a central file that is editable but does not yet exist, saving the
                    // profiles creates it.
                    if (Profiles.GetUsesCentrallyManagedProfileFile() && !File.Exists(Options.Instance.General.CentrallyManagedProfileFile) && Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile)
                        ProfileManager.Instance.SaveProfiles(true);

                    // isActive is set during the refill so the check and layout handlers ignore
                    // the changes it makes.
                    isActive = true;
                    PopulateProfileList();
                    isActive = false;
                    UpdateToolbarState();
                }

                ProcessingScheduler.Instance.RequestProcess();
                ProcessingScheduler.Instance.ProcessPending();
                profileFilterState.RefreshGrids();
            }
        }

        // This runs whatever the dialog result. The timer only runs while the central file is in
        // use and not editable.
        centralFileTimer.Enabled = (Profiles.GetUsesCentrallyManagedProfileFile() && !Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile);
    }

    private void AboutMenuClick(object sender, EventArgs e)
    {
        using (AboutDialog frm = new AboutDialog())
        {
            frm.ShowDialog();
        }
    }

    private void TrayIconDoubleClick(object sender, EventArgs e)
    {
        RestoreWindow();
    }

    private void RestoreWindow()
    {
        Show();
        WindowState = FormWindowState.Normal;
        Activate();
        ShowInTaskbar = true;

        // A read-only central file may have changed while hidden, so the list is refilled on
        // restore.
        if (Profiles.GetUsesCentrallyManagedProfileFile() && !Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile)
        {
            isActive = true;
            PopulateProfileList();
            isActive = false;
        }

        UpdateToolbarState();
    }

    private void ShowWindowClick(object sender, EventArgs e)
    {
        RestoreWindow();
    }

    private void TrayExitClick(object sender, EventArgs e)
    {
        Application.Exit();
    }

    private void ProfileManagerClick(object sender, EventArgs e)
    {
        using (LicenseActivationForm frm = new LicenseActivationForm())
        {
            frm.ShowDialog();
            UpdateTitleAndExpiry();
        }
    }

    private void OpenHomePageClick(object sender, EventArgs e)
    {
        Process.Start(AppPaths.ConfigFilePath);
    }

    private void MainFormClosing(object sender, FormClosingEventArgs e)
    {
        // exitRequested bypasses both the tray behaviour and the layout save.
        if (exitRequested)
            return;

        if (ProfileManager.Instance != null)
        {
            // A user close with CloseToTray on and no busy profile manager is cancelled, and the
            // window is hidden and removed from the taskbar instead. Other closes fall through to
            // save the layout.
            if (!ProfileManager.Instance.IsBusy() && Options.Instance.General.CloseToTray && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                WindowState = FormWindowState.Normal;
                ShowInTaskbar = false;
                return;
            }

            // Passing false stores splitter, columns and filters but not width and height.
            SaveWindowLayout(false);
        }
    }

    private void LoadWindowLayout()
    {
        // The maximum size is the working area of the screen showing the window, so a stored size
        // cannot exceed it.
        MaximumSize = new Size(Screen.FromHandle(this.Handle).WorkingArea.Width, Screen.FromHandle(this.Handle).WorkingArea.Height);

        // set window size and keep all components within the new area
        var (width, height) = Settings.GetFormDimension(ProfileManager.Instance.GetOptions().MainFormWidth, ProfileManager.Instance.GetOptions().MainFormHeight);
        Width = width;
        Height = height;
        mainSplitContainer.SplitterDistance = ProfileManager.Instance.GetOptions().MainFormProfileAreaHeight;

        CenterToScreen();

        try
        {
            // Stored widths are discarded when their count does not match the column count, which
            // leaves the default widths in place.
            if (profileListView.Columns.Count != ProfileManager.Instance.GetOptions().lvProfiles.Count)
                ProfileManager.Instance.GetOptions().lvProfiles.Clear();

            int I = 0;
            foreach (int w in ProfileManager.Instance.GetOptions().lvProfiles)
            {
                // Widths are applied by index, in the order SaveWindowLayout stored them.
                profileListView.Columns[I++].Width = w;
            }
        }
        catch (System.Exception e)
        {
            // Any failure is logged with an empty message and the form keeps its current layout.
            ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
        }
    }

    private void SaveWindowLayout(bool exiting)
    {
        // Nothing is stored in the designer, while isActive is set, or when no options are
        // available.
        if (this.DesignMode || isActive || ProfileManager.Instance?.GetOptions() == null)
            return;

        // Width and height are stored only when exiting is true, which is the case for column and
        // splitter changes.
        if (exiting)
        {
            ProfileManager.Instance.GetOptions().MainFormHeight = Height;
            ProfileManager.Instance.GetOptions().MainFormWidth = Width;
        }

        ProfileManager.Instance.GetOptions().MainFormProfileAreaHeight = mainSplitContainer.SplitterDistance;

        // The list is rebuilt in column order so LoadWindowLayout can restore it by index.
        ProfileManager.Instance.GetOptions().lvProfiles.Clear();
        foreach (ColumnHeader c in profileListView.Columns)
        {
            ProfileManager.Instance.GetOptions().lvProfiles.Add(c.Width);
        }

        // inactiveFilter's state goes to ShowMatchesOnly and activeFilter's to SelectMatches.
        ProfileManager.Instance.GetOptions().ShowMatchesOnly = inactiveFilter.IsChecked();
        ProfileManager.Instance.GetOptions().SelectMatches = activeFilter.IsChecked();
        ProfileManager.Instance.GetOptions().Save();
    }

    private void OpenDocumentationClick(object sender, EventArgs e)
    {
        Process.Start(AppPaths.LogFilePath);
    }

    private void ExitMenuClick(object sender, EventArgs e)
    {
        Application.Exit();
    }

    private void SplitterMoved(object sender, SplitterEventArgs e)
    {
        SaveWindowLayout(true);
    }

    private void OpenForumClick(object sender, EventArgs e)
    {
        Process.Start(AppPaths.PresetsPath);
    }

    private void MainFormKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.F1)
        {
            Process.Start(AppPaths.LogFilePath);
        }
    }

    private void SendErrorReportClick(object sender, EventArgs e)
    {
        ErrorLog.WriteErrorReport(null);
        // The message format is filled with the error report's file name.
        MessageBox.Show(string.Format(ResourceText.ErrorReportHasBeenCreatedOn(), ErrorLog.GetErrorReportFileName()));
    }

    private void ClearErrorLogClick(object sender, EventArgs e)
    {
        // The wait cursor is reset in finally even if clearing the log throws.
        this.Cursor = Cursors.WaitCursor;
        try
        {
            MessageBox.Show(ErrorLog.Clear() ? ResourceText.TheErrorLogHasBeenCleared() : ResourceText.UnableToClearErrorLog());
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void SelectAllClick(object sender, EventArgs e)
    {
        SetItemsActive(profileListView.Items.Cast<ListViewItem>(), true);
    }

    private void DeselectAllClick(object sender, EventArgs e)
    {
        SetItemsActive(profileListView.Items.Cast<ListViewItem>(), false);
    }

    private void DeleteSelectedClick(object sender, EventArgs e)
    {
        // No is the default button, and any answer other than Yes aborts the delete.
        if (MessageBox.Show(ResourceText.DoYouWantToDeleteProfiles(), ResourceText.ConfirmDelete(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            return;

        DeleteSelectedProfiles();
    }

    private void CentralFileTimerTick(object sender, EventArgs e)
    {
        // A reload happens only while the central file is read-only and its last write time is
        // later than centralProfileLastWriteTime.
        if (Profiles.GetUsesCentrallyManagedProfileFile() &&
            !Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile &&
            Profiles.GetLastWriteTimeOfCentrallyManagedProfileFile() > centralProfileLastWriteTime)
        {
            isActive = true;
            PopulateProfileList();
            isActive = false;
            UpdateToolbarState();
        }
    }

    #endregion
}
