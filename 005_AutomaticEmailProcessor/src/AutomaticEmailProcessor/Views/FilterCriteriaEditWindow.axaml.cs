/*
 * Edits one filter criterion in a modal window. The user picks a property from a grouped combo,
 * and that choice decides both the operator list and which value controls are built into
 * ValuePanel; OK then turns those controls back into a FilterCriteria. A property change rebuilds
 * the operator combo and the value panel, while an operator change only toggles the second-value
 * row and the date sub-panels. _suppressEvents keeps the selection handlers quiet while the code
 * fills or selects combo items itself. The outcome is stored in DialogResult as one criterion, or
 * as several after a confirmed split, and ApplyResult merges it into a FilterSet at the edited
 * criterion's position.
 */
using System;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Platform.Storage;
using Avalonia.Media;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Views.ProfileSettings;
using System.Collections.Generic;

namespace AutomaticEmailProcessor.Views;

public partial class FilterCriteriaEditWindow : Window
{
    /// <summary>
    /// Each of these control fields points at a control built by one of the Build*ValuePanel
    /// methods. Only the fields of the currently shown property category are non-null, because
    /// ClearControlReferences resets all of them before every rebuild.
    /// </summary>
    private Avalonia.Controls.TextBox _textBox;
    private Avalonia.Controls.NumericUpDown _sizeValue1;
    private Avalonia.Controls.NumericUpDown _sizeValue2;
    private Avalonia.Controls.NumericUpDown _numberValue1;
    private Avalonia.Controls.NumericUpDown _numberValue2;
    private Avalonia.Controls.NumericUpDown _dateValue;
    private Avalonia.Controls.ComboBox _sizeUnit1;
    private Avalonia.Controls.ComboBox _sizeUnit2;
    private Avalonia.Controls.StackPanel _sizeRow2;
    private Avalonia.Controls.StackPanel _numberRow2;
    private Avalonia.Controls.ComboBox _datePeriod;
    private Avalonia.Controls.DatePicker _dateFrom;
    private Avalonia.Controls.DatePicker _dateTo;
    private Avalonia.Controls.StackPanel _datePeriodPanel;
    private Avalonia.Controls.StackPanel _dateBetweenPanel;
    private Avalonia.Controls.TextBlock _olderThanInfo;
    private Avalonia.Controls.ComboBox _importanceCombo;
    private AutomaticEmailProcessor.Controls.MasterCategoryChipsControl _categoryChips;
    private Avalonia.Controls.CheckBox _recipientTypeCbTo;
    private Avalonia.Controls.CheckBox _recipientTypeCbCc;
    private Avalonia.Controls.CheckBox _recipientTypeCbBcc;
    private Avalonia.Controls.ComboBox _eInvoiceTypeCombo;
    private Avalonia.Controls.ComboBox _mailTypeCombo;
    private Avalonia.Controls.TextBlock _mailTypeDescription;
    /// <summary>
    /// Null when a new criterion is created. In edit mode OnOkClick copies its Id, Connector and
    /// Active flag onto the new criterion, and OnSplitClick takes its Connector for the preview.
    /// </summary>
    private FilterCriteria _existing;
    /// <summary>
    /// Set while the code itself changes combo items or selections, so that OnPropertyChanged and
    /// OnOperatorChanged return early instead of rebuilding panels halfway through a refill or
    /// load.
    /// </summary>
    private bool _suppressEvents;
    /// <summary>
    /// May be null. Then category suggestions come from all Graph accounts, and the
    /// delayed-evaluation checkbox can never be enabled.
    /// </summary>
    private readonly Profile _profile;
    /// <summary>
    /// Created on the first build of the category panel and reused afterwards, so switching the
    /// property away from Category and back does not load the suggestions again.
    /// </summary>
    private System.Threading.Tasks.Task<(List<EmailMasterCategory> suggestions, bool hasGraphAccount)> _suggestionsTask;

    /// <summary>
    /// Kind and Criteria start as Cancel with an empty list, so a window closed without OK or split
    /// still yields a result that ApplyResult treats as no change.
    /// </summary>
    public class EditResult
    {
        public FilterCriteriaEditWindow.ResultKind Kind { get; set; } = FilterCriteriaEditWindow.ResultKind.Cancel;
        public List<FilterCriteria> Criteria { get; set; } = new();
    }

    /// <summary>
    /// Single means Criteria holds exactly the criterion built by OnOkClick; Split means it holds
    /// whatever the text splitter left in its temporary set.
    /// </summary>
    public enum ResultKind
    {
        Cancel,
        Single,
        Split
    }

    /// <summary>
    /// Groups FilterProperty values by the kind of value input they need; the category selects both
    /// the operator list and the value panel.
    /// </summary>
    private enum PropertyCategory
    {
        Text,
        Size,
        Number,
        Date,
        Bool,
        Importance,
        Category,
        RecipientType,
        EInvoice,
        MailType
    }

    /// <summary>
    /// Opens in new-criterion mode without a profile.
    /// </summary>
    public FilterCriteriaEditWindow() : this(null, null)
    {
    }

    /// <param name="existing">Wenn übergeben, wird im Bearbeiten-Modus geöffnet.</param>
    public FilterCriteriaEditWindow(FilterCriteria existing) : this(existing, null)
    {
    }

    /// <summary>
    /// Ergebnis des Dialogs. Für den Split-Fall enthält es mehrere Kriterien.
    /// </summary>
    public EditResult DialogResult { get; private set; } = new EditResult();

    /// <summary>
    /// Cleared only by HideEvaluateAfterDelayOption. UpdateEvaluateAfterDelayVisibility reads it on
    /// every value panel rebuild, so once the option is hidden it stays hidden.
    /// </summary>
    private bool _allowEvaluateAfterDelay = true;

    public FilterCriteriaEditWindow(FilterCriteria existing, CysaVik.Profile profile)
    {
        InitializeComponent();
        // Restores the saved window size after the XAML has been loaded; OnClosing saves the size
        // again.
        AutomaticEmailProcessor.Services.WindowSizeHelper.Restore(this);
        _existing = existing;
        _profile = profile;

        // Filling the property combo runs with events suppressed, so any selection change raised
        // while items are cleared and added does not reach OnPropertyChanged before the dialog
        // state is set up.
        _suppressEvents = true;
        PopulatePropertyCombo();
        _suppressEvents = false;

        if (existing != null)
        {
            // Edit mode selects the stored property and operator itself and builds the value panel
            // explicitly.
            LoadExistingCriteria(existing);
        }
        else
        {
            _suppressEvents = false;
            // New mode: events are enabled here, so selecting Subject lets the selection change
            // reach OnPropertyChanged. That handler fills the operator combo and builds the text
            // panel, and the window opens with a usable default.
            SelectComboByTag(PropertyCombo, FilterProperty.Subject);
        }
    }

    /// <summary>
    /// Komfort-API: liefert das einzelne Kriterium, falls der Dialog kein Split-Ergebnis lieferte.
    /// </summary>
    public FilterCriteria Result =>
        DialogResult.Kind == ResultKind.Single && DialogResult.Criteria.Count > 0
            ? DialogResult.Criteria[0]
            : null;

    /// <summary>
    /// Wendet das Ergebnis des Dialogs auf die übergebene FilterSet an.
    /// Einzelfall: ersetzt das bearbeitete Kriterium bzw. hängt es an.
    /// Split-Fall: entfernt das bearbeitete Original und fügt die neuen Einzelkriterien am
    /// ursprünglichen Platz ein.
    /// </summary>
    /// <returns>true, wenn die FilterSet verändert wurde; false bei Abbruch.</returns>
    public bool ApplyTo(FilterSet filterSet, FilterCriteria sourceForEdit)
    {
        return ApplyResult(DialogResult, filterSet, sourceForEdit);
    }

