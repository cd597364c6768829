/*
 * Keeps a profile settings page in sync with a General object. When the DataContext becomes a
 * General, it fills combo boxes, labels and a color swatch from it, and the selection and click
 * handlers write the user's choices back to that same object. ComboBoxItem Tag strings link the UI
 * to the model: they are matched against enum names or fixed keys. The _syncingInactivity flag
 * stops the selection set in code by SyncInactivityUi from being taken as a user change. Color and
 * schedule edits go through modal dialogs, and their results are copied back only when the user
 * confirms.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using AutomaticEmailProcessor.Localization;
using Avalonia.Media;
using Avalonia.Styling;
using AutomaticEmailProcessor.ViewModels;
using System;
using System.Linq;
using System.Collections.Generic;
using CysaVik;
using static CysaVik.General;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_AllgemeinPage : UserControl
{
    public PS_AllgemeinPage()
    {
        InitializeComponent();
        // Runs on every DataContext change, so switching to another profile re-initialises all
        // controls; a context that is not a General leaves the controls as they were.
        DataContextChanged += (s, e) =>
        {
            if (DataContext is General general)
            {
                InitEmbeddedHandling(general.EmbeddedMessageHandling);
                InitPostponement(general.Postponement);
                UpdateScheduleSummary(general);
                UpdateColorPreview(general.Color);
                SyncInactivityUi(general);
                UpdateActiveSinceText();
            }
        };

        // Posted to the UI thread queue rather than run inline, so the label refresh runs only
        // after the current check-change notification has finished.
        ActiveCheck.IsCheckedChanged += (_, _) =>
            Avalonia.Threading.Dispatcher.UIThread.Post(
                UpdateActiveSinceText);

        // SyncInactivityUi reads Options.Instance each time, so re-attaching the page shows the
        // current global inactivity defaults in the Default item.
        AttachedToVisualTree += (s, e) =>
        {
            if (DataContext is General general)
            {
                SyncInactivityUi(general);
            }
        };
    }

    /// Refreshes the label that shows when the profile was last (de)activated.
    /// Called after DataContext binding and after the Active toggle changes.
    public void UpdateActiveSinceText()
    {
        if (ActiveSinceText is null)
            return;

        if (DataContext is not General g)
        {
            ActiveSinceText.Text = string.Empty;
            return;
        }

        // An active profile shows its activation time, an inactive one its deactivation time;
        // DateTime.MinValue means the time was never set, which gives an empty label.
        var localTime = g.Active ? g.LastActivationTime : g.LastDeactivationTime;
        ActiveSinceText.Text = localTime == DateTime.MinValue
            ? string.Empty
            : string.Format(g.Active ? UIStrings.PS_AktivSeit : UIStrings.PS_InaktivSeit, localTime.AsLocal().ToString(AppData.DateFormat, AppData.OriginalCultureInfo));
    }

    private bool _syncingInactivity;

    /// Three-item inactivity selector: "Default (N days)" follows the global
    /// Options.Processing configuration, "Custom" keeps the per-profile numeric
    /// days, "None" suppresses the reminder.
    private void SyncInactivityUi(CysaVik.General g)
    {
        if (InactivityModeCombo is null || InactivityDefaultItem is null)
            return;

        // Default is what the service actually does for a profile in this mode:
        // highlight or email reminder when either is enabled, nothing
        // when both notifications are off.
        var processing = CysaVik.Options.Instance.Processing;
        // False also when Processing is null, so the Default item then shows the "off" text
        // instead of a day count.
        bool either = processing is not null
                      && (processing.HighlightInactiveProfiles || processing.NotifyOnProfileInactivity);
        InactivityDefaultItem.Content = either
            ? string.Format(UIStrings.PS_StandardTage, processing!.ProfileInactivityDays)
            : UIStrings.PS_StandardAus;

        // While set, OnInactivityModeChanged returns at once, so setting SelectedIndex below does
        // not write back to the model; finally clears it even if the selection throws.
        _syncingInactivity = true;
        try
        {
            for (int i = 0; i < InactivityModeCombo.Items.Count; i++)
            {
                // Tags are compared ordinally and case-sensitively with the enum name; if no item
                // matches, the current selection stays as it is.
                if (InactivityModeCombo.Items[i] is ComboBoxItem item &&
                    string.Equals(item.Tag?.ToString(), g.InactivityMode.ToString(), StringComparison.Ordinal))
                {
                    InactivityModeCombo.SelectedIndex = i;
                    break;
                }
            }
        }
        finally
        {
            _syncingInactivity = false;
        }

        // The days box can be edited only in Custom mode, because Default and None ignore the
        // per-profile value.
        if (InactivityDaysBox is not null)
            InactivityDaysBox.IsEnabled = g.InactivityMode == CysaVik.ProfileInactivityMode.Custom;
    }

    private void OnInactivityModeChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_syncingInactivity || DataContext is not CysaVik.General g)
            return;

        if (InactivityModeCombo.SelectedItem is not ComboBoxItem item ||
            !Enum.TryParse(item.Tag?.ToString(), out CysaVik.ProfileInactivityMode mode))
            return;

        // Only on a change into Custom: if global days are 30 and the profile was Default with 14,
        // days become 30. Re-selecting Custom while already Custom keeps the per-profile value.
        if (mode == CysaVik.ProfileInactivityMode.Custom &&
            g.InactivityMode != CysaVik.ProfileInactivityMode.Custom)
        {
            // Switching to Custom starts from the current global default value.
            var processing = CysaVik.Options.Instance.Processing;
            if (processing is not null)
            {
                g.InactivityDays = processing.ProfileInactivityDays;
                if (InactivityDaysBox is not null)
                    InactivityDaysBox.Value = g.InactivityDays;
            }
        }

        g.InactivityMode = mode;
        if (InactivityDaysBox is not null)
            InactivityDaysBox.IsEnabled = mode == CysaVik.ProfileInactivityMode.Custom;
    }

    private void OnNameChanged(object? sender, TextChangedEventArgs e)
    {
        // Does nothing if the page is not hosted in a Window or the window's DataContext is not a
        // ProfileSettingsViewModel.
        var win = TopLevel.GetTopLevel(this) as Window;
        var vm = win?.DataContext as ProfileSettingsViewModel;
        vm?.RefreshWindowTitle(NameTextBox.Text);
    }

    private void UpdateColorPreview(string hex)
    {
        try
        {
            // Color.Parse throws on a malformed or null hex string; the catch then falls back to a
            // white swatch.
            ColorPreview.Background = new SolidColorBrush(Avalonia.Media.Color.Parse(hex));
        }
        catch
        {
            ColorPreview.Background = new SolidColorBrush(Avalonia.Media.Color.Parse("#FFFFFF"));
        }

        // The border shade follows the theme active when this method runs, darker gray on dark
        // theme and lighter on light.
        var isDark = Avalonia.Application.Current?.ActualThemeVariant == ThemeVariant.Dark;
        ColorPreview.BorderBrush = new SolidColorBrush(isDark
            ? Avalonia.Media.Color.Parse("#555555")
            : Avalonia.Media.Color.Parse("#999999"));
    }

    private async void OnSelectColorClick(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not CysaVik.General general)
            return;

        var dialog = new ColorPickerWindow();
        dialog.SetColor(general.Color);
        var win = TopLevel.GetTopLevel(this) as Window;
        // A cancelled or closed dialog gives false or null, and the profile color stays unchanged.
        var result = await dialog.ShowDialog<bool?>(win);

        if (result == true && !string.IsNullOrEmpty(dialog.SelectedColorHex))
        {
            general.Color = dialog.SelectedColorHex;
            UpdateColorPreview(general.Color);
        }
    }

    private void InitEmbeddedHandling(EmbeddedMessageHandlings handling)
    {
        // The indices must follow the item order in EmbeddedHandlingCombo; unknown values select
        // index 2, the same TreatAsMessage default the change handler uses.
        int index = handling switch
        {
            EmbeddedMessageHandlings.Ignore => 0,
            EmbeddedMessageHandlings.TreatAsAttachment => 1,
            EmbeddedMessageHandlings.TreatAsMessage => 2,
            EmbeddedMessageHandlings.TreatAsAttachmentAndMessage => 3,
            _ => 2
        };
        EmbeddedHandlingCombo.SelectedIndex = index;
    }

    private void OnEmbeddedHandlingChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (DataContext is not CysaVik.General general) return;
        if (EmbeddedHandlingCombo.SelectedItem is not ComboBoxItem item) return;
        // Tag keys differ from the enum names, so each is mapped explicitly; a missing or unknown
        // tag stores TreatAsMessage.
        general.EmbeddedMessageHandling = item.Tag?.ToString() switch
        {
            "ignore" => EmbeddedMessageHandlings.Ignore,
            "ParseAsAttachments" => EmbeddedMessageHandlings.TreatAsAttachment,
            "ParseMessage" => EmbeddedMessageHandlings.TreatAsMessage,
            "ParseMessageAndAttachments" => EmbeddedMessageHandlings.TreatAsAttachmentAndMessage,
            _ => EmbeddedMessageHandlings.TreatAsMessage
        };
    }

    private void InitPostponement(CysaVik.PostponementOptions options)
    {
        var unitTag = options.PostponementUnit.ToString();
        for (int i = 0; i < PostponeUnitCombo.Items.Count; i++)
        {
            // Tags must be strings named after PostponementUnits members; a null Tag never
            // matches, and the selection is then left unchanged.
            if (PostponeUnitCombo.Items[i] is ComboBoxItem item && (string)item.Tag! == unitTag)
            {
                PostponeUnitCombo.SelectedIndex = i;
                break;
            }
        }
    }

    private void OnPostponeUnitChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (DataContext is not CysaVik.General general) return;
        if (PostponeUnitCombo.SelectedItem is not ComboBoxItem item) return;
        // A tag that does not parse as a PostponementUnits name leaves the stored unit untouched.
        if (!Enum.TryParse(item.Tag?.ToString(), out CysaVik.PostponementOptions.PostponementUnits unit)) return;
        general.Postponement.PostponementUnit = unit;
    }

    // ===================================================================
    // Processing Schedule
    // ===================================================================

    private void UpdateScheduleSummary(CysaVik.General g)
    {
        if (ScheduleSummaryText is null)
            return;

        // The summary text comes from the validator, which also receives a null schedule as it
        // stands.
        var summary = CysaVik.ProcessingScheduleValidator.GetScheduleSummary(g.ProcessingSchedule);
        ScheduleSummaryText.Text = summary;

        if (ScheduleEmptyHint is not null)
        {
            // Only flag missing slots once the checkbox is on -- the summary
            // already tells the user "no constraint" when it's off.
            ScheduleEmptyHint.IsVisible = g.UseProfileProcessingSchedule
                && (g.ProcessingSchedule is null || g.ProcessingSchedule.Count == 0);
        }
    }

    private void OnUseScheduleCheckedChanged(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not CysaVik.General g)
            return;
        // Unchecking does nothing here, so a schedule already defined stays in the profile.
        if (UseScheduleCheckBox.IsChecked != true)
            return;

        // Guarantee at least one slot so the schedule is actually enforceable.
        if (g.ProcessingSchedule is null)
            g.ProcessingSchedule = new List<CysaVik.ProcessingTimeSlot>();

        if (g.ProcessingSchedule.Count == 0)
        {
            // The summary is refreshed only when a slot is added, since an existing list is
            // already reflected in it.
            g.ProcessingSchedule.Add(new CysaVik.ProcessingTimeSlot());
            UpdateScheduleSummary(g);
        }
    }

    private async void OnEditScheduleClick(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not CysaVik.General g)
            return;

        var window = new ProcessingScheduleWindow
        {
            TimeSlots = g.ProcessingSchedule?.Select(s => s.Clone()).ToList() ?? new List<CysaVik.ProcessingTimeSlot>()
        };

        var win = TopLevel.GetTopLevel(this) as Window;
        var result = await window.ShowDialog<bool>(win);

        if (result)
        {
            // On confirmation the whole list is replaced by the dialog's list rather than merged
            // into it.
            g.ProcessingSchedule = window.TimeSlots;
            UpdateScheduleSummary(g);
        }
    }
}
