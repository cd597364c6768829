/*
 * Code-behind for an options page that edits the OptionsReport set as its DataContext. When the
 * DataContext changes, it selects combo items whose Tag matches the report's values, sets the time
 * picker, rebuilds the sender-account list, and refreshes panel visibility and the recipients
 * warning. Each change handler parses the selected item's Tag and writes it back to the report.
 * Interval and period changes also toggle the dependent panels. The _suppressEvents flag keeps the
 * account list rebuild from writing back to EmailAccountId.
 */
using System;
using Avalonia.Controls;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Controls;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Views;

namespace AutomaticEmailProcessor.Views.Options;

/// <summary>
/// Optionsseite für Excel-Berichte.
/// </summary>
public partial class ExcelBerichtPage : UserControl
{
    /// <summary>
    /// True only while LoadReportAccounts clears, fills and selects the account combo, so
    /// OnReportAccountChanged ignores those programmatic selection changes.
    /// </summary>
    private bool _suppressEvents;

    public ExcelBerichtPage()
    {
        InitializeComponent();

        TimePick.TimeChanged += OnTimeInputChanged;

        DataContextChanged += (s, e) =>
        {
            if (DataContext is OptionsReport r)
            {
                SetComboByTag(IntervalCombo, r.Interval.ToString());
                // The day of week is matched by its numeric value, so these tags must be numbers,
                // for example "1" for Monday, while interval and period tags use enum names.
                SetComboByTag(DayOfWeekCombo, ((int)r.IntervalDayOfWeek).ToString());
                SetComboByTag(PeriodCombo, r.Period.ToString());

                // Only the time of day is taken from IntervalTime; its date part is ignored.
                TimePick.Time = r.IntervalTime.TimeOfDay;
                LoadReportAccounts(r.EmailAccountId);
                UpdateVisibility(r);
                UpdateRecipientsWarning();
            }
        };

        SendReportCheck.IsCheckedChanged += (s, e) => UpdateRecipientsWarning();
    }

    private void OnPickRecipient(object sender, RoutedEventArgs e) => RecipientHistoryPicker.OnPickRecipient(sender, e);

    private void OnRecipientsChanged(object sender, TextChangedEventArgs e) => UpdateRecipientsWarning();

    /// <summary>
    /// Zeigt einen Hinweis, wenn der Versand per E-Mail aktiv ist, aber keine Empfänger eingetragen sind.
    /// </summary>
    private void UpdateRecipientsWarning()
    {
        // Returns early if the warning control is not available yet.
        if (RecipientsEmptyWarning == null)
            return;
        bool sendReport = SendReportCheck.IsChecked == true;
        bool recipientsEmpty = string.IsNullOrWhiteSpace(RecipientsBox?.Text);
        RecipientsEmptyWarning.IsVisible = sendReport && recipientsEmpty;
    }

    private void LoadReportAccounts(Guid selectedId)
    {
        _suppressEvents = true;
        try
        {
            EmailAccounts accounts = EmailAccounts.Load();
            ReportAccountCombo.Items.Clear();

            int selectedIndex = -1;
            int idx = 0;
            // An empty Guid means no stored account, so it counts as found and no "account no
            // longer exists" entry is added.
            bool found = selectedId == Guid.Empty;

            foreach (EmailAccountSettings a in accounts.Accounts)
            {
                var item = new ComboBoxItem
                {
                    Content = a.GetOutgoingDisplayLabel(),
                    Tag = a.Id
                };
                ReportAccountCombo.Items.Add(item);

                if (a.Id == selectedId)
                {
                    selectedIndex = idx;
                    found = true;
                }
                idx++;
            }
            // The helper may add an extra entry and update selectedIndex by reference; a true
            // result marks the stored id as matched.
            if (AccountComboHelper.AppendLocalDefaultAccountItem(ReportAccountCombo, accounts, selectedId, ref selectedIndex))
                found = true;

            // War das gespeicherte Konto weder ein echtes Konto noch das lokale
            // Default-Konto, gibt es keinen passenden Eintrag — als Warnung anzeigen.
            if (!found && selectedId != Guid.Empty)
            {
                var missing = new ComboBoxItem
                {
                    Content = UIStrings.OPT_KontoExistiertNichtMehr,
                    Tag = selectedId
                };
                ReportAccountCombo.Items.Add(missing);
                // The placeholder keeps the stale id as its Tag, so selecting it writes the same
                // id back instead of losing it.
                selectedIndex = ReportAccountCombo.Items.Count - 1;
            }

            if (ReportAccountCombo.Items.Count > 0)
                ReportAccountCombo.SelectedIndex = selectedIndex >= 0 ? selectedIndex : 0;
        }
        finally
        {
            _suppressEvents = false;
        }
    }

    private void OnReportAccountChanged(object sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is OptionsReport r && ReportAccountCombo.SelectedItem is ComboBoxItem item
            && item.Tag is Guid id)
        {
            r.EmailAccountId = id;
        }
    }

    private void OnIntervalChanged(object sender, SelectionChangedEventArgs e)
    {
        if (DataContext is OptionsReport r && IntervalCombo.SelectedItem is ComboBoxItem item
            && Enum.TryParse<OptionsReport.Intervals>(item.Tag?.ToString(), out var val))
        {
            r.Interval = val;
            UpdateVisibility(r);
        }
    }

    private void OnDayOfWeekChanged(object sender, SelectionChangedEventArgs e)
    {
        if (DataContext is OptionsReport r && DayOfWeekCombo.SelectedItem is ComboBoxItem item
            && int.TryParse(item.Tag?.ToString(), out int val))
        {
            r.IntervalDayOfWeek = (DayOfWeek)val;
        }
    }

    private void OnTimeInputChanged(object? sender, TimeSpan ts)
    {
        if (DataContext is OptionsReport r)
        {
            // The date is fixed to 2000-01-01 and seconds are dropped; a picked 07:30:45 is stored
            // as 2000-01-01 07:30:00.
            r.IntervalTime = new DateTime(2000, 1, 1, ts.Hours, ts.Minutes, 0);
        }
    }

    private void OnPeriodChanged(object sender, SelectionChangedEventArgs e)
    {
        if (DataContext is OptionsReport r && PeriodCombo.SelectedItem is ComboBoxItem item
            && Enum.TryParse<OptionsReport.Periods>(item.Tag?.ToString(), out var val))
        {
            r.Period = val;
            UpdateVisibility(r);
        }
    }

    private void UpdateVisibility(OptionsReport r)
    {
        // At most one of the day-of-week and day-of-month panels is visible. Intervals other than
        // Week and Month hide both.
        DayOfWeekPanel.IsVisible = r.Interval == OptionsReport.Intervals.Week;
        DayOfMonthPanel.IsVisible = r.Interval == OptionsReport.Intervals.Month;
        PeriodDaysPanel.IsVisible = r.Period == OptionsReport.Periods.LastXDays;
    }

    private static void SetComboByTag(ComboBox combo, string tag)
    {
        // The first item with a matching tag is selected; if none matches, the current selection
        // is left unchanged.
        for (int i = 0; i < combo.Items.Count; i++)
        {
            if (combo.Items[i] is ComboBoxItem item && item.Tag?.ToString() == tag)
            {
                combo.SelectedIndex = i;
                return;
            }
        }
    }
}
