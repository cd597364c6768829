/*
 * Edits a single TextExtractionRule in a WinForms tabbed control and previews its result live. The
 * constructor builds the layout, and Load fills the three combo boxes and then wires the change
 * handlers. ApplyRule copies a rule into the controls while silentMode is on, so the events raised
 * by that copying never write half-filled values back. After that, each user edit runs SaveRule to
 * copy every control into the same rule object. It then re-runs the rule through
 * ContentPlaceholders and shows the first placeholder value, or the error, in the preview box.
 */
#nullable enable
using CysaVik;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static CysaVik.EncodingUtils;
using static CysaVik.TextExtractionRule;

public sealed class TextExtractionRuleControl : UserControl, ITextExtractionSink
{
    /// <summary>
    /// Raised only by AnyText_Changed, which is attached only to the rule name box, so listeners
    /// hear about name edits and not about other settings.
    /// </summary>
    private EventHandler? completedHandler;
    /// <summary>
    /// The rule being edited, mutated in place by SaveRule; ApplyRule must set it before any edit
    /// or save reaches it.
    /// </summary>
    private TextExtractionRule rule = null!;
    private IContainer? components = null;

    private TableLayoutPanel TableLayoutPanel_Settings = null!;
    private TableLayoutPanel TableLayoutPanel_TextTo = null!;
    private Label Label_TextTo = null!;
    private TextBox TextBox_TextTo = null!;
    private Label Label_TextToHint = null!;
    private TableLayoutPanel TableLayoutPanel_TextFrom = null!;
    private Label Label_TextFrom = null!;
    private TextBox TextBox_TextFrom = null!;
    private Label Label_TextFromHint = null!;
    private Label Label_Restrictions = null!;
    private NumericUpDown NumericUpDown_FirstXCharacters = null!;
    private NumericUpDown NumericUpDown_LastXCharacters = null!;
    private TableLayoutPanel TableLayoutPanel_SettingsRegex = null!;
    private Label Label_Regex = null!;
    private Label Label_RegexGroups = null!;
    private TextBox TextBox_RegexGroups = null!;
    private TextBox TextBox_Regex = null!;
    private TextBox TextBox_RuleName = null!;
    private Label Label_RuleName = null!;
    private TabControl TabControl_Preview = null!;
    private TabPage TabPage_Apply = null!;
    private TabPage TabPage_ExampleText = null!;
    private TextBox TextBox_Apply = null!;
    private TextBox TextBox_ExampleText = null!;
    private ComboBox ComboBox_Restrictions = null!;
    private TabControl TabControl_Main = null!;
    private TabPage TabPage_Settings = null!;
    private TabPage TabPage_Filter = null!;
    private TableLayoutPanel TableLayoutPanel_Filter = null!;
    private FilterControl FilterControl_AttachmentName = null!;
    private Label Label_FilterHint = null!;
    private TabPage TabPage_Encoding = null!;
    private TableLayoutPanel TableLayoutPanel_Encoding = null!;
    private ComboBox ComboBox_Codepages = null!;
    private Label Label_Encoding = null!;
    private ComboBox ComboBox_Encoding = null!;
    private Label Label_SelectCodePage = null!;
    private TabPage TabPage_Replacements = null!;
    private TableLayoutPanel TableLayoutPanel_Replacements = null!;
    private Label Label_ReplacementDelimiter = null!;
    private TextBox TextBox_ReplacementDelimiter = null!;
    private Label Label_ReplacementPairs = null!;
    private TextBox TextBox_ReplacementPairs = null!;

    /// <summary>
    /// Starts true so control events fired during construction and Load are ignored until ApplyRule
    /// has populated everything.
    /// </summary>
    private bool silentMode = true;

    public TextExtractionRuleControl()
    {
        InitializeComponent();
    }

    public EventHandler? GetCompletedHandler()
    {
        return completedHandler;
    }

    public void SetCompletedHandler(EventHandler? handler)
    {
        completedHandler = handler;
    }

