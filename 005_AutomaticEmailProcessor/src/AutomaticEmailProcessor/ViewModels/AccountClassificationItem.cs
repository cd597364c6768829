using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;

namespace AutomaticEmailProcessor.ViewModels;

/// <summary>
/// Display-only ViewModel for one account row in the Classification tab.
/// </summary>
public partial class AccountClassificationItem : ObservableObject
{
    // 1 = PST
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsPst))]
    private int _typeIndex;

    [ObservableProperty]
    private bool _deactivateProfiles;

    /// <summary>
    /// Starts empty rather than null so bindings always have a string.
    /// </summary>
    [ObservableProperty]
    private string _displayName = string.Empty;

    /// <summary>
    /// Derived from TypeIndex, whose change notification also raises IsPst, so bindings on it
    /// update.
    /// </summary>
    public bool IsPst => TypeIndex == 1;

    /// <summary>Profile names to deactivate when DeactivateProfiles is ticked.</summary>
    public List<string> AssociatedProfileNames { get; set; } = new();

    /// <summary>The id of the account.</summary>
    public Guid AccountId { get; set; }
}
