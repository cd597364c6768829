using System.Globalization;
using Avalonia.Data.Converters;

namespace AutomaticEmailProcessor.Converters;

/// <summary>
/// Konvertiert bool zu bool (Visible/Collapsed wird im Code behandelt).
/// Ersetzt den WPF BooleanToVisibilityConverter.
/// In Avalonia: true = Visible, false = Collapsed.
/// </summary>
public class BoolToVisibilityConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Passes a bool through unchanged, for binding to IsVisible; any other value, including
        // null, gives false.
        if (value is bool boolValue)
            return boolValue;
        return false;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Same rule backwards: non-bool input gives false.
        if (value is bool boolValue)
            return boolValue;
        return false;
    }
}
