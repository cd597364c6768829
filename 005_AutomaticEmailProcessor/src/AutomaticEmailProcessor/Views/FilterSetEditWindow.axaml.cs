/*
 * Lets the user edit a filter set's criteria list and its AND/OR logic in a modal window, working
 * on a JSON-cloned copy so that nothing reaches the caller's object until OK is pressed.
 * SetFilterSet must be called before the window is shown: it clones the input, migrates the logic
 * mode and fills the grid. Each edit handler changes the working copy's Criteria list and then
 * rebuilds the grid rows from it through RefreshGrid. OK writes the criteria and logic back into
 * the original instance and closes with true, while Cancel closes with false.
 */
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.Views.ProfileSettings;
using Avalonia.Controls;
using Avalonia.Interactivity;
using System.Text.Json;

namespace AutomaticEmailProcessor.Views;

/// <summary>
/// Reusable window for editing a FilterSet (AND/OR logic + criteria tree).
/// </summary>
public partial class FilterSetEditWindow : Window
{
   private FilterSet? _filterSet;
   private FilterSet? _original;
   private string? _originalJson;
   /// <summary>
   /// Set while rows are rebuilt, so that a connector-change callback fired during the rebuild does
   /// not start a second, nested RefreshGrid.
   /// </summary>
   private bool _refreshing;

   public string WindowTitle { get; set; } = UIStrings.PS_Ausnahmen;
   public string HintText { get; set; } = UIStrings.PS_AusnahmenHinweis;

   public FilterSetEditWindow()
   {
      InitializeComponent();
      DataContext = this;
   }

   public void SetFilterSet(FilterSet? filterSet, string? title = null, string? hint = null)
   {
      // A null input is replaced by an empty FilterSet, so the edit handlers always have a list to
      // work on.
      _original = filterSet ?? new FilterSet();
      _originalJson = JsonSerializer.Serialize(_original); // deep copy via JSON round-trip
      _filterSet = JsonSerializer.Deserialize<FilterSet>(_originalJson) ?? new FilterSet();

      if (!string.IsNullOrEmpty(title))
         WindowTitle = title;
      if (!string.IsNullOrEmpty(hint))
         HintText = hint;

      // Migration touches only the working copy, so the original keeps its old logic value unless
      // OK writes Logic back.
      FilterDisplayHelper.MigrateLogicMode(_filterSet);

      RefreshGrid();
   }

   private void RefreshGrid()
   {
      _refreshing = true;
      try
      {
         var rows = FilterDisplayHelper.BuildRows(_filterSet!);
         foreach (var row in rows)
            row.OnConnectorChanged = OnConnectorChangedCallback;
         // Clearing ItemsSource before assigning the new list resets the grid's rows.
         CriteriaGrid.ItemsSource = null;
         CriteriaGrid.ItemsSource = rows;
      }
      finally
      {
         _refreshing = false;
      }
   }

   private void OnConnectorChangedCallback()
   {
      if (!_refreshing)
         RefreshGrid();
   }

   private async void OnAddCriteria(object? sender, RoutedEventArgs e)
   {
      if (_filterSet == null)
         return;
      if (!ServiceLocator.TryGet<WindowService>(out var windowService))
         return;

      var dialog = new FilterCriteriaEditWindow();
      await windowService!.ShowDialogAsync(dialog);
      // ApplyTo is given null as the existing criterion here, and the grid is rebuilt only when it
      // reports true.
      if (dialog.ApplyTo(_filterSet, null))
         RefreshGrid();
   }

   private async void OnEditCriteria(object? sender, RoutedEventArgs e)
   {
      if (_filterSet == null || CriteriaGrid.SelectedItem is not FilterCriteriaRow row)
         return;
      if (!ServiceLocator.TryGet<WindowService>(out var windowService))
         return;

      var dialog = new FilterCriteriaEditWindow(row.Source);
      await windowService!.ShowDialogAsync(dialog);
      if (dialog.ApplyTo(_filterSet, row.Source))
         RefreshGrid();
   }

   private void OnRemoveCriteria(object? sender, RoutedEventArgs e)
   {
      if (_filterSet == null || CriteriaGrid.SelectedItem is not FilterCriteriaRow row)
         return;

      // Removal is by object reference, because row.Source is the criterion behind the selected
      // row.
      _filterSet.Criteria.Remove(row.Source);
      RefreshGrid();
   }

   private void OnMoveUp(object? sender, RoutedEventArgs e)
   {
      if (_filterSet == null || CriteriaGrid.SelectedItem is not FilterCriteriaRow row)
         return;

      int index = _filterSet.Criteria.IndexOf(row.Source);
      // Index 0 is already at the top, and -1 means the item was not found. For example, index 2
      // swaps items 2 and 1, and then row 1 is reselected because RefreshGrid replaced the rows.
      if (index <= 0)
         return;

      (_filterSet.Criteria[index], _filterSet.Criteria[index - 1]) = (_filterSet.Criteria[index - 1], _filterSet.Criteria[index]);
      RefreshGrid();
      CriteriaGrid.SelectedIndex = index - 1;
   }

   private void OnMoveDown(object? sender, RoutedEventArgs e)
   {
      if (_filterSet == null || CriteriaGrid.SelectedItem is not FilterCriteriaRow row)
         return;

      int index = _filterSet.Criteria.IndexOf(row.Source);
      // With three criteria, index 2 is the last one and the method returns early, as it does for
      // -1 (not found).
      if (index < 0 || index >= _filterSet.Criteria.Count - 1)
         return;

      (_filterSet.Criteria[index], _filterSet.Criteria[index + 1]) = (_filterSet.Criteria[index + 1], _filterSet.Criteria[index]);
      RefreshGrid();
      CriteriaGrid.SelectedIndex = index + 1;
   }

   private void OnToggleActive(object? sender, RoutedEventArgs e)
   {
      if (_filterSet == null || CriteriaGrid.SelectedItem is not FilterCriteriaRow row)
         return;

      row.Source.Active = !row.Source.Active;
      RefreshGrid();
      // The button label is read from the grid's selection after the rows have been rebuilt.
      UpdateToggleActiveButton();
   }

   private void OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
   {
      UpdateToggleActiveButton();
   }

   private void UpdateToggleActiveButton()
   {
      if (CriteriaGrid.SelectedItem is FilterCriteriaRow row)
         ToggleActiveButton.Content = row.Source.Active ? UIStrings.Deaktivieren : UIStrings.Aktivieren;
      else
         ToggleActiveButton.Content = UIStrings.Aktivieren;
   }

   private void OnGridDoubleTapped(object? sender, Avalonia.Input.TappedEventArgs e)
   {
      // A double-tap reuses the edit handler, which reads the selection itself.
      if (CriteriaGrid.SelectedItem is FilterCriteriaRow)
         OnEditCriteria(sender, new RoutedEventArgs());
   }

   private void OnOkClick(object? sender, RoutedEventArgs e)
   {
      // Copy edited data back to original object
      _original!.Criteria.Clear();
      // The criterion objects themselves move into the original's list, so it ends up sharing them
      // with the working copy.
      foreach (var c in _filterSet!.Criteria)
         _original.Criteria.Add(c);
      _original.Logic = _filterSet.Logic;
      Close(true);
   }

   private void OnCancelClick(object? sender, RoutedEventArgs e)
   {
      // The false result tells the caller that the working copy was discarded and the original was
      // left unchanged.
      Close(false);
   }
}
