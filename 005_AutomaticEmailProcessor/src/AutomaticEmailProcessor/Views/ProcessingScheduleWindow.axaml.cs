/*
 * Lets the user edit a list of processing time slots in a dialog. Each slot is shown by its own
 * slot control, held both in the panel and in a parallel list. Setting TimeSlots rebuilds both
 * from scratch, and reading it asks each control for its current slot. Adding, changing or
 * removing a slot refreshes a summary line. OK closes with true and Cancel with false.
 */
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using AutomaticEmailProcessor.Localization;
using CysaVik;

namespace AutomaticEmailProcessor.Views;

public partial class ProcessingScheduleWindow : Window
{
    /// <summary>
    /// Kept in step with SlotsPanel.Children; its order is the order TimeSlots returns.
    /// </summary>
    private readonly System.Collections.Generic.List<ProcessingScheduleSlotControl> _slotControls = new();

    public ProcessingScheduleWindow()
    {
        InitializeComponent();
        UpdateSummary();
    }

    public System.Collections.Generic.List<ProcessingTimeSlot> TimeSlots
    {
        get
        {
            // Builds a new list on every read from the controls' current values.
            return _slotControls.Select(c => c.GetSlot()).ToList();
        }
        set
        {
            SlotsPanel.Children.Clear();
            _slotControls.Clear();

            // A null value leaves the window with no slots instead of throwing.
            if (value != null)
            {
                foreach (ProcessingTimeSlot slot in value)
                {
                    AddSlotControl(slot);
                }
            }
            UpdateSummary();
        }
    }

    private void AddSlotControl(ProcessingTimeSlot slot)
    {
        var control = new ProcessingScheduleSlotControl();
        control.SetSlot(slot);
        // Both handlers are detached again on removal, so a removed control no longer refreshes
        // the summary.
        control.SlotChanged += UpdateSummary;
        control.RemoveRequested += OnSlotRemoveRequested;

        SlotsPanel.Children.Add(control);
        _slotControls.Add(control);
    }

    private void OnSlotRemoveRequested(ProcessingScheduleSlotControl control)
    {
        SlotsPanel.Children.Remove(control);
        _slotControls.Remove(control);
        control.SlotChanged -= UpdateSummary;
        control.RemoveRequested -= OnSlotRemoveRequested;
        UpdateSummary();
    }

    private void OnAddSlotClick(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        AddSlotControl(new ProcessingTimeSlot());
        // AddSlotControl does not refresh the summary itself, so the click handler does.
        UpdateSummary();
    }

    private void UpdateSummary()
    {
        // Skips the refresh if the summary control is not present.
        if (SummaryText == null) return;

        System.Collections.Generic.List<ProcessingTimeSlot> slots = _slotControls.Select(c => c.GetSlot()).ToList();
        SummaryText.Text = slots.Count == 0
            ? UIStrings.PSched_NoSlots
            : ProcessingScheduleValidator.GetScheduleSummary(slots);

        if (EmptyHint != null)
            EmptyHint.IsVisible = slots.Count == 0;
    }

    private void OnOkClick(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        Close(true);
    }

    private void OnCancelClick(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        Close(false);
    }
}
