/*
 * Lets the user pick postponed email lines to drop, one profile at a time, and applies or returns
 * those picks when OK is pressed. The profile list shows either the single profile passed in
 * through SetProfile or every profile that has email ids in EmailCache. Picking a profile loads
 * its remaining ids into ucPostponementsViewer. Ids the user removes there, or whole profiles
 * cleared with the toolbar button, collect in selectedPostponementLinesByProfile, which
 * BtnApply_Click later reads. Window size, splitter position and viewer column widths are restored
 * on Load and saved back to the ProfileManager settings as they change.
 */
using CysaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static AutomaticEmailProcessor.Settings;

/// <summary>
/// Form that presents the user with the option to remove postponed lines per profile.
/// </summary>
public sealed partial class CustomPostponementProcessingForm : Form
{
    private Profile curProfile;
    private List<int> postponementsLines;
    /// <summary>
    /// Maps a profile id to the line ids picked for removal. A HashSet is used so the same line
    /// added by both the toolbar button and the viewer's Changed event is kept only once.
    /// </summary>
    private Dictionary<int, HashSet<int>> selectedPostponementLinesByProfile = new Dictionary<int, HashSet<int>>();
    private bool finished = true; //Initiated as true so that no dimensions are saved until the form has been loaded.

    public CustomPostponementProcessingForm()
    {
        InitializeComponent();
    }

    public Profile GetProfile()
    {
        return curProfile;
    }

    public void SetProfile(Profile value)
    {
        curProfile = value;
    }

    public List<int> GetPostponementIds()
    {
        return postponementsLines;
    }

    public void SetPostponementIds(List<int> value)
    {
        postponementsLines = value;
    }

    /// <summary>
    /// Restore runs before the form fills and before finished is cleared. The resizes it causes
    /// therefore reach SaveDimensions while finished is still true and save nothing.
    /// </summary>
    private void CustomPostponementProcessingForm_Load(object sender, EventArgs e)
    {
        RestoreDimensions();
        InitiateForm();
        SetListViewColumnWidths();
        //Setting up events
        ucPostponementsViewer.SetChangedHandler(ucPostponementsViewer.GetChangedHandler() + new EventHandler(UcPostponementsViewer_Changed));
        toolStripBtnBrowser.Enabled = profiles_postponements_lstbox.SelectedItems.Count > 0;
        finished = false;
    }

    private void CustomPostponementProcessingForm_SizeChanged(object sender, EventArgs e)
    {
        // Saves width and height only when both exceed 200 pixels, so a nearly collapsed window is
        // not stored as the next start size.
        if (Width > 200 && Height > 200)
        {
            SaveDimensions(true);
        }
    }

