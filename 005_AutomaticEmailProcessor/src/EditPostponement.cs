/*
 * Lists the emails that one profile holds under postponement and lets the user remove some of
 * them, clear them all, or pass the current set to a rule editor. SetControlValues stores the
 * profile, gets its email ids from EmailCache, fills the list and restores the saved column
 * widths. It then clears bInit, so column resizes from then on are written to the shared view
 * settings. Removing or clearing rows raises the handler given to SetChangedHandler.
 * GetControlValues leaves the profile unchanged, and the listed ids are read with
 * GetPostponementIds.
 */
using System;
using System.Linq;
using System.Windows.Forms;

public sealed partial class EditPostponement : UserControl, CysaVik.IProfileSettingsView {
    /// <summary>
    /// Initializes a new instance of the <see cref="EditPostponement"/> class.
    /// </summary>
    public EditPostponement() {
        InitializeComponent();
    }

    /// <summary>
    /// The event that occurs after a value has been changed in the EmailProfile editor
    /// </summary>
    public EventHandler GetChangedHandler() {
        return m_editor_value_changed;
    }

    /// <summary>
    /// The event that occurs after a value has been changed in the EmailProfile editor
    /// </summary>
    public void SetChangedHandler(EventHandler value) {
        // The stored handler is raised after removing or clearing rows, and it may be null because
        // every caller invokes it with ?.
        m_editor_value_changed = value;
    }

    private void EditPostponement_Load(object sender, EventArgs e) {
        UpdateButtons();
    }

    /// <summary>
    /// Consumes a profile object and displays the settings that controls the profile behavior
    /// </summary>
    /// <param name="profile">The EmailProfile object to load the settings from</param>
    public void SetControlValues(CysaVik.Profile profile) {

        // The profile is kept for tsbRule_Click, which passes it to the rule editor and reuses its
        // postponement options when the list is reloaded.
        this.profile = profile;

        var postponements = EmailCache.Instance.GetEmailIdsForProfile(profile.General.Id);
        var options = profile.General.Postponement;

        // Widths are applied while bInit is still true, so the ColumnWidthChanged events they
        // raise do not save them straight back.
        LoadPostponements(postponements, options);
        LoadColumnWidths();
        bInit = false;
    }

    /// <summary>
    /// Commits control values back to the EmailProfile object
    /// </summary>
    /// <param name="profile">The EmailProfile object to update with values from the control</param>
    public void GetControlValues(CysaVik.Profile profile) {
    }

