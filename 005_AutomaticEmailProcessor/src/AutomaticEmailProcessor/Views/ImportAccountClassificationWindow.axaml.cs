using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Interactivity;
using AEP = AutomaticEmailProcessor;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views;

/// <summary>
/// Zeigt vor dem Auto-Import die klassifizierten Quellkonten (E-Mail-Konten + PST-Dateien) als
/// editierbare Liste. Der Nutzer kann je Quelle den Typ korrigieren und je PST
/// festlegen, ob die zugeordneten Benutzerprofile nach dem Import deaktiviert werden. Die
/// Folgen werden live eingeblendet.
/// </summary>
public partial class ImportAccountClassificationWindow : Window
{
    private AEP.ViewModels.ImportViewModel? _vm;

    /// <summary>
    /// Oeffnet das Dialog-Modal nur, wenn PST-Kandidaten vorhanden sind;
    /// ansonsten wird sofort "true" zurueckgegeben (der Auto-Import geht dann ungehindert weiter).
    /// </summary>
    public static async Task<bool> ShowIfNeededAsync(Window? owner, AEP.ViewModels.ImportViewModel? vm)
    {
        if (vm == null || !vm.HasPstCandidates)
            return true;

        // _vm is set here rather than in the constructor; OnOpened and UpdateConsequence depend on
        // it.
        var window = new ImportAccountClassificationWindow { DataContext = vm, _vm = vm };
        return await window.ShowDialog<bool>(owner);
    }

    public ImportAccountClassificationWindow()
    {
        InitializeComponent();
    }

    protected override void OnOpened(EventArgs e)
    {
        base.OnOpened(e);
        if (_vm == null) return;
        // Konsequenz-Text live aktualisieren, wenn ein Nutzer die Klassifikation oder den Toggle aendert
        foreach (var item in _vm.AccountClassifications)
            item.PropertyChanged += OnItemChanged;
        // Fill the text once at opening, before any item has changed.
        UpdateConsequence();
    }

    protected override void OnClosed(EventArgs e)
    {
        base.OnClosed(e);
        if (_vm == null) return;
        // Remove the handlers added in OnOpened so the view model's items stop calling into this
        // closed window.
        foreach (var item in _vm.AccountClassifications)
            item.PropertyChanged -= OnItemChanged;
    }

    private void OnItemChanged(object? sender, PropertyChangedEventArgs e) => UpdateConsequence();

    private void UpdateConsequence()
    {
        // Distinct counts a profile only once even when several flagged PSTs share it: PSTs with
        // profiles [A, B] and [B] give 2 and "A, B".
        var profiles = _vm!.AccountClassifications
            .Where(a => a.IsPst && a.DeactivateProfiles)
            .SelectMany(a => a.AssociatedProfileNames)
            .Distinct()
            .ToList();

        ConsequenceText.Text = profiles.Count == 0
            ? UIStrings.IAC_KeineProfileDeaktiviert
            : string.Format(UIStrings.IAC_FolgeProfileDeaktiviert, profiles.Count, string.Join(", ", profiles));
    }

    private void OnOkClick(object? sender, RoutedEventArgs e) => Close(true);
    /// <summary>
    /// Cancel gives false, so the caller stops the auto import.
    /// </summary>
    private void OnCancelClick(object? sender, RoutedEventArgs e) => Close(false);
}