    private void TextExtractionRuleControl_Load(object? sender, EventArgs e)
    {
        // In the designer, the lists are not filled and no handlers are attached.
        if (DesignMode)
            return;

        //reset attachment name filter
        FilterControl_AttachmentName.ClearAll();

        //initialize combobox with restrictions
        InitialView_Restrictions();

        //initialize combobox with character encodings
        InitialView_Encodings();

        //initialize combobox with character encoding codepages
        InitialView_Codepages();

        //register events: fire on text changed
        TextBox_RuleName.TextChanged += AnyText_Changed;

        //register events: fire on valuechanged
        foreach (var item in new TextBox[] { TextBox_RuleName, TextBox_TextFrom, TextBox_TextTo,
                                             TextBox_Regex, TextBox_RegexGroups,
                                             TextBox_ExampleText, TextBox_ReplacementDelimiter, TextBox_ReplacementPairs})
        {
            // The rule name box is in this list too, so a name edit runs UpdateViewAndRule twice:
            // once here and once through AnyText_Changed.
            item.TextChanged += AnyNumberOrValue_Changed;
        }

        //register events: fire on valuechanged
        foreach (var item in new NumericUpDown[] { NumericUpDown_FirstXCharacters, NumericUpDown_LastXCharacters })
        {
            item.ValueChanged += AnyNumberOrValue_Changed;
        }

        //register events: fire on selection changed
        ComboBox_Restrictions.SelectedIndexChanged += ComboBox_Restrictions_SelectedIndexChanged;
        ComboBox_Encoding.SelectedIndexChanged += ComboBox_Encoding_SelectedIndexChanged;
        ComboBox_Codepages.SelectedIndexChanged += ComboBox_Codepages_SelectedIndexChanged;

        // Combines with the handler already stored on the filter control instead of replacing it;
        // InitializeComponent set that handler to null.
        FilterControl_AttachmentName.SetFilterChangedHandler(FilterControl_AttachmentName.GetFilterChangedHandler() + new EventHandler(FilterControl_AttachmentName_FilterChanged));
    }

    private void UpdateFilterCount()
    {
        // Counts how many of the two filter values are non-empty; for example a primary value
        // "*.pdf" with an empty secondary gives 1, which is shown on the second line of the tab
        // caption.
        var amount = new[] { FilterControl_AttachmentName.GetSecondaryValue()
                        , FilterControl_AttachmentName.GetPrimaryValue() }
                        .Count(value => !string.IsNullOrEmpty(value));

        TabPage_Filter.Text = string.Format("Placeholders ({0}):\r\n{1}", ResourceText.AttachmentFilter(), amount);
    }

    private void InitialView_Restrictions()
    {
        ComboBox_Restrictions.Items.Add(new KeyValuePair<string, Restrictions>(ResourceText.TakeFirstXCharacters(), Restrictions.FirstX));
        ComboBox_Restrictions.Items.Add(new KeyValuePair<string, Restrictions>(ResourceText.TakeLastXCharacters(), Restrictions.LastX));
        ComboBox_Restrictions.Items.Add(new KeyValuePair<string, Restrictions>(ResourceText.UseRegularExpression(), Restrictions.Regex));
        ComboBox_Restrictions.DisplayMember = "Key";
        ComboBox_Restrictions.ValueMember = "Value";
        // Binding to a copy of the Items list lets SelectedValue take and return the Restrictions enum
        // directly, which ApplyRule and SaveRule depend on.
        ComboBox_Restrictions.DataSource = ComboBox_Restrictions.Items.Cast<object>().ToList();
    }

    private void InitialView_Encodings()
    {
        // One entry per EncodingTypes value, keyed by the enum itself, so SelectedValue returns an
        // EncodingTypes that SaveRule can cast directly.
        var supportedCharSets = ((EncodingTypes[])Enum.GetValues(typeof(EncodingTypes)))
                                            .Select(encodingType => new IdLabelPair<EncodingTypes, string>(
                                                encodingType,
                                                GetEncodingDescription(encodingType)))
                                            .ToList();

        ComboBox_Encoding.DisplayMember = "Value";
        ComboBox_Encoding.ValueMember = "Key";
        ComboBox_Encoding.DataSource = supportedCharSets;
    }

    private void InitialView_Codepages()
    {
        // Lists every code page Encoding.GetEncodings reports, shown as "number: display name" and
        // keyed by the int code page.
        var supportedCodePages = Encoding.GetEncodings()
                                            .Select(encodingInfo => new IdLabelPair<int, string>(
                                                encodingInfo.CodePage,
                                                encodingInfo.CodePage + ": " + encodingInfo.DisplayName))
                                            .ToList();

        ComboBox_Codepages.DisplayMember = "Value";
        ComboBox_Codepages.ValueMember = "Key";
        ComboBox_Codepages.DataSource = supportedCodePages;
    }

