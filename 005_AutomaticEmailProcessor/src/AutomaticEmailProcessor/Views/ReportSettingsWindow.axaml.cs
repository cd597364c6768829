/*
 * A dialog for editing report settings. The constructor that takes existing settings fills the
 * controls once the window opens, and uses a fresh default object when it is given null. Each
 * period combo item carries its enum name as the tag, so the selected period is read back by
 * parsing that tag. The day-count and date-range panels are shown only for their own period. The
 * create button stays disabled while the directory is blank. Create stores a new settings object
 * in Result and closes with true; cancel clears Result and closes with false.
 */
using System;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views;

public partial class ReportSettingsWindow : Window
{
    private Button? _createButton;

    public ReportSettingsWindow()
    {
        InitializeComponent();
    }

    public ReportSettingsWindow(ReportSettings existingSettings) : this()
    {
        Opened += (s, e) => LoadSettings(existingSettings ?? new ReportSettings());
    }

    public ReportSettings? Result { get; private set; }

    private void LoadSettings(ReportSettings settings)
    {
        var periods = new[] {
            (UIStrings.RP_Heute, ReportGenerator.Periods.Today),
            (UIStrings.RP_Gestern, ReportGenerator.Periods.Yesterday),
            (UIStrings.RP_LetzteXTage, ReportGenerator.Periods.LastXDays),
            (UIStrings.RP_VonBis, ReportGenerator.Periods.FromTo),
            (UIStrings.RP_Unbegrenzt, ReportGenerator.Periods.Unrestricted),
        };
        foreach (var (label, period) in periods)
        {
            PeriodCombo.Items.Add(new ComboBoxItem { Tag = period.ToString(), Content = label });
        }
        // If the stored period matches no tag, the first item is selected, which is Today.
        SelectComboByTag(PeriodCombo, settings.Period.ToString());

        LastXDaysValue.Value = settings.LastXDays;
        DateFromPicker.SelectedDate = new DateTimeOffset(settings.DateFrom);
        DateToPicker.SelectedDate = new DateTimeOffset(settings.DateTo);
        
        DirectoryTextBox.Text = settings.StorageDirectory;
        AddDateCheckBox.IsChecked = settings.AddDateToFileName;
        OpenAfterCheckBox.IsChecked = settings.OpenReportAfterCreating;

        // _createButton stays null until this lookup runs, so UpdateCreateButtonState does nothing
        // before the settings are loaded.
        _createButton = this.FindControl<Button>(nameof(CreateButton));
        UpdateCreateButtonState();
        DirectoryTextBox.TextChanged += (s, e) => UpdateCreateButtonState();

        UpdatePanelVisibility();
    }

    private void OnPeriodChanged(object? sender, SelectionChangedEventArgs e)
    {
        UpdatePanelVisibility();
    }

    private void UpdatePanelVisibility()
    {
        var period = GetSelectedPeriod();
        // Only one of the two panels can be visible at a time. Today, Yesterday and Unrestricted
        // hide both.
        LastXDaysPanel.IsVisible = period == ReportGenerator.Periods.LastXDays;
        FromToPanel.IsVisible = period == ReportGenerator.Periods.FromTo;
    }

    private ReportGenerator.Periods GetSelectedPeriod()
    {
        var tag = (PeriodCombo.SelectedItem as ComboBoxItem)?.Tag?.ToString();
        // When nothing is selected or the tag cannot be parsed, the period falls back to Today.
        return Enum.TryParse<ReportGenerator.Periods>(tag, out var p) ? p : ReportGenerator.Periods.Today;
    }

    private async void OnBrowseDirectory(object? sender, RoutedEventArgs e)
    {
        var topLevel = TopLevel.GetTopLevel(this);
        if (topLevel is null) return;

        var folders = await topLevel.StorageProvider.OpenFolderPickerAsync(new FolderPickerOpenOptions
        {
            Title = UIStrings.RP_Speicherort,
            AllowMultiple = false,
        });

        // An empty list means the picker was dismissed, so the text box keeps its previous path.
        if (folders.Count > 0)
        {
            DirectoryTextBox.Text = folders[0].Path.LocalPath;
            UpdateCreateButtonState();
        }
    }

    private void UpdateCreateButtonState()
    {
        if (_createButton != null)
            _createButton.IsEnabled = !string.IsNullOrWhiteSpace(DirectoryTextBox.Text);
    }

    private void OnCreateClick(object? sender, RoutedEventArgs e)
    {
        // Every report made here goes to the storage directory, whatever OutputTarget the loaded
        // settings had.
        Result = new ReportSettings
        {
            OutputTarget = ReportSettings.OutputTargets.StorageDirectory,
            Period = GetSelectedPeriod(),
            LastXDays = (int)(LastXDaysValue.Value ?? 7),
            DateFrom = DateFromPicker.SelectedDate?.DateTime ?? DateTime.Today.AddDays(-30),
            DateTo = DateToPicker.SelectedDate?.DateTime ?? DateTime.Today,
            StorageDirectory = DirectoryTextBox.Text ?? string.Empty,
            AddDateToFileName = AddDateCheckBox.IsChecked ?? false,
            OpenReportAfterCreating = OpenAfterCheckBox.IsChecked ?? false,
        };
        Close(true);
    }

    private void OnCancelClick(object? sender, RoutedEventArgs e)
    {
        Result = null;
        Close(false);
    }

    /// <summary>
    /// Items are matched by comparing their tag strings, which here are the period names written by
    /// ToString.
    /// </summary>
    private static void SelectComboByTag(ComboBox combo, string tag)
    {
        for (int i = 0; i < combo.Items.Count; i++)
        {
            if (combo.Items[i] is ComboBoxItem item && (string?)item.Tag == tag)
            {
                combo.SelectedIndex = i;
                return;
            }
        }
        if (combo.Items.Count > 0) combo.SelectedIndex = 0;
    }
}
