/*
 * Shows a window listing the profiles that use one folder of an account, each row naming the
 * profile and the kind of use. The constructor binds the grid to a single row collection. The
 * caller then calls SetUsages, which builds the header lines, clears and refills that collection,
 * and sets the data context so the header text can bind. The close button handler only closes the
 * window.
 */
using System.Collections.ObjectModel;
using CysaVik;
using Avalonia.Controls;
using Avalonia.Interactivity;

using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views;

/// <summary>
/// Listet alle bekannten Profile, die einen unerreichbaren Ordner
/// verwenden — Verwendungen sowohl als Ueberwachter Ordner als auch als
/// Zielordner.
/// </summary>
public partial class UnreachableFolderUsageWindow : Window
{
    private readonly UsageWindowContext _ctx = new();

    public UnreachableFolderUsageWindow()
    {
        InitializeComponent();
        // The grid stays bound to this one collection, and SetUsages refills it in place rather
        // than replacing it.
        UsageGrid.ItemsSource = _ctx.Usages;
    }

    public void SetUsages(string accountName, string folderPath,
        System.Collections.Generic.List<FolderUsage> usages)
    {
        char bullet = (char)0xB7;
        _ctx.HeaderLine    = $"{accountName} {bullet} {folderPath}";
        // A null list counts as 0, so the subheader still formats; three usages give a count of 3.
        _ctx.SubHeaderLine = string.Format(UIStrings.UF_UsageSubheader, usages?.Count ?? 0);

        _ctx.Usages.Clear();
        if (usages is not null)
        {
            foreach (var u in usages)
            {
                // Every row repeats the same account and folder; only the profile name and type
                // label differ.
                _ctx.Usages.Add(new UsageRow
                {
                    ProfileName = u.ProfileName,
                    TypeDisplay = GetTypeDisplay(u.Type),
                    AccountName = accountName,
                    FolderPath = folderPath,
                });
            }
        }
        // Assigned after the header strings are filled, because UsageWindowContext raises no
        // property-change notifications.
        DataContext = _ctx;
    }

    /// <summary>
    /// Enum values without a case show their enum name instead of a localized label.
    /// </summary>
    private static string GetTypeDisplay(UnreachableFolderType type) => type switch
    {
        UnreachableFolderType.MonitoredFolder => UIStrings.UF_Typ_UeberwachterOrdner,
        UnreachableFolderType.MoveDestination      => UIStrings.UF_Typ_Verschiebeziel,
        UnreachableFolderType.CopyDestination      => UIStrings.UF_Typ_Kopieziel,
        _                                     => type.ToString(),
    };

    private void OnCloseClick(object? sender, RoutedEventArgs e)
    {
        Close();
    }

    // --- Code-behind view models ---

    public class UsageRow
    {
        public string ProfileName { get; set; } = string.Empty;
        public string TypeDisplay { get; set; } = string.Empty;
        public string AccountName { get; set; } = string.Empty;
        public string FolderPath { get; set; } = string.Empty;
    }

    private class UsageWindowContext
    {
        public string HeaderLine { get; set; } = string.Empty;
        public string SubHeaderLine { get; set; } = string.Empty;
        public ObservableCollection<UsageRow> Usages { get; } = new();
    }
}