    /// <summary>
    /// Statische Variante, ohne den Dialog instanziieren zu müssen.
    /// </summary>
    public static bool ApplyResult(EditResult result, FilterSet filterSet, FilterCriteria sourceForEdit)
    {
        // A null set or a null result is handled like Cancel: nothing changes and false is
        // returned.
        if (filterSet == null || result == null) return false;

        switch (result.Kind)
        {
            case ResultKind.Cancel:
                return false;

            case ResultKind.Single:
                // An empty criteria list counts as no change, even when Kind is Single.
                if (result.Criteria.Count == 0) return false;
                var single = result.Criteria[0];
                // A new criterion is appended at the end of the set.
                if (sourceForEdit == null)
                {
                    filterSet.Criteria.Add(single);
                }
                else
                {
                    // When editing, the edited criterion is replaced in place, so its position in
                    // the set is kept. If IndexOf cannot find it, the new criterion is appended
                    // instead, so the edit is not dropped.
                    var idx = filterSet.Criteria.IndexOf(sourceForEdit);
                    if (idx >= 0)
                        filterSet.Criteria[idx] = single;
                    else
                        filterSet.Criteria.Add(single);
                }
                return true;

            case ResultKind.Split:
                // An empty split result leaves the set untouched.
                if (result.Criteria.Count == 0) return false;
                if (sourceForEdit == null)
                {
                    // Neuanlage mit Split: hängt alle an.
                    foreach (var c in result.Criteria)
                        filterSet.Criteria.Add(c);
                    return true;
                }

                // Unlike the single case, a split of a criterion that is not found in the set
                // changes nothing and returns false.
                var pos = filterSet.Criteria.IndexOf(sourceForEdit);
                if (pos < 0) return false;

                // Original entfernen und Split-Resultate an die Stelle einfügen.
                filterSet.Criteria.RemoveAt(pos);
                // Inserting at pos + i keeps the split parts in their order. Example: criteria A,
                // B, C with B split into B1 and B2. B is removed at index 1, leaving A, C; B1 goes
                // to index 1 and B2 to index 2, giving A, B1, B2, C.
                for (int i = 0; i < result.Criteria.Count; i++)
                    filterSet.Criteria.Insert(pos + i, result.Criteria[i]);
                return true;
        }
        return false;
    }

    protected override void OnClosing(Avalonia.Controls.WindowClosingEventArgs e)
    {
        // Saves the window size before the base handler runs, on OK and on cancel alike.
        AutomaticEmailProcessor.Services.WindowSizeHelper.Save(this);
        base.OnClosing(e);
    }

    #region Property Combo

    /// <summary>
    /// Properties grouped by function. Order defines appearance inside the ComboBox.
    /// </summary>
    public static (string Group, (FilterProperty Property, string Label)[] Items)[] GetPropertyGroups()
    {
        // Labels come from UIStrings, so they follow the current UI language. A property listed
        // here but missing from GetPropertyCategory falls back to the Text category.
        return new[]
        {
            (UIStrings.FP_GruppeAbsenderEmpfaenger, new[]
            {
                (FilterProperty.SenderName,       UIStrings.FP_Absendername),
                (FilterProperty.SenderAddress,    UIStrings.FP_Absenderadresse),
                (FilterProperty.RecipientName,    UIStrings.FP_Empfaengername),
                (FilterProperty.RecipientAddress, UIStrings.FP_Empfaengeradresse),
                (FilterProperty.RecipientType,    UIStrings.FP_Empfaengertyp),
            }),
            (UIStrings.FP_GruppeInhalt, new[]
            {
                (FilterProperty.Subject,        UIStrings.FP_Betreff),
                (FilterProperty.Body,    UIStrings.FP_Nachrichtentext),
                (FilterProperty.MessageHeader, UIStrings.FP_Nachrichtenkopf),
                (FilterProperty.Category,  UIStrings.FP_Kategorie),
            }),
            (UIStrings.FP_GruppeAnhaenge, new[]
            {
                (FilterProperty.HasAttachments,   UIStrings.FP_HatAnhaenge),
                (FilterProperty.AttachmentName,   UIStrings.FP_Anhangname),
                (FilterProperty.AttachmentCount,  UIStrings.FP_Anhanganzahl),
                (FilterProperty.AttachmentSize,   UIStrings.FP_Anhanggroesse),
            }),
            (UIStrings.FP_GruppeStatus, new[]
            {
                (FilterProperty.ReadStatus,       UIStrings.FP_Gelesen),
                (FilterProperty.RepliedStatus,    UIStrings.FP_Beantwortet),
                (FilterProperty.FlaggedStatus,    UIStrings.FP_Markiert),
                (FilterProperty.Importance,   UIStrings.FP_Wichtigkeit),
            }),
            (UIStrings.FP_GruppeSicherheit, new[]
            {
                (FilterProperty.IsSigned,               UIStrings.FP_Signiert),
                (FilterProperty.IsSignatureValid,          UIStrings.FP_SignaturGueltig),
                (FilterProperty.IsSignatureChainTrusted,  UIStrings.FP_SignaturVertrauenskette),
                (FilterProperty.IsEncrypted,             UIStrings.FP_Verschluesselt),
            }),
            (UIStrings.FP_GruppeWeitere, new[]
            {
                (FilterProperty.Date,   UIStrings.FP_Eingangsdatum),
                (FilterProperty.FolderPath,     UIStrings.FP_Ordnerpfad),
                (FilterProperty.MailType,       UIStrings.FP_Mailtyp),
                (FilterProperty.EInvoiceType,   UIStrings.FP_ERechnungstyp),
            }),
        };
    }

    private void PopulatePropertyCombo()
    {
        // Clearing first makes a repeated call rebuild the list rather than append a second copy.
        PropertyCombo.Items.Clear();

        var items = GetPropertyGroups();
        foreach (var (group, propertiesInGroup) in items)
        {
            // Group headers are disabled items without a Tag, so the handlers' Tag checks skip
            // them. The top margin is 0 only for the first header, because Items.Count is still 0
            // at that point; each later header gets 6 pixels of separation.
            var header = new ComboBoxItem
            {
                Content = group,
                IsEnabled = false,
                FontWeight = FontWeight.SemiBold,
                Margin = new Thickness(0, PropertyCombo.Items.Count == 0 ? 0 : 6, 0, 0)
            };
            PropertyCombo.Items.Add(header);

            foreach (var (prop, label) in propertiesInGroup)
            {
                // Each property item carries its FilterProperty in Tag, which all handlers and
                // SelectComboByTag use to identify the selection. The left margin indents the item
                // under its header.
                var item = new ComboBoxItem
                {
                    Content = label,
                    Tag = prop,
                    Margin = new Thickness(12, 0, 0, 0)
                };
                PropertyCombo.Items.Add(item);
            }
        }
    }

    private static PropertyCategory GetPropertyCategory(FilterProperty prop)
    {
        // Unlisted properties default to Text, so they get the text operators and a text box.
        return prop switch
        {
            FilterProperty.Subject or FilterProperty.SenderName or FilterProperty.SenderAddress
            or FilterProperty.RecipientName or FilterProperty.RecipientAddress or FilterProperty.Body
            or FilterProperty.MessageHeader or FilterProperty.AttachmentName or FilterProperty.FolderPath
                => PropertyCategory.Text,

            FilterProperty.AttachmentSize => PropertyCategory.Size,
            FilterProperty.AttachmentCount => PropertyCategory.Number,
            FilterProperty.Date => PropertyCategory.Date,
            FilterProperty.ReadStatus or FilterProperty.RepliedStatus or FilterProperty.FlaggedStatus
            or FilterProperty.HasAttachments or FilterProperty.IsSigned or FilterProperty.IsEncrypted
            or FilterProperty.IsSignatureValid or FilterProperty.IsSignatureChainTrusted
                => PropertyCategory.Bool,
            FilterProperty.Importance => PropertyCategory.Importance,
            FilterProperty.Category => PropertyCategory.Category,
            FilterProperty.RecipientType => PropertyCategory.RecipientType,
            FilterProperty.EInvoiceType => PropertyCategory.EInvoice,
            FilterProperty.MailType => PropertyCategory.MailType,
            _ => PropertyCategory.Text
        };
    }

