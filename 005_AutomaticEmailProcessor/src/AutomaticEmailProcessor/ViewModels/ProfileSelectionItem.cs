using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.Tools;
using AutomaticEmailProcessor.Views;
using CysaVik;
using Avalonia.Media;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Data.Filtering;
using Language = AutomaticEmailProcessor.Tools.Language;
using Rule = AEPShared.Rule;
using CommunityToolkit.Mvvm.Input;
using TaskType = AEPShared.TaskType;

namespace AutomaticEmailProcessor.ViewModels
{
    public partial class ProfileSelectionItem : ObservableObject
    {
        /// <summary>
        /// Starts selected, so a new item counts as chosen until the user clears it.
        /// </summary>
        [ObservableProperty]
        private bool _isSelected = true;

        [ObservableProperty]
        private string _displayName = string.Empty;

        /// <summary>
        /// Must be assigned after construction; the null-forgiving default leaves it null until
        /// then.
        /// </summary>
        public Profile Profile { get; set; } = null!;
    }
}
