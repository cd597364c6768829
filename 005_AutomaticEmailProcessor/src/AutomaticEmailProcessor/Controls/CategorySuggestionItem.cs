/*
 * Holds one category suggestion with a name and color preset. Only IsAlreadySelected raises
 * PropertyChanged, and only when its value actually changes, so bindings see no later changes to
 * Name or ColorPreset. ToString returns Name for display.
 */
using System.ComponentModel;

namespace AutomaticEmailProcessor.Controls;

public class CategorySuggestionItem : INotifyPropertyChanged
{
    public string Name { get; set; } = string.Empty;
    public string ColorPreset { get; set; } = string.Empty;

    private bool _isAlreadySelected;
    public bool IsAlreadySelected
    {
        get => _isAlreadySelected;
        set
        {
            if (_isAlreadySelected == value)
                return;
            _isAlreadySelected = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsAlreadySelected)));
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    public override string ToString() => Name;
}
