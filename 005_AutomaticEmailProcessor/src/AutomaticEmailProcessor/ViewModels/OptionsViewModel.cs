/*
 * Drives the options window: a fixed list of categories is shown, and selecting one builds the
 * matching page once and displays it. Each page is bound to a section of the shared
 * Options.Instance or to a view model of its own. Pages are cached per key, so switching
 * categories reuses them. Apply saves Options.Instance and RevertChanges reloads it.
 * PreselectEmailAccount opens the e-mail accounts page with a given account selected, whether or
 * not that page already exists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using AutomaticEmailProcessor.Localization;
using CysaVik;
using Avalonia.Controls;
using AutomaticEmailProcessor.Views.Options;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace AutomaticEmailProcessor.ViewModels;

/// <summary>
/// Pairs a stable key, used to look up pages, with the localized text; ToString returns that text
/// for controls that fall back to it.
/// </summary>
public class OptionsCategoryViewModel : ViewModelBase
{
    public OptionsCategoryViewModel(string key, string displayName)
    {
        Key = key;
        DisplayName = displayName;
    }

    public string Key { get; }

    public string DisplayName { get; }

    public override string ToString() => DisplayName;
}

public partial class OptionsViewModel : ViewModelBase
{
    public ObservableCollection<OptionsCategoryViewModel> Categories { get; } = new();

    [ObservableProperty]
    private string _windowTitle = UIStrings.Optionen;

    [ObservableProperty]
    private OptionsCategoryViewModel? _selectedCategory;

    [ObservableProperty]
    private object? _activePageContent;

    /// <summary>
    /// Page cache keyed by category key and kept for the lifetime of this view model, so each page
    /// and its DataContext are created at most once.
    /// </summary>
    private readonly Dictionary<string, UserControl> _pages = new();
    /// <summary>
    /// Account id waiting for the e-mail accounts page to be built; Guid.Empty means none is
    /// pending.
    /// </summary>
    private Guid _pendingEmailAccountId = Guid.Empty;

    public OptionsViewModel()
    {
        // Each key must match a case in GetOrCreatePage; a key without a case gets no page and
        // shows null content.
        Categories.Add(new OptionsCategoryViewModel("Allgemein", UIStrings.Allgemein));
        Categories.Add(new OptionsCategoryViewModel("Intervall", UIStrings.IntervallDerPruefung));
        Categories.Add(new OptionsCategoryViewModel("Verarbeitung", UIStrings.Verarbeitung));
        Categories.Add(new OptionsCategoryViewModel("WindowsDienst", UIStrings.OPT_WindowsDienst));
        Categories.Add(new OptionsCategoryViewModel("Sicherheit", UIStrings.OPT_Sicherheit));
        Categories.Add(new OptionsCategoryViewModel("Filter", UIStrings.FilterOptionen));
        Categories.Add(new OptionsCategoryViewModel("Filterlisten", UIStrings.Filterlisten));
        Categories.Add(new OptionsCategoryViewModel("EmailKonten", UIStrings.EMailKonten));
        Categories.Add(new OptionsCategoryViewModel("Datenbank", UIStrings.OPT_DatenbankVerbindungen));
        Categories.Add(new OptionsCategoryViewModel("Drucker", UIStrings.OPT_Drucker));
        Categories.Add(new OptionsCategoryViewModel("Benachrichtigungen", UIStrings.EMailKontoZumSenden));
        Categories.Add(new OptionsCategoryViewModel("ExcelBericht", UIStrings.ExcelBerichtPerEMail));
        Categories.Add(new OptionsCategoryViewModel("FehlerBericht", UIStrings.FehlerberichtPerEMail));
        Categories.Add(new OptionsCategoryViewModel("Sicherungen", UIStrings.Sicherungen));
        Categories.Add(new OptionsCategoryViewModel("Verarbeitungszeiten", UIStrings.Verarbeitungszeiten));
        Categories.Add(new OptionsCategoryViewModel("Geschaeftszeiten", UIStrings.Geschaeftszeiten));
        Categories.Add(new OptionsCategoryViewModel("Log", UIStrings.LogOptionen));
        Categories.Add(new OptionsCategoryViewModel("Hinweise", UIStrings.UINotificationsSettingsTitle));
        Categories.Add(new OptionsCategoryViewModel("Profilvoreinstellungen", UIStrings.Profilvoreinstellungen));
        Categories.Add(new OptionsCategoryViewModel("Nachschlagetabellen", UIStrings.Nachschlagetabellen));
        Categories.Add(new OptionsCategoryViewModel("Einzelzuordnungen", UIStrings.Einzelzuordnungen));
        Categories.Add(new OptionsCategoryViewModel("Sonstiges", UIStrings.Sonstiges));

        // Setting SelectedCategory runs OnSelectedCategoryChanged, so the first page is built and
        // shown during construction.
        if (Categories.Count > 0)
        {
            SelectedCategory = Categories[0];
        }
    }

    /// <summary>
    /// Unknown keys return null and are not cached, so they are looked up again on every call.
    /// </summary>
    private UserControl? GetOrCreatePage(string key)
    {
        if (_pages.TryGetValue(key, out var cached))
            return cached;

        // Several pages share one section: four bind options.Processing and two bind
        // options.BusinessHours. Datenbank and Drucker get fresh view models, and
        // Nachschlagetabellen gets no DataContext here.
        var options = Options.Instance;
        UserControl? page = key switch
        {
            "Allgemein" => new AllgemeinPage { DataContext = options.General },
            "Intervall" => new IntervallPage { DataContext = options.Processing },
            "Verarbeitung" => new VerarbeitungPage { DataContext = options.Processing },
            "WindowsDienst" => new WindowsDienstPage { DataContext = options.Processing },
            "Sicherheit" => new SicherheitPage { DataContext = options.Processing },
            "Filter" => new FilterPage { DataContext = options.Filter },
            "Filterlisten" => new FilterlistenPage { DataContext = options.FilterLists },
            "EmailKonten" => CreateEMailKontenPage(),
            "Datenbank" => new DatenbankVerbindungenPage { DataContext = new DatabaseConnectionsViewModel() },
            "Drucker" => new DruckerPage { DataContext = new PrinterDefinitionsViewModel() },
            "Benachrichtigungen" => new BenachrichtigungenPage { DataContext = options.EmailNotifications },
            "ExcelBericht" => new ExcelBerichtPage { DataContext = options.Report },
            "FehlerBericht" => new FehlerberichtPage { DataContext = options.ErrorReport },
            "Sicherungen" => new SicherungenPage { DataContext = options.Backup },
            "Verarbeitungszeiten" => new VerarbeitungszeitenPage { DataContext = options.BusinessHours },
            "Geschaeftszeiten" => new GeschaeftszeitenPage { DataContext = options.BusinessHours },
            "Log" => new LogPage { DataContext = options.Log },
            "Hinweise" => new HinweisePage { DataContext = options.UINotifications },
            "Profilvoreinstellungen" => new ProfilvoreinstellungenPage { DataContext = options.Presets },
            "Nachschlagetabellen" => new NachschlagetabellenPage(),
            "Einzelzuordnungen" => new EinzelzuordnungenPage { DataContext = options.SimpleMappings },
            "Sonstiges" => new SonstigesPage { DataContext = options.Other },
            _ => null
        };

        if (page != null)
            _pages[key] = page;

        return page;
    }

    /// <summary>
    /// A null selection returns early and leaves the current page on screen.
    /// </summary>
    partial void OnSelectedCategoryChanged(OptionsCategoryViewModel? value)
    {
        if (value == null)
            return;
        ActivePageContent = GetOrCreatePage(value.Key);
    }

    [RelayCommand]
    private void Apply()
    {
        Options.Instance.Save();
    }

    public void RevertChanges()
    {
        // Only the settings are reloaded; cached pages are not rebuilt.
        Options.Instance.Reload();
    }

    /// <summary>
    /// Applies an id left by PreselectEmailAccount to the new view model, then clears it even when
    /// no account matches.
    /// </summary>
    private EMailKontenPage CreateEMailKontenPage()
    {
        var vm = new EmailAccountsViewModel();

        if (_pendingEmailAccountId != Guid.Empty)
        {
            foreach (var account in vm.Accounts)
            {
                if (account.Source.Id == _pendingEmailAccountId)
                {
                    vm.SelectedAccount = account;
                    break;
                }
            }
            _pendingEmailAccountId = Guid.Empty;
        }

        return new EMailKontenPage { DataContext = vm };
    }

    /// <summary>
    /// If the page does not exist yet, selecting the category builds it through
    /// CreateEMailKontenPage, which uses the pending id. If the page is cached, nothing is rebuilt,
    /// so the loop below selects the account on the existing view model.
    /// </summary>
    public void PreselectEmailAccount(Guid accountId)
    {
        _pendingEmailAccountId = accountId;
        // Lookup is by display text, so it depends on the category having been added with
        // UIStrings.EMailKonten.
        SelectCategoryByDisplayName(UIStrings.EMailKonten);
        if (_pages.TryGetValue("EmailKonten", out var page) && page.DataContext is EmailAccountsViewModel vm)
        {
            foreach (var account in vm.Accounts)
            {
                if (account.Source.Id == accountId)
                {
                    vm.SelectedAccount = account;
                    _pendingEmailAccountId = Guid.Empty;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// The first category with an equal display name is selected; with no match the selection stays
    /// as it is.
    /// </summary>
    public void SelectCategoryByDisplayName(string displayName)
    {
        foreach (var category in Categories)
        {
            if (category.DisplayName == displayName)
            {
                SelectedCategory = category;
                return;
            }
        }
    }
}
