/*
 * Shows a dialog for choosing one source to import a filter module from: a "recent" list on top
 * and a search-filtered list of all sources below. SetSources fills both lists and reruns the
 * filter, and each change to the search text refilters the lower list. The two selection handlers
 * clear the other list's selection so that CurrentSelection points at one entry. Enter, a double
 * tap or OK all go through Accept, which stores the choice and closes the dialog with true. Cancel
 * closes it with false.
 */
using System.Collections.Generic;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Input;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

/// <summary>
/// Dialog zum Start einer Übernahme eines Filter-Moduls: zuoberst die
/// zuletzt geöffneten Vorlagen, darunter alle Profile und Vorlagen.
/// Ein Doppelklick oder Enter übernimmt den markierten Eintrag.
/// </summary>
public partial class FilterImportWindow : Window
{
    /// <summary>
    /// Holds the unfiltered sources. It is empty until SetSources runs, so the header first reads
    /// "(0 / 0)".
    /// </summary>
    private List<FilterImportSource> _all = new();
    /// <summary>
    /// Set while one handler clears the other list. The SelectionChanged event that this clearing
    /// raises then returns early instead of running the handler logic again.
    /// </summary>
    private bool _syncingSelection;

    public FilterImportWindow()
    {
        InitializeComponent();

        // PropertyChanged fires for every property, so only changes to Text refilter the list.
        SearchBox.PropertyChanged += (_, e) =>
        {
            if (e.Property == TextBox.TextProperty)
                ApplyFilter();
        };
        SearchBox.KeyDown += OnSearchKeyDown;
        AllList.KeyDown += OnListKeyDown;
        RecentList.KeyDown += OnListKeyDown;

        Opened += (_, _) => SearchBox.Focus();

        // Stays hidden until SetSources supplies at least one recent entry.
        RecentPanel.IsVisible = false;
        ApplyFilter();
    }

    /// <summary>Der im Dialog gewählte Eintrag (nach OK).</summary>
    public FilterImportSource? SelectedSource { get; private set; }

    /// <summary>
    /// Befüllt die Listen: <paramref name="sources"/> sind alle Profile und
    /// Vorlagen, <paramref name="recent"/> ist die Zeile oben.
    /// </summary>
    public void SetSources(IEnumerable<FilterImportSource> sources,
                           IEnumerable<FilterImportSource> recent)
    {
        // A null argument becomes an empty list, so later Count checks need no null checks.
        _all = sources?.ToList() ?? [];
        var recentList = recent?.ToList() ?? [];

        RecentList.ItemsSource = recentList;
        RecentPanel.IsVisible = recentList.Count > 0;

        // ApplyFilter may mark the first match in the lower list. CurrentSelection prefers the
        // recent list, though, so the recent entry chosen below wins.
        ApplyFilter();

        // die zuletzt geöffnete Vorlage vorab markieren
        if (recentList.Count > 0)
            RecentList.SelectedIndex = 0;
    }

    /// <summary>Die aktuell sichtbaren Einträge.</summary>
    public IReadOnlyList<FilterImportSource> VisibleSources
        => AllList.ItemsSource as IReadOnlyList<FilterImportSource>
           ?? new List<FilterImportSource>();

    private void ApplyFilter()
    {
        var filtered = FilterImportHelper.Filter(_all, SearchBox.Text);
        AllList.ItemsSource = filtered;

        // For example, 3 matches out of 10 sources gives the label followed by "(3 / 10)".
        AllHeader.Text = $"{UIStrings.PH_AlleProfile} ({filtered.Count} / {_all.Count})";

        // ohne Auswahl in der oberen Liste den ersten Treffer markieren
        if (filtered.Count > 0 && RecentList.SelectedItem == null)
            AllList.SelectedIndex = 0;

        UpdateOkButton();
    }

    /// <summary>
    /// If both lists somehow hold a selection, the recent list takes precedence.
    /// </summary>
    private FilterImportSource? CurrentSelection
        => (RecentList.SelectedItem ?? AllList.SelectedItem) as FilterImportSource;

    private void UpdateOkButton()
    {
        OkButton.IsEnabled = CurrentSelection != null;
    }

    private void OnRecentSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_syncingSelection)
            return;

        if (RecentList.SelectedItem != null)
        {
            _syncingSelection = true;
            try { AllList.SelectedItem = null; }
            finally { _syncingSelection = false; }
        }
        UpdateOkButton();
    }

    private void OnAllSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_syncingSelection)
            return;

        if (AllList.SelectedItem != null)
        {
            _syncingSelection = true;
            try { RecentList.SelectedItem = null; }
            finally { _syncingSelection = false; }
        }
        UpdateOkButton();
    }

    private void OnSearchKeyDown(object? sender, KeyEventArgs e)
    {
        switch (e.Key)
        {
            case Key.Enter:
                Accept();
                e.Handled = true;
                break;
            // Arrow down moves focus from the search box into the full list for keyboard
            // navigation.
            case Key.Down:
                AllList.Focus();
                e.Handled = true;
                break;
        }
    }

    private void OnListKeyDown(object? sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter)
        {
            Accept();
            e.Handled = true;
        }
    }

    private void OnListDoubleTapped(object? sender, Avalonia.Input.TappedEventArgs e)
    {
        Accept();
    }

    private void OnOkClick(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        Accept();
    }

    private void OnCancelClick(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        Close(false);
    }

    /// <summary>
    /// Does nothing when nothing is selected, so Enter on an empty result keeps the dialog open.
    /// </summary>
    private void Accept()
    {
        var selected = CurrentSelection;
        if (selected == null)
            return;

        SelectedSource = selected;
        // The true passed to Close becomes the dialog result that the caller receives.
        Close(true);
    }
}
