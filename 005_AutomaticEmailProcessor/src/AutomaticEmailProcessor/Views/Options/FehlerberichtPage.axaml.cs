/*
 * Binds an error-report options page to an OptionsErrorReport data context. When the data context
 * changes, the model's interval, weekday, time and sending account are pushed into the combo boxes
 * and time picker. The change handlers then write each user edit back to the model. The account
 * list is rebuilt from the saved email accounts under a suppression flag, so filling the combo
 * does not overwrite the model's account id. A warning stays visible while sending is enabled but
 * no recipient is entered.
 */
using CysaVik;
using AutomaticEmailProcessor.Localization;
using Avalonia.Controls;

namespace AutomaticEmailProcessor.Views.Options;

public partial class FehlerberichtPage : UserControl
{
    /// <summary>
    /// Set only while LoadReportAccounts fills the account combo, so OnReportAccountChanged ignores
    /// the selection changes that filling causes.
    /// </summary>
    private bool _suppressEvents;

    public FehlerberichtPage()
    {
        InitializeComponent();

        TimePick.TimeChanged += OnTimeInputChanged;

        DataContextChanged += (_, _) =>
        {
            if (DataContext is OptionsErrorReport r)
            {
                // Combo items carry the enum name or the DayOfWeek number in their Tag, so values
                // are matched as strings; Monday matches the tag "1".
                SetComboByTag(IntervalCombo, r.Interval.ToString());
                SetComboByTag(DayOfWeekCombo, ((int)r.IntervalDayOfWeek).ToString());
                TimePick.Time = r.IntervalTime.TimeOfDay;
                LoadReportAccounts(r.EmailAccountId);
                UpdateVisibility(r);
                UpdateRecipientsWarning();
            }
        };

        SendReportCheck.IsCheckedChanged += (_, _) => UpdateRecipientsWarning();
    }

    private void OnPickRecipient(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
        => RecipientHistoryPicker.OnPickRecipient(sender, e);

    private void OnRecipientsChanged(object? sender, TextChangedEventArgs e) => UpdateRecipientsWarning();

    private void UpdateRecipientsWarning()
    {
        // Guards against being called before the warning control exists.
        if (RecipientsEmptyWarning == null) return;
        bool enabled = SendReportCheck.IsChecked == true;
        bool empty = string.IsNullOrWhiteSpace(RecipientsBox?.Text);
        // The warning shows only when the checkbox is checked and the recipients text is null,
        // empty or whitespace.
        RecipientsEmptyWarning.IsVisible = enabled && empty;
    }

    private void LoadReportAccounts(Guid selectedId)
    {
        _suppressEvents = true;
        try
        {
            EmailAccounts accounts = EmailAccounts.Load();
            ReportAccountCombo.Items.Clear();

            int selectedIndex = -1;
            int i = 0;
            // Pre-set to true for Guid.Empty so it doesn't appear as a stale account
            bool accountFound = selectedId == Guid.Empty;

            foreach (EmailAccountSettings acc in accounts.Accounts)
            {
                ComboBoxItem item = new() { Content = acc.GetOutgoingDisplayLabel(), Tag = acc.Id };
                ReportAccountCombo.Items.Add(item);
                if (acc.Id == selectedId) { selectedIndex = i; accountFound = true; }
                i++;
            }

            // Add the local default account if present
            if (AccountComboHelper.AppendLocalDefaultAccountItem(ReportAccountCombo, accounts, selectedId, ref selectedIndex))
            {
                accountFound = true;
            }

            // If the selected account ID was not found, add a stale entry so the combo
            // has a valid selection
            if (!accountFound && selectedId != Guid.Empty)
            {
                ComboBoxItem stale = new() { Content = UIStrings.OPT_KontoExistiertNichtMehr, Tag = selectedId };
                ReportAccountCombo.Items.Add(stale);
                // A missing id is kept as a stale entry placed last and selected, so the model's
                // id stays visible and is written back unchanged if chosen.
                selectedIndex = ReportAccountCombo.Items.Count - 1;
            }

            // With no match, for example Guid.Empty with accounts listed, index 0 is shown, but
            // the suppression flag leaves the model's id unchanged.
            if (ReportAccountCombo.Items.Count > 0)
                ReportAccountCombo.SelectedIndex = selectedIndex >= 0 ? selectedIndex : 0;
        }
        finally
        {
            _suppressEvents = false;
        }
    }

    private void OnReportAccountChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is OptionsErrorReport r)
        {
            var sel = ReportAccountCombo.SelectedItem as ComboBoxItem;
            // Any item whose Tag is not a Guid leaves the model untouched.
            if (sel?.Tag is Guid id)
                r.EmailAccountId = id;
        }
    }

    private void OnIntervalChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (DataContext is OptionsErrorReport r)
        {
            var sel = IntervalCombo.SelectedItem as ComboBoxItem;
            if (sel != null
                && Enum.TryParse<OptionsReport.Intervals>(sel.Tag?.ToString(), out OptionsReport.Intervals iv))
            {
                r.Interval = iv;
                // The interval change also toggles the weekday and month-day panels right away.
                UpdateVisibility(r);
            }
        }
    }

    private void OnDayOfWeekChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (DataContext is OptionsErrorReport r)
        {
            var sel = DayOfWeekCombo.SelectedItem as ComboBoxItem;
            if (sel != null && int.TryParse(sel.Tag?.ToString(), out int d))
                r.IntervalDayOfWeek = (DayOfWeek)d;
        }
    }

    private void OnTimeInputChanged(object? sender, TimeSpan ts)
    {
        if (DataContext is OptionsErrorReport r)
            r.IntervalTime = new DateTime(2000, 1, 1, ts.Hours, ts.Minutes, 0);
    }

    private void UpdateVisibility(OptionsErrorReport r)
    {
        // Any interval other than Week or Month hides both panels.
        DayOfWeekPanel.IsVisible = r.Interval == OptionsReport.Intervals.Week;
        DayOfMonthPanel.IsVisible = r.Interval == OptionsReport.Intervals.Month;
    }

    private static void SetComboByTag(ComboBox combo, string tag)
    {
        // If no item's tag matches, the current selection is left unchanged.
        for (int i = 0; i < combo.Items.Count; i++)
        {
            if (combo.Items[i] is ComboBoxItem item && item.Tag?.ToString() == tag)
            { combo.SelectedIndex = i; return; }
        }
    }
}