    private void OnPropertyChanged(object sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;

        // An empty selection, or a header item, carries no FilterProperty tag and is ignored.
        if (PropertyCombo.SelectedItem is not ComboBoxItem selectedItem)
            return;
        if (selectedItem.Tag is not FilterProperty prop)
            return;

        // Refilling the operator combo selects its first entry. Without suppression, that would
        // run OnOperatorChanged against the value panel of the previous property.
        _suppressEvents = true;
        UpdateOperatorCombo(prop);
        _suppressEvents = false;

        // Runs after the operator combo is filled, because the panel builders read the selected
        // operator (for example through IsBetweenOperator) to decide which rows to show.
        UpdateValuePanel(prop);
        // Split availability depends on property, operator and text, so it is checked again after
        // every rebuild.
        UpdateSplitButtonVisibility();
    }

    private void OnOperatorChanged(object sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;

        if (PropertyCombo.SelectedItem is not ComboBoxItem propItem)
            return;
        if (propItem.Tag is not FilterProperty prop)
            return;

        var category = GetPropertyCategory(prop);

        // Only rebuild value panel for operators that affect the panel (between for size/number/date)
        if (category == PropertyCategory.Size || category == PropertyCategory.Number || category == PropertyCategory.Date)
        {
            // Only visibility is toggled here, without a rebuild, so values already entered in the
            // first input survive an operator change.
            UpdateValuePanelVisibility(category);
        }

        UpdateSplitButtonVisibility();
        // The attachment-name hint depends on whether the operator is negated, so it must follow
        // operator changes as well.
        UpdateLimitationHint(prop);
    }

    #endregion

    #region Operator Combo

    private void UpdateOperatorCombo(FilterProperty prop)
    {
        OperatorCombo.Items.Clear();

        var category = GetPropertyCategory(prop);
        // The category decides which operator set replaces the previous one.
        var operators = GetOperatorsForCategory(category);

        foreach (var (op, label) in operators)
        {
            var item = new ComboBoxItem
            {
                Content = label,
                Tag = op
            };
            OperatorCombo.Items.Add(item);
        }

        // Select first operator
        if (OperatorCombo.Items.Count > 0)
            OperatorCombo.SelectedIndex = 0;
    }

    /// <summary>
    /// The first entry of each list becomes the default, because UpdateOperatorCombo selects index
    /// 0: Contains for Text, LessThan for Size and Number, OlderThan for Date. Some categories
    /// reuse a FilterOperator under another label. RecipientType shows IsTrue and IsFalse as
    /// present and not present. MailType shows Contains and DoesNotContain as is and is not.
    /// </summary>
    private static List<(FilterOperator op, string label)> GetOperatorsForCategory(PropertyCategory category)
    {
        return category switch
        {
            PropertyCategory.Text => new()
            {
                (FilterOperator.Contains, UIStrings.FO_Enthaelt),
                (FilterOperator.DoesNotContain, UIStrings.FO_EnthaeltNicht),
                (FilterOperator.Equals, UIStrings.FO_Entspricht),
                (FilterOperator.NotEquals, UIStrings.FO_EntsprichtNicht),
                (FilterOperator.StartsWith, UIStrings.FO_BeginntMit),
                (FilterOperator.DoesNotStartWith, UIStrings.FO_BeginntNichtMit),
                (FilterOperator.EndsWith, UIStrings.FO_EndetMit),
                (FilterOperator.DoesNotEndWith, UIStrings.FO_EndetNichtMit),
            },
            PropertyCategory.Size => new()
            {
                (FilterOperator.LessThan, UIStrings.FO_KleinerAls),
                (FilterOperator.GreaterThan, UIStrings.FO_GroesserAls),
                (FilterOperator.IsEqualTo, UIStrings.FO_Gleich),
                (FilterOperator.DoesNotEqual, UIStrings.FO_Ungleich),
                (FilterOperator.Between, UIStrings.FO_IstZwischen),
            },
            PropertyCategory.Number => new()
            {
                (FilterOperator.LessThan, UIStrings.FO_KleinerAls),
                (FilterOperator.GreaterThan, UIStrings.FO_GroesserAls),
                (FilterOperator.IsEqualTo, UIStrings.FO_Gleich),
                (FilterOperator.DoesNotEqual, UIStrings.FO_Ungleich),
                (FilterOperator.Between, UIStrings.FO_IstZwischen),
            },
            PropertyCategory.Date => new()
            {
                (FilterOperator.OlderThan, UIStrings.FO_IstAelterAls),
                (FilterOperator.NewerThan, UIStrings.FO_IstNeuerAls),
                (FilterOperator.DateBetween, UIStrings.FO_IstZwischen),
            },
            PropertyCategory.Bool => new()
            {
                (FilterOperator.IsTrue, UIStrings.FO_Ja),
                (FilterOperator.IsFalse, UIStrings.FO_Nein),
            },
            PropertyCategory.Importance => new()
            {
                (FilterOperator.IsEqualTo, UIStrings.FO_Gleich),
                (FilterOperator.DoesNotEqual, UIStrings.FO_Ungleich),
            },
            PropertyCategory.Category => new()
            {
                (FilterOperator.InList, UIStrings.FO_InListe),
                (FilterOperator.NotInList, UIStrings.FO_NichtInListe),
            },
            PropertyCategory.RecipientType => new()
            {
                (FilterOperator.IsTrue, UIStrings.FO_Vorhanden),
                (FilterOperator.IsFalse, UIStrings.FO_NichtVorhanden),
            },
            PropertyCategory.EInvoice => new()
            {
                (FilterOperator.Equals, UIStrings.FO_Entspricht),
                (FilterOperator.NotEquals, UIStrings.FO_EntsprichtNicht),
            },
            PropertyCategory.MailType => new()
            {
                (FilterOperator.Contains, UIStrings.FO_Ist),
                (FilterOperator.DoesNotContain, UIStrings.FO_IstNicht),
            },
            _ => new(),
        };
    }

    #endregion

    #region Value Panel

    private void UpdateValuePanel(FilterProperty prop)
    {
        // Clearing the children and the control references together keeps the fields in step with
        // what is displayed.
        ValuePanel.Children.Clear();
        ClearControlReferences();

        var category = GetPropertyCategory(prop);

        // Platzhalter-UI: erscheint bei Text-Eigenschaften.
        PlaceholderButton.IsVisible = category == PropertyCategory.Text;
        SpacesCheck.IsVisible = category == PropertyCategory.Text;

        // ValueLabelRow is shown for all categories except Bool
        ValueLabelRow.IsVisible = category != PropertyCategory.Bool;

        // Bool has no case here. Its value is carried entirely by the IsTrue or IsFalse operator,
        // so its panel holds only the filler.
        switch (category)
        {
            case PropertyCategory.Text:
                BuildTextValuePanel();
                break;
            case PropertyCategory.Size:
                BuildSizeValuePanel();
                break;
            case PropertyCategory.Number:
                BuildNumberValuePanel();
                break;
            case PropertyCategory.Date:
                BuildDateValuePanel();
                break;
            case PropertyCategory.Importance:
                BuildImportanceValuePanel();
                break;
            case PropertyCategory.Category:
                BuildCategoryValuePanel();
                break;
            case PropertyCategory.RecipientType:
                BuildRecipientTypeValuePanel();
                break;
            case PropertyCategory.EInvoice:
                BuildEInvoiceValuePanel();
                break;
            case PropertyCategory.MailType:
                BuildMailTypeValuePanel();
                break;
        }

        // Set input controls to Dock.Top to prevent stretching
        // Text panel handles its own layout (fills remaining space)
        // Category panel uses manual chip layout
        if (category != PropertyCategory.Text && category != PropertyCategory.Category)
        {
            // Size, Number and Date builders already dock their rows to the top. This loop also
            // covers the single-combo and checkbox panels of the Importance, RecipientType,
            // EInvoice and MailType categories.
            foreach (var child in ValuePanel.Children)
            {
                if (child is Control c)
                    DockPanel.SetDock(c, Dock.Top);
            }
            ValuePanel.Children.Add(new Avalonia.Controls.Border()); // filler that fills remaining space
        }

        // Both hints depend on the property and read the operator combo, which is already filled
        // at this point.
        UpdateLimitationHint(prop);
        UpdateEvaluateAfterDelayVisibility(prop);
    }

    /// <summary>
    /// Blendet die Option „Wert erst nach Fälligkeitszeitpunkt auswerten" aus.
    /// </summary>
    public void HideEvaluateAfterDelayOption()
    {
        // Setting the flag as well as hiding the controls matters. Without it,
        // UpdateEvaluateAfterDelayVisibility would show the option again on the next rebuild for
        // Subject.
        _allowEvaluateAfterDelay = false;
        EvaluateAfterDelayCheck.IsVisible = false;
        EvaluateAfterDelayHint.IsVisible = false;
    }