    public void ApplyRule(TextExtractionRule rule)
    {
        this.rule = rule;
        silentMode = true; //set silentmode, because we don't want to update the rule in application

        TextBox_RuleName.Text = rule.Name;
        TextBox_TextFrom.Text = rule.TextFrom;
        TextBox_TextTo.Text = rule.TextTo;
        // Works with the enum value directly because InitialView_Restrictions bound a DataSource
        // with ValueMember "Value".
        ComboBox_Restrictions.SelectedValue = rule.Restriction;
        NumericUpDown_FirstXCharacters.Value = rule.FirstXCharacters;
        NumericUpDown_LastXCharacters.Value = rule.LastXCharacters;
        TextBox_Regex.Text = rule.Regex;
        TextBox_RegexGroups.Text = rule.RegexGroups;
        TextBox_ExampleText.Text = rule.ExampleText;
        FilterControl_AttachmentName.SetSecondaryValue(rule.FilterAttachmentNameC);
        FilterControl_AttachmentName.SetPrimaryValue(rule.FilterAttachmentNameDNC);
        ComboBox_Encoding.SelectedValue = rule.EncodingManager.EncodingType;
        // A code page of 0 is treated as unset and replaced by the first code page in the list, so
        // the combo always gets a matching item; the next SaveRule then stores that code page in
        // the rule.
        ComboBox_Codepages.SelectedValue = rule.EncodingManager.Codepage != 0 ? rule.EncodingManager.Codepage : Encoding.GetEncodings().First().CodePage;
        TextBox_ReplacementDelimiter.Text = rule.ReplacementManager.Delimiter;
        TextBox_ReplacementPairs.Text = rule.ReplacementManager.ReplacementPairs;

        // Must be cleared before the view updates below, because
        // UpdateView_TextExtractionRuleProcessing returns immediately while silentMode is true.
        silentMode = false; //unset silentmode

        UpdateView_TextExtractionRestrictions();
        UpdateView_TextExtractionRuleProcessing();
        UpdateFilterCount();

        // A rule with ID 0 or less is shown but the whole control is disabled.
        Enabled = rule.ID > 0;
    }

    /// <summary>
    /// Overwrites every mapped field of the rule from the controls. The casts expect each combo to
    /// have a selection, which the bound data sources provide after Load. The numeric boxes have a
    /// minimum of 1, so the character counts saved are at least 1.
    /// </summary>
    public void SaveRule()
    {
        //reverse mapings
        rule.Name = TextBox_RuleName.Text;
        rule.TextFrom = TextBox_TextFrom.Text;
        rule.TextTo = TextBox_TextTo.Text;
        rule.Restriction = (Restrictions)ComboBox_Restrictions.SelectedValue;
        rule.FirstXCharacters = (int)NumericUpDown_FirstXCharacters.Value;
        rule.LastXCharacters = (int)NumericUpDown_LastXCharacters.Value;
        rule.Regex = TextBox_Regex.Text;
        rule.RegexGroups = TextBox_RegexGroups.Text;
        rule.FilterAttachmentNameC = FilterControl_AttachmentName.GetSecondaryValue();
        rule.FilterAttachmentNameDNC = FilterControl_AttachmentName.GetPrimaryValue();
        rule.EncodingManager.EncodingType = (EncodingTypes)ComboBox_Encoding.SelectedValue;
        rule.EncodingManager.Codepage = (int)ComboBox_Codepages.SelectedValue;
        rule.ExampleText = TextBox_ExampleText.Text;
        rule.ReplacementManager.Delimiter = TextBox_ReplacementDelimiter.Text;
        rule.ReplacementManager.ReplacementPairs = TextBox_ReplacementPairs.Text;
    }

    private void UpdateView_TextExtractionRestrictions()
    {
        var restrictions = (Restrictions)ComboBox_Restrictions.SelectedValue;

        // Only the input matching the chosen restriction is visible.
        NumericUpDown_FirstXCharacters.Visible = restrictions == Restrictions.FirstX;
        NumericUpDown_LastXCharacters.Visible = restrictions == Restrictions.LastX;
        TableLayoutPanel_SettingsRegex.Visible = restrictions == Restrictions.Regex;

        var isIconvEncoding = (EncodingTypes)ComboBox_Encoding.SelectedValue == EncodingTypes.IConvConvertor;
        // The code page label and list appear only when the IConvConvertor encoding is selected.
        Label_SelectCodePage.Visible = ComboBox_Codepages.Visible = isIconvEncoding;
    }

