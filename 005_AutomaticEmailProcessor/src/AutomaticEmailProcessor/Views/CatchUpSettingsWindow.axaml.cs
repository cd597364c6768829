/*
 * A modal dialog that collects the options for a catch-up run over the profiles in ProfileIds. On
 * opening, the date and time fields are set to today from 00:00 to 23:59, and the checkboxes are
 * filled from Settings.Instance. OK merges the dates and times into a local range and may ask for
 * confirmation twice, first about orphaned profiles and then about risky reprocessing. It then
 * builds Result, writes the checkbox choices back to Settings, and closes with true. Cancel closes
 * with false, and Result stays null. ProfileIds must be set before OK is pressed.
 */
using System;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;

namespace AutomaticEmailProcessor.Views;

/// <summary>
/// Einstellungsdialog für CatchUp-Verarbeitung.
/// Ignore-Optionen werden aus Settings vorausgefüllt.
/// Nach dem Schließen steht das Ergebnis in <see cref="Result"/>.
/// </summary>
public partial class CatchUpSettingsWindow : Window
{
    /// <summary>IDs der im CatchUp-Dialog ausgewählten Profile.</summary>
    public System.Collections.Generic.List<int> ProfileIds { get; set; } = new();

    public CatchUpSettingsWindow()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Set only after both confirmations pass. If a prompt is declined, the window stays open and
    /// Result keeps its earlier value.
    /// </summary>
    public CatchUpInfo? Result { get; private set; }

    protected override void OnOpened(EventArgs e)
    {
        base.OnOpened(e);
        // Runs on every open, so the fields show fresh defaults each time.
        LoadFromSettings();
    }

    private void LoadFromSettings()
    {
        var s = Settings.Instance;
        var today = DateTime.Now;
        // DatePicker und TimeInput initialisieren (nicht aus Settings gespeicherte Defaults).
        DateFromPicker.SelectedDate = new DateTimeOffset(today.Date);
        TimeFromPicker.Time = TimeSpan.Zero;
        DateToPicker.SelectedDate = new DateTimeOffset(today.Date);
        TimeToPicker.Time = new TimeSpan(23, 59, 0);

        SendAutoRepliesCheck.IsChecked = s.CatchUpSendAutoReplies;
        SendNotificationsCheck.IsChecked = s.CatchUpSendNotifications;
        IgnoreSuccessCheck.IsChecked = s.CatchUpIgnoreSuccessfullyProcessed;
        IgnoreErrorsCheck.IsChecked = s.CatchUpIgnoreItemsWithErrors;
        IgnorePostponedProfilesCheck.IsChecked = s.CatchUpIgnorePostponedProfiles;
        IgnorePostponementsCheck.IsChecked = s.CatchUpIgnorePostponements;
    }