    private void CustomPostponementProcessingForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // On closing, only the splitter and column widths are saved, not the height and width.
        SaveDimensions(false);
    }

    private void SplitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
    {
        SaveDimensions(true);
    }

    private void RestoreDimensions()
    {
        if (!DesignMode)
        {
            if (ProfileManager.Instance?.GetSettings() == null)
            {
                return;
            }

            //Restoring the dimensions.
            this.MaximumSize = new System.Drawing.Size(Screen.FromHandle(Handle).WorkingArea.Width, Screen.FromHandle(Handle).WorkingArea.Height);
            (int widthAdjusted, int heightAdjusted) = GetFormDimension(ProfileManager.Instance.GetSettings().PostponementsFormWidth, ProfileManager.Instance.GetSettings().PostponementsFormHeight);
            Width = widthAdjusted;
            Height = heightAdjusted;
            splitProfile_Postponements.SplitterDistance = ProfileManager.Instance.GetSettings().PostponementsProfileAreaWidth;

            //Restoring the ListView column widths.
            ucPostponementsViewer.SetColumnWidths(ProfileManager.Instance.GetSettings().lvProfilePostponementsForm);
            CenterToScreen();
        }
    }

    private void SaveDimensions(Boolean saveFormHeightAndWidth)
    {
        if (!DesignMode && !finished && ProfileManager.Instance?.GetSettings() != null)
        {
            if (saveFormHeightAndWidth)
            {
                ProfileManager.Instance.GetSettings().PostponementsFormHeight = Height;
                ProfileManager.Instance.GetSettings().PostponementsFormWidth = Width;
            }

            ProfileManager.Instance.GetSettings().PostponementsProfileAreaWidth = splitProfile_Postponements.SplitterDistance;
            ProfileManager.Instance.GetSettings().lvProfilePostponementsForm = ucPostponementsViewer.GetColumnWidths();
            ProfileManager.Instance.GetSettings().Save();
        }
    }

    /// <summary>
    /// Sets up initial dialog states.
    /// </summary>
    private void InitiateForm()
    {
        // Only when a caller supplied both a profile and an id list is the profile's key seeded
        // with an empty set. BtnApply_Click can then index it even if nothing was removed.
        if (GetProfile() != null && GetPostponementIds() != null)
        {
            selectedPostponementLinesByProfile.Add(GetProfile().General.Id, new HashSet<int>());
        }

        // With no preset profile, only profiles with at least one cached email id are listed. A
        // preset profile is listed even if it has none.
        var profiles = GetProfile() == null ? ProfileManager.Instance.Profiles.List.Where(HasPostponements).ToList() : new List<Profile>
        {
            GetProfile()
        };

        profiles_postponements_lstbox.Items.Clear();
        profiles_postponements_lstbox.BeginUpdate();
        profiles.ForEach(AddListViewItem);
        profiles_postponements_lstbox.EndUpdate();
        // Selecting the first item raises SelectedIndexChanged, which loads that profile into the
        // viewer.
        if (profiles_postponements_lstbox.Items.Count > 0)
        {
            profiles_postponements_lstbox.Items[0].Selected = true;
        }
    }

    internal static bool HasPostponements(Profile profile)
    {
        return EmailCache.Instance.GetEmailIdsForProfile(profile.General.Id).Any();
    }

    private void AddListViewItem(Profile profile)
    {
        profiles_postponements_lstbox.Items.Add(profile.General.Name).Tag = profile;
    }

    private void RemoveListViewItem(ListViewItem item)
    {
        profiles_postponements_lstbox.Items.Remove(item);
    }

    private void ToolStripBtnBrowser_Click(object sender, EventArgs e)
    {
        prepareForFolderChange();
    }

    /// <summary>
    /// Marks every cached line of each selected profile for removal, drops those profiles from the
    /// list and then reselects a neighbour. For example, with five items and index 4 selected, four
    /// remain; 4 &gt; 3, so index 3, now the last item, is selected.
    /// </summary>
    private void prepareForFolderChange()
    {
        List<ListViewItem> selectedItems = profiles_postponements_lstbox.SelectedItems.Cast<ListViewItem>().ToList();

        if (selectedItems.Any())
        {
            // The first selected index is captured before removal, because the items' indexes
            // change once they are removed.
            int selectedIndex = selectedItems.First().Index;

            selectedItems.Select(item => (item.Tag as Profile).General.Id).ToList().ForEach(id =>
            {
                SetPostponementLinesForProfileId(id);
            });

            profiles_postponements_lstbox.BeginUpdate();
            selectedItems.ForEach(RemoveListViewItem);
            profiles_postponements_lstbox.EndUpdate();

            //Cleaning up.
            int profileItemsLeft = profiles_postponements_lstbox.Items.Count;
            if (profileItemsLeft > 0)
            {
                if (selectedIndex > profileItemsLeft - 1)
                {
                    profiles_postponements_lstbox.Items[profileItemsLeft - 1].Selected = true;
                }
                else
                {
                    profiles_postponements_lstbox.Items[selectedIndex].Selected = true;
                }
            }
        }
    }

    private void SetPostponementLinesForProfileId(int id)
    {
        if (!selectedPostponementLinesByProfile.ContainsKey(id))
        {
            selectedPostponementLinesByProfile.Add(id, new HashSet<int>());
        }

        HashSet<int> postponementIds = selectedPostponementLinesByProfile[id];

        EmailCache.Instance.GetEmailIdsForProfile(id).ForEach(line =>
        {
            postponementIds.Add(line);
        });
    }

    /// <summary>
    /// Every cached id of the current profile that the viewer no longer shows is added to the
    /// removal set. Earlier picks stay in the set even if the viewer lists fewer ids.
    /// </summary>
    private void UcPostponementsViewer_Changed(object sender, EventArgs e)
    {
        Profile profile = profiles_postponements_lstbox.SelectedItems.Cast<ListViewItem>().FirstOrDefault()?.Tag as Profile;

        if (profile != null)
        {
            if (!selectedPostponementLinesByProfile.ContainsKey(profile.General.Id))
            {
                selectedPostponementLinesByProfile.Add(profile.General.Id, new HashSet<int>());
            }

            List<int> allPostponementIds = EmailCache.Instance.GetEmailIdsForProfile(profile.General.Id);
            List<int> remainingPostponementIds = ucPostponementsViewer.GetPostponementIds();

            allPostponementIds.Except(remainingPostponementIds).ToList().ForEach(line =>
            {
                selectedPostponementLinesByProfile[profile.General.Id].Add(line);
            });

            // Once the viewer is empty, the current item is made the only selection and handed to
            // prepareForFolderChange, which marks all its lines and removes it from the list.
            if (!remainingPostponementIds.Any())
            {
                ListViewItem selectedItem = profiles_postponements_lstbox.SelectedItems.Cast<ListViewItem>().FirstOrDefault();
                profiles_postponements_lstbox.SelectedItems.Clear();
                selectedItem.Selected = true;
                prepareForFolderChange();
            }
        }
    }

    /// <summary>
    /// Has two modes. With a preset profile and id list, the picked ids replace the id list for the
    /// caller to read, and the cache is not touched. Otherwise, for each profile in the dictionary,
    /// the picked lines are removed from the delayed cache and recorded in PostponementRemovals. A
    /// single LineUpdated command is then queued.
    /// </summary>
    private void BtnApply_Click(object sender, EventArgs e)
    {
        if (GetProfile() != null && GetPostponementIds() != null)
        {
            SetPostponementIds(selectedPostponementLinesByProfile[GetProfile().General.Id].ToList());
        }
        else if (selectedPostponementLinesByProfile.Any())
        {
            foreach (var id in selectedPostponementLinesByProfile.Keys)
            {
                EmailCache.Instance.RemoveProfileFromDelayed(id, selectedPostponementLinesByProfile[id].ToList());
                CysaVik.PostponementRemovals.AddRemovalInfo(id, selectedPostponementLinesByProfile[id].ToList());
            }

            IpcProcessMonitor.Instance.EnqueueCommand(IpcProcessMonitor.ProcessorCommand.LineUpdated);
        }

        DialogResult = DialogResult.OK;
    }

    private void CustomPostponementProcessingForm_Resize(object sender, EventArgs e)
    {
        SetListViewColumnWidths();
    }

    private void SetListViewColumnWidths()
    {
        // Stretches the only column to the client width minus the vertical scrollbar width, so no
        // horizontal scrollbar appears. For example, a client width of 200 with a 17-pixel
        // scrollbar gives a column width of 183.
        profiles_postponements_lstbox.Columns[0].Width = profiles_postponements_lstbox.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
    }

    private void ProfilesPostponements_lstbox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The browser button and the viewer are both shown only while at least one profile is
        // selected.
        toolStripBtnBrowser.Enabled = ucPostponementsViewer.Visible = profiles_postponements_lstbox.SelectedItems.Count > 0;
        Profile profile = profiles_postponements_lstbox.SelectedItems.Cast<ListViewItem>().FirstOrDefault()?.Tag as Profile;
        if (profile != null)
        {
            List<int> postponementIds = EmailCache.Instance.GetEmailIdsForProfile(profile.General.Id);
            if (selectedPostponementLinesByProfile.ContainsKey(profile.General.Id))
            {
                // Lines already picked for this profile are left out, so the viewer lists only the
                // lines still pending.
                postponementIds = postponementIds.Except(selectedPostponementLinesByProfile[profile.General.Id]).ToList();
            }

            ucPostponementsViewer.LoadPostponements(postponementIds, profile.General.Postponement);
        }
    }
}