    private void UpdateEvaluateAfterDelayVisibility(FilterProperty prop)
    {
        // The checkbox is visible only for Subject, and only if the option was not hidden. It is
        // enabled, and its hint shown, only when the profile has postponed processing switched on;
        // a null anywhere in the profile chain counts as off.
        var show = prop == FilterProperty.Subject && _allowEvaluateAfterDelay;
        var postponementActive = _profile?.General?.Postponement?.PostponeProcessing == true;
        EvaluateAfterDelayCheck.IsVisible = show;
        EvaluateAfterDelayCheck.IsEnabled = show && postponementActive;
        EvaluateAfterDelayHint.IsVisible = show && postponementActive;
    }

    private void UpdateLimitationHint(FilterProperty prop)
    {
        // Negated attachment-name operators get their own hint and skip the status-property logic
        // below.
        if (prop == FilterProperty.AttachmentName && IsNegativeTextOperator())
        {
            LimitationHint.Text = UIStrings.FC_HinweisPraefix + Environment.NewLine
                + UIStrings.FC_HinweisAnhangsnameVerneint;
            LimitationHint.IsVisible = true;
            return;
        }

        // Properties that FilterEvaluator does not report as volatile status show no hint, and the
        // hint text is cleared.
        if (!FilterEvaluator.IsVolatileStatusProperty(prop))
        {
            LimitationHint.IsVisible = false;
            LimitationHint.Text = string.Empty;
            return;
        }

        var accounts = EmailAccounts.LoadCached().Accounts;

        // The optional middle line names a provider limit. It appears for read, replied and
        // flagged status when any account is POP3, and for Category when any account is not a
        // Graph account. Other properties, or account lists without such an account, leave it
        // null.
        string provider = prop switch
        {
            FilterProperty.ReadStatus
                or FilterProperty.RepliedStatus
                or FilterProperty.FlaggedStatus
                when accounts.Any(a => a.ProviderType == EmailProviderType.Pop3) => UIStrings.FC_HinweisNichtPop3,
            FilterProperty.Category
                when accounts.Any(a => a.ProviderType != EmailProviderType.Graph) => UIStrings.FC_HinweisKategorieNurM365,
            _ => null,
        };

        // Example: ReadStatus with one POP3 account gives three lines: the prefix, the POP3 notice
        // and the status-time notice. Without a POP3 account the middle line is left out.
        LimitationHint.Text = UIStrings.FC_HinweisPraefix + Environment.NewLine
            + (provider == null ? string.Empty : provider + Environment.NewLine)
            + UIStrings.FC_HinweisStatusZeitpunkt;
        LimitationHint.IsVisible = true;
    }

    private void ClearControlReferences()
    {
        // Resetting every reference matters because OnOkClick and LoadExistingCriteria check these
        // fields for null. This stops them from reading controls that belonged to the previous
        // category's panel.
        _textBox = null;
        _sizeValue1 = null; _sizeUnit1 = null;
        _sizeValue2 = null; _sizeUnit2 = null; _sizeRow2 = null;
        _numberValue1 = null; _numberValue2 = null; _numberRow2 = null;
        _dateValue = null; _datePeriod = null;
        _dateFrom = null; _dateTo = null;
        _datePeriodPanel = null; _dateBetweenPanel = null; _olderThanInfo = null;
        _importanceCombo = null;
        _categoryChips = null;
        _recipientTypeCbTo = null; _recipientTypeCbCc = null; _recipientTypeCbBcc = null;
        _eInvoiceTypeCombo = null;
        _mailTypeCombo = null;
        _mailTypeDescription = null;
    }

    private void BuildTextValuePanel()
    {
        // The text box is multi-line with wrapping; inserted placeholders end up in the stored
        // text exactly as they appear.
        _textBox = new TextBox
        {
            Watermark = UIStrings.FC_FiltertextEingeben,
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
            AcceptsReturn = true,
            TextWrapping = TextWrapping.Wrap,
        };
        // Each edit checks again whether the text can be split with the current operator.
        _textBox.TextChanged += (_, _) => UpdateSplitButtonVisibility();
        ValuePanel.Children.Add(_textBox);
    }

    private void UpdateSplitButtonVisibility()
    {
        // Guards against calls made before the XAML controls exist.
        if (SplitButton == null) return;
        if (OperatorCombo?.SelectedItem is not ComboBoxItem op || op.Tag is not FilterOperator opValue)
        {
            SplitButton.IsVisible = false;
            return;
        }
        // For non-text categories _textBox is null, so the empty string is tested.
        var text = _textBox?.Text ?? string.Empty;
        // The button is visible exactly when FilterTextSplitter returns a split for this text and
        // operator; OnSplitClick repeats the same call before acting.
        SplitButton.IsVisible = FilterTextSplitter.TrySplit(text, opValue) != null;
    }

    private void BuildSizeValuePanel()
    {
        // Both rows default to megabytes: 20 MB for the first value and 100 MB for the upper bound
        // of Between.
        const int DefaultValue = 20;
        const int DefaultValueMB = 100;

        // Row 1: Value 1 + Unit
        var row1 = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 };
        // The range 0 to 999999 fits in an int, which is what OnOkClick casts the value to.
        _sizeValue1 = new NumericUpDown { Minimum = 0, Maximum = 999999, Value = DefaultValue, Width = 150 };
        row1.Children.Add(_sizeValue1);
        _sizeUnit1 = CreateSizeUnitCombo();
        _sizeUnit1.SelectedIndex = 1; // Default to MB
        row1.Children.Add(_sizeUnit1);
        DockPanel.SetDock(row1, Dock.Top);
        ValuePanel.Children.Add(row1);

