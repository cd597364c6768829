using System;
using System.Collections.Generic;
using System.Linq;
using CysaVik;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Threading;
using AutomaticEmailProcessor.ViewModels;
using System.Collections.Specialized;
using System.ComponentModel;

namespace AutomaticEmailProcessor.Views
{
    public partial class ProfileListView : UserControl
    {
        private ProfileListViewModel? _currentVm;
        private Action<List<ProfileItemViewModel>>? _requestSelectHandler;
        private NotifyCollectionChangedEventHandler? _itemsChangedHandler;

        // last sort applied through a header click, re-applied after list changes
        private string? _lastSortPath;
        private ListSortDirection? _lastSortDirection;
        private bool _resortPending;

        public ProfileListView()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
            ProfileGrid.SelectionChanged += OnGridSelectionChanged;
            ProfileGrid.Sorting += OnGridSorting;
        }

        /// <summary>
        /// Intercepts header clicks: the displayed sort is always active-first with a secondary key
        /// for the clicked column, and that effective order becomes the "last sort" base layer that
        /// list changes sort on top of.
        /// </summary>
        private void OnGridSorting(object? sender, DataGridColumnEventArgs e)
        {
            if (ProfileGrid.ItemsSource is not DataGridCollectionView view) return;

            var sortPath = e.Column.SortMemberPath;
            if (string.IsNullOrEmpty(sortPath)) return;

            // Posted so it runs after the grid's own header-click sort has updated
            // SortDescriptions; the direction it chose is read back from the first description and
            // then replaced with the active-first version.
            Dispatcher.UIThread.Post(() =>
            {
                // With no description present the grid has cleared its sort, so the click is still
                // recorded as ascending and a sort is applied anyway.
                var direction = view.SortDescriptions.Count > 0
                    ? view.SortDescriptions[0].Direction
                    : ListSortDirection.Ascending;

                _lastSortPath = sortPath;
                _lastSortDirection = direction;

                view.SortDescriptions.Clear();
                view.SortDescriptions.Add(new ActiveFirstSortDescription(sortPath, direction));
            });
        }

        private void OnDataContextChanged(object? sender, EventArgs e)
        {

            // Unsubscribe from previous VM
            if (_currentVm != null)
            {
                if (_requestSelectHandler != null)
                    _currentVm.RequestSelectItems -= _requestSelectHandler;
                if (_itemsChangedHandler != null)
                    _currentVm.ProfileItems.CollectionChanged -= _itemsChangedHandler;
            }

            _currentVm = null;
            _requestSelectHandler = null;
            _itemsChangedHandler = null;
            // A new list starts unsorted; a sort from the previous view model would not be
            // re-applied to it.
            _lastSortPath = null;
            _lastSortDirection = null;

            // Subscribe to new VM
            if (DataContext is ProfileListViewModel vm)
            {
                _currentVm = vm;

                _requestSelectHandler = items =>
                {
                    // Clearing first means the grid selection ends as exactly the requested list;
                    // an empty list deselects everything and skips scrolling.
                    ProfileGrid.SelectedItems.Clear();
                    foreach (var item in items)
                        ProfileGrid.SelectedItems.Add(item);
                    if (items.Count > 0)
                        ProfileGrid.ScrollIntoView(items[0], null);
                };
                vm.RequestSelectItems += _requestSelectHandler;

                // Use a sortable view over the list and re-apply the user's
                // sort whenever the list changes.
                ProfileGrid.ItemsSource = new DataGridCollectionView(vm.ProfileItems);
                // The handler is kept in a field so the same delegate can be removed when the
                // DataContext changes.
                _itemsChangedHandler = (_, _) => { ScheduleSortReapply(); };
                vm.ProfileItems.CollectionChanged += _itemsChangedHandler;
            }
        }

