/*
 * Lets the user edit a list of text extraction rules, working on copies that the caller reads back
 * through Rules after the window closes. The list box rows in _ruleNames line up by index with
 * _rules. Selecting a row loads that rule into the controls. Each preview refresh, selection
 * change or OK click writes the controls back into _selectedRule through SaveCurrentRule.
 * _suppressEvents is raised whenever the code fills controls itself, so change handlers do not
 * save half-loaded values. Call Configure and SetSampleExampleText before SetRules, because
 * SetRules selects and loads the first rule.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;

namespace AutomaticEmailProcessor.Views
{
	public partial class TextExtractionRulesWindow : Window
	{
		/// <summary>
		/// Working list; SetRules replaces it with copies, and row i of the list box always shows
		/// _rules[i].
		/// </summary>
		private List<TextExtractionRule> _rules = new List<TextExtractionRule>();
		private readonly ObservableCollection<string> _ruleNames = new ObservableCollection<string>();
		/// <summary>
		/// Rule whose values are currently in the controls; null when nothing is selected, and then
		/// SaveCurrentRule does nothing.
		/// </summary>
		private TextExtractionRule _selectedRule;
		/// <summary>
		/// True while controls or the list are filled by code, so the change and selection handlers
		/// return early instead of saving or reloading.
		/// </summary>
		private bool _suppressEvents;
		private TextExtractionRule.ContentTypes _contentType = TextExtractionRule.ContentTypes.FileContent;
		private string _sampleExampleText = string.Empty;

		public TextExtractionRulesWindow()
		{
			// The combos are filled here, before any rule is loaded, so SelectEncodingCombo and
			// SelectCodepageCombo have items to search.
			InitializeComponent();
			WindowSizeHelper.Restore(this);
			RuleListBox.ItemsSource = _ruleNames;
			InitEncodingCombo();
			InitCodepageCombo();
			ApplyContentType();
		}

		#region Init

		/// <summary>
		/// Returns the live working list, not a copy, so it also holds edits made before Cancel;
		/// the caller should go by the dialog result.
		/// </summary>
		public List<TextExtractionRule> Rules => _rules;

		/// <summary>
		/// Configures window title, whitelist hint and attachment-only settings before the window is shown.
		/// </summary>
		public void Configure(TextExtractionRule.ContentTypes contentType)
		{
			_contentType = contentType;
			ApplyContentType();
		}

		/// <summary>
		/// Sets a sample reference text shown in the example input field and supplies the fallback example text.
		/// </summary>
		public void SetSampleExampleText(string sampleText)
		{
			_sampleExampleText = sampleText ?? string.Empty;
		}

		private void ApplyContentType()
		{
			// Only FileContent counts as attachment mode; any other content type hides the
			// whitelist hint, attachment filter and encoding panels.
			bool isAttachment = (_contentType == TextExtractionRule.ContentTypes.FileContent);
			Title = isAttachment ? UIStrings.TE_Titel : UIStrings.TE_TitelNachrichtentext;
			WhitelistHintTextBlock.IsVisible = isAttachment;
			AnlagenfilterPanel.IsVisible = isAttachment;
			KodierungPanel.IsVisible = isAttachment;
			if (isAttachment)
			{
				InitWhitelistHint();
			}
		}

		private void InitWhitelistHint()
		{
			string whitelist = CysaVik.Options.Instance.Filter.FileExtensionsForExtraction ?? string.Empty;
			// A null or blank whitelist from the global options shows the empty hint instead of
			// the formatted list.
			WhitelistHintTextBlock.Text = string.IsNullOrWhiteSpace(whitelist) ? UIStrings.TE_WhitelistHinweisLeer : string.Format(UIStrings.TE_WhitelistHinweis, whitelist);
		}

		protected override void OnClosing(WindowClosingEventArgs e)
		{
			WindowSizeHelper.Save(this);
			base.OnClosing(e);
		}

		public void SetRules(List<TextExtractionRule> rules)
		{
			// Copies each rule so editing never touches the caller's objects; a null argument
			// gives an empty list.
			_rules = rules?.Select(CopyRule).ToList() ?? new List<TextExtractionRule>();

			RefreshRuleList();

			if (_rules.Count > 0)
			{
				// Setting the index raises the selection handler, which loads the rule and shows
				// the settings; an empty list leaves nothing selected.
				RuleListBox.SelectedIndex = 0;
			}
		}

		private static string GetRuleLabel(TextExtractionRule r)
		{
			// Unnamed rules get a fallback label, for Id 3 the TE_Regel text followed by " #3" in
			// parentheses.
			return !string.IsNullOrEmpty(r.Name) ? r.Name : $"({UIStrings.TE_Regel} #{r.Id})";
		}

		private void RefreshRuleList()
		{
			// Clearing the collection changes the list box selection; without suppression the
			// handler would save into or drop _selectedRule mid-rebuild.
			_suppressEvents = true;
			_ruleNames.Clear();
			foreach (TextExtractionRule r in _rules)
			{
				_ruleNames.Add(GetRuleLabel(r));
			}
			_suppressEvents = false;
		}

		#endregion

		#region Rule list events

		private void OnAddRule(object sender, RoutedEventArgs e)
		{
			// Next Id is one above the highest, e.g. Ids 1, 4, 2 give 5; an empty list starts at
			// 1.
			int newId = _rules.Count > 0 ? _rules.Max(r => r.Id) + 1 : 1;
			TextExtractionRule rule = new TextExtractionRule
			{
				Id = newId,
				Name = UIStrings.TE_NeueRegel + " " + newId
			};
			_rules.Add(rule);
			RefreshRuleList();
			// _selectedRule is still the previous rule here, so the selection handler saves its
			// controls before loading the new rule.
			RuleListBox.SelectedIndex = _rules.Count - 1;
		}

		private void OnRemoveRule(object sender, RoutedEventArgs e)
		{
			if (_selectedRule == null)
				return;

			// Position is taken before removal so the selection can stay in place, e.g. removing
			// index 2 of three rules selects Math.Min(2, 1) = 1.
			int index = _rules.IndexOf(_selectedRule);
			_rules.Remove(_selectedRule);
			// Cleared before the refresh so the coming selection change does not save the controls
			// into the removed rule.
			_selectedRule = null;
			RefreshRuleList();

			if (_rules.Count > 0)
			{
				RuleListBox.SelectedIndex = Math.Min(index, _rules.Count - 1);
			}
			else
			{
				ShowSettings(false);
			}
		}

		private void OnRuleSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_suppressEvents)
				return;

			// Keeps the previous rule's edits before the controls are overwritten by the newly
			// selected one.
			SaveCurrentRule();

			int idx = RuleListBox.SelectedIndex;
			// SelectedIndex is -1 when the selection is cleared, which hides the settings.
			if (idx >= 0 && idx < _rules.Count)
			{
				_selectedRule = _rules[idx];
				LoadRule(_selectedRule);
				ShowSettings(true);
			}
			else
			{
				_selectedRule = null;
				ShowSettings(false);
			}
		}

		private void ShowSettings(bool visible)
		{
			SettingsScrollViewer.IsVisible = visible;
		}

		#endregion

		#region Load / Save

		private void LoadRule(TextExtractionRule rule)
		{
			_suppressEvents = true;

			NameTextBox.Text = rule.Name;
			TextFromTextBox.Text = rule.TextFrom;
			TextToTextBox.Text = rule.TextTo;

			// These indexes assume the combo items run FirstX, LastX, Regex, while saving reads
			// each item's Tag, so item order and tags must agree.
			RestrictionCombo.SelectedIndex = rule.Restriction switch
			{
				TextExtractionRule.Restrictions.LastXCharacters => 1,
				TextExtractionRule.Restrictions.Regex => 2,
				_ => 0
			};
			UpdateRestrictionVisibility(rule.Restriction);

			// One numeric box serves both counts; it shows the count for the active restriction
			// and the other count stays stored unchanged.
			CharCountUpDown.Value = rule.Restriction == TextExtractionRule.Restrictions.LastXCharacters
				? rule.LastXCharacters : rule.FirstXCharacters;

			RegexTextBox.Text = rule.Regex;
			RegexGroupsTextBox.Text = rule.RegexGroups;

			FilterNameCTextBox.Text = rule.FilterAttachmentNameC;
			FilterNameDNCTextBox.Text = rule.FilterAttachmentNameDNC;

			// If no item matches, the combo keeps whatever was selected for the previous rule.
			SelectEncodingCombo(rule.EncodingType);
			CodepagePanel.IsVisible = (rule.EncodingType == EncodingUtils.EncodingTypes.OTHER);
			SelectCodepageCombo(rule.Codepage);

			DelimiterTextBox.Text = rule.ReplacementManager?.Delimiter ?? ";";
			ReplacementPairsTextBox.Text = rule.ReplacementManager?.ReplacementPairs ?? string.Empty;

			// Use recorded example text first; fall back to the caller-supplied sample text.
			ExampleTextBox.Text = string.IsNullOrEmpty(rule.ExampleText) ? _sampleExampleText : rule.ExampleText;

			PlaceholderTextBlock.Text = rule.GetPlaceholderText(_contentType);

			// Suppression ends before UpdatePreview, which saves the loaded values straight back,
			// e.g. trimming the name.
			_suppressEvents = false;

			UpdatePreview();
		}

		private void SaveCurrentRule()
		{
			if (_selectedRule == null)
				return;

			_selectedRule.Name = NameTextBox.Text?.Trim() ?? string.Empty;
			_selectedRule.TextFrom = TextFromTextBox.Text ?? string.Empty;
			_selectedRule.TextTo = TextToTextBox.Text ?? string.Empty;

			// A missing item or Tag falls back to FirstXCharacters.
			string restrictionTag = (RestrictionCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? "FirstXCharacters";
			_selectedRule.Restriction = restrictionTag switch
			{
				"LastXCharacters" => TextExtractionRule.Restrictions.LastXCharacters,
				"Regex" => TextExtractionRule.Restrictions.Regex,
				_ => TextExtractionRule.Restrictions.FirstXCharacters
			};

			// A null value becomes 10, and the cast truncates fractions, e.g. 7.9 gives 7.
			int charCount = (int)(CharCountUpDown.Value ?? 10);
			if (_selectedRule.Restriction == TextExtractionRule.Restrictions.LastXCharacters)
				_selectedRule.LastXCharacters = charCount;
			else
				_selectedRule.FirstXCharacters = charCount;

			_selectedRule.Regex = RegexTextBox.Text ?? string.Empty;
			// An empty groups box leaves "0" only when Text is null, not when it is an empty
			// string.
			_selectedRule.RegexGroups = RegexGroupsTextBox.Text ?? "0";

			_selectedRule.FilterAttachmentNameC = FilterNameCTextBox.Text ?? string.Empty;
			_selectedRule.FilterAttachmentNameDNC = FilterNameDNCTextBox.Text ?? string.Empty;

			_selectedRule.EncodingType = GetSelectedEncoding();
			_selectedRule.Codepage = GetSelectedCodepage();

			// Copied rules always carry a manager, but new rules from OnAddRule may not, so one is
			// created here.
			if (_selectedRule.ReplacementManager == null)
				_selectedRule.ReplacementManager = new ReplacementManager();

			_selectedRule.ReplacementManager.Delimiter = DelimiterTextBox.Text ?? ";";
			_selectedRule.ReplacementManager.ReplacementPairs = ReplacementPairsTextBox.Text ?? string.Empty;

			_selectedRule.ExampleText = ExampleTextBox.Text ?? string.Empty;
		}

		#endregion

		#region Restriction/Encoding/Codepage events

		private void OnRestrictionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_suppressEvents)
				return;

			string tag = (RestrictionCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? "FirstXCharacters";
			// Only visibility changes here; the new restriction reaches the rule through
			// SaveCurrentRule inside UpdatePreview.
			TextExtractionRule.Restrictions newRestriction = tag switch
			{
				"LastXCharacters" => TextExtractionRule.Restrictions.LastXCharacters,
				"Regex" => TextExtractionRule.Restrictions.Regex,
				_ => TextExtractionRule.Restrictions.FirstXCharacters
			};
			UpdateRestrictionVisibility(newRestriction);
			UpdatePreview();
		}

		private void UpdateRestrictionVisibility(TextExtractionRule.Restrictions restriction)
		{
			CharCountPanel.IsVisible = (restriction != TextExtractionRule.Restrictions.Regex);
			RegexPanel.IsVisible = (restriction == TextExtractionRule.Restrictions.Regex);
		}

		private void InitEncodingCombo()
		{
			List<ComboBoxItem> items = new List<ComboBoxItem>();
			foreach (EncodingUtils.EncodingTypes et in Enum.GetValues<EncodingUtils.EncodingTypes>())
			{
				// Tag holds the enum name, which GetSelectedEncoding parses back into the enum
				// value.
				items.Add(new ComboBoxItem { Tag = et.ToString(), Content = EncodingUtils.GetEncodingDescription(et) });
			}
			EncodingCombo.ItemsSource = items;
			EncodingCombo.SelectedIndex = 0;
		}

		private void InitCodepageCombo()
		{
			// Codepages are listed in ascending order, with the number as the Tag that
			// GetSelectedCodepage and SelectCodepageCombo compare.
			List<ComboBoxItem> items = Encoding.GetEncodings()
				.OrderBy(e => e.CodePage)
				.Select(e => new ComboBoxItem { Tag = e.CodePage.ToString(), Content = $"{e.CodePage} - {e.DisplayName}" })
				.ToList();
			CodepageCombo.ItemsSource = items;
			if (items.Count > 0)
				CodepageCombo.SelectedIndex = 0;
		}

		private void SelectEncodingCombo(EncodingUtils.EncodingTypes encodingType)
		{
			// Linear search by Tag text; returns after the first match.
			string tag = encodingType.ToString();
			if (EncodingCombo.ItemsSource is List<ComboBoxItem> items)
			{
				for (int i = 0; i < items.Count; i++)
				{
					if (items[i].Tag?.ToString() == tag)
					{
						EncodingCombo.SelectedIndex = i;
						return;
					}
				}
			}
		}

		private void SelectCodepageCombo(int codepage)
		{
			string tag = codepage.ToString();
			if (CodepageCombo.ItemsSource is List<ComboBoxItem> items)
			{
				for (int i = 0; i < items.Count; i++)
				{
					if (items[i].Tag?.ToString() == tag)
					{
						CodepageCombo.SelectedIndex = i;
						return;
					}
				}
			}
		}

		private EncodingUtils.EncodingTypes GetSelectedEncoding()
		{
			// With no selection the tag falls back to UTF_8_BOM; if parsing fails, the enum's zero
			// value is used.
			string tag = (EncodingCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? "UTF_8_BOM";
			if (!Enum.TryParse(tag, out EncodingUtils.EncodingTypes et))
				et = default;
			return et;
		}

		private int GetSelectedCodepage()
		{
			// No selection or an unparsable tag yields codepage 0.
			string tag = (CodepageCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString() ?? "0";
			if (!int.TryParse(tag, out int cp))
				cp = 0;
			return cp;
		}

		private void OnEncodingChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_suppressEvents)
				return;

			// Only toggles the codepage panel; the encoding itself is saved on the next
			// SaveCurrentRule.
			CodepagePanel.IsVisible = (GetSelectedEncoding() == EncodingUtils.EncodingTypes.OTHER);
		}

		private void OnCodepageChanged(object sender, SelectionChangedEventArgs e)
		{
		}

		#endregion

		#region Preview

		private void OnNameChanged(object sender, TextChangedEventArgs e)
		{
			if (_suppressEvents || _selectedRule == null)
				return;

			// The name is written immediately so the placeholder text and list label update while
			// typing.
			_selectedRule.Name = NameTextBox.Text?.Trim() ?? string.Empty;
			PlaceholderTextBlock.Text = _selectedRule.GetPlaceholderText(_contentType);

			int idx = _rules.IndexOf(_selectedRule);
			if (idx >= 0 && idx < _ruleNames.Count)
			{
				// Replacing an item in the collection can disturb the list box selection, so the
				// selection handler is muted for the swap.
				_suppressEvents = true;
				_ruleNames[idx] = GetRuleLabel(_selectedRule);
				_suppressEvents = false;
			}
		}

		private void OnPreviewInputChanged(object sender, TextChangedEventArgs e)
		{
			if (_suppressEvents)
				return;

			UpdatePreview();
		}

		private void OnPreviewValueChanged(object sender, NumericUpDownValueChangedEventArgs e)
		{
			if (_suppressEvents)
				return;

			UpdatePreview();
		}

		private void UpdatePreview()
		{
			if (_selectedRule == null)
			{
				ResultTextBox.Text = string.Empty;
				return;
			}

			// Saving first makes the preview use the current control values, including the example
			// text typed so far.
			SaveCurrentRule();

			try
			{
				string extracted = ContentPlaceholders.GetExtractedValue(_selectedRule, _selectedRule.ExampleText);
				// An empty result with a non-empty example shows the no-match text; an empty
				// example leaves the result empty.
				ResultTextBox.Text = (string.IsNullOrEmpty(extracted) && !string.IsNullOrEmpty(_selectedRule.ExampleText))
					? UIStrings.TE_KeinTreffer : extracted;
			}
			catch (Exception ex)
			{
				// Any exception from extraction is shown in the result box instead of propagating
				// out of the event handler.
				ResultTextBox.Text = $"{UIStrings.FehlerPrefix} {ex.Message}";
			}
		}

		#endregion

		#region OK / Cancel

		private void OnOkClick(object sender, RoutedEventArgs e)
		{
			// The rule still open in the controls must be saved, or its last edits would be missed
			// by the checks below.
			SaveCurrentRule();

			foreach (TextExtractionRule rule in _rules)
			{
				// A name must be non-blank and contain none of ( ) < > :; the first failing rule
				// stops the loop.
				if (string.IsNullOrWhiteSpace(rule.Name) || rule.Name.IndexOfAny(new[] { '(', ')', '<', '>', ':' }) >= 0)
				{
					int idx = _rules.IndexOf(rule);
					// Selecting the failing rule loads it so the user sees which one to fix; the
					// window stays open.
					RuleListBox.SelectedIndex = idx;
					ShowValidationError(UIStrings.TE_NameUngueltig);
					return;
				}
			}

			Close(true);
		}

		private void OnCancelClick(object sender, RoutedEventArgs e)
		{
			Close(false);
		}

		/// <summary>
		/// Async void, so OnOkClick returns at once while the modal message stays open over this
		/// window.
		/// </summary>
		private async void ShowValidationError(string message)
		{
			Window dialog = new Window
			{
				Title = UIStrings.TE_Titel,
				Width = 400,
				Height = 150,
				WindowStartupLocation = WindowStartupLocation.CenterOwner,
				CanResize = false
			};

			StackPanel panel = new StackPanel { Margin = new Avalonia.Thickness(16), Spacing = 12 };
			panel.Children.Add(new TextBlock { Text = message, TextWrapping = Avalonia.Media.TextWrapping.Wrap });

			Button okButton = new Button { Content = "OK", Padding = new Avalonia.Thickness(20, 6), HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Center };
			okButton.Click += (s, e) => dialog.Close();
			panel.Children.Add(okButton);

			dialog.Content = panel;
			await dialog.ShowDialog(this);
		}

		#endregion

		#region Helpers

		private static TextExtractionRule CopyRule(TextExtractionRule source)
		{
			// The replacement manager is rebuilt rather than shared, so edits never reach the
			// source; a missing one becomes ";" with no pairs.
			return new TextExtractionRule
			{
				Id = source.Id,
				Name = source.Name,
				TextFrom = source.TextFrom,
				TextTo = source.TextTo,
				Restriction = source.Restriction,
				FirstXCharacters = source.FirstXCharacters,
				LastXCharacters = source.LastXCharacters,
				Regex = source.Regex,
				RegexGroups = source.RegexGroups,
				FilterAttachmentNameC = source.FilterAttachmentNameC,
				FilterAttachmentNameDNC = source.FilterAttachmentNameDNC,
				EncodingType = source.EncodingType,
				Codepage = source.Codepage,
				ReplacementManager = new ReplacementManager
				{
					Delimiter = source.ReplacementManager?.Delimiter ?? ";",
					ReplacementPairs = source.ReplacementManager?.ReplacementPairs ?? string.Empty
				},
				ExampleText = source.ExampleText
			};
		}

		#endregion
	}
}
