/*
 * A settings panel that edits one TextExtractionRule and previews what it extracts. SetValues
 * loads a rule into the controls while _loading is true, which keeps the change handlers from
 * writing back or previewing. Once loading ends, each edit runs ValueChanged: GetValues copies
 * every control into the shared _rule, then UpdatePreview runs extraction on that rule alone. The
 * Load handler fills the combo boxes before it attaches any handlers, and SetValues must run
 * before the first edit so that _rule is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CysaVik;
using AutomaticEmailProcessor.Interfaces;

namespace AutomaticEmailProcessor.UserControls.Profile
{
  public partial class ucRuleSettings : UserControl, IRuleSettingsView
  {
    /// <summary>
    /// Set only by SetValues. GetValues writes straight into this object rather than into a copy.
    /// </summary>
    private TextExtractionRule _rule;

    /// <summary>
    /// Raised only for edits to the name box made after loading, so a host can refresh the
    /// displayed rule name.
    /// </summary>
    [Browsable(false)]
    public EventHandler OnNameChanged { get; set; }

    /// <summary>
    /// Starts true, so handlers that fire before the first SetValues finishes neither write to the
    /// rule nor build a preview.
    /// </summary>
    private bool _loading = true;
    public ucRuleSettings()
    {
      InitializeComponent();
    }

    private void ucRuleSettings_Load(object sender, EventArgs e)
    {
      if (DesignMode)
      {
        return;
      }

      // Runs before the handlers below are attached, so any change it causes does not reach
      // ValueChanged.
      vwAttachmentName.RemovePlaceholderEntries();

      SetupCbs();

      // The name box also gets the generic handler in the loop below; this extra handler only adds
      // the name notification.
      tbName.TextChanged += (se, ea) =>
      {
        if (!_loading)
        {
          ValueChanged();
          OnNameChanged?.Invoke(this, EventArgs.Empty);
        }
      };

      foreach (var ctrl in new[] { tbName, tbFrom, tbTo, tbRegex, tbRegexGroups, tbExample, tbDelimiter, tbReplacementPairs })
      {
        ctrl.TextChanged += (se, ea) => { ValueChanged(); };
      }

      foreach (var ctrl in new[] { udFirstCharacters, udLastCharacters })
      {
        ctrl.ValueChanged += (se, ea) => { ValueChanged(); };
      }

      // A restriction or encoding change can alter which inputs are shown, so these two also
      // refresh visibility.
      cbRestrictions.SelectedIndexChanged += (se, ea) => { ValueChanged(); UpdateControlEnablement(); };
      cbEncodings.SelectedIndexChanged += (se, ea) => { ValueChanged(); UpdateControlEnablement(); };
      cbCodePages.SelectedIndexChanged += (se, ea) => { ValueChanged(); };
      vwAttachmentName.OnValueChanged += (se, ea) => { ValueChanged(); UpdateFilterTabText(); };
    }

    private void UpdateFilterTabText()
    {
      // Counts the filled filter texts, from 0 to 2. With both set, the tab reads
      // "{GlobalStrings.Filter} (2)".
      var items = new[] { vwAttachmentName.FilterTextC, vwAttachmentName.FilterTextDNC }.Count(s => !string.IsNullOrEmpty(s));
      tpgFilter.Text = $@"{GlobalStrings.Filter} ({items})";
    }

    private void SetupCbs()
    {
      cbRestrictions.Items.Add(new KeyValuePair<string, TextExtractionRule.Restrictions>(GlobalStrings.VerwendeNurDieErstenXZeichen, TextExtractionRule.Restrictions.FirstXCharacters));
      cbRestrictions.Items.Add(new KeyValuePair<string, TextExtractionRule.Restrictions>(GlobalStrings.VerwendeNurDieLetztenXZeichen, TextExtractionRule.Restrictions.LastXCharacters));
      cbRestrictions.Items.Add(new KeyValuePair<string, TextExtractionRule.Restrictions>(GlobalStrings.WendeRegexAn, TextExtractionRule.Restrictions.Regex));

      cbRestrictions.DisplayMember = @"Key";
      cbRestrictions.ValueMember = @"Value";
      // Binds to a typed copy of its item list so that SelectedValue returns the Restrictions value through
      // ValueMember.
      cbRestrictions.DataSource = cbRestrictions.Items.Cast<KeyValuePair<string, TextExtractionRule.Restrictions>>().ToList();

      cbEncodings.DisplayMember = @"Label";
      cbEncodings.ValueMember = @"Id";
      // One entry per EncodingTypes value, labelled by EncodingManager.GetEncodingDescription,
      // with the enum value as SelectedValue.
      cbEncodings.DataSource = Enum.GetValues(typeof(EncodingManager.EncodingTypes)).Cast<EncodingManager.EncodingTypes>().Select(e => new IdLabelItem<EncodingManager.EncodingTypes, string>(e, EncodingManager.GetEncodingDescription(e))).ToList();

      cbCodePages.DisplayMember = @"Label";
      cbCodePages.ValueMember = @"Id";
      // One entry per encoding known to the runtime. Code page 1252, for example, shows as "1252 -
      // " followed by its display name.
      cbCodePages.DataSource = Encoding.GetEncodings().Select(e => new IdLabelItem<int, string>(e.CodePage, $"{e.CodePage} - {e.DisplayName}")).ToList();
    }

    public void SetValues(TextExtractionRule rule)
    {
      _rule = rule;

      // Assigning the controls below fires their change handlers; the flag turns those calls into
      // no-ops until every field is loaded.
      _loading = true;

      tbName.Text = rule.Name;
      tbFrom.Text = rule.TextFrom;
      tbTo.Text = rule.TextTo;
      cbRestrictions.SelectedValue = rule.Restriction;
      // The designer gives both spinners a Minimum of 1, so a rule value outside the spinner's
      // range makes this assignment throw.
      udFirstCharacters.Value = rule.FirstXCharacters;
      udLastCharacters.Value = rule.LastXCharacters;
      tbRegex.Text = rule.Regex;
      tbRegexGroups.Text = rule.RegexGroups;
      tbExample.Text = rule.ExampleText;
      vwAttachmentName.FilterTextC = rule.FilterAttachmentNameC;
      vwAttachmentName.FilterTextDNC = rule.FilterAttachmentNameDNC;
      cbEncodings.SelectedValue = rule.EncodingManager.EncodingType;
      // A stored code page of 0 falls back to the first encoding from Encoding.GetEncodings, so
      // the combo always has a selection.
      cbCodePages.SelectedValue = rule.EncodingManager.Codepage != 0 ? rule.EncodingManager.Codepage : Encoding.GetEncodings().First().CodePage;
      tbDelimiter.Text = rule.ReplacementManager.Delimiter;
      tbReplacementPairs.Text = rule.ReplacementManager.ReplacementPairs;

      _loading = false;

      // These run once after loading, because the handlers skipped them while _loading was true.
      UpdateControlEnablement();
      UpdatePreview();
      UpdateFilterTabText();

      // A rule with an ID of 0 or less leaves the whole control disabled.
      Enabled = rule.ID > 0;
    }

    /// <summary>
    /// Copies every field, including the inputs that UpdateControlEnablement hides, so values for
    /// inactive restrictions are kept.
    /// </summary>
    public void GetValues()
    {
      _rule.Name = tbName.Text;
      _rule.TextFrom = tbFrom.Text;
      _rule.TextTo = tbTo.Text;
      // These casts need a selection in each combo, which SetupCbs and SetValues provide.
      _rule.Restriction = (TextExtractionRule.Restrictions)cbRestrictions.SelectedValue;
      _rule.FirstXCharacters = (int)udFirstCharacters.Value;
      _rule.LastXCharacters = (int)udLastCharacters.Value;
      _rule.Regex = tbRegex.Text;
      _rule.RegexGroups = tbRegexGroups.Text;
      _rule.FilterAttachmentNameC = vwAttachmentName.FilterTextC;
      _rule.FilterAttachmentNameDNC = vwAttachmentName.FilterTextDNC;
      _rule.EncodingManager.EncodingType = (EncodingManager.EncodingTypes)cbEncodings.SelectedValue;
      _rule.EncodingManager.Codepage = (int)cbCodePages.SelectedValue;
      _rule.ExampleText = tbExample.Text;
      _rule.ReplacementManager.Delimiter = tbDelimiter.Text;
      _rule.ReplacementManager.ReplacementPairs = tbReplacementPairs.Text;
    }

    private void UpdateControlEnablement()
    {
      var restriction = (TextExtractionRule.Restrictions)cbRestrictions.SelectedValue;
      udFirstCharacters.Visible = restriction == TextExtractionRule.Restrictions.FirstXCharacters;
      udLastCharacters.Visible = restriction == TextExtractionRule.Restrictions.LastXCharacters;
      tpnlRegex.Visible = restriction == TextExtractionRule.Restrictions.Regex;
      // The code page label and combo are shown only for the Codepage encoding type.
      lblCodepage.Visible = cbCodePages.Visible = (EncodingManager.EncodingTypes)cbEncodings.SelectedValue == EncodingManager.EncodingTypes.Codepage;
    }

    private void UpdatePreview()
    {
      if (_loading)
      {
        return;
      }

      // Runs extraction through an active rule set that holds only this rule. The result box shows
      // the first result's Item2, or rawtext when extraction fails or yields nothing.
      var r = ContentPlaceholders.TryGetContentPlaceholders(new TextExtractionRules { Active = true, Items = new List<TextExtractionRule> { _rule } }, out var result, out var rawtext);
      tbResult.Text = r ? result.Any() ? result.First().Item2 : rawtext : rawtext;
    }

    private void ValueChanged()
    {
      if (!_loading)
      {
        GetValues();
      }

      UpdatePreview();
    }
  }
}
