/*
 * Builds the business-hours options page in code from an OptionsBusinessHours data context: a
 * weekday tab, a holiday template tab and up to three holiday tabs for the current and next two
 * years. Every control writes straight back into the model objects it was built from, so no
 * separate save step appears here. The page is rebuilt each time the DataContext changes to an
 * OptionsBusinessHours. Template list changes are pushed into every holiday year through
 * SyncTemplateToYears, which then reruns each year tab's list refresher. The dictionary and
 * refresher list are page-wide state that BuildTabs clears and refills.
 */
using Avalonia.Controls;
using Avalonia.Layout;
using AutomaticEmailProcessor.Controls;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using System.Globalization;

namespace AutomaticEmailProcessor.Views.Options;

public partial class GeschaeftszeitenPage : UserControl
{
    /// <summary>
    /// Maps each weekday to its row controls so a checkbox handler can enable or disable that day's
    /// two time inputs. BuildDaysUI clears and refills it on each rebuild.
    /// </summary>
    private readonly Dictionary<DayOfWeek, (CheckBox Check, TimeInput From, TimeInput To)> _dayControls = new();
    /// <summary>
    /// Holds the RefreshList closure of each year tab, but not the template tab, so a template
    /// change can redraw every year list.
    /// </summary>
    private readonly List<Action> _yearListRefreshers = new();

    public GeschaeftszeitenPage()
    {
        InitializeComponent();

        // Any other DataContext type is ignored and the existing tabs stay. For an
        // OptionsBusinessHours, EnsureEntries and EnsureHolidayYears run before BuildTabs reads
        // entries, holiday years and year lookups.
        DataContextChanged += (_, _) =>
        {
            if (DataContext is not OptionsBusinessHours bh) return;
            bh.BusinessHoursDays.EnsureEntries();
            bh.EnsureHolidayYears();
            BuildTabs(bh);
        };
    }

    private void BuildTabs(OptionsBusinessHours bh)
    {
        // Clearing both collections first keeps refreshers from an earlier build from pointing at
        // tabs that are gone.
        MainTabs.Items.Clear();
        _yearListRefreshers.Clear();

        // --- Business days tab ---
        var daysPanel = new StackPanel { Spacing = 4, Margin = new Avalonia.Thickness(0, 8, 0, 0) };
        BuildDaysUI(bh.BusinessHoursDays, daysPanel);
        MainTabs.Items.Add(new TabItem { Header = UIStrings.Geschaeftszeiten, Content = daysPanel });

        // --- Template tab ---
        MainTabs.Items.Add(CreateHolidayTab(UIStrings.OPT_FeiertagVorlage, bh.HolidayTemplate, isTemplate: true, bh));

        // --- Year tabs ---
        int currentYear = DateTime.Now.Year;
        // Filled by TryGetHolidaysOfYear through out; a year whose lookup fails gets no tab, so
        // the page can show fewer than three year tabs.
        Holidays holidays = default;
        // For current year y, this tries y, y+1 and y+2, three lookups in all.
        for (int y = currentYear; y <= currentYear + 2; y++)
        {
            if (bh.TryGetHolidaysOfYear(y, out holidays))
                MainTabs.Items.Add(CreateHolidayTab($"{UIStrings.OPT_Feiertage}{y})", holidays, isTemplate: false, bh));
        }
    }