    private async void OnOkClick(object? sender, RoutedEventArgs e)
    {
        var timeFrom = TimeFromPicker.Time;
        var timeTo = TimeToPicker.Time;

        // 00:00 bis 00:00 bzw. 23:59 → ganztägig
        if (timeFrom == TimeSpan.Zero && (timeTo == TimeSpan.Zero || timeTo == new TimeSpan(23, 59, 0)))
        {
            timeFrom = TimeSpan.Zero;
            timeTo = new TimeSpan(23, 59, 59);
        }

        // An empty picker falls back to today, and the chosen time is added to that day.
        var fromDate = DateFromPicker.SelectedDate?.DateTime ?? DateTime.Today;
        var toDate = DateToPicker.SelectedDate?.DateTime ?? DateTime.Today;
        var dateFrom = DateTime.SpecifyKind(fromDate + timeFrom, DateTimeKind.Local);
        var dateTo = DateTime.SpecifyKind(toDate + timeTo, DateTimeKind.Local);
        // A reversed range is swapped, not rejected. For example, from 5 May 10:00 to 3 May 08:00
        // becomes 3 May 08:00 to 5 May 10:00.
        if (dateFrom > dateTo) { var tmp = dateTo; dateTo = dateFrom; dateFrom = tmp; }

        // Verwaiste CatchUp-Profile erkennen (überwachte Konten ohne vorhandenes E-Mail-Konto)
        try
        {
            // A selected profile counts as orphaned if any monitored account has a non-empty
            // account ID that is missing from the loaded email accounts. Any exception in this
            // check is swallowed, and processing continues.
            var existingAccountIds = new System.Collections.Generic.HashSet<System.Guid>(
                EmailAccounts.Load().GetIdsForOrphanCheck());
            var selectedIds = new System.Collections.Generic.HashSet<int>(ProfileIds);
            var orphanNames = Profiles.LoadCached().List
                .Where(p => p?.General != null && selectedIds.Contains(p.General.Id)
                    && p.MonitoredAccounts.Any(ma => ma.EmailAccountId != Guid.Empty
                        && !existingAccountIds.Contains(ma.EmailAccountId)))
                .Select(p => p.General.Name)
                .Where(n => !string.IsNullOrEmpty(n))
                .ToList();
            // If no DialogService is registered, the prompt is skipped and processing continues.
            if (orphanNames.Count > 0 && ServiceLocator.TryGet<DialogService>(out DialogService? ods))
            {
                // At most eight names are listed. For example, eleven orphans give eight names
                // followed by " … (+3)".
                var list = string.Join(", ", orphanNames.Take(8));
                if (orphanNames.Count > 8) list += $" … (+{orphanNames.Count - 8})";
                if (!await ods.ShowConfirmAsync(Title,
                    string.Format(UIStrings.CU_VerwaisteProfileFrage, orphanNames.Count, list), this))
                    return;
            }
        }
        catch { }

        // Risiko-Warnung bei erneuter Verarbeitung
        if (CatchUpInfo.IsRiskyReprocessSelection(
                IgnoreSuccessCheck.IsChecked ?? false,
                LimitPeriodCheck.IsChecked ?? false,
                dateFrom, dateTo)
            && ServiceLocator.TryGet<DialogService>(out DialogService? ds))
        {
            // Declining leaves the window open so the settings can be changed.
            if (!await ds.ShowConfirmAsync(Title, UIStrings.CU_ErneutVerarbeitenFrage, this))
                return;
        }

        // ProfileIds is copied into a new list, so later changes to the property do not alter the
        // result.
        Result = new CatchUpInfo
        {
            ProfileIDs = new System.Collections.Generic.List<int>(ProfileIds),
            LimitPeriod = LimitPeriodCheck.IsChecked ?? false,
            DateFrom = dateFrom,
            DateTo = dateTo,
            SendAutoReplies = SendAutoRepliesCheck.IsChecked ?? false,
            SendNotifications = SendNotificationsCheck.IsChecked ?? false,
            IgnorePreviouslySuccessfullyProcessedItems = IgnoreSuccessCheck.IsChecked ?? false,
            IgnoreItemsWithPreviousErrors = IgnoreErrorsCheck.IsChecked ?? false,
            IgnoreProfilesWithActivePostponements = IgnorePostponedProfilesCheck.IsChecked ?? false,
            IgnorePostponements = IgnorePostponementsCheck.IsChecked ?? false
        };

        // Einstellungen für die nächste CatchUp-Ausführung merken
        var s = Settings.Instance;
        // Only the six checkbox options are stored. The dates, times and the period limit are not
        // saved.
        s.CatchUpSendAutoReplies = Result.SendAutoReplies;
        s.CatchUpSendNotifications = Result.SendNotifications;
        s.CatchUpIgnoreSuccessfullyProcessed = Result.IgnorePreviouslySuccessfullyProcessedItems;
        s.CatchUpIgnoreItemsWithErrors = Result.IgnoreItemsWithPreviousErrors;
        s.CatchUpIgnorePostponedProfiles = Result.IgnoreProfilesWithActivePostponements;
        s.CatchUpIgnorePostponements = Result.IgnorePostponements;
        s.Save();

        Close(true);
    }

    private void OnCancelClick(object? sender, RoutedEventArgs e)
    {
        Close(false);
    }
}
