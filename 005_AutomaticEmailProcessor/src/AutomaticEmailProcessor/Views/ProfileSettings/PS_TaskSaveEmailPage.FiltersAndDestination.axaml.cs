/*
 * Handles control events on the save-email task page and copies edits into the
 * CysaVik.TaskSettingsSaveEmail held in DataContext. Each change handler first checks
 * _suppressEvents and the DataContext type, so control updates made while the flag is set are not
 * written back into the settings. The attachment filter handlers cover two parallel filter sets,
 * PdfOptions.EmbedFilter and PdfOptions.AppendFilter. Operator changes go to
 * AttachmentFilterUiHelper, while value and unit changes are written straight to the filter
 * fields. The Init methods set controls from stored values by index, and the change handlers map
 * the selected item's Tag back to an enum, so index order and tags must describe the same items.
 * The dialog handlers open modal windows and commit results only when the dialog returns true.
 */
using System;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Threading;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.ViewModels;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskSaveEmailPage : UserControl
{
	/// <summary>
	/// Operator changes go through AttachmentFilterUiHelper along with both value and unit controls
	/// and the Bis label, so the helper can act on all of them at once.
	/// </summary>
	private void OnEmbedFileSizeOperatorChanged(object? sender, SelectionChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			AttachmentFilterUiHelper.UpdateFileSizeOperator(
				se.PdfOptions.EmbedFilter.FilterFileSize,
				EmbedFileSizeOperatorCombo,
				EmbedFileSizeValue1,
				EmbedFileSizeUnit1,
				EmbedFileSizeBisLabel,
				EmbedFileSizeValue2,
				EmbedFileSizeUnit2);
	}

	/// <summary>
	/// An empty NumericUpDown yields null, which is stored as 0, and the decimal value is converted
	/// to double for the file-size filter.
	/// </summary>
	private void OnEmbedFileSizeValue1Changed(object? sender, Avalonia.Controls.NumericUpDownValueChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			se.PdfOptions.EmbedFilter.FilterFileSize.Value1 = (double)(EmbedFileSizeValue1.Value ?? 0);
	}

	/// <summary>
	/// The unit is read from the combo through ParseFileSizeUnit, and Value1 and Unit1 are written
	/// separately, one per change event.
	/// </summary>
	private void OnEmbedFileSizeUnit1Changed(object? sender, SelectionChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			se.PdfOptions.EmbedFilter.FilterFileSize.Unit1 = AttachmentFilterUiHelper.ParseFileSizeUnit(EmbedFileSizeUnit1);
	}

	/// <summary>
	/// Second bound of the size range, with the same null-to-0 rule as Value1.
	/// </summary>
	private void OnEmbedFileSizeValue2Changed(object? sender, Avalonia.Controls.NumericUpDownValueChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			se.PdfOptions.EmbedFilter.FilterFileSize.Value2 = (double)(EmbedFileSizeValue2.Value ?? 0);
	}

	private void OnEmbedFileSizeUnit2Changed(object? sender, SelectionChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			se.PdfOptions.EmbedFilter.FilterFileSize.Unit2 = AttachmentFilterUiHelper.ParseFileSizeUnit(EmbedFileSizeUnit2);
	}

	private void OnAppendFileSizeOperatorChanged(object? sender, SelectionChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			AttachmentFilterUiHelper.UpdateFileSizeOperator(
				se.PdfOptions.AppendFilter.FilterFileSize,
				AppendFileSizeOperatorCombo,
				AppendFileSizeValue1,
				AppendFileSizeUnit1,
				AppendFileSizeBisLabel,
				AppendFileSizeValue2,
				AppendFileSizeUnit2);
	}

	/// <summary>
	/// The Append handlers mirror the Embed ones but target AppendFilter, so edits to one filter
	/// set never touch the other.
	/// </summary>
	private void OnAppendFileSizeValue1Changed(object? sender, Avalonia.Controls.NumericUpDownValueChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			se.PdfOptions.AppendFilter.FilterFileSize.Value1 = (double)(AppendFileSizeValue1.Value ?? 0);
	}

	private void OnAppendFileSizeUnit1Changed(object? sender, SelectionChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			se.PdfOptions.AppendFilter.FilterFileSize.Unit1 = AttachmentFilterUiHelper.ParseFileSizeUnit(AppendFileSizeUnit1);
	}

	private void OnAppendFileSizeValue2Changed(object? sender, Avalonia.Controls.NumericUpDownValueChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			se.PdfOptions.AppendFilter.FilterFileSize.Value2 = (double)(AppendFileSizeValue2.Value ?? 0);
	}

	private void OnAppendFileSizeUnit2Changed(object? sender, SelectionChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			se.PdfOptions.AppendFilter.FilterFileSize.Unit2 = AttachmentFilterUiHelper.ParseFileSizeUnit(AppendFileSizeUnit2);
	}

	/// <summary>
	/// Width and height filters use UpdateNumberFilterFromUI, which gets no unit controls because
	/// these filters store plain integers.
	/// </summary>
	private void OnEmbedImageWidthOperatorChanged(object? sender, SelectionChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			AttachmentFilterUiHelper.UpdateNumberFilterFromUI(se.PdfOptions.EmbedFilter.FilterImageWidth, EmbedImageWidthOperatorCombo, EmbedImageWidthValue1, EmbedImageWidthValue2, EmbedImageWidthBisLabel);
	}

	private void OnEmbedImageWidthValue1Changed(object? sender, Avalonia.Controls.NumericUpDownValueChangedEventArgs e)
	{
		// The (int) cast truncates toward zero, so a control value of 12.7 is stored as 12, and an
		// empty control is stored as 0.
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			se.PdfOptions.EmbedFilter.FilterImageWidth.Value1 = (int)(EmbedImageWidthValue1.Value ?? 0);
	}

	private void OnEmbedImageWidthValue2Changed(object? sender, Avalonia.Controls.NumericUpDownValueChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			se.PdfOptions.EmbedFilter.FilterImageWidth.Value2 = (int)(EmbedImageWidthValue2.Value ?? 0);
	}

	private void OnEmbedImageHeightOperatorChanged(object? sender, SelectionChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			AttachmentFilterUiHelper.UpdateNumberFilterFromUI(se.PdfOptions.EmbedFilter.FilterImageHeight, EmbedImageHeightOperatorCombo, EmbedImageHeightValue1, EmbedImageHeightValue2, EmbedImageHeightBisLabel);
	}

	private void OnEmbedImageHeightValue1Changed(object? sender, Avalonia.Controls.NumericUpDownValueChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			se.PdfOptions.EmbedFilter.FilterImageHeight.Value1 = (int)(EmbedImageHeightValue1.Value ?? 0);
	}

	private void OnEmbedImageHeightValue2Changed(object? sender, Avalonia.Controls.NumericUpDownValueChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			se.PdfOptions.EmbedFilter.FilterImageHeight.Value2 = (int)(EmbedImageHeightValue2.Value ?? 0);
	}

	/// <summary>
	/// The Append image filters repeat the Embed logic against AppendFilter's width and height.
	/// </summary>
	private void OnAppendImageWidthOperatorChanged(object? sender, SelectionChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			AttachmentFilterUiHelper.UpdateNumberFilterFromUI(se.PdfOptions.AppendFilter.FilterImageWidth, AppendImageWidthOperatorCombo, AppendImageWidthValue1, AppendImageWidthValue2, AppendImageWidthBisLabel);
	}

	private void OnAppendImageWidthValue1Changed(object? sender, Avalonia.Controls.NumericUpDownValueChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			se.PdfOptions.AppendFilter.FilterImageWidth.Value1 = (int)(AppendImageWidthValue1.Value ?? 0);
	}

	private void OnAppendImageWidthValue2Changed(object? sender, Avalonia.Controls.NumericUpDownValueChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			se.PdfOptions.AppendFilter.FilterImageWidth.Value2 = (int)(AppendImageWidthValue2.Value ?? 0);
	}

	private void OnAppendImageHeightOperatorChanged(object? sender, SelectionChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			AttachmentFilterUiHelper.UpdateNumberFilterFromUI(se.PdfOptions.AppendFilter.FilterImageHeight, AppendImageHeightOperatorCombo, AppendImageHeightValue1, AppendImageHeightValue2, AppendImageHeightBisLabel);
	}

	private void OnAppendImageHeightValue1Changed(object? sender, Avalonia.Controls.NumericUpDownValueChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			se.PdfOptions.AppendFilter.FilterImageHeight.Value1 = (int)(AppendImageHeightValue1.Value ?? 0);
	}

	private void OnAppendImageHeightValue2Changed(object? sender, Avalonia.Controls.NumericUpDownValueChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			se.PdfOptions.AppendFilter.FilterImageHeight.Value2 = (int)(AppendImageHeightValue2.Value ?? 0);
	}

	/// <summary>
	/// The operator helper receives the whole EmbedFilter plus the type combo, not only
	/// FilterEInvoiceType, so the filter and the type selection are updated together.
	/// </summary>
	private void OnEmbedEInvoiceOperatorChanged(object? sender, SelectionChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			AttachmentFilterUiHelper.UpdateEInvoiceOperator(se.PdfOptions.EmbedFilter, EmbedEInvoiceOperatorCombo, EmbedEInvoiceTypeCombo);
	}

	/// <summary>
	/// A type change updates only FilterEInvoiceType and leaves the operator alone.
	/// </summary>
	private void OnEmbedEInvoiceTypeChanged(object? sender, SelectionChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			AttachmentFilterUiHelper.UpdateEInvoiceType(se.PdfOptions.EmbedFilter.FilterEInvoiceType, EmbedEInvoiceTypeCombo);
	}

	private void OnAppendEInvoiceOperatorChanged(object? sender, SelectionChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			AttachmentFilterUiHelper.UpdateEInvoiceOperator(se.PdfOptions.AppendFilter, AppendEInvoiceOperatorCombo, AppendEInvoiceTypeCombo);
	}

	private void OnAppendEInvoiceTypeChanged(object? sender, SelectionChangedEventArgs e)
	{
		if (!_suppressEvents && DataContext is CysaVik.TaskSettingsSaveEmail se)
			AttachmentFilterUiHelper.UpdateEInvoiceType(se.PdfOptions.AppendFilter.FilterEInvoiceType, AppendEInvoiceTypeCombo);
	}

	/// <summary>
	/// Selects the combo entry by fixed index. Any value outside the five listed falls back to
	/// index 0, and the skip hint is shown only for Skip.
	/// </summary>
	private void InitFileExistsAction(CysaVik.FileExistsAction action)
	{
		FileExistsCombo.SelectedIndex = action switch
		{
			CysaVik.FileExistsAction.Overwrite => 0,
			CysaVik.FileExistsAction.AddNumber => 1,
			CysaVik.FileExistsAction.Skip => 2,
			CysaVik.FileExistsAction.AddDateProcessed => 3,
			CysaVik.FileExistsAction.AddDateAndTimeProcessed => 4,
			_ => 0
		};
		FileExistsSkipHint.IsVisible = (action == CysaVik.FileExistsAction.Skip);
	}

	private void OnFileExistsChanged(object? sender, SelectionChangedEventArgs e)
	{
		// Unlike InitFileExistsAction, this handler reads the item's Tag string, so renaming a tag
		// changes what gets stored.
		if (_suppressEvents) return;
		if (DataContext is not CysaVik.TaskSettingsSaveEmail se) return;
		if (FileExistsCombo.SelectedItem is not ComboBoxItem item) return;
		// The Tag is compared as a string. A missing Tag gives null, which hides the hint and
		// leads to the Overwrite fallback below.
		FileExistsSkipHint.IsVisible = item.Tag?.ToString() == "Skip";
		// Tags must match exactly; any other tag, or none, stores Overwrite.
		se.FileExistsAction = item.Tag?.ToString() switch
		{
			"Overwrite" => CysaVik.FileExistsAction.Overwrite,
			"CreateNew" => CysaVik.FileExistsAction.AddNumber,
			"Skip" => CysaVik.FileExistsAction.Skip,
			"ReturnWithError" => CysaVik.FileExistsAction.AddDateProcessed,
			"FileProcessingError" => CysaVik.FileExistsAction.AddDateAndTimeProcessed,
			_ => CysaVik.FileExistsAction.Overwrite
		};
	}

	/// <summary>
	/// Builds a new three-entry flyout on each call, where each entry sets the pair
	/// DestinationFolderMustExist and ProcessStatusIfDestinationFolderNotExists. The lambdas
	/// capture se, so a click writes to the object passed here even if DataContext later changes.
	/// </summary>
	private void InitDestFolderMustExist(CysaVik.TaskSettingsSaveEmail se)
	{
		var menu = new MenuFlyout
		{
			Placement = Avalonia.Controls.PlacementMode.BottomEdgeAlignedLeft
		};

		var item1 = new MenuItem { Header = UIStrings.SA_ZielverzeichnisMussNichtExistieren, Padding = CompactMenuPadding };
		// Status Error is stored here as well, but the label ignores the status while mustExist is
		// false.
		item1.Click += (_, _) => SetDestFolderMustExist(se, false, CysaVik.TaskProcessStatus.Error);

		var item2 = new MenuItem { Header = UIStrings.SA_ZielverzeichnisMussExistierenFehler, Padding = CompactMenuPadding };
		item2.Click += (_, _) => SetDestFolderMustExist(se, true, CysaVik.TaskProcessStatus.Error);

		var item3 = new MenuItem { Header = UIStrings.SA_ZielverzeichnisMussExistierenKeinTreffer, Padding = CompactMenuPadding };
		item3.Click += (_, _) => SetDestFolderMustExist(se, true, CysaVik.TaskProcessStatus.Success);

		menu.Items.Add(item1);
		menu.Items.Add(item2);
		menu.Items.Add(item3);
		DestFolderMustExistButton.Flyout = menu;
		UpdateDestFolderMustExistLabel(se);
	}

	/// <summary>
	/// Writes both fields before refreshing the label. It does not consult _suppressEvents, because
	/// only the menu clicks call it.
	/// </summary>
	private void SetDestFolderMustExist(CysaVik.TaskSettingsSaveEmail se, bool mustExist, CysaVik.TaskProcessStatus status)
	{
		se.DestinationFolderMustExist = mustExist;
		se.ProcessStatusIfDestinationFolderNotExists = status;
		UpdateDestFolderMustExistLabel(se);
	}

	/// <summary>
	/// Three-way label: mustExist false wins whatever the status; otherwise Success picks the
	/// KeinTreffer text and any other status picks the Fehler text.
	/// </summary>
	private void UpdateDestFolderMustExistLabel(CysaVik.TaskSettingsSaveEmail se)
	{
		if (!se.DestinationFolderMustExist)
			DestFolderMustExistButton.Content = UIStrings.SA_ZielverzeichnisMussNichtExistieren;
		else if (se.ProcessStatusIfDestinationFolderNotExists == CysaVik.TaskProcessStatus.Success)
			DestFolderMustExistButton.Content = UIStrings.SA_ZielverzeichnisMussExistierenKeinTreffer;
		else
			DestFolderMustExistButton.Content = UIStrings.SA_ZielverzeichnisMussExistierenFehler;
	}

	/// <summary>
	/// This is an async void event handler, and the DataContext check runs after the await, so the
	/// path goes into whichever settings object is current when the picker closes.
	/// </summary>
	private async void OnBrowseFolder(object? sender, RoutedEventArgs e)
	{
		var path = await FolderPickerHelper.PickFolderAsync(this);

		// A null or empty path, as from a cancelled picker, leaves DestinationFolder unchanged.
		if (!string.IsNullOrEmpty(path) && DataContext is CysaVik.TaskSettingsSaveEmail se)
		{
			se.DestinationFolder = path;
		}
	}

	private async void OnConfigureMessageTextPlaceholders(object? sender, RoutedEventArgs e)
	{
		var vm = DataContext as CysaVik.TaskSettingsSaveEmail;
		if (vm == null) return;

		// The window is fully configured before the owner check; if this control is not hosted in
		// a Window, the dialog is never shown.
		var window = new TextExtractionRulesWindow();
		window.Configure(CysaVik.TextExtractionRule.ContentTypes.MessageText);
		// The sample text comes from the profile's preview email body, and falls back to an empty
		// string when there is no preview email.
		window.SetSampleExampleText(PlaceholderHelper.LoadPreviewEmail(_profile)?.GetBodyText() ?? string.Empty);
		window.SetRules(vm.MessageTextExtractionRules.Items);

		var owner = VisualRoot as Avalonia.Controls.Window;
		if (owner == null) return;

		var result = await window.ShowDialog<bool?>(owner);
		// Only an explicit true commits; false or null keeps the existing rules.
		if (result == true)
		{
			// The rules are replaced as a whole, then UpdatePreviewPath runs so the preview is
			// refreshed after the change.
			vm.MessageTextExtractionRules.Items = window.Rules;
			UpdatePreviewPath();
		}
	}

	private void InitFileCopyOptions(CysaVik.FileCopyOptions options)
	{
		// Unknown MissingFolder values select index 3, the same ReportAsError result that
		// OnMissingFolderChanged uses as its fallback.
		MissingFolderCombo.SelectedIndex = options.MissingFolder switch
		{
			CysaVik.FileCopyOptions.MissingFolderHandling.Create => 0,
			CysaVik.FileCopyOptions.MissingFolderHandling.TryCreate => 1,
			CysaVik.FileCopyOptions.MissingFolderHandling.Ignore => 2,
			CysaVik.FileCopyOptions.MissingFolderHandling.ReportAsError => 3,
			_ => 3
		};
		// This combo lists AddNumber first, unlike FileExistsCombo, and falls back to index 1
		// (Overwrite) for unknown values.
		CopyFileExistsCombo.SelectedIndex = options.FileExistsAction switch
		{
			CysaVik.FileExistsAction.AddNumber => 0,
			CysaVik.FileExistsAction.Overwrite => 1,
			CysaVik.FileExistsAction.AddDateProcessed => 2,
			CysaVik.FileExistsAction.AddDateAndTimeProcessed => 3,
			CysaVik.FileExistsAction.Skip => 4,
			_ => 1
		};
		// Counts from DataContext rather than from options, so the count is correct only once
		// DataContext is set.
		UpdateCopyExceptionsCountLabel();
	}

	private async void OnEditCopyExceptions(object? sender, RoutedEventArgs e)
	{
		// Both the DataContext check and the owner window check run before the dialog is created,
		// so a missing owner opens nothing.
		var vm = DataContext as CysaVik.TaskSettingsSaveEmail;
		if (vm == null) return;
		var owner = VisualRoot as Avalonia.Controls.Window;
		if (owner == null) return;

		var window = new FilterSetEditWindow();
		// The title text has every colon removed, so a label ending in ':' is shown without it.
		window.SetFilterSet(
			vm.FileCopyOptions.ExceptionRules,
			UIStrings.SA_KopienAusnahmen.Replace(":", string.Empty),
			UIStrings.SA_KopienAusnahmenHinweis);
		var result = await window.ShowDialog<bool?>(owner);
		// Only a true result refreshes the active-count label.
		if (result == true)
			UpdateCopyExceptionsCountLabel();
	}

	private void UpdateCopyExceptionsCountLabel()
	{
		var vm = DataContext as CysaVik.TaskSettingsSaveEmail;
		if (vm == null) return;
		// Null ExceptionRules or Criteria count as 0. Otherwise only Active criteria count, so 3
		// criteria with 2 active give 2.
		int activeCount = vm.FileCopyOptions.ExceptionRules?.Criteria?.Count(c => c.Active) ?? 0;
		// The label is null-checked, so a call made while the control is absent changes nothing.
		if (CopyExceptionsCountLabel != null)
			CopyExceptionsCountLabel.Text = string.Format(UIStrings.SA_KopienAusnahmenAnzahl, activeCount);
	}

	private void OnMissingFolderChanged(object? sender, SelectionChangedEventArgs e)
	{
		if (_suppressEvents) return;
		if (DataContext is not CysaVik.TaskSettingsSaveEmail se) return;
		if (MissingFolderCombo.SelectedItem is not ComboBoxItem item) return;
		// Tags map by exact string. Unmatched or missing tags store ReportAsError, matching the
		// index-3 default in InitFileCopyOptions.
		se.FileCopyOptions.MissingFolder = item.Tag?.ToString() switch
		{
			"CreateFolder" => CysaVik.FileCopyOptions.MissingFolderHandling.Create,
			"CreateForProfile" => CysaVik.FileCopyOptions.MissingFolderHandling.TryCreate,
			"CreateForRule" => CysaVik.FileCopyOptions.MissingFolderHandling.Ignore,
			"ReturnWithError" => CysaVik.FileCopyOptions.MissingFolderHandling.ReportAsError,
			_ => CysaVik.FileCopyOptions.MissingFolderHandling.ReportAsError
		};
	}
}