        /// <summary>
        /// After a list change, the grid's DataGridCollectionView may have lost the
        /// active-first sort — restore the last clicked sort.
        ///
        /// The reapply is queued at most once until it runs, and yields to any sort
        /// that already exists on the view.
        /// </summary>
        private void ScheduleSortReapply()
        {
            if (_lastSortPath == null || _lastSortDirection == null) return;
            // Several collection changes in one burst (for example a clear followed by many adds)
            // queue only one reapply; the flag is reset inside the posted action before any early
            // return.
            if (_resortPending) return;

            _resortPending = true;
            Dispatcher.UIThread.Post(() =>
            {
                _resortPending = false;
                // Checked again because the DataContext may have changed between posting and
                // running, which clears the last sort.
                if (_lastSortPath == null || _lastSortDirection == null) return;
                if (ProfileGrid.ItemsSource is not DataGridCollectionView view) return;
                // A sort is already present (user clicked a header, or a previous pass applied)
                // -> leave it alone.
                if (view.SortDescriptions.Count > 0) return;
                view.SortDescriptions.Add(new ActiveFirstSortDescription(_lastSortPath, _lastSortDirection.Value));
            });
        }

        private void OnGridSelectionChanged(object? sender, SelectionChangedEventArgs e)
        {
            if (DataContext is not ProfileListViewModel vm) return;

            // Rebuilt from the grid's full selection on every change, so the model list always
            // mirrors the grid and never accumulates stale items.
            vm.SelectedProfiles.Clear();
            foreach (var item in ProfileGrid.SelectedItems.OfType<ProfileItemViewModel>())
                vm.SelectedProfiles.Add(item);
        }

        /// <summary>
        /// Loads saved column widths from AEPShared.Settings into the DataGrid columns.
        /// </summary>
        public void LoadColumnWidths()
        {
            try
            {
                var savedWidths = CysaVik.Settings.Instance.ProfileColumns;
                if (savedWidths is null || savedWidths.Count == 0)
                    return;

                var columns = ProfileGrid.Columns;
                // The last column is excluded, so widths are stored and restored only for the
                // first Columns.Count - 1 columns; with 6 columns, 5 widths.
                var count = columns.Count - 1; // minus the activity column
                // A saved list whose length differs from the current column count is ignored
                // entirely rather than applied partly, so adding or removing a column resets
                // widths to their defaults.
                if (savedWidths.Count != count)
                    return;

                for (var i = 0; i < count; i++)
                    columns[i].Width = new DataGridLength(savedWidths[i]);

            }
            catch
            {
                // Ignore any issues with using Settings values.
            }
        }

        /// <summary>
        /// Saves current column widths to AEPShared.Settings.
        /// </summary>
        public void SaveColumnWidths(Settings settings)
        {
            try
            {
                // Cleared first so the saved list always has exactly one entry per column counted,
                // matching the length check on load.
                settings.ProfileColumns.Clear();

                var columns = ProfileGrid.Columns;
                var count = columns.Count - 1; // minus the activity column
                for (var i = 0; i < count; i++)
                    settings.ProfileColumns.Add(columns[i].ActualWidth);

            }
            catch
            {
                // Ignore any errors in storing Settings
            }
        }

        private void OnGridDoubleTapped(object? sender, TappedEventArgs e)
        {
            if (DataContext is ProfileListViewModel vm && vm.SelectedProfile is not null)
                vm.EditProfileCommand.Execute(null);
        }

        /// <summary>
        /// Opens the First Steps Guide.
        /// </summary>
        private void OnFirstStepsGuidePressed(object? sender, Avalonia.Input.PointerPressedEventArgs e)
        {
            if (DataContext is ProfileListViewModel vm)
                vm.FirstStepsOpenGuideCommand.Execute(null);

            // Marked handled so the press does not continue to the surrounding controls.
            e.Handled = true;
        }

        private void OnSelectAll(object? sender, RoutedEventArgs e)
        {
            ProfileGrid.SelectAll();
        }

        private void OnSelectNone(object? sender, RoutedEventArgs e)
        {
            ProfileGrid.SelectedItems.Clear();
        }

        private void OnInvertSelection(object? sender, RoutedEventArgs e)
        {
            // Items come from the underlying source, so the result follows that order rather than
            // the displayed sort; a missing source yields an empty list and clears the selection.
            var allItems = ProfileGrid.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            var selected = ProfileGrid.SelectedItems.Cast<object>().ToHashSet();

            ProfileGrid.SelectedItems.Clear();
            foreach (var item in allItems)
            {
                if (!selected.Contains(item))
                    ProfileGrid.SelectedItems.Add(item);
            }
        }
    }
}