    private void UpdateView_TextExtractionRuleProcessing()
    {
        if (silentMode) return;

        //update: txt_Apply
        if (ContentPlaceholders.TryGetContentPlaceholders(new TextExtractionRules { Active = true, Items = new List<TextExtractionRule> { rule } }
                                                                   , out var placeholders, out var error))
        {
            // On success the first placeholder's second value is shown; if success yields no
            // placeholders, whatever text is in error is shown instead.
            TextBox_Apply.Text = placeholders.Any() ? placeholders.First().Item2 : error;
        }
        else
        {
            TextBox_Apply.Text = error;
        }
    }

    private void UpdateViewAndRule()
    {
        if (silentMode) return;
        // Saving comes before the preview because the preview reads from the rule object, not from
        // the controls.
        SaveRule();
        UpdateView_TextExtractionRuleProcessing();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout is suspended while the controls are created, placed in table cells and given their
    /// resource values, then resumed at the end. Both numeric boxes get a minimum and start value
    /// of 1, and Load is wired here.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(TextExtractionRuleControl));
        TableLayoutPanel_Settings = new TableLayoutPanel();
        TextBox_RuleName = new TextBox();
        Label_RuleName = new Label();
        NumericUpDown_LastXCharacters = new NumericUpDown();
        TableLayoutPanel_TextTo = new TableLayoutPanel();
        Label_TextTo = new Label();
        TextBox_TextTo = new TextBox();
        Label_TextToHint = new Label();
        TableLayoutPanel_TextFrom = new TableLayoutPanel();
        Label_TextFrom = new Label();
        TextBox_TextFrom = new TextBox();
        Label_TextFromHint = new Label();
        Label_Restrictions = new Label();
        NumericUpDown_FirstXCharacters = new NumericUpDown();
        TableLayoutPanel_SettingsRegex = new TableLayoutPanel();
        TextBox_RegexGroups = new TextBox();
        Label_Regex = new Label();
        Label_RegexGroups = new Label();
        TextBox_Regex = new TextBox();
        TabControl_Preview = new TabControl();
        TabPage_Apply = new TabPage();
        TextBox_Apply = new TextBox();
        TabPage_ExampleText = new TabPage();
        TextBox_ExampleText = new TextBox();
        ComboBox_Restrictions = new ComboBox();
        TabControl_Main = new TabControl();
        TabPage_Settings = new TabPage();
        TabPage_Filter = new TabPage();
        TableLayoutPanel_Filter = new TableLayoutPanel();
        FilterControl_AttachmentName = new FilterControl();
        Label_FilterHint = new Label();
        TabPage_Encoding = new TabPage();
        TableLayoutPanel_Encoding = new TableLayoutPanel();
        ComboBox_Codepages = new ComboBox();
        Label_Encoding = new Label();
        ComboBox_Encoding = new ComboBox();
        Label_SelectCodePage = new Label();
        TabPage_Replacements = new TabPage();
        TableLayoutPanel_Replacements = new TableLayoutPanel();
        Label_ReplacementDelimiter = new Label();
        TextBox_ReplacementDelimiter = new TextBox();
        Label_ReplacementPairs = new Label();
        TextBox_ReplacementPairs = new TextBox();
        TableLayoutPanel_Settings.SuspendLayout();
        ((ISupportInitialize)NumericUpDown_LastXCharacters).BeginInit();
        TableLayoutPanel_TextTo.SuspendLayout();
        TableLayoutPanel_TextFrom.SuspendLayout();
        ((ISupportInitialize)NumericUpDown_FirstXCharacters).BeginInit();
        TableLayoutPanel_SettingsRegex.SuspendLayout();
        TabControl_Preview.SuspendLayout();
        TabPage_Apply.SuspendLayout();
        TabPage_ExampleText.SuspendLayout();
        TabControl_Main.SuspendLayout();
        TabPage_Settings.SuspendLayout();
        TabPage_Filter.SuspendLayout();
        TableLayoutPanel_Filter.SuspendLayout();
        TabPage_Encoding.SuspendLayout();
        TableLayoutPanel_Encoding.SuspendLayout();
        TabPage_Replacements.SuspendLayout();
        TableLayoutPanel_Replacements.SuspendLayout();
        SuspendLayout();
        // 
        // TableLayoutPanel_Settings
        // 
        resources.ApplyResources(TableLayoutPanel_Settings, "TableLayoutPanel_Settings");
        TableLayoutPanel_Settings.Controls.Add(TextBox_RuleName, 0, 1);
        TableLayoutPanel_Settings.Controls.Add(Label_RuleName, 0, 0);
        TableLayoutPanel_Settings.Controls.Add(NumericUpDown_LastXCharacters, 0, 7);
        TableLayoutPanel_Settings.Controls.Add(TableLayoutPanel_TextTo, 0, 3);
        TableLayoutPanel_Settings.Controls.Add(TableLayoutPanel_TextFrom, 0, 2);
        TableLayoutPanel_Settings.Controls.Add(Label_Restrictions, 0, 4);
        TableLayoutPanel_Settings.Controls.Add(NumericUpDown_FirstXCharacters, 0, 6);
        TableLayoutPanel_Settings.Controls.Add(TableLayoutPanel_SettingsRegex, 0, 8);
        TableLayoutPanel_Settings.Controls.Add(TabControl_Preview, 0, 9);
        TableLayoutPanel_Settings.Controls.Add(ComboBox_Restrictions, 0, 5);
        TableLayoutPanel_Settings.Name = "TableLayoutPanel_Settings";
        // 
        // TextBox_RuleName
        // 
        resources.ApplyResources(TextBox_RuleName, "TextBox_RuleName");
        TextBox_RuleName.Name = "TextBox_RuleName";
        // 
        // Label_RuleName
        // 
        resources.ApplyResources(Label_RuleName, "Label_RuleName");
        Label_RuleName.Name = "Label_RuleName";
        // 
        // NumericUpDown_LastXCharacters
        // 
        resources.ApplyResources(NumericUpDown_LastXCharacters, "NumericUpDown_LastXCharacters");
        NumericUpDown_LastXCharacters.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        NumericUpDown_LastXCharacters.Name = "NumericUpDown_LastXCharacters";
        NumericUpDown_LastXCharacters.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // TableLayoutPanel_TextTo
        // 
        resources.ApplyResources(TableLayoutPanel_TextTo, "TableLayoutPanel_TextTo");
        TableLayoutPanel_TextTo.Controls.Add(Label_TextTo, 0, 0);
        TableLayoutPanel_TextTo.Controls.Add(TextBox_TextTo, 0, 1);
        TableLayoutPanel_TextTo.Controls.Add(Label_TextToHint, 1, 0);
        TableLayoutPanel_TextTo.Name = "TableLayoutPanel_TextTo";
        // 
        // Label_TextTo
        // 
        resources.ApplyResources(Label_TextTo, "Label_TextTo");
        Label_TextTo.Name = "Label_TextTo";
        // 
        // TextBox_TextTo
        // 
        TableLayoutPanel_TextTo.SetColumnSpan(TextBox_TextTo, 2);
        resources.ApplyResources(TextBox_TextTo, "TextBox_TextTo");
        TextBox_TextTo.Name = "TextBox_TextTo";
        // 
        // Label_TextToHint
        // 
        resources.ApplyResources(Label_TextToHint, "Label_TextToHint");
        Label_TextToHint.ForeColor = Color.Gray;
        Label_TextToHint.Name = "Label_TextToHint";
        // 
        // TableLayoutPanel_TextFrom
        // 
        resources.ApplyResources(TableLayoutPanel_TextFrom, "TableLayoutPanel_TextFrom");
        TableLayoutPanel_TextFrom.Controls.Add(Label_TextFrom, 0, 0);
        TableLayoutPanel_TextFrom.Controls.Add(TextBox_TextFrom, 0, 1);
        TableLayoutPanel_TextFrom.Controls.Add(Label_TextFromHint, 1, 0);
        TableLayoutPanel_TextFrom.Name = "TableLayoutPanel_TextFrom";
        // 
        // Label_TextFrom
        // 
        resources.ApplyResources(Label_TextFrom, "Label_TextFrom");
        Label_TextFrom.Name = "Label_TextFrom";
        // 
        // TextBox_TextFrom
        // 
        TableLayoutPanel_TextFrom.SetColumnSpan(TextBox_TextFrom, 2);
        resources.ApplyResources(TextBox_TextFrom, "TextBox_TextFrom");
        TextBox_TextFrom.Name = "TextBox_TextFrom";
        // 
        // Label_TextFromHint
        // 
        resources.ApplyResources(Label_TextFromHint, "Label_TextFromHint");
        Label_TextFromHint.ForeColor = Color.Gray;
        Label_TextFromHint.Name = "Label_TextFromHint";
        // 
        // Label_Restrictions
        // 
        resources.ApplyResources(Label_Restrictions, "Label_Restrictions");
        Label_Restrictions.Name = "Label_Restrictions";
        // 
        // NumericUpDown_FirstXCharacters
        // 
        resources.ApplyResources(NumericUpDown_FirstXCharacters, "NumericUpDown_FirstXCharacters");
        NumericUpDown_FirstXCharacters.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        NumericUpDown_FirstXCharacters.Name = "NumericUpDown_FirstXCharacters";
        NumericUpDown_FirstXCharacters.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // TableLayoutPanel_SettingsRegex
        // 
        resources.ApplyResources(TableLayoutPanel_SettingsRegex, "TableLayoutPanel_SettingsRegex");
        TableLayoutPanel_SettingsRegex.Controls.Add(TextBox_RegexGroups, 0, 3);
        TableLayoutPanel_SettingsRegex.Controls.Add(Label_Regex, 0, 0);
        TableLayoutPanel_SettingsRegex.Controls.Add(Label_RegexGroups, 0, 2);
        TableLayoutPanel_SettingsRegex.Controls.Add(TextBox_Regex, 0, 1);
        TableLayoutPanel_SettingsRegex.Name = "TableLayoutPanel_SettingsRegex";
        // 
        // TextBox_RegexGroups
        // 
        resources.ApplyResources(TextBox_RegexGroups, "TextBox_RegexGroups");
        TextBox_RegexGroups.Name = "TextBox_RegexGroups";
        // 
        // Label_Regex
        // 
        resources.ApplyResources(Label_Regex, "Label_Regex");
        Label_Regex.Name = "Label_Regex";
        // 
        // Label_RegexGroups
        // 
        resources.ApplyResources(Label_RegexGroups, "Label_RegexGroups");
        Label_RegexGroups.Name = "Label_RegexGroups";
        // 
        // TextBox_Regex
        // 
        resources.ApplyResources(TextBox_Regex, "TextBox_Regex");
        TextBox_Regex.Name = "TextBox_Regex";
        // 
        // TabControl_Preview
        // 
        TabControl_Preview.Controls.Add(TabPage_Apply);
        TabControl_Preview.Controls.Add(TabPage_ExampleText);
        resources.ApplyResources(TabControl_Preview, "TabControl_Preview");
        TabControl_Preview.Name = "TabControl_Preview";
        TabControl_Preview.SelectedIndex = 0;
        // 
        // TabPage_Apply
        // 
        TabPage_Apply.Controls.Add(TextBox_Apply);
        resources.ApplyResources(TabPage_Apply, "TabPage_Apply");
        TabPage_Apply.Name = "TabPage_Apply";
        TabPage_Apply.UseVisualStyleBackColor = true;
        // 
        // TextBox_Apply
        // 
        resources.ApplyResources(TextBox_Apply, "TextBox_Apply");
        TextBox_Apply.Name = "TextBox_Apply";
        // 
        // TabPage_ExampleText
        // 
        TabPage_ExampleText.Controls.Add(TextBox_ExampleText);
        resources.ApplyResources(TabPage_ExampleText, "TabPage_ExampleText");
        TabPage_ExampleText.Name = "TabPage_ExampleText";
        TabPage_ExampleText.UseVisualStyleBackColor = true;
        // 
        // TextBox_ExampleText
        // 
        resources.ApplyResources(TextBox_ExampleText, "TextBox_ExampleText");
        TextBox_ExampleText.Name = "TextBox_ExampleText";
        // 
        // ComboBox_Restrictions
        // 
        ComboBox_Restrictions.DropDownStyle = ComboBoxStyle.DropDownList;
        ComboBox_Restrictions.FormattingEnabled = true;
        resources.ApplyResources(ComboBox_Restrictions, "ComboBox_Restrictions");
        ComboBox_Restrictions.Name = "ComboBox_Restrictions";
        // 
        // TabControl_Main
        // 
        TabControl_Main.Controls.Add(TabPage_Settings);
        TabControl_Main.Controls.Add(TabPage_Filter);
        TabControl_Main.Controls.Add(TabPage_Encoding);
        TabControl_Main.Controls.Add(TabPage_Replacements);
        resources.ApplyResources(TabControl_Main, "TabControl_Main");
        TabControl_Main.Name = "TabControl_Main";
        TabControl_Main.SelectedIndex = 0;
        // 
        // TabPage_Settings
        // 
        TabPage_Settings.Controls.Add(TableLayoutPanel_Settings);
        resources.ApplyResources(TabPage_Settings, "TabPage_Settings");
        TabPage_Settings.Name = "TabPage_Settings";
        TabPage_Settings.UseVisualStyleBackColor = true;
        // 
        // TabPage_Filter
        // 
        TabPage_Filter.Controls.Add(TableLayoutPanel_Filter);
        resources.ApplyResources(TabPage_Filter, "TabPage_Filter");
        TabPage_Filter.Name = "TabPage_Filter";
        TabPage_Filter.UseVisualStyleBackColor = true;
        // 
        // TableLayoutPanel_Filter
        // 
        resources.ApplyResources(TableLayoutPanel_Filter, "TableLayoutPanel_Filter");
        TableLayoutPanel_Filter.Controls.Add(FilterControl_AttachmentName, 0, 0);
        TableLayoutPanel_Filter.Controls.Add(Label_FilterHint, 0, 2);
        TableLayoutPanel_Filter.Name = "TableLayoutPanel_Filter";
        // 
        // FilterControl_AttachmentName
        // 
        resources.ApplyResources(FilterControl_AttachmentName, "FilterControl_AttachmentName");
        FilterControl_AttachmentName.SetSecondaryValue(string.Empty);
        FilterControl_AttachmentName.SetPrimaryValue(string.Empty);
        FilterControl_AttachmentName.Name = "FilterControl_AttachmentName";
        FilterControl_AttachmentName.SetFilterChangedHandler(null);
        // 
        // Label_FilterHint
        // 
        resources.ApplyResources(Label_FilterHint, "Label_FilterHint");
        Label_FilterHint.ForeColor = Color.Gray;
        Label_FilterHint.Name = "Label_FilterHint";
        // 
        // TabPage_Encoding
        // 
        TabPage_Encoding.Controls.Add(TableLayoutPanel_Encoding);
        resources.ApplyResources(TabPage_Encoding, "TabPage_Encoding");
        TabPage_Encoding.Name = "TabPage_Encoding";
        TabPage_Encoding.UseVisualStyleBackColor = true;
        // 
        // TableLayoutPanel_Encoding
        // 
        resources.ApplyResources(TableLayoutPanel_Encoding, "TableLayoutPanel_Encoding");
        TableLayoutPanel_Encoding.Controls.Add(ComboBox_Codepages, 0, 4);
        TableLayoutPanel_Encoding.Controls.Add(Label_Encoding, 0, 1);
        TableLayoutPanel_Encoding.Controls.Add(ComboBox_Encoding, 0, 2);
        TableLayoutPanel_Encoding.Controls.Add(Label_SelectCodePage, 0, 3);
        TableLayoutPanel_Encoding.ForeColor = SystemColors.ControlText;
        TableLayoutPanel_Encoding.Name = "TableLayoutPanel_Encoding";
        // 
        // ComboBox_Codepages
        // 
        ComboBox_Codepages.DropDownStyle = ComboBoxStyle.DropDownList;
        ComboBox_Codepages.FormattingEnabled = true;
        resources.ApplyResources(ComboBox_Codepages, "ComboBox_Codepages");
        ComboBox_Codepages.Name = "ComboBox_Codepages";
        // 
        // Label_Encoding
        // 
        resources.ApplyResources(Label_Encoding, "Label_Encoding");
        Label_Encoding.Name = "Label_Encoding";
        // 
        // ComboBox_Encoding
        // 
        ComboBox_Encoding.DropDownStyle = ComboBoxStyle.DropDownList;
        ComboBox_Encoding.FormattingEnabled = true;
        resources.ApplyResources(ComboBox_Encoding, "ComboBox_Encoding");
        ComboBox_Encoding.Name = "ComboBox_Encoding";
        // 
        // Label_SelectCodePage
        // 
        resources.ApplyResources(Label_SelectCodePage, "Label_SelectCodePage");
        Label_SelectCodePage.Name = "Label_SelectCodePage";
        // 
        // TabPage_Replacements
        // 
        TabPage_Replacements.Controls.Add(TableLayoutPanel_Replacements);
        resources.ApplyResources(TabPage_Replacements, "TabPage_Replacements");
        TabPage_Replacements.Name = "TabPage_Replacements";
        TabPage_Replacements.UseVisualStyleBackColor = true;
        // 
        // TableLayoutPanel_Replacements
        // 
        resources.ApplyResources(TableLayoutPanel_Replacements, "TableLayoutPanel_Replacements");
        TableLayoutPanel_Replacements.Controls.Add(Label_ReplacementDelimiter, 0, 0);
        TableLayoutPanel_Replacements.Controls.Add(TextBox_ReplacementDelimiter, 0, 1);
        TableLayoutPanel_Replacements.Controls.Add(Label_ReplacementPairs, 0, 2);
        TableLayoutPanel_Replacements.Controls.Add(TextBox_ReplacementPairs, 0, 3);
        TableLayoutPanel_Replacements.Name = "TableLayoutPanel_Replacements";
        // 
        // Label_ReplacementDelimiter
        // 
        resources.ApplyResources(Label_ReplacementDelimiter, "Label_ReplacementDelimiter");
        Label_ReplacementDelimiter.Name = "Label_ReplacementDelimiter";
        // 
        // TextBox_ReplacementDelimiter
        // 
        resources.ApplyResources(TextBox_ReplacementDelimiter, "TextBox_ReplacementDelimiter");
        TextBox_ReplacementDelimiter.Name = "TextBox_ReplacementDelimiter";
        // 
        // Label_ReplacementPairs
        // 
        resources.ApplyResources(Label_ReplacementPairs, "Label_ReplacementPairs");
        Label_ReplacementPairs.Name = "Label_ReplacementPairs";
        // 
        // TextBox_ReplacementPairs
        // 
        resources.ApplyResources(TextBox_ReplacementPairs, "TextBox_ReplacementPairs");
        TextBox_ReplacementPairs.Name = "TextBox_ReplacementPairs";
        // 
        // TextExtractionRuleControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(TabControl_Main);
        Name = "TextExtractionRuleControl";
        Load += TextExtractionRuleControl_Load;
        TableLayoutPanel_Settings.ResumeLayout(false);
        TableLayoutPanel_Settings.PerformLayout();
        ((ISupportInitialize)NumericUpDown_LastXCharacters).EndInit();
        TableLayoutPanel_TextTo.ResumeLayout(false);
        TableLayoutPanel_TextTo.PerformLayout();
        TableLayoutPanel_TextFrom.ResumeLayout(false);
        TableLayoutPanel_TextFrom.PerformLayout();
        ((ISupportInitialize)NumericUpDown_FirstXCharacters).EndInit();
        TableLayoutPanel_SettingsRegex.ResumeLayout(false);
        TableLayoutPanel_SettingsRegex.PerformLayout();
        TabControl_Preview.ResumeLayout(false);
        TabPage_Apply.ResumeLayout(false);
        TabPage_Apply.PerformLayout();
        TabPage_ExampleText.ResumeLayout(false);
        TabPage_ExampleText.PerformLayout();
        TabControl_Main.ResumeLayout(false);
        TabPage_Settings.ResumeLayout(false);
        TabPage_Settings.PerformLayout();
        TabPage_Filter.ResumeLayout(false);
        TableLayoutPanel_Filter.ResumeLayout(false);
        TableLayoutPanel_Filter.PerformLayout();
        TabPage_Encoding.ResumeLayout(false);
        TabPage_Encoding.PerformLayout();
        TableLayoutPanel_Encoding.ResumeLayout(false);
        TableLayoutPanel_Encoding.PerformLayout();
        TabPage_Replacements.ResumeLayout(false);
        TableLayoutPanel_Replacements.ResumeLayout(false);
        TableLayoutPanel_Replacements.PerformLayout();
        ResumeLayout(false);
    }

