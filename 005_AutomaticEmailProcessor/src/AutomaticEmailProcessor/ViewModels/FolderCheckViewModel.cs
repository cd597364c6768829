/*
 * Mirrors an email folder tree as checkable nodes and collects the full paths of checked ones. The
 * EmailFolder constructor copies name and path and recursively wraps every subfolder, and
 * GetCheckedPaths walks the result depth-first, listing each parent before its children.
 */
using CysaVik;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace AutomaticEmailProcessor.ViewModels
{
    public partial class FolderCheckViewModel : ViewModelBase
    {
        public string Name { get; set; } = string.Empty;
        public string FullPath { get; set; } = string.Empty;
        public ObservableCollection<FolderCheckViewModel> SubFolders { get; set; } = new();

        /// <summary>
        /// The toolkit generates an observable IsChecked property from this field, which
        /// CollectChecked reads.
        /// </summary>
        [ObservableProperty]
        private bool _isChecked;

        public FolderCheckViewModel() { }

        public FolderCheckViewModel(EmailFolder folder)
        {
            Name = folder.Name;
            FullPath = folder.FullPath;
            foreach (var sub in folder.SubFolders)
                SubFolders.Add(new FolderCheckViewModel(sub));
        }

        public static List<string> GetCheckedPaths(IEnumerable<FolderCheckViewModel> folders)
        {
            var result = new List<string>();
            CollectChecked(folders, result);
            return result;
        }

        private static void CollectChecked(IEnumerable<FolderCheckViewModel> folders, List<string> result)
        {
            foreach (var f in folders)
            {
                if (f.IsChecked)
                    result.Add(f.FullPath);
                // Recursion runs whether or not the parent is checked, so unchecked A with checked
                // A/B yields only B's path.
                CollectChecked(f.SubFolders, result);
            }
        }
    }
}
