/*
 * Holds one profile for a selectable list, with a selection flag that starts as true and a display
 * name, both raising change notifications through generated properties, next to the wrapped
 * Profile.
 */
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.Views;
using CysaVik;
using Avalonia.Media;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using TaskType = CysaVik.TaskType;

namespace AutomaticEmailProcessor.ViewModels
{
    public partial class ProfileSelectionItem : ObservableObject
    {
        [ObservableProperty]
        private bool _isSelected = true;

        [ObservableProperty]
        private string _displayName = string.Empty;

        public Profile Profile { get; set; } = null!;
    }
}