    public void SetColumnWidths(System.Collections.Generic.List<int> widths) {
        try {
            tsbRule.Visible = false;
            // If the number of widths differs from the number of columns, the list is ignored
            // rather than applied in part.
            if (lvPostponements.Columns.Count != widths.Count) {
                return;
            }
            var idx = 0;
            foreach (var w in widths) {
                lvPostponements.Columns[idx++].Width = w;
            }
        }
        catch (Exception ex) {
            CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex, string.Empty));
        }
    }

    public System.Collections.Generic.List<int> GetColumnWidths() {
        return lvPostponements.Columns.Cast<ColumnHeader>().Select(c => c.Width).ToList();
    }

    public System.Collections.Generic.List<int> GetPostponementIds() {
        // Each item's Tag holds the email id set in LoadPostponements, so the ids come back in
        // display order.
        return lvPostponements.Items.Cast<ListViewItem>().Select(item => (int)item.Tag).ToList();
    }

    public void LoadPostponements(System.Collections.Generic.List<int> postponements, CysaVik.PostponementOptions options) {
        // Ids that EmailCache does not know are skipped, so the list can be shorter than the
        // input. The columns are: received date, earliest processing time under the given options,
        // subject, sender, the first recipient's name or empty, and the attachments one per line.
        lvPostponements.Items.Clear();
        lvPostponements.BeginUpdate();
        foreach (var i in postponements) {
            if (!EmailCache.Instance.TryGetEmailInfo(i, out CysaVik.EmailInfo ei)) {
                continue;
            }
            var item = lvPostponements.Items.Add(ei.ReceivedDate.ToString());
            item.SubItems.AddRange(new string[] { CysaVik.PostponementManager.GetEarliestProcessingTime(ei, options).ToString(), ei.Subject, ei.Sender.Name, ei.Recipients.FirstOrDefault()?.Name ?? String.Empty, String.Join(Environment.NewLine, ei.Attachments) });
            item.Tag = i;
        }
        lvPostponements.EndUpdate();
    }

    private void lvPostponements_SelectedIndexChanged(object sender, EventArgs e) {
        UpdateButtons();
    }

    private void btnRemovePostponement_Click(object sender, EventArgs e) {
        lvPostponements.BeginUpdate();
        // Each pass removes the highest selected index, so the indices still to remove stay valid.
        // With rows 1 and 4 selected, row 4 goes first, then row 1.
        while (lvPostponements.SelectedIndices.Count > 0) {
            lvPostponements.Items.RemoveAt(lvPostponements.SelectedIndices[lvPostponements.SelectedIndices.Count - 1]);
        }
        lvPostponements.EndUpdate();
        GetChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    private void toolStripButton2_Click(object sender, EventArgs e) {
        lvPostponements.Items.Clear();
        GetChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    private void UpdateButtons() {
        // This runs on load and when the selection changes. Remove needs a selection, while
        // clear-all and the rule button need at least one row.
        btnRemovePostponement.Enabled = lvPostponements.SelectedItems.Count > 0;
        toolStripButton2.Enabled = lvPostponements.Items.Count > 0;
        tsbRule.Enabled = lvPostponements.Items.Count > 0;
    }

    /// <summary>
    /// Called by the containing form to determine if this user control instance maintains valid data.
    /// </summary>
    /// <param name="profile"></param>
    /// <returns>True if object contains valid data; otherwise false.</returns>
    public bool IsValid(CysaVik.Profile profile) {
        return true;
    }


    public string GetFormattedCaption(string caption) {
        // With the caption "Postponed {0}", three rows give "Postponed 3". An empty list gives
        // "Postponed", because everything from the last space on is cut off.
        if (lvPostponements.Items.Count > 0) {
            return string.Format(caption, lvPostponements.Items.Count);
        }
        return caption.Substring(0, caption.LastIndexOf(' '));
    }

    private void lvPostponements_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e) {
        SaveColumnWidths();
    }

    private void LoadColumnWidths() {
        try {
            // Saved widths come from the shared view settings. When their count does not match the
            // columns, both the local copy and the stored list are emptied, and the designer
            // widths stay.
            var widths = ProfileManager.Instance.GetViewSettings().lvProfilePostponements?.ToList() ?? new System.Collections.Generic.List<int>();
            if (lvPostponements.Columns.Count != ProfileManager.Instance.GetViewSettings().lvProfilePostponements.Count) {
                widths.Clear();
                ProfileManager.Instance.GetViewSettings().lvProfilePostponements.Clear();
            }
            var idx = 0;
            foreach (var w in widths) {
                lvPostponements.Columns[idx++].Width = w;
            }
        }
        catch (Exception ex) {
            CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex, string.Empty));
        }
    }

    private void SaveColumnWidths() {
        // Saving is skipped in the designer, during the initial load, and when there are no
        // settings. Otherwise the stored list is replaced with each current width and then saved.
        if (DesignMode || bInit || ProfileManager.Instance == null || ProfileManager.Instance.GetViewSettings() == null) {
            return;
        }
        ProfileManager.Instance.GetViewSettings().lvProfilePostponements.Clear();
        foreach (ColumnHeader col in lvPostponements.Columns) {
            ProfileManager.Instance.GetViewSettings().lvProfilePostponements.Add(col.Width);
        }
        ProfileManager.Instance.GetViewSettings().Save();
    }

    private void tsbRule_Click(object sender, EventArgs e) {
        // The dialog gets the profile and the listed ids. On OK, the list is rebuilt from the ids
        // the dialog returns, and the using block disposes the form.
        ProfileRuleEditorForm frm = new ProfileRuleEditorForm();
        frm.SetProfile(profile);
        frm.SetPostponementIds(GetPostponementIds());
        using (frm) {
            if (frm.ShowDialog() == DialogResult.OK) {
                LoadPostponements(frm.GetPostponementIds(), profile.General.Postponement);
            }
        }
    }
}
