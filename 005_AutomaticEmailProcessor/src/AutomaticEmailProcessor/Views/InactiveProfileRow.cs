/*
 * Row values are set once at creation; only the checkbox flag can change afterwards and notify
 * bound views.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace AutomaticEmailProcessor.Views;

public partial class InactiveProfileRow : ObservableObject
{
    public int ProfileId { get; init; }
    public string Name { get; init; } = string.Empty;
    public int DaysSince { get; init; }
    public string LastMatchText { get; init; } = string.Empty;
    public int PeriodDays { get; init; }
    /// <summary>
    /// The toolkit generates an IsChecked property that raises change notifications, which needs
    /// the class to be partial; new rows start checked.
    /// </summary>
    [ObservableProperty] private bool _isChecked = true;
}
