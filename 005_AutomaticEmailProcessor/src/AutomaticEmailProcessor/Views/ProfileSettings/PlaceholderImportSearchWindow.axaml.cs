/*
 * Lets the user pick one entry from a searchable list of sources, each combining a profile, a task
 * and a value. SetSources stores the full list; every change to the search text refilters it,
 * shows the matches and selects the first one. Enter, a double-tap or OK stores the selected entry
 * in SelectedSource and closes the window with true. Cancel closes it with false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public sealed class PlaceholderImportSource
{
    public int    ProfileId   { get; init; }
    public Guid   TaskId      { get; init; }
    public string ProfileName { get; init; } = string.Empty;
    public string TaskLabel   { get; init; } = string.Empty;
    public string Value       { get; init; } = string.Empty;

    /// <summary>
    /// Joins the profile id and the task Guid in "N" format (32 hex digits, no hyphens), e.g.
    /// profile 7 gives "7:" followed by those digits.
    /// </summary>
    public string Key => BuildKey(ProfileId, TaskId);
    public string Title => ProfileName + " / " + TaskLabel;

    public static string BuildKey(int profileId, Guid taskId)
        => $"{profileId}:{taskId:N}";
}

public partial class PlaceholderImportSearchWindow : Window
{
    /// <summary>
    /// This unfiltered list is the input to every filter pass, so SetSources must replace it.
    /// </summary>
    private List<PlaceholderImportSource> _all = new();

    public PlaceholderImportSearchWindow()
    {
        InitializeComponent();

        SearchBox.PropertyChanged += (_, e) =>
        {
            // Only changes to the text refilter the list, not other property changes.
            if (e.Property == TextBox.TextProperty) ApplyFilter();
        };

        SearchBox.KeyDown += OnSearchKeyDown;
        ResultList.KeyDown += OnListKeyDown;

        Opened += (_, _) => SearchBox.Focus();

        // Runs once on the empty list so the count text and OK button start out consistent.
        ApplyFilter();
    }

    public PlaceholderImportSource? SelectedSource { get; private set; }

    public void SetSources(IEnumerable<PlaceholderImportSource>? sources)
    {
        // A null input becomes an empty list.
        _all = sources?.ToList() ?? new List<PlaceholderImportSource>();
        ApplyFilter();
    }

    public IReadOnlyList<PlaceholderImportSource> VisibleSources
        => ResultList.ItemsSource as IReadOnlyList<PlaceholderImportSource>
           ?? new List<PlaceholderImportSource>();

    private void ApplyFilter()
    {
        var filtered = PlaceholderImportMenuBuilder.Filter(_all, SearchBox.Text);
        ResultList.ItemsSource = filtered;
        // Selecting the first match lets Enter in the search box accept it at once.
        if (filtered.Count > 0)
            ResultList.SelectedIndex = 0;
        CountText.Text = string.Format(UIStrings.PH_SucheTreffer, filtered.Count, _all.Count);
        OkButton.IsEnabled = ResultList.SelectedItem is not null;
    }

    private void OnSearchKeyDown(object? sender, KeyEventArgs e)
    {
        switch (e.Key)
        {
            case Key.Enter:
                Accept();
                e.Handled = true;
                break;
            case Key.Down:
                // The Down key moves focus into the list so the user can choose with the arrow
                // keys.
                ResultList.Focus();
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

    private void OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        OkButton.IsEnabled = ResultList.SelectedItem is not null;
    }

    private void OnListDoubleTapped(object? sender, TappedEventArgs e) => Accept();

    private void OnOkClick(object? sender, RoutedEventArgs e) => Accept();

    private void OnCancelClick(object? sender, RoutedEventArgs e) => Close(false);

    private void Accept()
    {
        // With no selection this does nothing, so the window stays open.
        if (ResultList.SelectedItem is not PlaceholderImportSource src) return;
        SelectedSource = src;
        Close(true);
    }
}