    #region "Events"

    private void AnyText_Changed(object? sender, EventArgs e)
    {
        if (silentMode)
            return;

        // The rule is updated before completedHandler is invoked, so a listener that reads the
        // rule sees the new name.
        UpdateViewAndRule();
        GetCompletedHandler()?.Invoke(this, EventArgs.Empty);
    }

    private void AnyNumberOrValue_Changed(object? sender, EventArgs e)
    {
        // Has no silentMode check of its own; it relies on the one inside UpdateViewAndRule.
        UpdateViewAndRule();
    }

    private void ComboBox_Restrictions_SelectedIndexChanged(object? sender, EventArgs e)
    {
        UpdateViewAndRule();
        // Visibility is refreshed even in silent mode, because this line sits outside the
        // silentMode check in UpdateViewAndRule.
        UpdateView_TextExtractionRestrictions();
    }

    private void ComboBox_Encoding_SelectedIndexChanged(object? sender, EventArgs e)
    {
        UpdateViewAndRule();
        // The encoding decides whether the code page controls are visible, so the visibility
        // update runs here too.
        UpdateView_TextExtractionRestrictions();
    }

    private void ComboBox_Codepages_SelectedIndexChanged(object? sender, EventArgs e)
    {
        UpdateViewAndRule();
    }

    private void FilterControl_AttachmentName_FilterChanged(object? sender, EventArgs e)
    {
        UpdateViewAndRule();
        // Refreshes the count in the filter tab caption after the rule has taken the new filter
        // values.
        UpdateFilterCount();
    }

    #endregion

}
