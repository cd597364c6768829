using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using AutomaticEmailProcessor.Localization;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace AutomaticEmailProcessor.ViewModels;

/// <summary>
/// ViewModel für einen Eintrag in der "nicht verknüpfte Konten"-Liste auf der SetupPage.
/// Listet auf: EMailAddress-Referenzen, deren ProfileName im Verzeichnis nicht gepflegt ist
/// (Waisen), zusammen mit deren ProfileId. Ein Klick auf den Eintrag öffnet den Profil-Dialog
/// für die ProfileId, sodass Name und ggf. Typ ergänzt werden können.
/// </summary>
public partial class UnlinkedAccountEntryViewModel : ObservableObject
{
    private readonly Func<Task>? _openProfile;

    public UnlinkedAccountEntryViewModel(int profileId, string? profileName, int referenceCount, Func<Task>? openProfile)
    {
        ProfileId = profileId;
        // A null name becomes empty so that DisplayText can fall back to the "(ohne Name)" hint.
        ProfileName = profileName ?? string.Empty;
        ReferenceCount = referenceCount;
        _openProfile = openProfile;
    }

    public int ProfileId { get; }

    /// <summary>
    /// Aktueller Profilname; direkt auf der EMailAddress gepflegt. Leer, wenn noch kein
    /// Name vergeben wurde (dann erscheint in der Liste der Hinweis "(ohne Name)").
    /// </summary>
    public string ProfileName { get; }

    public int ReferenceCount { get; }

    public string DisplayText
    {
        get
        {
            // Whitespace-only names also count as missing and show the hint.
            if (!string.IsNullOrWhiteSpace(ProfileName))
                return ProfileName;
            return UIStrings.LV_NichtVerknuepftProfilOhneName;
        }
    }

    public string DetailText
    {
        get
        {
            // ReferenceCount is the only argument passed to the localized format string.
            return string.Format(UIStrings.LV_NichtVerknuepftDetail, ReferenceCount);
        }
    }

    [RelayCommand]
    private async Task OpenProfileAsync()
    {
        // Without a callback the command completes and does nothing.
        if (_openProfile != null)
            await _openProfile();
    }
}
