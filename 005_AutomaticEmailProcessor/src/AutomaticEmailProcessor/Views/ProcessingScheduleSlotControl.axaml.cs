/*
 * Avalonia user control that edits one ProcessingTimeSlot: combo boxes, numeric inputs, weekday
 * check boxes and two time pickers, which SetSlot fills from a slot and GetSlot turns back into a
 * new slot. Each input change passes through a handler that refreshes which panels are shown and
 * whether the current settings can ever fire, then raises SlotChanged so the owner can react. The
 * _suspendChange flag ties SetSlot to these handlers, so that loading a slot raises no change
 * events. RemoveRequested passes this control out so that its owner can take it off the screen.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Media;
using CysaVik;
using AutomaticEmailProcessor.Controls;
using AutomaticEmailProcessor.Localization;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace AutomaticEmailProcessor.Views;

public partial class ProcessingScheduleSlotControl : UserControl
{
    /// <summary>
    /// True only while SetSlot is writing values into the inputs; every change handler returns at
    /// once while it is set, so a load neither raises SlotChanged nor refreshes the view for each
    /// input.
    /// </summary>
    private bool _suspendChange;

    public ProcessingScheduleSlotControl()
    {
        // The named inputs used below come from the markup, so they exist only after this call.
        InitializeComponent();
        // The combo items must exist before SetSlot assigns any SelectedIndex, because those
        // indexes point into these lists.
        PopulateComboBoxes();
        TimeFromPicker.TimeChanged += OnTimeInputChanged;
        TimeToPicker.TimeChanged += OnTimeInputChanged;
    }

    /// <summary>
    /// Raised after any user edit, outside SetSlot, and carries no data; listeners call GetSlot to
    /// read the new state.
    /// </summary>
    public event Action? SlotChanged;
    public event Action<ProcessingScheduleSlotControl>? RemoveRequested;
    /// <summary>
    /// Item order matters: SetSlot maps each enum to a list index by its numeric value, so each
    /// list must follow its enum's value order. Each item's Tag holds the enum value that GetSlot
    /// and the visibility checks read back.
    /// </summary>
    private void PopulateComboBoxes()
    {
        RepeatCombo.Items.Clear();
        RepeatCombo.Items.Add(MakeItem(UIStrings.PSched_RepeatEvery, ProcessingTimeSlot.RepeatTypes.Every));
        RepeatCombo.Items.Add(MakeItem(UIStrings.PSched_RepeatEveryFirst, ProcessingTimeSlot.RepeatTypes.EveryFirst));
        RepeatCombo.Items.Add(MakeItem(UIStrings.PSched_RepeatEveryNth, ProcessingTimeSlot.RepeatTypes.EveryNth));
        RepeatCombo.Items.Add(MakeItem(UIStrings.PSched_RepeatEveryNthLast, ProcessingTimeSlot.RepeatTypes.EveryNthLast));
        RepeatCombo.Items.Add(MakeItem(UIStrings.PSched_RepeatEveryLast, ProcessingTimeSlot.RepeatTypes.EveryLast));

        WeekdayCombo.Items.Clear();
        WeekdayCombo.Items.Add(MakeItem(UIStrings.PSched_WeekdaySpecific, ProcessingTimeSlot.WeekdayTypes.SpecificDays));
        WeekdayCombo.Items.Add(MakeItem(UIStrings.PSched_WeekdayWorkdaysExSat, ProcessingTimeSlot.WeekdayTypes.WorkdaysExcludingSaturday));
        WeekdayCombo.Items.Add(MakeItem(UIStrings.PSched_WeekdayWorkdaysIncSat, ProcessingTimeSlot.WeekdayTypes.WorkdaysIncludingSaturday));
        WeekdayCombo.Items.Add(MakeItem(UIStrings.PSched_WeekdayDay, ProcessingTimeSlot.WeekdayTypes.Day));

        PeriodCombo.Items.Clear();
        PeriodCombo.Items.Add(MakeItem(UIStrings.PSched_PeriodNone, ProcessingTimeSlot.PeriodTypes.None));
        PeriodCombo.Items.Add(MakeItem(UIStrings.PSched_PeriodOfWeek, ProcessingTimeSlot.PeriodTypes.OfWeek));
        PeriodCombo.Items.Add(MakeItem(UIStrings.PSched_PeriodOfMonth, ProcessingTimeSlot.PeriodTypes.OfMonth));
        PeriodCombo.Items.Add(MakeItem(UIStrings.PSched_PeriodOfYear, ProcessingTimeSlot.PeriodTypes.OfYear));

        TimeTypeCombo.Items.Clear();
        TimeTypeCombo.Items.Add(MakeItem(UIStrings.PSched_TimeFromTo, ProcessingTimeSlot.TimeTypes.FromTo));
        TimeTypeCombo.Items.Add(MakeItem(UIStrings.PSched_TimeAt, ProcessingTimeSlot.TimeTypes.At));

        CatchUpUnitCombo.Items.Clear();
        CatchUpUnitCombo.Items.Add(MakeItem(UIStrings.PSched_CatchUpUnitMinutes, ProcessingTimeSlot.CatchUpUnits.Minutes));
        CatchUpUnitCombo.Items.Add(MakeItem(UIStrings.PSched_CatchUpUnitHours, ProcessingTimeSlot.CatchUpUnits.Hours));
        CatchUpUnitCombo.Items.Add(MakeItem(UIStrings.PSched_CatchUpUnitDays, ProcessingTimeSlot.CatchUpUnits.Days));
    }

    private static ComboBoxItem MakeItem(string content, object tag)
        => new() { Content = content, Tag = tag };
    /// <summary>
    /// A null slot leaves the inputs unchanged. The try/finally clears the suppress flag even if an
    /// assignment throws, so later edits still raise events.
    /// </summary>
    public void SetSlot(ProcessingTimeSlot? slot)
    {
        if (slot == null) return;
        _suspendChange = true;
        try
        {
            // Casting the enum to int as an index takes for granted that the value order matches
            // the order in PopulateComboBoxes.
            RepeatCombo.SelectedIndex = (int)slot.RepeatType;
            RepeatNthInput.Value = slot.RepeatNth;
            WeekdayCombo.SelectedIndex = (int)slot.WeekdayType;
            DayOfMonthInput.Value = slot.DayOfMonth;
            MoCheck.IsChecked = slot.Weekdays.Contains(DayOfWeek.Monday);
            DiCheck.IsChecked = slot.Weekdays.Contains(DayOfWeek.Tuesday);
            MiCheck.IsChecked = slot.Weekdays.Contains(DayOfWeek.Wednesday);
            DoCheck.IsChecked = slot.Weekdays.Contains(DayOfWeek.Thursday);
            FrCheck.IsChecked = slot.Weekdays.Contains(DayOfWeek.Friday);
            SaCheck.IsChecked = slot.Weekdays.Contains(DayOfWeek.Saturday);
            SoCheck.IsChecked = slot.Weekdays.Contains(DayOfWeek.Sunday);
            PeriodCombo.SelectedIndex = (int)slot.PeriodType;
            // The time type is mapped explicitly, At to index 1 and any other value to index 0,
            // instead of casting it like the other combos.
            TimeTypeCombo.SelectedIndex = slot.TimeType == ProcessingTimeSlot.TimeTypes.At ? 1 : 0;
            // Only the time of day is shown; GetSlot adds it back onto TimeBaseDate, so a stored
            // 08:30 on any date comes back as TimeBaseDate plus 08:30.
            TimeFromPicker.Time = slot.TimeFrom.TimeOfDay;
            TimeToPicker.Time = slot.TimeTo.TimeOfDay;
            CatchUpEnabledCheck.IsChecked = slot.EnableCatchUp;
            CatchUpValueInput.Value = slot.CatchUpValue;
            CatchUpUnitCombo.SelectedIndex = (int)slot.CatchUpUnit;
            // Called directly because the suppressed handlers do not refresh panels or the hint
            // during the load.
            UpdateVisibility();
        }
        finally
        {
            _suspendChange = false;
        }
    }

    /// <summary>
    /// Builds a new slot from the current inputs. A combo whose item has no Tag, or a numeric input
    /// left empty, takes a fallback: Every, SpecificDays, None, FromTo and Minutes, and for the
    /// numbers 1, 1 and 30.
    /// </summary>
    public ProcessingTimeSlot GetSlot()
        => new()
        {
            RepeatType = (ProcessingTimeSlot.RepeatTypes)(((ComboBoxItem)RepeatCombo.SelectedItem!).Tag ?? ProcessingTimeSlot.RepeatTypes.Every),
            RepeatNth = (int)(RepeatNthInput.Value ?? 1),
            WeekdayType = (ProcessingTimeSlot.WeekdayTypes)(((ComboBoxItem)WeekdayCombo.SelectedItem!).Tag ?? ProcessingTimeSlot.WeekdayTypes.SpecificDays),
            DayOfMonth = (int)(DayOfMonthInput.Value ?? 1),
            PeriodType = (ProcessingTimeSlot.PeriodTypes)(((ComboBoxItem)PeriodCombo.SelectedItem!).Tag ?? ProcessingTimeSlot.PeriodTypes.None),
            TimeType = (ProcessingTimeSlot.TimeTypes)(((ComboBoxItem)TimeTypeCombo.SelectedItem!).Tag ?? ProcessingTimeSlot.TimeTypes.FromTo),
            TimeFrom = ProcessingTimeSlot.TimeBaseDate.Add(TimeFromPicker.Time),
            TimeTo = ProcessingTimeSlot.TimeBaseDate.Add(TimeToPicker.Time),
            EnableCatchUp = CatchUpEnabledCheck.IsChecked ?? false,
            CatchUpValue = (int)(CatchUpValueInput.Value ?? 30),
            CatchUpUnit = (ProcessingTimeSlot.CatchUpUnits)(((ComboBoxItem)CatchUpUnitCombo.SelectedItem!).Tag ?? ProcessingTimeSlot.CatchUpUnits.Minutes),
            Weekdays = new HashSet<DayOfWeek>(GetCheckedWeekdays()),
        };

    /// <summary>
    /// Yields the checked days in Monday-to-Sunday order, reading the check boxes lazily each time
    /// the sequence is enumerated.
    /// </summary>
    private IEnumerable<DayOfWeek> GetCheckedWeekdays()
    {
        if (MoCheck.IsChecked == true) yield return DayOfWeek.Monday;
        if (DiCheck.IsChecked == true) yield return DayOfWeek.Tuesday;
        if (MiCheck.IsChecked == true) yield return DayOfWeek.Wednesday;
        if (DoCheck.IsChecked == true) yield return DayOfWeek.Thursday;
        if (FrCheck.IsChecked == true) yield return DayOfWeek.Friday;
        if (SaCheck.IsChecked == true) yield return DayOfWeek.Saturday;
        if (SoCheck.IsChecked == true) yield return DayOfWeek.Sunday;
    }

    /// <summary>
    /// Shows only the inputs that the selected types use. With no selected item, the ?. chain falls
    /// back to the same defaults GetSlot uses.
    /// </summary>
    private void UpdateVisibility()
    {
        var repeatType = (ProcessingTimeSlot.RepeatTypes)(((ComboBoxItem)RepeatCombo.SelectedItem!)?.Tag ?? ProcessingTimeSlot.RepeatTypes.Every);
        var weekdayType = (ProcessingTimeSlot.WeekdayTypes)(((ComboBoxItem)WeekdayCombo.SelectedItem!)?.Tag ?? ProcessingTimeSlot.WeekdayTypes.SpecificDays);
        var timeType = (ProcessingTimeSlot.TimeTypes)(((ComboBoxItem)TimeTypeCombo.SelectedItem!)?.Tag ?? ProcessingTimeSlot.TimeTypes.FromTo);
        // The N input matters only for the two "Nth" repeat types.
        RepeatNthPanel.IsVisible = repeatType is ProcessingTimeSlot.RepeatTypes.EveryNth or ProcessingTimeSlot.RepeatTypes.EveryNthLast;
        WeekdaysPanel.IsVisible = weekdayType == ProcessingTimeSlot.WeekdayTypes.SpecificDays;
        DayOfMonthPanel.IsVisible = weekdayType == ProcessingTimeSlot.WeekdayTypes.Day;
        // A range shows the "to" picker. A single time (At) hides it and shows the catch-up
        // settings instead.
        bool isRange = timeType == ProcessingTimeSlot.TimeTypes.FromTo;
        TimeToPicker.IsVisible = isRange;
        ToLabel.IsVisible = isRange;
        CatchUpPanel.IsVisible = !isRange;
        // Called last because the result depends on the selections just read.
        UpdateDeadConfigHint();
    }
    /// <summary>
    /// Marks the control when the current settings can never fire, showing the hint and swapping
    /// the border to a fixed color; otherwise the border takes the theme resource "Theme.Border".
    /// </summary>
    private void UpdateDeadConfigHint()
    {
        var isDead = IsCurrentConfigurationDead();
        DeadConfigHint.IsVisible = isDead;
        SlotBorder.BorderBrush = isDead
            ? new SolidColorBrush(Color.Parse("#ef4444"))
            : (IBrush)Application.Current!.FindResource("Theme.Border")!;
    }
    /// <summary>
    /// Returns true in any of these cases: specific days with no day checked, an Nth repeat with N
    /// empty or below 1, a from-to range whose start equals its end, or a single time with catch-up
    /// turned off.
    /// </summary>
    private bool IsCurrentConfigurationDead()
    {
        var weekdayType = (ProcessingTimeSlot.WeekdayTypes)(((ComboBoxItem)WeekdayCombo.SelectedItem!)?.Tag ?? ProcessingTimeSlot.WeekdayTypes.SpecificDays);
        // Any() stops at the first checked day, so ticking Monday alone is enough to pass.
        if (weekdayType == ProcessingTimeSlot.WeekdayTypes.SpecificDays && !GetCheckedWeekdays().Any())
            return true;
        var repeatType = (ProcessingTimeSlot.RepeatTypes)(((ComboBoxItem)RepeatCombo.SelectedItem!)?.Tag ?? ProcessingTimeSlot.RepeatTypes.Every);
        // An empty input counts as 0 here, so it is flagged, while GetSlot would store 1 for it.
        if ((repeatType is ProcessingTimeSlot.RepeatTypes.EveryNth or ProcessingTimeSlot.RepeatTypes.EveryNthLast)
            && (RepeatNthInput.Value ?? 0) < 1)
            return true;
        var timeType = (ProcessingTimeSlot.TimeTypes)(((ComboBoxItem)TimeTypeCombo.SelectedItem!)?.Tag ?? ProcessingTimeSlot.TimeTypes.FromTo);
        if (timeType == ProcessingTimeSlot.TimeTypes.FromTo)
        {
            // Equal times give an empty range, e.g. 09:00 to 09:00.
            if (TimeFromPicker.Time == TimeToPicker.Time) return true;
        }
        else
        {
            if (!(CatchUpEnabledCheck.IsChecked ?? false)) return true;
        }
        return false;
    }
    /// <summary>
    /// Only a selection change can show or hide panels, so this handler alone runs the full
    /// UpdateVisibility; the other handlers refresh just the hint.
    /// </summary>
    private void OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suspendChange) return;
        UpdateVisibility();
        SlotChanged?.Invoke();
    }
    /// <summary>
    /// Numeric edits cannot change which panels are shown, but N below 1 can change the hint.
    /// </summary>
    private void OnNumericChanged(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suspendChange) return;
        UpdateDeadConfigHint();
        SlotChanged?.Invoke();
    }

    private void OnCheckChanged(object? sender, RoutedEventArgs e)
    {
        if (_suspendChange) return;
        UpdateDeadConfigHint();
        SlotChanged?.Invoke();
    }

    /// <summary>
    /// Attached to both time pickers in the constructor, since equal from and to times change the
    /// hint.
    /// </summary>
    private void OnTimeInputChanged(object? sender, TimeSpan e)
    {
        if (_suspendChange) return;
        UpdateDeadConfigHint();
        SlotChanged?.Invoke();
    }

    /// <summary>
    /// The owner receives this control so it can tell which slot to remove; the event carries no
    /// slot data and does not remove anything itself.
    /// </summary>
    private void OnRemoveClick(object? sender, RoutedEventArgs e)
    {
        RemoveRequested?.Invoke(this);
    }
}
