/*
 * Shows a list of strings with the first one preselected, and closes with the selected string as
 * the window result on OK or double-tap, or with null on Cancel.
 */
using System.Collections.Generic;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;

namespace AutomaticEmailProcessor.Views
{
    public partial class SelectItemWindow : Window
    {
        public SelectItemWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so ItemList exists before items are
        /// added.
        /// </summary>
        public SelectItemWindow(string title, List<string> items) : this()
        {
            Title = title;
            foreach (var item in items)
                ItemList.Items.Add(item);
            // With an empty list nothing is selected, so OK leaves the window open.
            if (items.Count > 0)
                ItemList.SelectedIndex = 0;
        }

        private void OnOK(object? sender, RoutedEventArgs e)
        {
            if (ItemList.SelectedItem is string selected)
                Close(selected);
        }

        private void OnCancel(object? sender, RoutedEventArgs e)
        {
            // A null result tells the caller nothing was chosen.
            Close(null);
        }

        private void OnDoubleTapped(object? sender, TappedEventArgs e)
        {
            if (ItemList.SelectedItem is string selected)
                Close(selected);
        }
    }
}
