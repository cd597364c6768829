/*
 * Lets the user edit the ordered list of example message file paths held by the Profile that
 * arrives as DataContext. Adding, removing and moving entries change Profile.ExampleFiles
 * directly. After each change, RefreshGrid rebuilds the grid rows from that list. Every handler
 * returns early until a Profile has been received.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using System.Linq;

namespace AutomaticEmailProcessor.Views.ProfileSettings
{
    public partial class PS_BeispielNachrichtenPage : UserControl
    {
        /// <summary>
        /// Stays null until DataContext becomes a Profile.
        /// </summary>
        private Profile _profile;

        public PS_BeispielNachrichtenPage()
        {
            InitializeComponent();

            this.DataContextChanged += (_, _) =>
            {
                if (DataContext is Profile profile)
                {
                    _profile = profile;
                    // Fills the grid as soon as a Profile arrives.
                    RefreshGrid();
                }
            };
        }

        private async void OnAdd(object? sender, RoutedEventArgs e)
        {
            if (_profile is null) return;

            // The file picker needs the hosting Window's StorageProvider, so nothing happens while
            // the page is not attached to a window.
            if (VisualRoot is not Window window) return;

            var provider = window.StorageProvider;
            var files = await provider.OpenFilePickerAsync(new FilePickerOpenOptions
            {
                Title = UIStrings.PS_Beispielnachrichten,
                AllowMultiple = true,
                FileTypeFilter = new[]
                {
                    new FilePickerFileType(UIStrings.OB_FileType_EmailDateien) { Patterns = new[] { "*.eml", "*.msg" } }
                }
            });

            if (files is null || files.Count == 0)
                return;

            foreach (var file in files)
            {
                var path = file.Path.LocalPath;
                // A path that is already listed is not added a second time.
                if (!_profile.ExampleFiles.Contains(path))
                    _profile.ExampleFiles.Add(path);
            }

            RefreshGrid();
        }

        private void OnRemove(object? sender, RoutedEventArgs e)
        {
            if (_profile is null) return;
            if (FilesGrid.SelectedItem is not ExampleFileRow row) return;

            // The row maps back to the list by its path, and Remove drops the first matching
            // entry.
            _profile.ExampleFiles.Remove(row.FilePath);
            RefreshGrid();
        }

        private void OnMoveUp(object? sender, RoutedEventArgs e)
        {
            if (_profile is null) return;
            if (FilesGrid.SelectedItem is not ExampleFileRow row) return;

            var idx = _profile.ExampleFiles.IndexOf(row.FilePath);
            // Index 0 is already at the top, and -1 means the path is no longer in the list; for
            // example idx 3 becomes 2.
            if (idx <= 0) return;

            _profile.ExampleFiles.RemoveAt(idx);
            _profile.ExampleFiles.Insert(idx - 1, row.FilePath);
            RefreshGrid();
            // The refresh replaces every row, so the selection is set again to follow the moved
            // entry.
            FilesGrid.SelectedIndex = idx - 1;
        }

        private void OnMoveDown(object? sender, RoutedEventArgs e)
        {
            if (_profile is null) return;
            if (FilesGrid.SelectedItem is not ExampleFileRow row) return;

            var idx = _profile.ExampleFiles.IndexOf(row.FilePath);
            // The last entry cannot move down; for example, with 4 entries idx 3 stops here.
            if (idx < 0 || idx >= _profile.ExampleFiles.Count - 1) return;

            _profile.ExampleFiles.RemoveAt(idx);
            _profile.ExampleFiles.Insert(idx + 1, row.FilePath);
            RefreshGrid();
            FilesGrid.SelectedIndex = idx + 1;
        }

        private void RefreshGrid()
        {
            // With no Profile or list the grid gets an empty list; IsMissing flags non-empty paths
            // whose file does not exist.
            var rows = _profile?.ExampleFiles?
                .Select(p => new ExampleFileRow
                {
                    FileName = System.IO.Path.GetFileName(p),
                    FilePath = p,
                    IsMissing = !string.IsNullOrEmpty(p) && !System.IO.File.Exists(p)
                })
                .ToList() ?? new System.Collections.Generic.List<ExampleFileRow>();

            // Clearing the source first makes the grid drop its old rows before binding the new
            // list.
            FilesGrid.ItemsSource = null;
            FilesGrid.ItemsSource = rows;

            // EML-Empfehlung nur anzeigen, wenn aktuell eine .msg dabei ist
            EmlHint.IsVisible = rows.Any(r => r.FilePath?.EndsWith(".msg", System.StringComparison.OrdinalIgnoreCase) == true);
        }
    }
}