    /// <summary>
    /// Creates one horizontal row per entry in the order of Entries. Each row's initial values come
    /// from the entry, and its event handlers write changes back to that same entry.
    /// </summary>
    private void BuildDaysUI(BusinessDays businessDays, StackPanel panel)
    {
        _dayControls.Clear();

        foreach (var entry in businessDays.Entries)
        {
            string dayName = CultureInfo.CurrentUICulture.DateTimeFormat.GetDayName(entry.Day);
            // Upper-cases only the first letter of the localized day name, since some cultures
            // return it in lower case.
            dayName = char.ToUpper(dayName[0]) + dayName[1..];

            // Row: checkbox | time from | "bis" | time to
            var row = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8 };

            var check = new CheckBox { Content = dayName, IsChecked = entry.Active, Tag = entry.Day, Width = 110, VerticalAlignment = VerticalAlignment.Center };
            // The day is read from the checkbox Tag, and the dictionary lookup happens at click
            // time. By then the row's inputs were stored further down, so the lookup finds them.
            check.IsCheckedChanged += (s, _) =>
            {
                if (s is CheckBox cb && cb.Tag is DayOfWeek d)
                {
                    bool active = cb.IsChecked == true;
                    entry.Active = active;
                    if (_dayControls.TryGetValue(d, out var ctrl))
                    {
                        ctrl.From.IsEnabled = active;
                        ctrl.To.IsEnabled = active;
                    }
                }
            };
            row.Children.Add(check);

            var from = new TimeInput { Time = entry.TimeFrom.TimeOfDay, IsEnabled = entry.Active, VerticalAlignment = VerticalAlignment.Center };
            // Only the time of day matters here. The fixed base date keeps the stored value
            // consistent, e.g. a TimeSpan of 08:30 becomes 1 Jan 2000 08:30, and TimeOfDay reads
            // back 08:30 on the next build.
            from.TimeChanged += (_, ts) => entry.TimeFrom = new DateTime(2000, 1, 1) + ts;
            row.Children.Add(from);

            row.Children.Add(new TextBlock { Text = UIStrings.OPT_Bis, VerticalAlignment = VerticalAlignment.Center });

            var to = new TimeInput { Time = entry.TimeTo.TimeOfDay, IsEnabled = entry.Active, VerticalAlignment = VerticalAlignment.Center };
            to.TimeChanged += (_, ts) => entry.TimeTo = new DateTime(2000, 1, 1) + ts;
            row.Children.Add(to);

            _dayControls[entry.Day] = (check, from, to);
            panel.Children.Add(row);
        }
    }

    /// <summary>
    /// Builds one holiday list tab over the given Holidays object. Template tabs get type selection
    /// plus up and down buttons, and their edits are synced to all years. Year tabs get only add
    /// and remove.
    /// </summary>
    private TabItem CreateHolidayTab(string header, Holidays holidays, bool isTemplate, OptionsBusinessHours bh)
    {
        ListBox listBox = new()
        {
            MaxHeight = 250,
            SelectionMode = SelectionMode.Single
        };

        // Rows are rebuilt from holidays.Items on every call so the list order matches the model.
        // The previous selected index is restored only while it still fits the new count.
        void RefreshList()
        {
            int selected = listBox.SelectedIndex;
            listBox.Items.Clear();
            foreach (var holiday in holidays.Items)
            {
                var item = new ListBoxItem { Content = CreateHolidayRow(holiday, isTemplate), Tag = holiday, Padding = new Avalonia.Thickness(4, 2) };
                listBox.Items.Add(item);
            }
            if (selected >= 0 && selected < listBox.Items.Count)
                listBox.SelectedIndex = selected;
        }

        RefreshList();
        if (!isTemplate) _yearListRefreshers.Add(RefreshList);

        var btnPanel = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8, Margin = new Avalonia.Thickness(0, 4, 0, 0) };

        var addButton = new Button { Content = UIStrings.OPT_Hinzufuegen };
        addButton.Click += (_, _) =>
        {
            // New template entries start as FixedDate, and new entries in a year tab start as
            // OneTimeDate. In both cases the date defaults to day 1 of month 1.
            holidays.Items.Add(new Holiday
            {
                Name = UIStrings.OPT_NeuerFeiertag,
                Month = 1,
                Day = 1,
                Type = isTemplate ? Holiday.Types.FixedDate : Holiday.Types.OneTimeDate
            });
            // Sync runs before the refresh. For a template tab, the year lists are therefore
            // already updated when the new entry is selected as the last item.
            if (isTemplate) SyncTemplateToYears(bh);
            RefreshList();
            listBox.SelectedIndex = listBox.Items.Count - 1;
        };
        btnPanel.Children.Add(addButton);

        var removeButton = new Button { Content = UIStrings.OPT_Entfernen };
        removeButton.Click += (_, _) =>
        {
            if (listBox.SelectedItem is ListBoxItem li && li.Tag is Holiday h)
            {
                int idx = holidays.Items.IndexOf(h);
                holidays.Items.Remove(h);
                if (isTemplate) SyncTemplateToYears(bh);
                RefreshList();
                // Keeps the selection near the removed entry. Removing index 2 of 3 leaves 2
                // items, so idx is clamped to 1. Emptying the list gives -1, which leaves nothing
                // selected.
                if (idx >= listBox.Items.Count) idx = listBox.Items.Count - 1;
                listBox.SelectedIndex = idx;
            }
        };
        btnPanel.Children.Add(removeButton);

        if (isTemplate)
        {
            var upButton = new Button { Content = UIStrings.OPT_NachOben };
            upButton.Click += (_, _) =>
            {
                if (listBox.SelectedItem is ListBoxItem li && li.Tag is Holiday h)
                {
                    int idx = holidays.Items.IndexOf(h);
                    if (idx > 0)
                    {
                        // Moves the entry one slot up by removing and reinserting it, e.g. from
                        // index 2 to index 1. Index 0 is left alone.
                        holidays.Items.RemoveAt(idx);
                        holidays.Items.Insert(idx - 1, h);
                        SyncTemplateToYears(bh);
                        RefreshList();
                        listBox.SelectedIndex = idx - 1;
                    }
                }
            };
            btnPanel.Children.Add(upButton);

            var downButton = new Button { Content = UIStrings.OPT_NachUnten };
            downButton.Click += (_, _) =>
            {
                if (listBox.SelectedItem is ListBoxItem li && li.Tag is Holiday h)
                {
                    int idx = holidays.Items.IndexOf(h);
                    // The upper bound stops the last entry from moving past the end. The idx >= 0
                    // check guards against an entry no longer found in Items.
                    if (idx >= 0 && idx < holidays.Items.Count - 1)
                    {
                        holidays.Items.RemoveAt(idx);
                        holidays.Items.Insert(idx + 1, h);
                        SyncTemplateToYears(bh);
                        RefreshList();
                        listBox.SelectedIndex = idx + 1;
                    }
                }
            };
            btnPanel.Children.Add(downButton);
        }

        var content = new StackPanel { Spacing = 4, Margin = new Avalonia.Thickness(0, 8, 0, 0) };
        content.Children.Add(listBox);
        content.Children.Add(btnPanel);

        return new TabItem { Header = header, Content = content };
    }

    /// <summary>
    /// Builds the editable row content for one holiday. The name is committed only on LostFocus,
    /// and a null text is stored as an empty string.
    /// </summary>
    private StackPanel CreateHolidayRow(Holiday holiday, bool isTemplate)
    {
        var panel = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 6 };

        var nameBox = new TextBox
        {
            Text = holiday.Name,
            Width = 180,
            VerticalAlignment = VerticalAlignment.Center
        };
        nameBox.LostFocus += (_, _) => holiday.Name = nameBox.Text ?? string.Empty;
        panel.Children.Add(nameBox);

        if (isTemplate)
        {
            // Any type other than VariableDate is shown as index 0, the fixed-date item. The
            // handler is attached after construction, so the initial selection writes nothing
            // back.
            var typeCombo = new ComboBox
            {
                Width = 130,
                VerticalAlignment = VerticalAlignment.Center,
                Items =
                {
                    new ComboBoxItem { Content = UIStrings.FestesDatum, Tag = Holiday.Types.FixedDate },
                    new ComboBoxItem { Content = UIStrings.VariablesDatum, Tag = Holiday.Types.VariableDate }
                },
                SelectedIndex = holiday.Type == Holiday.Types.VariableDate ? 1 : 0
            };
            typeCombo.SelectionChanged += (_, _) =>
            {
                if (typeCombo.SelectedItem is ComboBoxItem item && item.Tag is Holiday.Types t)
                    holiday.Type = t;
            };
            panel.Children.Add(typeCombo);
        }

        // In a year tab, a FixedDate holiday shows its day and month as dimmed read-only text. All
        // other cases get editable day and month spinners.
        if (!isTemplate && holiday.Type == Holiday.Types.FixedDate)
        {
            panel.Children.Add(new TextBlock
            {
                Text = string.Format(UIStrings.OPT_AmDatumFormat, holiday.Day, holiday.Month),
                VerticalAlignment = VerticalAlignment.Center,
                Opacity = 0.7
            });
        }
        else
        {
            // The spinner is bounded to 1–31 no matter which month is chosen. Its decimal value is
            // cast to int on each change, and a cleared (null) value leaves Day unchanged.
            var dayUpDown = new NumericUpDown
            {
                Minimum = 1,
                Maximum = 31,
                Value = holiday.Day,
                Width = 80,
                FormatString = "0",
                VerticalAlignment = VerticalAlignment.Center
            };
            dayUpDown.ValueChanged += (_, _) => { if (dayUpDown.Value.HasValue) holiday.Day = (int)dayUpDown.Value.Value; };

            panel.Children.Add(new TextBlock { Text = UIStrings.OPT_TagDoppelpunkt, VerticalAlignment = VerticalAlignment.Center });
            panel.Children.Add(dayUpDown);

            // Same pattern as the day spinner, bounded to 1–12 and written to Month.
            var monthUpDown = new NumericUpDown
            {
                Minimum = 1,
                Maximum = 12,
                Value = holiday.Month,
                Width = 80,
                FormatString = "0",
                VerticalAlignment = VerticalAlignment.Center
            };
            monthUpDown.ValueChanged += (_, _) => { if (monthUpDown.Value.HasValue) holiday.Month = (int)monthUpDown.Value.Value; };

            panel.Children.Add(new TextBlock { Text = UIStrings.OPT_MonatDoppelpunkt, VerticalAlignment = VerticalAlignment.Center });
            panel.Children.Add(monthUpDown);
        }

        return panel;
    }

    /// <summary>
    /// Applies the template list to every entry in HolidayYears, including years without a tab,
    /// then redraws each year tab's list. It runs only from the template buttons; edits inside
    /// template rows do not call it.
    /// </summary>
    private void SyncTemplateToYears(OptionsBusinessHours bh)
    {
        foreach (var year in bh.HolidayYears)
            year.AddOrUpdateHolidaysFromTemplate(bh.HolidayTemplate.Items);
        foreach (var refresh in _yearListRefreshers)
            refresh();
    }
}
