/*
 * Restores the postponements manager window's size, position, maximized state and grid column
 * widths from the shared settings instance, and writes them back on close. Geometry is applied in
 * the constructor before the window shows, while column widths wait for Opened, which also sets
 * the flag that Closing checks. A window closed before Opened runs saves nothing. It also copies
 * the emails grid selection into the view model.
 */
using System;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using CysaVik;

namespace AutomaticEmailProcessor.Views
{
    public partial class PostponementsManagerWindow : Window
    {
        private bool _settingsLoaded;

        public PostponementsManagerWindow()
        {
            InitializeComponent();
            ApplyPersistedWindowGeometry();
            Opened += OnOpened;
            Closing += OnClosing;
        }

        private void ApplyPersistedWindowGeometry()
        {
            var settings = CysaVik.Settings.Instance;
            // Clamping means a stored width or height below the minimum, such as 0, falls back to
            // MinWidth or MinHeight.
            Width = Math.Max(MinWidth, settings.PostponementsManagerWidth);
            Height = Math.Max(MinHeight, settings.PostponementsManagerHeight);

            // A negative value on either axis counts as no saved position, so the window centres
            // on its owner instead.
            if (settings.PostponementsManagerLeft >= 0 && settings.PostponementsManagerTop >= 0)
            {
                WindowStartupLocation = WindowStartupLocation.Manual;
                Position = new Avalonia.PixelPoint(settings.PostponementsManagerLeft, settings.PostponementsManagerTop);
            }
            else
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            if (settings.PostponementsManagerMaximized)
                WindowState = WindowState.Maximized;
        }

        private void OnOpened(object sender, EventArgs e)
        {
            ApplyColumnWidths(ProfileGrid, CysaVik.Settings.Instance.PostponementsManagerProfileColumns);
            ApplyColumnWidths(EmailsGrid, CysaVik.Settings.Instance.PostponementsManagerEmailColumns);
            _settingsLoaded = true;
        }

        private void OnClosing(object sender, EventArgs e)
        {
            if (!_settingsLoaded)
                return;

            try
            {
                var settings = CysaVik.Settings.Instance;
                // Bounds are recorded only in the Normal state, so a maximized or minimized size
                // never replaces the restored bounds.
                if (WindowState == WindowState.Normal)
                {
                    settings.PostponementsManagerWidth = (int)Width;
                    settings.PostponementsManagerHeight = (int)Height;
                    settings.PostponementsManagerLeft = Position.X;
                    settings.PostponementsManagerTop = Position.Y;
                }

                // A minimized window is saved as not maximized.
                settings.PostponementsManagerMaximized = WindowState == WindowState.Maximized;
                CaptureColumnWidths(ProfileGrid, settings.PostponementsManagerProfileColumns);
                CaptureColumnWidths(EmailsGrid, settings.PostponementsManagerEmailColumns);
                settings.Save();
            }
            catch
            {
                // Best-effort persistence.
            }
        }

        private static void ApplyColumnWidths(DataGrid grid, System.Collections.Generic.List<double> widths)
        {
            if (grid == null || widths == null || widths.Count == 0)
                return;

            // Only the overlapping prefix is applied: three saved widths and five columns set the
            // first three.
            int n = Math.Min(widths.Count, grid.Columns.Count);
            for (int i = 0; i < n; i++)
            {
                // Zero or negative entries leave that column at its default width.
                if (widths[i] > 0)
                    grid.Columns[i].Width = new DataGridLength(widths[i]);
            }
        }

        private static void CaptureColumnWidths(DataGrid grid, System.Collections.Generic.List<double> target)
        {
            // Clearing first keeps the list matching the current columns; with no grid it stays
            // empty, which ApplyColumnWidths later ignores.
            target.Clear();
            if (grid == null)
                return;

            for (int i = 0; i < grid.Columns.Count; i++)
                target.Add(grid.Columns[i].ActualWidth);
        }

        private void OnEmailsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var vm = DataContext as ViewModels.PostponementsManagerViewModel;
            if (vm == null)
                return;

            // The list is rebuilt from the grid's current selection, and the view model is
            // notified once afterwards.
            vm.SelectedEmails.Clear();
            foreach (var p in EmailsGrid.SelectedItems.Cast<ProfileSettings.PostponedEmailEntry>())
                vm.SelectedEmails.Add(p);
            vm.NotifySelectionChanged();
        }

        private void OnClose(object sender, RoutedEventArgs e) => Close();
    }
}
