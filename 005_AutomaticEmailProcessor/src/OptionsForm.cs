/*
 * Shows an options dialog with a list of sections on the left, each backed by a page control that
 * implements IOptionsStore. Selecting a section writes the outgoing page into the form's options
 * object, loads the incoming page from it and docks that page in contentPanel. OK and Apply
 * validate every page and check each CSV mapping against the managed lists; only then do all pages
 * write into Options.Instance, which is saved. Callers may preselect a section with SetSection
 * before showing the form; Shown selects it after Load has filled the list and shown the first
 * page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CysaVik;

/// <summary>
/// Das Fenster für die Optionen.
/// </summary>
public sealed partial class OptionsForm : Form {
    #region Type: SettingsSection
    /// <summary>
    /// Die Kategorien.
    /// </summary>
    public enum SettingsSection {
        /// <summary>
        /// A value gets a list entry only if it is a key in sections and has a title in
        /// sectionTitles; FindSectionItem throws for any value without an entry.
        /// </summary>
        General,
        Outlook,
        Interval,
        Processing,
        Filter,
        FilterLists,
        CSVMappings,
        SimpleMappings,
        NotificationAccount,
        ExcelReportViaEmail,
        Backup,
        BusinessHours,
        Log,
        Presets,
        Other
    }
    #endregion

    /// <summary>
    /// The texts come from ResourceText when the form is created, not when the list is filled.
    /// </summary>
    private readonly Dictionary<SettingsSection, string> sectionTitles = new Dictionary<SettingsSection, string> {
        { SettingsSection.General, ResourceText.SectionGeneral() },
        { SettingsSection.Outlook, ResourceText.SectionOutlook() },
        { SettingsSection.Interval, ResourceText.SectionInterval() },
        { SettingsSection.Processing, ResourceText.SectionProcessing() },
        { SettingsSection.Filter, ResourceText.SectionFilter() },
        { SettingsSection.FilterLists, ResourceText.SectionFilterLists() },
        { SettingsSection.NotificationAccount, ResourceText.SectionNotificationAccount() },
        { SettingsSection.ExcelReportViaEmail, ResourceText.SectionExcelReportViaEmail() },
        { SettingsSection.Backup, ResourceText.SectionBackup() },
        { SettingsSection.BusinessHours, ResourceText.SectionBusinessHours() },
        { SettingsSection.Log, ResourceText.SectionLog() },
        { SettingsSection.Presets, ResourceText.SectionPresets() },
        { SettingsSection.CSVMappings, ResourceText.SectionCsvMappings() },
        { SettingsSection.SimpleMappings, ResourceText.SectionSimpleMappings() },
        { SettingsSection.Other, ResourceText.SectionOther() }
    };

    /// <summary>
    /// Every page here is cast to Control in Dispose and to UserControl when shown, so each must
    /// derive from UserControl. The order of Keys sets the list order and which failing page is
    /// selected after validation.
    /// </summary>
    private readonly Dictionary<SettingsSection, IOptionsStore> sections = new Dictionary<SettingsSection, IOptionsStore> {
        { SettingsSection.General, new SettingsPanel() },
        { SettingsSection.Outlook, new OutlookOptionsPanel() },
        { SettingsSection.Interval, new ProcessingOptionsPanel() },
        { SettingsSection.Processing, new OptionsPage() },
        { SettingsSection.Filter, new ExtractionOptionsPage() },
        { SettingsSection.FilterLists, new FilterListsSettingsPage() },
        { SettingsSection.NotificationAccount, new NotificationAccountPanel() },
        { SettingsSection.ExcelReportViaEmail, new ReportOptionsControl() },
        { SettingsSection.Backup, new BackupOptionsPanel() },
        { SettingsSection.BusinessHours, new BusinessHoursPanel() },
        { SettingsSection.Log, new LogOptionsPanel() },
        { SettingsSection.Presets, new PrintPresetsPanel() },
        { SettingsSection.CSVMappings, new CsvMappingOptionsControl() },
        { SettingsSection.SimpleMappings, new MappingsPanel() },
        { SettingsSection.Other, new OtherOptionsPanel() }
    };

    /// <summary>
    /// Null until the first page has been shown, so the first selection change has no page to write
    /// back.
    /// </summary>
    private SettingsSection? shownSection;
    /// <summary>
    /// Stays General, the first enum value, if SetSection is never called.
    /// </summary>
    private SettingsSection selectedSection;

    /// <summary>
    /// The pages read from and write to this object while the user switches sections;
    /// Options.Instance is written only in ApplyChanges.
    /// </summary>
    private Options options = Options.Load();

    /// <summary>
    /// Initialisiert ein neues Optionsfenster.
    /// </summary>
    public OptionsForm() {
        InitializeComponent();
        // Set after InitializeComponent so it replaces the font applied from resources.
        Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
    }

    /// <summary>
    /// Gibt die aktuell gewählte Option zurück.
    /// </summary>
    public SettingsSection GetSection() {
        return selectedSection;
    }
    /// <summary>
    /// Setzt die aktuell gewählte Option.
    /// </summary>
    public void SetSection(SettingsSection section) {
        selectedSection = section;
    }

    /// <summary>
    /// Füllt beim Laden des Fensters die Liste der Kategorien.
    /// </summary>
    private void OptionsForm_Load(object sender, EventArgs e) {
        this.sectionListView.Items.Clear();
        foreach (var type in sections.Keys) {
            // Each page is loaded and at once written back, so options holds every page's values
            // before any section is opened.
            sections[type].LoadOptions(options);
            sections[type].SaveOptions(options);
            if (sectionTitles.ContainsKey(type)) this.sectionListView.Items.Add(sectionTitles[type]).Tag = type;
        }
        // Raises SelectedIndexChanged, which shows the first page; throws if the list is empty.
        sectionListView.Items[0].Selected = true;
        // Widens the single headerless column to fill the list, which does not scroll.
        sectionListView.Columns[0].Width = sectionListView.ClientSize.Width - 1;
    }
    /// <summary>
    /// Wird aufgerufen, wenn das Fenster angezeigt wird.
    /// </summary>
    private void OptionsForm_Shown(object sender, EventArgs e) {
        // Runs after Load, so the items exist; selecting moves from the first page to the
        // preselected one.
        FindSectionItem(GetSection()).Selected = true;
    }

    /// <summary>
    /// Räumt die von dem Fenster verwendeten Ressourcen auf.
    /// </summary>
    protected override void Dispose(bool disposing) {
        // Pages are disposed here because pages never shown were never added to the form's
        // controls.
        foreach (var source in sections.Values) {
            ((Control)source).Dispose();
        }

        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Wird aufgerufen, wenn die OK-Schaltfläche ausgelöst wird.
    /// </summary>
    private void okButton_Click(object sender, EventArgs e) {
        bool success;
        ApplyChanges(out success);
        // On failure the dialog stays open with the failing section selected.
        if (!success) return;

        Close();
        DialogResult = DialogResult.OK;
    }
    /// <summary>
    /// Wird aufgerufen, wenn die Übernehmen-Schaltfläche ausgelöst wird.
    /// </summary>
    private void applyButton_Click(object sender, EventArgs e) {
        bool success;
        // The result is not needed; a failure already selected the failing section.
        ApplyChanges(out success);
    }
    /// <summary>
    /// Wird aufgerufen, wenn die Abbrechen-Schaltfläche ausgelöst wird.
    /// </summary>
    private void cancelButton_Click(object sender, EventArgs e) {
        // Nothing is written to Options.Instance, so unapplied edits are discarded.
        Close();
    }

    private void ApplyChanges(out bool success) {
        success = true;

        // Only read when a check failed, and then it has been overwritten.
        var invalidSection = SettingsSection.General;
        // All pages are validated even after a failure. invalidSection ends up as the last failing
        // page in dictionary order, and nothing is saved to Options.Instance unless all checks pass.
        foreach (var type in sections.Keys) {
            // Every page is checked; a later failure replaces an earlier one.
            if (!sections[type].ValidateMappings()) {
                invalidSection = type;
                success = false;
            }
        }

        if (success) {
            // Writing all pages first lets the mapping check see current values, including those
            // on the page still open.
            foreach (var type in sections.Keys) sections[type].SaveOptions(options);
            var managedLists = options.ManagedLists.Items;
            // For every filter mapping, the mapping's managed list must exist and contain both the
            // result column and that filter mapping's email-property column; a mapping with no
            // filter mappings is not checked.
            foreach (var mapping in options.CSVMappings.Items) {
                foreach (var filterMapping in mapping.FilterMappings) {
                    var list = managedLists.FirstOrDefault(l => l.Id == mapping.List.ManagedListId);
                    if (list == null) {
                        // The mapping name is placed between two copies of the same resource
                        // string.
                        MessageBox.Show(string.Format(ResourceText.MissingManagedListMessage(), (object)(StringResourceDecoder.GetString(-1819888168) + mapping.Name + StringResourceDecoder.GetString(-1819888168))));
                        success = false;
                        invalidSection = SettingsSection.CSVMappings;
                        break;
                    }
                    if (!list.Columns.Any(c => c.Id == mapping.ResultColumnId) || list.Columns.FirstOrDefault(c => c.Id == filterMapping.ColumnIdEmailProperty) == null) {
                        MessageBox.Show(string.Format(ResourceText.MissingManagedColumnMessage(), (object)(StringResourceDecoder.GetString(-1819888168) + mapping.Name + StringResourceDecoder.GetString(-1819888168))));
                        success = false;
                        invalidSection = SettingsSection.CSVMappings;
                        break;
                    }
                }
            }
        }

        if (success) {
            // Reached only when all pages validated and every referenced list and column was
            // found.
            foreach (var type in sections.Keys) sections[type].SaveOptions(Options.Instance);
            Options.Instance.Save();
            // The cast needs the General page to be a SettingsPanel; registration runs only when
            // that page reports a changed working directory.
            if (((SettingsPanel)sections[SettingsSection.General]).IsWorkingDirChanged()) {
                OfficeAddinRegistrar.RegisterAddins();
                RegistrySettings.Current.SetEnabled(true);
                RegistrySettings.Current.SaveToRegistry();
            }
        } else {
            // Selecting raises SelectedIndexChanged, which shows the failing page.
            FindSectionItem(invalidSection).Selected = true;
        }
    }
    /// <summary>
    /// Wird aufgerufen, wenn sich die Auswahl der Höhenleiste ändert.
    /// </summary>
    private void sectionListView_SelectedIndexChanged(object sender, EventArgs e) {
        // The event also fires while the old item is deselected and none is selected; that call is
        // ignored.
        if (this.sectionListView.SelectedIndices.Count == 0) return;

        // The outgoing page is written first so its edits are in options when other pages load
        // from it.
        if (shownSection.HasValue) {
            var currentSection = sections[shownSection.Value];
            currentSection.SaveOptions(options);
        }

        var type = (SettingsSection)this.sectionListView.Items[this.sectionListView.SelectedIndices[0]].Tag;
        var newSection = sections[type];
        newSection.LoadOptions(options);

        this.contentPanel.AutoScroll = false;
        // Clear detaches the old page without disposing it, so it can be shown again later.
        this.contentPanel.Controls.Clear();
        this.contentPanel.Controls.Add(newSection as UserControl);
        (newSection as UserControl).Dock = DockStyle.Top;
        // Turned back on after the new page is docked at the top, so a page taller than the panel
        // can be scrolled.
        this.contentPanel.AutoScroll = true;

        // Recorded so the next switch knows which page to write back.
        shownSection = type;
    }

    private ListViewItem FindSectionItem(SettingsSection section) {
        // First throws if no item carries this section as its tag.
        return this.sectionListView.Items.Cast<ListViewItem>().First(item => (SettingsSection)item.Tag == section);
    }
}