        // Row 2: "and" + Value 2 + Unit (visible only for Between)
        _sizeRow2 = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 };
        _sizeRow2.Margin = new Thickness(0, 6, 0, 0);
        var andLabel = new TextBlock { Text = UIStrings.FC_UND, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 4, 0) };
        _sizeRow2.Children.Add(andLabel);
        _sizeValue2 = new NumericUpDown { Minimum = 0, Maximum = 999999, Value = DefaultValueMB, Width = 150 };
        _sizeRow2.Children.Add(_sizeValue2);
        _sizeUnit2 = CreateSizeUnitCombo();
        _sizeUnit2.SelectedIndex = 1; // Default to MB
        _sizeRow2.Children.Add(_sizeUnit2);
        // The second row reflects the operator selected at build time. Later operator changes
        // toggle it through UpdateValuePanelVisibility.
        _sizeRow2.IsVisible = IsBetweenOperator();
        DockPanel.SetDock(_sizeRow2, Dock.Top);
        ValuePanel.Children.Add(_sizeRow2);
    }

    /// <summary>
    /// The item order KB, MB, B is what makes index 1 mean MB in BuildSizeValuePanel. GetSizeUnit
    /// and SelectComboByTag go by Tag, not by index.
    /// </summary>
    private static ComboBox CreateSizeUnitCombo()
    {
        var combo = new ComboBox { Width = 80 };
        combo.Items.Add(new ComboBoxItem { Content = "KB", Tag = FilterSizeSettings.SizeUnit.KB });
        combo.Items.Add(new ComboBoxItem { Content = "MB", Tag = FilterSizeSettings.SizeUnit.MB });
        combo.Items.Add(new ComboBoxItem { Content = "B", Tag = FilterSizeSettings.SizeUnit.Bytes });
        return combo;
    }

    private void BuildNumberValuePanel()
    {
        // The first value starts at 0 and the upper bound for Between starts at 2.
        const int DefaultValue2 = 2;

        _numberValue1 = new NumericUpDown { Minimum = 0, Maximum = 999999, Value = 0, Width = 150, HorizontalAlignment = HorizontalAlignment.Left };
        DockPanel.SetDock(_numberValue1, Dock.Top);
        ValuePanel.Children.Add(_numberValue1);

        _numberRow2 = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 };
        _numberRow2.Margin = new Thickness(0, 6, 0, 0);
        var andLabel = new TextBlock { Text = UIStrings.FC_UND, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 4, 0) };
        _numberRow2.Children.Add(andLabel);
        _numberValue2 = new NumericUpDown { Minimum = 0, Maximum = 999999, Value = DefaultValue2, Width = 150 };
        _numberRow2.Children.Add(_numberValue2);
        _numberRow2.IsVisible = IsBetweenOperator();
        DockPanel.SetDock(_numberRow2, Dock.Top);
        ValuePanel.Children.Add(_numberRow2);
    }

    private void BuildDateValuePanel()
    {
        const int DefaultDays = 1;

        // Date panel for "older/newer than": NumericUpDown + ComboBox inline
        _datePeriodPanel = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 };
        // Minimum 1 means an age of zero periods cannot be entered.
        _dateValue = new NumericUpDown { Minimum = 1, Maximum = 9999, Value = DefaultDays };
        _datePeriodPanel.Children.Add(_dateValue);

        _datePeriod = new ComboBox { Width = 120 };
        _datePeriod.Items.Add(new ComboBoxItem { Content = UIStrings.FC_Tage, Tag = FilterDateSettings.DatePeriod.Days });
        _datePeriod.Items.Add(new ComboBoxItem { Content = UIStrings.FC_Wochen, Tag = FilterDateSettings.DatePeriod.Weeks });
        _datePeriod.Items.Add(new ComboBoxItem { Content = UIStrings.FC_Monate, Tag = FilterDateSettings.DatePeriod.Months });
        _datePeriod.Items.Add(new ComboBoxItem { Content = UIStrings.FC_Jahre, Tag = FilterDateSettings.DatePeriod.Years });
        _datePeriod.SelectedIndex = 0;
        _datePeriodPanel.Children.Add(_datePeriod);
        DockPanel.SetDock(_datePeriodPanel, Dock.Top);
        ValuePanel.Children.Add(_datePeriodPanel);

        // This note is shown only for OlderThan, through UpdateDatePanelVisibility.
        _olderThanInfo = new TextBlock
        {
            Text = UIStrings.FC_AelterAlsHinweis,
            TextWrapping = TextWrapping.Wrap,
            Opacity = 0.6,
            Margin = new Thickness(0, 6, 0, 0),
        };
        DockPanel.SetDock(_olderThanInfo, Dock.Top);
        ValuePanel.Children.Add(_olderThanInfo);

        // Date range panel: DatePicker
        _dateBetweenPanel = new StackPanel { Orientation = Orientation.Vertical, Spacing = 6 };
        // The range defaults to the whole current year, 1 January to 31 December. OnOkClick falls
        // back to the same dates if a picker has no date.
        _dateFrom = new DatePicker { SelectedDate = new DateTimeOffset(new DateTime(DateTime.Today.Year, 1, 1)), HorizontalAlignment = HorizontalAlignment.Left };
        _dateBetweenPanel.Children.Add(_dateFrom);
        var andLabel = new TextBlock { Text = UIStrings.FC_UND, HorizontalAlignment = HorizontalAlignment.Left };
        _dateBetweenPanel.Children.Add(andLabel);
        _dateTo = new DatePicker { SelectedDate = new DateTimeOffset(new DateTime(DateTime.Today.Year, 12, 31)), HorizontalAlignment = HorizontalAlignment.Left };
        _dateBetweenPanel.Children.Add(_dateTo);
        DockPanel.SetDock(_dateBetweenPanel, Dock.Top);
        ValuePanel.Children.Add(_dateBetweenPanel);

        // Both date panels are always built and only one is shown, so switching between OlderThan
        // or NewerThan and DateBetween needs no rebuild.
        UpdateDatePanelVisibility();
    }

    private void BuildImportanceValuePanel()
    {
        _importanceCombo = new ComboBox { HorizontalAlignment = HorizontalAlignment.Stretch };
        _importanceCombo.Items.Add(new ComboBoxItem { Content = UIStrings.FC_Hoch, Tag = EmailImportance.High });
        _importanceCombo.Items.Add(new ComboBoxItem { Content = UIStrings.FC_Normal, Tag = EmailImportance.Normal });
        _importanceCombo.Items.Add(new ComboBoxItem { Content = UIStrings.FC_Niedrig, Tag = EmailImportance.Low });
        // Index 0 is High, the same value GetImportanceValue returns when nothing is selected.
        _importanceCombo.SelectedIndex = 0;
        ValuePanel.Children.Add(_importanceCombo);
    }

    private void BuildCategoryValuePanel()
    {
        _categoryChips = new AutomaticEmailProcessor.Controls.MasterCategoryChipsControl
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Top,
        };
        ValuePanel.Children.Add(_categoryChips);

        // Vorschläge nur einmal pro Dialog laden, auch wenn das Wertepanel neu aufgebaut wird.
        _suggestionsTask ??= LoadSuggestionsOnceAsync();
        // The task is not awaited here. ApplySuggestionsAsync passes the result to this panel's
        // chips control once loading finishes, and a rebuilt panel receives the same cached
        // result.
        _ = ApplySuggestionsAsync(_categoryChips, _suggestionsTask);
    }

    private async System.Threading.Tasks.Task<(List<EmailMasterCategory> suggestions, bool hasGraphAccount)> LoadSuggestionsOnceAsync()
    {
        try
        {
            var accounts = EmailAccounts.LoadCached();
            var aggregator = new MasterCategoryAggregator();
            if (_profile != null)
            {
                // With a profile, only the accounts it monitors count. hasGraphMonitored is true
                // only if one of those monitored IDs belongs to a Graph account; missing
                // MonitoredAccounts yields an empty set and therefore false.
                var monitoredIds = _profile.MonitoredAccounts?.Select(ma => ma.EmailAccountId).Distinct().ToHashSet()
                                    ?? new HashSet<Guid>();
                var hasGraphMonitored = accounts?.Accounts?.Any(a => monitoredIds.Contains(a.Id) && a.ProviderType == EmailProviderType.Graph) == true;
                // Task.Run moves the aggregation off the UI thread. The async lambda's task is
                // unwrapped, so await yields the list itself.
                var raw = await System.Threading.Tasks.Task.Run(() => aggregator.GetForProfileAsync(_profile, accounts));
                return (raw, hasGraphMonitored);
            }
            // Without a profile, suggestions come from every Graph account, and the flag is true
            // when at least one such account exists.
            var graphAccounts = accounts?.Accounts?.Where(a => a.ProviderType == EmailProviderType.Graph).ToList()
                                ?? new List<EmailAccountSettings>();
            var raw2 = await System.Threading.Tasks.Task.Run(() => aggregator.GetForAccountsAsync(graphAccounts));
            return (raw2, graphAccounts.Count > 0);
        }
        catch (Exception ex)
        {
            // Any failure is logged and turned into an empty suggestion list with no Graph
            // account, so the category panel still works.
            CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex, string.Empty));
            return (new List<EmailMasterCategory>(), false);
        }
    }

    private static async System.Threading.Tasks.Task ApplySuggestionsAsync(
        Controls.MasterCategoryChipsControl chip,
        System.Threading.Tasks.Task<(List<EmailMasterCategory> suggestions, bool hasGraphAccount)> task)
    {
        // Awaited on the caller's context, so SetSuggestions runs back on the UI thread once
        // loading is done.
        var (suggestions, hasGraphAccount) = await task;
        chip.SetSuggestions(suggestions, hasGraphAccount);
    }

    private void BuildEInvoiceValuePanel()
    {
        _eInvoiceTypeCombo = new ComboBox { HorizontalAlignment = HorizontalAlignment.Stretch };
        _eInvoiceTypeCombo.Items.Add(new ComboBoxItem { Content = UIStrings.FC_ZUGFeRDRechnung, Tag = FilterEInvoiceSettings.EInvoiceType.ZUGFeRD });
        _eInvoiceTypeCombo.Items.Add(new ComboBoxItem { Content = UIStrings.FC_XRechnung, Tag = FilterEInvoiceSettings.EInvoiceType.XRechnung });
        _eInvoiceTypeCombo.Items.Add(new ComboBoxItem { Content = UIStrings.FC_ZUGFeRDOderXRechnung, Tag = FilterEInvoiceSettings.EInvoiceType.Any });
        _eInvoiceTypeCombo.SelectedIndex = 2; // Default to "Any"
        ValuePanel.Children.Add(_eInvoiceTypeCombo);
    }

    private void BuildMailTypeValuePanel()
    {
        _mailTypeCombo = new ComboBox { HorizontalAlignment = HorizontalAlignment.Stretch };
        var defaultIndex = -1;
        var itemIndex = 0;
        // The third tuple element is not used here.
        foreach (var (classification, label, _) in FilterDisplayHelper.GetAllMailTypesForUI())
        {
            _mailTypeCombo.Items.Add(new ComboBoxItem { Content = label, Tag = classification });
            // Normal is preselected if the list contains it; otherwise the first entry is
            // selected.
            if (classification == FilterMailTypeSettings.MailTypeClassification.Normal)
                defaultIndex = itemIndex;
            itemIndex++;
        }
        _mailTypeCombo.SelectedIndex = defaultIndex >= 0 ? defaultIndex : 0;
        // The description follows every selection change in this combo.
        _mailTypeCombo.SelectionChanged += (_, _) => UpdateMailTypeDescription();
        ValuePanel.Children.Add(_mailTypeCombo);

        _mailTypeDescription = new TextBlock
        {
            TextWrapping = TextWrapping.Wrap,
            Margin = new Thickness(0, 8, 0, 0),
            Opacity = 0.75,
            FontSize = 12,
        };
        ValuePanel.Children.Add(_mailTypeDescription);
        // Called once here because the default selection was made before the handler was attached.
        UpdateMailTypeDescription();
    }

    private void UpdateMailTypeDescription()
    {
        if (_mailTypeDescription == null || _mailTypeCombo == null) return;
        if (_mailTypeCombo.SelectedItem is ComboBoxItem item && item.Tag is FilterMailTypeSettings.MailTypeClassification classification)
        {
            _mailTypeDescription.Text = FilterDisplayHelper.GetMailTypeDescription(classification);
        }
        else
        {
            _mailTypeDescription.Text = string.Empty;
        }
    }

    private void BuildRecipientTypeValuePanel()
    {
        var panel = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 16 };
        // The tags mirror the strings OnOkClick writes, but OnOkClick and LoadExistingCriteria
        // reach the boxes through the fields, not through these tags.
        _recipientTypeCbTo = new CheckBox { Content = UIStrings.FC_AnTo, Tag = "To" };
        _recipientTypeCbCc = new CheckBox { Content = "CC", Tag = "CC" };
        _recipientTypeCbBcc = new CheckBox { Content = "BCC", Tag = "BCC" };
        panel.Children.Add(_recipientTypeCbTo);
        panel.Children.Add(_recipientTypeCbCc);
        panel.Children.Add(_recipientTypeCbBcc);
        ValuePanel.Children.Add(panel);
    }

    #endregion

    #region Visibility Updates

    private void UpdateValuePanelVisibility(PropertyCategory category)
    {
        // Other categories have no operator-dependent sub-panel, so nothing changes for them.
        switch (category)
        {
            case PropertyCategory.Size:
                // The null checks cover a panel that has not been built for the current category.
                if (_sizeRow2 != null) _sizeRow2.IsVisible = IsBetweenOperator();
                break;
            case PropertyCategory.Number:
                if (_numberRow2 != null) _numberRow2.IsVisible = IsBetweenOperator();
                break;
            case PropertyCategory.Date:
                UpdateDatePanelVisibility();
                break;
        }
    }

    private void UpdateDatePanelVisibility()
    {
        // DateBetween shows the date pickers and hides the period row. OlderThan shows the period
        // row plus the older-than note. NewerThan shows the period row without the note.
        var isDateBetween = IsDateBetweenOperator();
        if (_datePeriodPanel != null) _datePeriodPanel.IsVisible = !isDateBetween;
        if (_dateBetweenPanel != null) _dateBetweenPanel.IsVisible = isDateBetween;
        if (_olderThanInfo != null) _olderThanInfo.IsVisible = IsOlderThanOperator();
    }

    private bool IsNegativeTextOperator()
    {
        // Only the four negated text operators count; the result is used only to pick the
        // attachment-name hint.
        if (OperatorCombo.SelectedItem is ComboBoxItem item && item.Tag is FilterOperator op)
        {
            return op is FilterOperator.DoesNotContain or FilterOperator.NotEquals
                or FilterOperator.DoesNotStartWith or FilterOperator.DoesNotEndWith;
        }
        return false;
    }

    private bool IsOlderThanOperator()
    {
        if (OperatorCombo.SelectedItem is ComboBoxItem item && item.Tag is FilterOperator op)
            return op == FilterOperator.OlderThan;
        return false;
    }

    /// <summary>
    /// Each of these operator checks returns false when no tagged operator is selected, which hides
    /// second rows and the date range panel.
    /// </summary>
    private bool IsBetweenOperator()
    {
        if (OperatorCombo.SelectedItem is ComboBoxItem item && item.Tag is FilterOperator op)
            return op == FilterOperator.Between;
        return false;
    }

    private bool IsDateBetweenOperator()
    {
        if (OperatorCombo.SelectedItem is ComboBoxItem item && item.Tag is FilterOperator op)
            return op == FilterOperator.DateBetween;
        return false;
    }

    #endregion

    #region Button Handlers

    private void OnInsertPlaceholder(object sender, RoutedEventArgs e)
    {
        // The menu needs both a text box and a control to anchor on, so nothing opens for non-text
        // categories.
        if (_textBox == null || sender is not Avalonia.Controls.Control anchor)
            return;

        // A new flyout is built on every click, so the filter-list submenu reflects Options at
        // that moment. The AND and OR connector placeholders wrap the localized words in braces,
        // so they depend on the current UI language.
        var menu = new MenuFlyout { Placement = PlacementMode.BottomEdgeAlignedLeft };

        // Verknüpfungs-Platzhalter
        menu.Items.Add(CreatePlaceholderMenuItem(UIStrings.FC_UndVerknuepfung, "{" + UIStrings.FC_UND + "}"));
        menu.Items.Add(CreatePlaceholderMenuItem(UIStrings.FC_OderVerknuepfung, "{" + UIStrings.FC_ODER + "}"));
        menu.Items.Add(new Avalonia.Controls.Separator());

        // Regex- und Zahlenbereich-Platzhalter
        menu.Items.Add(CreatePlaceholderMenuItem(UIStrings.FC_Regex, "Regex:"));
        // The offset of -3 leaves the caret inside the inserted number-range placeholder.
        menu.Items.Add(CreatePlaceholderMenuItem(UIStrings.FC_Zahlenbereich, "{von-bis}", cursorOffsetFromEnd: -3));
        menu.Items.Add(new Avalonia.Controls.Separator());

        // Filterlisten-Untermenü
        var listsHeader = new Avalonia.Controls.MenuItem { Header = UIStrings.Filterlisten };
        // Each configured filter list becomes a placeholder of its name in braces. Without lists,
        // only the manage entry appears and no separator is added.
        var lists = CysaVik.Options.Instance?.FilterLists?.Items;
        if (lists != null && lists.Count > 0)
        {
            foreach (var list in lists)
            {
                var item = CreatePlaceholderMenuItem(list.Name, "{" + list.Name + "}");
                listsHeader.Items.Add(item);
            }
            listsHeader.Items.Add(new Avalonia.Controls.Separator());
        }
        var manageLists = new Avalonia.Controls.MenuItem { Header = UIStrings.FL_ListenVerwalten };
        // Opens the options window on the filter-lists page as a modal child of the visual root;
        // for a top-level window that is the window itself. Nothing happens if the root is not a
        // Window.
        manageLists.Click += async (_, _) =>
        {
            var parent = this.VisualRoot as Window;
            if (parent == null) return;
            var optionsWindow = new OptionsWindow { DataContext = new OptionsViewModel() };
            optionsWindow.SelectPage(UIStrings.Filterlisten);
            await optionsWindow.ShowDialog<bool?>(parent);
        };
        listsHeader.Items.Add(manageLists);
        menu.Items.Add(listsHeader);

        // The flyout opens at the control that raised the click.
        menu.ShowAt(anchor);
    }

    /// <summary>
    /// Negative cursorOffsetFromEnd values move the caret back into the inserted text. For example,
    /// "{von-bis}" with -3 puts the caret 3 characters before the end of the insertion; "Regex:"
    /// without an offset leaves it right after the insertion.
    /// </summary>
    private Avalonia.Controls.MenuItem CreatePlaceholderMenuItem(string header, string textToInsert, int cursorOffsetFromEnd = 0)
    {
        var item = new Avalonia.Controls.MenuItem { Header = header };
        item.Click += (_, _) =>
        {
            if (_textBox == null) return;
            // Text is inserted at the caret, not appended at the end.
            var caret = _textBox.CaretIndex;
            var text = _textBox.Text ?? string.Empty;
            _textBox.Text = text.Insert(caret, textToInsert);
            // Example: with the caret at 5, "{von-bis}" (9 characters) and offset -3, the caret
            // ends at 5 + 9 - 3 = 11. Focus then returns to the text box so typing can continue.
            _textBox.CaretIndex = caret + textToInsert.Length + cursorOffsetFromEnd;
            _textBox.Focus();
        };
        return item;
    }

    private void OnOkClick(object sender, RoutedEventArgs e)
    {
        // Build the new criterion
        if (PropertyCombo.SelectedItem is not ComboBoxItem propItem || propItem.Tag is not FilterProperty prop)
            return;
        if (OperatorCombo.SelectedItem is not ComboBoxItem opItem || opItem.Tag is not FilterOperator opTag)
            return;

        // New mode: Active defaults to true, and Id and Connector keep the FilterCriteria
        // defaults.
        var criteria = new FilterCriteria
        {
            Property = prop,
            Operator = opTag,
            Active = _existing?.Active ?? true,
        };

        // Beim Bearbeiten die bestehende Kriterien-Id und Verknüpfung behalten.
        if (_existing != null)
        {
            // Edit mode builds a fresh object rather than changing _existing, so the original
            // stays as it was until ApplyResult replaces it. Id, Connector and Active carry over;
            // everything else comes from the controls.
            criteria = new FilterCriteria
            {
                Id = _existing.Id,
                Connector = _existing.Connector,
                Property = prop,
                Operator = opTag,
                Active = _existing.Active,
            };
        }

        var category = GetPropertyCategory(prop);

        // Leerzeichen-Auswertung nur für Textkriterien.
        bool evaluateSpaces = category == PropertyCategory.Text && (SpacesCheck.IsChecked ?? false);

        // The delayed-evaluation flag is stored only for Subject; for every other property it is
        // false, whatever the checkbox holds.
        bool evaluateAfterDelay = prop == FilterProperty.Subject && (EvaluateAfterDelayCheck.IsChecked ?? false);

        criteria.EvaluateLeadingAndTrailingSpaces = evaluateSpaces;
        criteria.EvaluateValueAfterPostponement = evaluateAfterDelay;

        // Only the settings object of the selected category is filled; the others keep whatever
        // the new FilterCriteria starts with.
        switch (category)
        {
            case PropertyCategory.Text:
                // The text is stored exactly as entered, including placeholders and line breaks.
                criteria.TextValue = _textBox?.Text ?? string.Empty;
                break;

            case PropertyCategory.Size:
                // NumericUpDown values are cast to int, dropping any fraction. A missing control
                // gives 0, and a missing unit selection gives MB. Value2 and Unit2 are stored even
                // when the operator is not Between.
                criteria.SizeSettings = new FilterSizeSettings
                {
                    Value1 = (int)(_sizeValue1?.Value ?? 0),
                    Unit1 = GetSizeUnit(_sizeUnit1),
                    Value2 = (int)(_sizeValue2?.Value ?? 0),
                    Unit2 = GetSizeUnit(_sizeUnit2),
                };
                break;

            case PropertyCategory.Number:
                criteria.NumberSettings = new FilterNumberSettings
                {
                    Value1 = (int)(_numberValue1?.Value ?? 0),
                    Value2 = (int)(_numberValue2?.Value ?? 0),
                };
                break;

            case PropertyCategory.Date:
                criteria.DateSettings = new FilterDateSettings();
                // DateBetween stores only the date range; the other date operators store only
                // count and period, and the unused half keeps its FilterDateSettings defaults.
                if (opTag == FilterOperator.DateBetween)
                {
                    criteria.DateSettings.DateFrom = _dateFrom?.SelectedDate?.DateTime ?? new DateTime(DateTime.Today.Year, 1, 1);
                    criteria.DateSettings.DateTo = _dateTo?.SelectedDate?.DateTime ?? new DateTime(DateTime.Today.Year, 12, 31);
                }
                else
                {
                    // Falls back to 1 and Days, the same values the panel starts with.
                    criteria.DateSettings.Value = (int)(_dateValue?.Value ?? 1);
                    criteria.DateSettings.Period = GetDatePeriod(_datePeriod);
                }
                break;

            case PropertyCategory.Bool:
                // IsTrue gives ExpectedValue true and IsFalse gives false; no value control is
                // involved.
                criteria.FlagSettings = new FilterFlagSettings { ExpectedValue = opTag == FilterOperator.IsTrue };
                break;

            case PropertyCategory.Importance:
                criteria.ImportanceSettings = new FilterImportanceSettings
                {
                    Importance = GetImportanceValue(_importanceCombo),
                };
                break;

            case PropertyCategory.Category:
                criteria.CategorySettings = new FilterCategorySettings
                {
                    Categories = _categoryChips?.Categories ?? new List<string>()
                };
                break;

            case PropertyCategory.RecipientType:
                // Example: To and BCC checked give "To;BCC"; nothing checked gives an empty
                // string.
                var checkedTypes = new List<string>();
                if (_recipientTypeCbTo?.IsChecked == true) checkedTypes.Add("To");
                if (_recipientTypeCbCc?.IsChecked == true) checkedTypes.Add("CC");
                if (_recipientTypeCbBcc?.IsChecked == true) checkedTypes.Add("BCC");
                criteria.TextValue = string.Join(";", checkedTypes);
                break;

            case PropertyCategory.EInvoice:
                // If nothing tagged is selected, Any is stored, matching the combo's default.
                criteria.EInvoiceSettings = new FilterEInvoiceSettings
                {
                    Type = (_eInvoiceTypeCombo?.SelectedItem as ComboBoxItem)?.Tag is FilterEInvoiceSettings.EInvoiceType t ? t : FilterEInvoiceSettings.EInvoiceType.Any,
                };
                break;

            case PropertyCategory.MailType:
                criteria.MailTypeSettings = new FilterMailTypeSettings
                {
                    Type = (_mailTypeCombo?.SelectedItem as ComboBoxItem)?.Tag is FilterMailTypeSettings.MailTypeClassification c ? c : FilterMailTypeSettings.MailTypeClassification.Normal,
                };
                break;
        }

        // Replaces the default Cancel result; Close(true) then ends the modal dialog.
        DialogResult = new EditResult
        {
            Kind = ResultKind.Single,
            Criteria = new List<FilterCriteria> { criteria }
        };
        Close(true);
    }

    private void OnCancelClick(object sender, RoutedEventArgs e)
    {
        // DialogResult keeps its Cancel default.
        Close(false);
    }

    private async void OnSplitClick(object sender, RoutedEventArgs e)
    {
        if (OperatorCombo?.SelectedItem is not ComboBoxItem op || op.Tag is not FilterOperator opValue)
            return;
        if (PropertyCombo?.SelectedItem is not ComboBoxItem selectedItem || selectedItem.Tag is not FilterProperty prop)
            return;

        var text = _textBox?.Text ?? string.Empty;
        // The split is computed again from the current text rather than taken from the button's
        // visibility check. Null means there is nothing to split, and the click does nothing.
        var splitResult = FilterTextSplitter.TrySplit(text, opValue);
        if (splitResult == null) return;

        // The preview criterion holds the unsplit text and the existing criterion's connector, or
        // And for a new one. It is what the preview window shows and what the splitter expands.
        var previewCriteria = new FilterCriteria
        {
            Property = prop,
            Operator = opValue,
            TextValue = text,
            EvaluateLeadingAndTrailingSpaces = SpacesCheck.IsChecked ?? false,
        };
        previewCriteria.Connector = _existing?.Connector ?? FilterLogicConnector.And;

        var previewDialog = new FilterSplitPreviewWindow();
        previewDialog.SetPreview(previewCriteria, splitResult);
        // The user confirms in FilterSplitPreviewWindow. If the dialog returns false, this window
        // stays open with its inputs unchanged.
        var doSplit = await previewDialog.ShowDialog<bool>(this);
        if (!doSplit) return;

        // A temporary FilterSet holding only the preview criterion lets ApplyToFilterSet expand
        // it. Whatever the set contains afterwards becomes the split result, which ApplyResult
        // later inserts where the edited criterion was.
        var set = new FilterSet();
        set.Criteria.Add(previewCriteria);
        var applied = FilterTextSplitter.ApplyToFilterSet(set, previewCriteria);
        // If the splitter reports no change, this window stays open.
        if (!applied) return;

        DialogResult = new EditResult
        {
            Kind = ResultKind.Split,
            Criteria = new List<FilterCriteria>(set.Criteria)
        };
        Close(true);
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Each of these helpers reads the Tag of the selected item and falls back to the default its
    /// panel preselects: MB for size, Days for date period, High for importance.
    /// </summary>
    private static FilterSizeSettings.SizeUnit GetSizeUnit(Avalonia.Controls.ComboBox combo)
    {
        if (combo?.SelectedItem is ComboBoxItem item && item.Tag is FilterSizeSettings.SizeUnit unit)
            return unit;
        return FilterSizeSettings.SizeUnit.MB;
    }

    private static FilterDateSettings.DatePeriod GetDatePeriod(Avalonia.Controls.ComboBox combo)
    {
        if (combo?.SelectedItem is ComboBoxItem item && item.Tag is FilterDateSettings.DatePeriod period)
            return period;
        return FilterDateSettings.DatePeriod.Days;
    }

    private static EmailImportance GetImportanceValue(Avalonia.Controls.ComboBox combo)
    {
        if (combo?.SelectedItem is ComboBoxItem item && item.Tag is EmailImportance imp)
            return imp;
        return EmailImportance.High;
    }

    #endregion

    #region Load Existing

    private void LoadExistingCriteria(FilterCriteria c)
    {
        // Select property
        _suppressEvents = true;
        SelectComboByTag(PropertyCombo, c.Property);
        // With events suppressed, selecting the property does not run OnPropertyChanged, so the
        // operator combo is filled here before the stored operator can be selected.
        UpdateOperatorCombo(c.Property);

        // Select operator
        var op = c.Operator;
        // Map operators that are stored per-property but represented differently
        if (c.Property == FilterProperty.RecipientType)
        {
            // Stored operators for these two properties may be InList and NotInList, or Contains
            // and DoesNotContain, which their combos do not list. They are mapped onto the listed
            // equivalents so the selection succeeds, and pressing OK then saves the mapped
            // operator.
            if (op == FilterOperator.InList) op = FilterOperator.IsTrue;
            else if (op == FilterOperator.NotInList) op = FilterOperator.IsFalse;
        }
        else if (c.Property == FilterProperty.EInvoiceType)
        {
            if (op == FilterOperator.Contains) op = FilterOperator.Equals;
            else if (op == FilterOperator.DoesNotContain) op = FilterOperator.NotEquals;
        }
        // If the operator is still not in the list, SelectComboByTag leaves the first operator
        // selected.
        SelectComboByTag(OperatorCombo, op);
        _suppressEvents = false;

        // Built after the operator is selected, so the Between rows and date sub-panels start with
        // the right visibility; the stored values are written into the new controls below.
        UpdateValuePanel(c.Property);

        // Load value settings
        var category = GetPropertyCategory(c.Property);
        switch (category)
        {
            case PropertyCategory.Text:
                if (_textBox != null) _textBox.Text = c.TextValue ?? string.Empty;
                break;

            case PropertyCategory.Size:
                if (c.SizeSettings != null)
                {
                    if (_sizeValue1 != null) _sizeValue1.Value = c.SizeSettings.Value1;
                    SelectComboByTag(_sizeUnit1, c.SizeSettings.Unit1);
                    if (_sizeValue2 != null) _sizeValue2.Value = c.SizeSettings.Value2;
                    SelectComboByTag(_sizeUnit2, c.SizeSettings.Unit2);
                    // Row visibility is set again from the stored operator, after the loaded
                    // values are in place.
                    if (_sizeRow2 != null) _sizeRow2.IsVisible = c.Operator == FilterOperator.Between;
                }
                break;

            case PropertyCategory.Number:
                if (c.NumberSettings != null)
                {
                    if (_numberValue1 != null) _numberValue1.Value = c.NumberSettings.Value1;
                    if (_numberValue2 != null) _numberValue2.Value = c.NumberSettings.Value2;
                    if (_numberRow2 != null) _numberRow2.IsVisible = c.Operator == FilterOperator.Between;
                }
                break;

            case PropertyCategory.Date:
                if (c.DateSettings != null)
                {
                    if (c.Operator == FilterOperator.DateBetween)
                    {
                        if (_dateFrom != null) _dateFrom.SelectedDate = new DateTimeOffset(c.DateSettings.DateFrom);
                        if (_dateTo != null) _dateTo.SelectedDate = new DateTimeOffset(c.DateSettings.DateTo);
                    }
                    else
                    {
                        if (_dateValue != null) _dateValue.Value = c.DateSettings.Value;
                        SelectComboByTag(_datePeriod, c.DateSettings.Period);
                    }
                }
                // Runs even without DateSettings, so the visible date panel always matches the
                // selected operator.
                UpdateDatePanelVisibility();
                break;

            case PropertyCategory.Importance:
                if (c.ImportanceSettings != null)
                    SelectComboByTag(_importanceCombo, c.ImportanceSettings.Importance);
                break;

            case PropertyCategory.Category:
                if (c.CategorySettings != null && _categoryChips != null)
                    _categoryChips.Categories = c.CategorySettings.Categories ?? new List<string>();
                break;

            case PropertyCategory.RecipientType:
                if (_recipientTypeCbTo != null && _recipientTypeCbCc != null && _recipientTypeCbBcc != null)
                {
                    // Example: " to ; CC;" becomes "to" and "CC" after trimming and dropping empty
                    // parts. The case-insensitive set then checks To and CC and leaves BCC
                    // unchecked.
                    var types = (c.TextValue ?? string.Empty).Split(';').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
                    var set = new HashSet<string>(types, StringComparer.OrdinalIgnoreCase);
                    _recipientTypeCbTo.IsChecked = set.Contains("To");
                    _recipientTypeCbCc.IsChecked = set.Contains("CC");
                    _recipientTypeCbBcc.IsChecked = set.Contains("BCC");
                }
                break;

            case PropertyCategory.EInvoice:
                if (c.EInvoiceSettings != null && _eInvoiceTypeCombo != null)
                    SelectComboByTag(_eInvoiceTypeCombo, c.EInvoiceSettings.Type);
                break;

            case PropertyCategory.MailType:
                if (c.MailTypeSettings != null && _mailTypeCombo != null)
                    SelectComboByTag(_mailTypeCombo, c.MailTypeSettings.Type);
                break;
        }

        // Both flags are loaded for every category; OnOkClick ignores the spaces flag outside Text
        // and the delay flag outside Subject.
        SpacesCheck.IsChecked = c.EvaluateLeadingAndTrailingSpaces;
        EvaluateAfterDelayCheck.IsChecked = c.EvaluateValueAfterPostponement;
    }

    private static void SelectComboByTag(Avalonia.Controls.ComboBox combo, object tagValue)
    {
        // A null combo is ignored, because value-panel controls of other categories are null.
        if (combo == null) return;
        for (int i = 0; i < combo.Items.Count; i++)
        {
            // object.Equals compares the boxed tag and value by type and content, so an enum of
            // another type with the same number does not match. The first match wins; with no
            // match the previous selection stays.
            if (combo.Items[i] is ComboBoxItem item && Equals(item.Tag, tagValue))
            {
                combo.SelectedIndex = i;
                return;
            }
        }
    }

    #endregion
}
