/*
 * Shows the miscellaneous settings and moves them between its controls and an Options object,
 * mostly into its Other section. LoadOptions fills the link-delegation drop-down once through
 * PopulateOptionsPage, guarded by populated, then copies each stored value into its control, and
 * SaveOptions copies the controls back. The drop-down is bound to label and task pairs, so its
 * SelectedValue is the task itself. LoadOptions has to run before SaveOptions, since until then
 * the drop-down has no bound items to yield a task.
 */
using System.Collections.Generic;
using CysaVik;

public sealed partial class MiscPage : System.Windows.Forms.UserControl, IOptionsStore {

    #region constructors, destructors, variables and delegates

    //-------------- Konstructors, Destruktors, Variablen und Delegaten ---------------
    private bool populated;

    /// <summary>
    /// Only builds the designer controls; the drop-down gets its items on the first LoadOptions
    /// call.
    /// </summary>
    public MiscPage() {
        InitializeComponent();
    }

    #endregion constructors, destructors, variables and delegates


    #region methods

    //---------------------- Methoden ---------------------

    public void SaveOptions(Options options) {
        options.Other.UpdateTrustedLocations = updateTrustedLocationsCheckBox.Checked;
        options.Other.CheckOutlookBitness = checkOutlookBitnessCheckBox.Checked;
        options.Other.RemovePrefixesOfSubjectsUsedForFolderNames = removePrefixesCheckBox.Checked;
        options.Other.UnwantedSubjectPrefixes = unwantedPrefixesTextBox.Text;
        options.Other.IgnoreRecipientAdresses = ignoreRecipientsCheckBox.Checked;
        options.Other.UnwantedRecipientAdresses = unwantedRecipientsTextBox.Text;
        options.Other.ReplaceNonAlphaNumericsInProperties = ReplaceNonAlphaNumericsInPropertiesCheckBox.Checked;
        options.Other.ShowPrintOnlyOneAttachmentPerName = PrintAttachmentsCheckBox.Checked;
        options.Other.PrintRecipientNameAndLine = checkDefaultRecipientCheckBox.Checked;
        options.Other.ReplaceUsernamePlaceholders = ReplaceVariablesCheckBox.Checked;
        options.Other.UsernamePlaceholdersToReplace = variablesTextBox.Text;
        // SelectedValue is the Value of the chosen pair, so it unboxes straight to the task; for
        // example, the first item yields Tasks.Check.
        options.Other.LinkDelegationTask = (CysaVik.LinkDelegation.Tasks)linkDelegationTaskComboBox.SelectedValue;
        options.Other.ShowMessage_ProfileWithoutActiveTasks = ShowTaskInactiveMEssageCheckBox.Checked;
        options.Other.UseUnderscoreForNamingDuplicates = UnderscoreForNamingDuplicatesCheckbox.Checked;
        // This flag lives in Presets rather than Other, unlike every other setting saved here.
        options.Presets.IgnorePageSettings = IgnorePageSettingsCheckBox.Checked;
    }

    public void LoadOptions(Options options) {
        // Filling the list only once keeps repeated loads from rebuilding its items and data
        // binding.
        if(!populated)
            PopulateOptionsPage();
        updateTrustedLocationsCheckBox.Checked = options.Other.UpdateTrustedLocations;
        checkOutlookBitnessCheckBox.Checked = options.Other.CheckOutlookBitness;

        removePrefixesCheckBox.Checked = options.Other.RemovePrefixesOfSubjectsUsedForFolderNames;
        unwantedPrefixesTextBox.Text = options.Other.UnwantedSubjectPrefixes;

        ignoreRecipientsCheckBox.Checked = options.Other.IgnoreRecipientAdresses;
        unwantedRecipientsTextBox.Text = options.Other.UnwantedRecipientAdresses;

        ReplaceNonAlphaNumericsInPropertiesCheckBox.Checked = options.Other.ReplaceNonAlphaNumericsInProperties;

        PrintAttachmentsCheckBox.Checked = options.Other.ShowPrintOnlyOneAttachmentPerName;
        checkDefaultRecipientCheckBox.Checked = options.Other.PrintRecipientNameAndLine;

        ReplaceVariablesCheckBox.Checked = options.Other.ReplaceUsernamePlaceholders;
        variablesTextBox.Text = options.Other.UsernamePlaceholdersToReplace;

        // Setting SelectedValue selects the pair whose Value equals the stored task, which works
        // only once the list is bound.
        linkDelegationTaskComboBox.SelectedValue = options.Other.LinkDelegationTask;

        ShowTaskInactiveMEssageCheckBox.Checked = options.Other.ShowMessage_ProfileWithoutActiveTasks;

        UnderscoreForNamingDuplicatesCheckbox.Checked = options.Other.UseUnderscoreForNamingDuplicates;

        IgnorePageSettingsCheckBox.Checked = options.Presets.IgnorePageSettings;
    }

    /// <summary>
    /// Nothing on this page is checked, so it always reports valid.
    /// </summary>
    public bool ValidateMappings() {
        return true;
    }

    #endregion methods


    private void PopulateOptionsPage() {
        // The data source is cleared first, since Items cannot be changed while a DataSource is
        // set.
        linkDelegationTaskComboBox.DataSource = null;
        linkDelegationTaskComboBox.Items.Clear();
        // Each item pairs a localized label, shown as Key, with the task stored as Value.
        linkDelegationTaskComboBox.Items.Add(new KeyValuePair<string, CysaVik.LinkDelegation.Tasks>(ResourceText.Check(), CysaVik.LinkDelegation.Tasks.Check));
        linkDelegationTaskComboBox.Items.Add(new KeyValuePair<string, CysaVik.LinkDelegation.Tasks>(ResourceText.Check_Create(), CysaVik.LinkDelegation.Tasks.Create));
        linkDelegationTaskComboBox.Items.Add(new KeyValuePair<string, CysaVik.LinkDelegation.Tasks>(ResourceText.Create(), CysaVik.LinkDelegation.Tasks.Remove));
        linkDelegationTaskComboBox.Items.Add(new KeyValuePair<string, CysaVik.LinkDelegation.Tasks>(ResourceText.Create_Check(), CysaVik.LinkDelegation.Tasks.Check_Create));
        // Display and value members are set before binding, so the bound list shows labels and
        // returns tasks.
        linkDelegationTaskComboBox.DisplayMember = "Key";
        linkDelegationTaskComboBox.ValueMember = "Value";
        // Binding to a copy of the box's own Items collection gives access to ValueMember and
        // SelectedValue; binding clears Items first, so the collection itself cannot be the source.
        linkDelegationTaskComboBox.DataSource = new System.Collections.ArrayList(linkDelegationTaskComboBox.Items);
        populated = true;
    }
}
