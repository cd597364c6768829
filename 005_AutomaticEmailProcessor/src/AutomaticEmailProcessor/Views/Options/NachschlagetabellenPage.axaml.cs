/*
 * A settings page that shows each CSV mapping in a grid, paired with the managed list found
 * through the mapping's ManagedListId. Add and edit both run a NachschlagetabelleEditWindow dialog
 * over a NachschlagetabelleEditViewModel, then write the pair it builds back into the shared
 * Options.Instance collections. Remove drops a mapping and its list. Each change ends with
 * RefreshGrid, which rebuilds the rows from Options.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.ViewModels;

namespace AutomaticEmailProcessor.Views.Options
{
    using Options = CysaVik.Options;

    public partial class NachschlagetabellenPage : UserControl
    {
        public NachschlagetabellenPage()
        {
            InitializeComponent();
            // InitializeComponent must run first, because it creates the named Grid control that
            // RefreshGrid fills.
            RefreshGrid();
        }

        // ===== Actions =====
        private async void OnAdd(object? sender, RoutedEventArgs e)
        {
            var vm = new NachschlagetabelleEditViewModel();

            var win = new NachschlagetabelleEditWindow
            {
                Title = UIStrings.NT_Hinzufuegen_Title
            };

            // The view model becomes the DataContext only once the window has opened, so its
            // bindings attach to an already shown window.
            win.Opened += (s, _) => win.DataContext = vm;

            // Only an explicit true result commits changes; false or null, such as when the dialog
            // is closed without confirming, leaves all options untouched.
            var result = await win.ShowDialog<bool?>(GetParentWindow());
            if (result == true)
            {
                // BuildResult yields a list and its mapping as one pair; both are appended, then
                // the test values are stored under the new mapping's Id.
                var (list, mapping) = vm.BuildResult();
                Options.Instance.ManagedLists.Items.Add(list);
                Options.Instance.CSVMappings.Items.Add(mapping);
                vm.SaveTestValues(mapping.Id);
                RefreshGrid();
            }
        }

        private async void OnEdit(object? sender, RoutedEventArgs e)
        {
            await EditSelectedItem();
        }

        private async void OnGridDoubleTapped(object? sender, TappedEventArgs e)
        {
            await EditSelectedItem();
        }

        /// <summary>
        /// Shared by the Edit button and a double tap on the grid, so both paths edit the same way.
        /// </summary>
        private async System.Threading.Tasks.Task EditSelectedItem()
        {
            // Nothing happens when no row is selected or the selected row has no mapping.
            if (Grid.SelectedItem is not NachschlagetabelleListItem item || item.Mapping == null)
                return;

            var vm = new NachschlagetabelleEditViewModel();
            var list = Options.Instance.ManagedLists.GetById(item.Mapping.ManagedListId);
            // When no managed list has the mapping's ManagedListId, an empty list with that Id is
            // used so the dialog can still load. On save it is then appended, because the lookup
            // below finds no match.
            if (list == null)
                list = new ManagedList { Id = item.Mapping.ManagedListId };
            vm.LoadFrom(list, item.Mapping);
            vm.LoadTestValues();

            // Force a garbage collection before opening the dialog
            GC.Collect();
            GC.WaitForPendingFinalizers();

            var win = new NachschlagetabelleEditWindow
            {
                Title = UIStrings.NT_Bearbeiten_Title
            };

            win.Opened += (s, _) => win.DataContext = vm;

            var result = await win.ShowDialog<bool?>(GetParentWindow());
            if (result == true)
            {
                var (newList, newMapping) = vm.BuildResult();

                // Replace list
                var listIdx = Options.Instance.ManagedLists.Items.FindIndex(l => l.Id == newList.Id);
                // Replacing in place by Id keeps the item's position, so the grid order stays the
                // same after an edit.
                if (listIdx >= 0)
                    Options.Instance.ManagedLists.Items[listIdx] = newList;
                else
                    Options.Instance.ManagedLists.Items.Add(newList);

                // Replace mapping
                var mapIdx = Options.Instance.CSVMappings.Items.FindIndex(m => m.Id == newMapping.Id);
                // Same replace-or-append rule as for the list, keyed on the mapping Id.
                if (mapIdx >= 0)
                    Options.Instance.CSVMappings.Items[mapIdx] = newMapping;
                else
                    Options.Instance.CSVMappings.Items.Add(newMapping);

                vm.SaveTestValues(newMapping.Id);
                RefreshGrid();
            }
        }

        private void OnRemove(object? sender, RoutedEventArgs e)
        {
            if (Grid.SelectedItem is not NachschlagetabelleListItem item || item.Mapping == null)
                return;

            // The mapping is removed first; its ManagedListId is still read from the same object
            // to find the list.
            Options.Instance.CSVMappings.Items.Remove(item.Mapping);

            // Remove orphaned managed list
            var list = Options.Instance.ManagedLists.GetById(item.Mapping.ManagedListId);
            // A missing list is skipped, so removal still succeeds for a mapping with no list.
            if (list != null)
                Options.Instance.ManagedLists.Items.Remove(list);

            RefreshGrid();
        }

        // ===== Grid refresh =====
        private void RefreshGrid()
        {
            var items = BuildDisplayItems();
            // Clearing ItemsSource before assigning the new list makes the grid drop its old rows
            // and bind again.
            Grid.ItemsSource = null;
            Grid.ItemsSource = items;
        }

        private List<NachschlagetabelleListItem> BuildDisplayItems()
        {
            // A null Options.Instance or CSVMappings gives an empty list, so the grid shows no
            // rows.
            var mappings = Options.Instance?.CSVMappings?.Items;
            if (mappings == null)
                return new List<NachschlagetabelleListItem>();

            return mappings.Select(m =>
            {
                // List stays null when no managed list has that Id. For filters on SenderDomain
                // and Subject, MatchDescription is their two display names joined by ", ".
                var list = Options.Instance.ManagedLists?.GetById(m.ManagedListId);
                var matchDesc = string.Join(", ",
                    m.FilterMappings.Select(f => GetEmailPropertyDisplayName(f.EmailProperty)));

                return new NachschlagetabelleListItem
                {
                    Mapping = m,
                    List = list,
                    MatchDescription = matchDesc
                };
            }).ToList();
        }

        /// <summary>
        /// An enum value with no case here falls back to its name from ToString.
        /// </summary>
        private static string GetEmailPropertyDisplayName(CSVFilterMapping.EmailProperties prop) => prop switch
        {
            CSVFilterMapping.EmailProperties.SenderAddress => UIStrings.NT_EP_SenderAddress,
            CSVFilterMapping.EmailProperties.SenderDomain => UIStrings.NT_EP_SenderDomain,
            CSVFilterMapping.EmailProperties.SenderAddressOrDomain => UIStrings.NT_EP_SenderAddressOrDomain,
            CSVFilterMapping.EmailProperties.RecipientAddress => UIStrings.NT_EP_RecipientAddress,
            CSVFilterMapping.EmailProperties.RecipientDomain => UIStrings.NT_EP_RecipientDomain,
            CSVFilterMapping.EmailProperties.RecipientAddressOrDomain => UIStrings.NT_EP_RecipientAddressOrDomain,
            CSVFilterMapping.EmailProperties.Subject => UIStrings.NT_EP_Subject,
            CSVFilterMapping.EmailProperties.SubjectPart => UIStrings.NT_EP_SubjectPart,
            CSVFilterMapping.EmailProperties.SubjectRegex => UIStrings.NT_EP_SubjectRegex,
            CSVFilterMapping.EmailProperties.BodyPart => UIStrings.NT_EP_BodyPart,
            CSVFilterMapping.EmailProperties.BodyRegex => UIStrings.NT_EP_BodyRegex,
            CSVFilterMapping.EmailProperties.ParentFolderNameOfLevel => UIStrings.NT_EP_ParentFolderNameOfLevel,
            _ => prop.ToString()
        };

        // ===== Helpers =====
        private Window? GetParentWindow() => VisualRoot as Window;
    }
}
