/*
 * Empty observable base type that view models can derive from.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace AutomaticEmailProcessor.ViewModels;

public class ViewModelBase : ObservableObject
{
}
