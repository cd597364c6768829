/*
 * Shows inactive profiles in a grid and lets the user open one or turn off warnings for the
 * checked ones. The caller turns hits into rows with BuildRows, passes them to SetRows, and
 * supplies the DisableWarning callback that does the actual disabling. After the window closes,
 * the caller reads OpenProfileId. Button states are recomputed whenever the selection, the row
 * collection or any row's IsChecked changes.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.VisualTree;
using CysaVik;
using ProfileInactivityChecker = CysaVik.ProfileInactivityChecker;
using AutomaticEmailProcessor.Localization;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace AutomaticEmailProcessor.Views;

public partial class InactiveProfilesWindow : Window
{
    public ObservableCollection<InactiveProfileRow> Rows { get; } =
        new ObservableCollection<InactiveProfileRow>();

    public InactiveProfilesWindow()
    {
        InitializeComponent();
        ProfilesGrid.ItemsSource = Rows;
        ProfilesGrid.SelectionChanged += (_, _) => UpdateButtons();
        Rows.CollectionChanged += (_, _) => UpdateButtons();
        UpdateButtons();
    }

    /// <summary>
    /// Only OpenSelected sets this, just before closing, so it stays null when the window is closed
    /// any other way.
    /// </summary>
    public int? OpenProfileId { get; private set; }

    /// <summary>Deactivates warnings for the given profile ids.</summary>
    public Func<IReadOnlyCollection<int>, int>? DisableWarning { get; set; }

    public void SetRows(IEnumerable<InactiveProfileRow> rows)
    {
        Rows.Clear();
        foreach (var row in rows)
        {
            // Checking a box changes neither the selection nor the collection, so each row needs
            // its own handler to refresh the Disable button.
            row.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(InactiveProfileRow.IsChecked))
                    UpdateButtons();
            };
            Rows.Add(row);
        }

        // Preselecting the first row makes Open usable at once.
        if (Rows.Count > 0)
            ProfilesGrid.SelectedIndex = 0;
        UpdateButtons();
    }

    public static List<InactiveProfileRow> BuildRows(
        IEnumerable<ProfileInactivityHit> hits,
        DateTime nowUtc)
    {
        var list = new List<InactiveProfileRow>();
        foreach (var hit in hits)
        {
            var general = hit.Profile?.General;
            // Hits without a profile or General section are skipped, so the list can be shorter
            // than the hits.
            if (general == null)
                continue;
            var last = ProfileInactivityChecker.FormatLastEvidence(hit);
            list.Add(new InactiveProfileRow
            {
                ProfileId = general.Id,
                Name = general.Name ?? string.Empty,
                DaysSince = Math.Max(0,
                    ProfileInactivityChecker.DaysSinceLastActivity(hit.Profile, nowUtc)),
                PeriodDays = hit.Days,
                LastMatchText = last
            });
        }

        return list;
    }

    public IReadOnlyList<int> CheckedProfileIds =>
        Rows.Where(r => r.IsChecked).Select(r => r.ProfileId).ToList();

    public int? SelectedProfileId
    {
        get
        {
            // Contains guards against a selected item that has already been removed from Rows.
            if (ProfilesGrid.SelectedItem is InactiveProfileRow row &&
                Rows.Contains(row))
            {
                return row.ProfileId;
            }

            return null;
        }
    }

    private void UpdateButtons()
    {
        // Open needs a selected row, and Disable needs at least one checked row.
        if (OpenButton != null)
            OpenButton.IsEnabled = ProfilesGrid?.SelectedItem is InactiveProfileRow;
        if (DisableButton != null)
            DisableButton.IsEnabled = Rows.Any(r => r.IsChecked);
    }

    public void OpenSelected()
    {
        if (SelectedProfileId is not int id)
            return;
        OpenProfileId = id;
        Close();
    }

    public int DisableCheckedWarnings()
    {
        var checkedIds = CheckedProfileIds;
        if (checkedIds.Count == 0)
            return 0;
        // With no callback set, the result is 0, but the checked rows are still removed below.
        var inputs = DisableWarning?.Invoke(checkedIds) ?? 0;
        // ToList takes a snapshot first, because removing items while enumerating Rows directly
        // would modify the collection being iterated.
        foreach (var row in Rows.Where(r => r.IsChecked).ToList())
            Rows.Remove(row);
        // An empty list closes the window; otherwise, if the selection was removed, the first
        // remaining row is selected.
        if (Rows.Count == 0)
            Close();
        else if (ProfilesGrid.SelectedItem is not InactiveProfileRow cur || !Rows.Contains(cur))
            ProfilesGrid.SelectedItem = Rows[0];
        UpdateButtons();
        return inputs;
    }

    private void OnOpenClick(object? sender, RoutedEventArgs e) => OpenSelected();

    private void OnDisableClick(object? sender, RoutedEventArgs e) => DisableCheckedWarnings();

    private void OnCloseClick(object? sender, RoutedEventArgs e) => Close();

    private void OnRowDoubleTapped(object? sender, TappedEventArgs e)
    {
        // double-tap on header shouldn't navigate
        if (e.Source is not Control v || v.FindAncestorOfType<DataGridRow>() == null)
            return;
        OpenSelected();
    }
}
