/*
 * Generates documentation screenshots of the application's dialogs for one language. ExecuteAsync
 * runs a fixed sequence of capture routines. Each routine first asks the ScreenshotManager whether
 * any of its screenshot ids are requested. If so, it builds a view model or window with demo data
 * and shows it. It then looks up the ScreenshotCatalog definition matching both id and language,
 * and captures either the whole window or a named section to that definition's relative path
 * before closing the window. Several routines change view model state or switch tabs between
 * captures on the same open window, so the order of captures inside a routine decides what each
 * image shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.VisualTree;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Views;
using AutomaticEmailProcessor.Views.Options;
using AutomaticEmailProcessor.ViewModels;

namespace AutomaticEmailProcessor.Services.Screenshots.Executors;

/// <summary>
/// Stateless holder of the dialog capture routines; every call creates its own windows and view
/// models and closes them before returning.
/// </summary>
public static class DialogScreenshots
{
    /// <summary>
    /// Awaits the routines strictly one after another, so only one of these dialogs is open at a
    /// time. The language string only selects catalog definitions and, in two routines, chooses
    /// between German demo text for "de" and English text for anything else.
    /// </summary>
    public static async Task ExecuteAsync(ScreenshotManager mgr, string language)
    {
        await CaptureAboutWindowAsync(mgr, language);
        await CaptureInactiveProfilesWindowAsync(mgr, language);
        await CaptureFilterCriteriaEditWindowAsync(mgr, language);
        await CaptureEmailAccountWindowsAsync(mgr, language);
        await CaptureTestMessageWindowAsync(mgr, language);
        await CaptureRegistrationWindowAsync(mgr, language);
        await CaptureCatchUpSettingsWindowAsync(mgr, language);
        await CaptureImapKontoAnleitungAsync(mgr, language);
        await CaptureGraphKontoAnleitungAsync(mgr, language);
        await CaptureCsvZuordnungAnleitungAsync(mgr, language);
    }

    /// <summary>
    /// Captures the lookup table editor from the demo mapping. Nothing is shown unless one of the
    /// four ids is requested and both the demo mapping and its managed list exist. Two ids are
    /// captured as sections on the first tab; the other two are captured as full-window shots after
    /// switching to the second and third tab.
    /// </summary>
    private static async Task CaptureCsvZuordnungAnleitungAsync(ScreenshotManager mgr, string language)
    {
        // NachschlagetabelleEditWindow — einen Demo-Mandanten öffnen.
        string[] editorIds =
        {
            ScreenshotDefinitionId.ImapKontoAnleitung_NachschlagetabelleEditWindow,
            ScreenshotDefinitionId.NachschlagetabelleEndbenutzeranleitung_ZuordnungBearbeitenFelder,
            ScreenshotDefinitionId.NachschlagetabelleEndbenutzeranleitung_ZuordnungTesten,
            ScreenshotDefinitionId.NachschlagetabelleEndbenutzeranleitung_ZuordnungOptionen,
        };
        // Checked before touching the options, so a run with none of these ids requested does no
        // lookups at all.
        if (editorIds.Any(id => mgr.HasScreenshot(id)))
        {
            // A missing Options instance, CSVMappings collection or Items list all collapse to a
            // null mapping through the null-conditional chain, which makes the whole capture skip
            // silently.
            var mapping = CysaVik.Options.Instance?.CSVMappings?.Items?
                .FirstOrDefault(m => m.Id == DemoProfileCatalog.DemoMandantenMappingId);
            // The managed list is resolved through the mapping's ManagedListId and is looked up
            // only when a mapping was found.
            var mlist = mapping != null ? CysaVik.Options.Instance?.ManagedLists?.GetById(mapping.ManagedListId) : null;
            if (mapping != null && mlist != null)
            {
                var viewModel = new NachschlagetabelleEditViewModel();
                // The view model is filled before the window is created, so the first render of
                // the window already shows the demo content.
                viewModel.LoadFrom(mlist, mapping);
                // Only the first test value is replaced, and only when the list is non-empty; an
                // empty list stays as loaded instead of throwing on index 0.
                if (viewModel.TestValues.Count > 0)
                    viewModel.TestValues[0] = "p_endi";

                var window = new NachschlagetabelleEditWindow { DataContext = viewModel };
                await ScreenshotUtils.ShowAndWaitAsync(window, 500);

                // The search for the first TabControl in the visual tree runs only after the
                // window has been shown.
                var tabControl = window.GetVisualDescendants()
                    .OfType<TabControl>()
                    .FirstOrDefault();

                // Forces the first tab before the section captures below. Without a TabControl the
                // sections are still captured from whatever is displayed, but the two tab-specific
                // shots further down are skipped.
                if (tabControl != null)
                    await ScreenshotUtils.InvokeAndWaitAsync(() => tabControl.SelectedIndex = 0, 800);

                // These are the two editor ids that are captured as named sections of the first
                // tab.
                string[] pageIds =
                {
                    ScreenshotDefinitionId.ImapKontoAnleitung_NachschlagetabelleEditWindow,
                    ScreenshotDefinitionId.NachschlagetabelleEndbenutzeranleitung_ZuordnungBearbeitenFelder,
                };
                foreach (var id in pageIds)
                {
                    if (!mgr.HasScreenshot(id)) continue;
                    // A definition must match both id and language; an id with no definition for
                    // this language is skipped without error.
                    var def = ScreenshotCatalog.All.FirstOrDefault(d => d.Id == id && d.Language == language);
                    if (def != null)
                        await ScreenshotUtils.CaptureSectionAsync(mgr, window, def.SectionName, def.GetRelativePath());
                }

                // Selects the second tab (index 1) and then captures the whole window. This step
                // is skipped when no TabControl was found.
                if (mgr.HasScreenshot(ScreenshotDefinitionId.NachschlagetabelleEndbenutzeranleitung_ZuordnungTesten) && tabControl != null)
                {
                    await ScreenshotUtils.InvokeAndWaitAsync(() => tabControl.SelectedIndex = 1, 800);
                    var def = ScreenshotCatalog.All.FirstOrDefault(d =>
                        d.Id == ScreenshotDefinitionId.NachschlagetabelleEndbenutzeranleitung_ZuordnungTesten &&
                        d.Language == language);
                    if (def != null)
                        await mgr.CaptureScreenshotAsync(window, def.GetRelativePath());
                }

                // Runs after the tab-1 capture and moves the selection on to index 2 for the
                // options shot, again only when a TabControl exists.
                if (mgr.HasScreenshot(ScreenshotDefinitionId.NachschlagetabelleEndbenutzeranleitung_ZuordnungOptionen) && tabControl != null)
                {
                    await ScreenshotUtils.InvokeAndWaitAsync(() => tabControl.SelectedIndex = 2, 800);
                    var def = ScreenshotCatalog.All.FirstOrDefault(d =>
                        d.Id == ScreenshotDefinitionId.NachschlagetabelleEndbenutzeranleitung_ZuordnungOptionen &&
                        d.Language == language);
                    if (def != null)
                        await mgr.CaptureScreenshotAsync(window, def.GetRelativePath());
                }

                // The window is closed once after all captures, so all four shots share one window
                // and one view model.
                await ScreenshotUtils.CloseAndWaitAsync(window, 200);
            }
        }
    }

    /// <summary>
    /// IMAP account guide: returns at once if none of the six ids is requested. The accounts list
    /// and the account editor are separate windows, and each is opened only when its own ids are
    /// requested.
    /// </summary>
    private static async Task CaptureImapKontoAnleitungAsync(ScreenshotManager mgr, string language)
    {
        if (!new[]
        {
            ScreenshotDefinitionId.ImapKontoAnleitung_EmailAccountsWindow,
            ScreenshotDefinitionId.ImapKontoAnleitung_EmailAccountEditWindow,
            ScreenshotDefinitionId.ImapKontoAnleitung_Ordner,
            ScreenshotDefinitionId.ImapKontoAnleitung_Senden,
            ScreenshotDefinitionId.ImapKontoAnleitung_Zustellkontodialog,
            ScreenshotDefinitionId.ImapKontoAnleitung_Weiterleitung,
        }.Any(id => mgr.HasScreenshot(id)))
            return;

        // The list window gets a fresh EmailAccountsViewModel, is captured whole, and is closed
        // before the editor window is opened.
        if (mgr.HasScreenshot(ScreenshotDefinitionId.ImapKontoAnleitung_EmailAccountsWindow))
        {
            var vm = new EmailAccountsViewModel();
            var window = new EmailAccountsWindow { DataContext = vm };
            await ScreenshotUtils.ShowAndWaitAsync(window, 500);
            var def = ScreenshotCatalog.All.FirstOrDefault(d =>
                d.Id == ScreenshotDefinitionId.ImapKontoAnleitung_EmailAccountsWindow && d.Language == language);
            if (def != null)
                await mgr.CaptureScreenshotAsync(window, def.GetRelativePath());
            await ScreenshotUtils.CloseAndWaitAsync(window, 200);
        }

        string[] editorIds =
        {
            ScreenshotDefinitionId.ImapKontoAnleitung_EmailAccountEditWindow,
            ScreenshotDefinitionId.ImapKontoAnleitung_Ordner,
            ScreenshotDefinitionId.ImapKontoAnleitung_Senden,
            ScreenshotDefinitionId.ImapKontoAnleitung_Zustellkontodialog,
            ScreenshotDefinitionId.ImapKontoAnleitung_Weiterleitung,
        };
        if (editorIds.Any(id => mgr.HasScreenshot(id)))
        {
            // Loads the stored accounts and picks the demo account by id. If it is absent, a new
            // default EmailAccountSettings is used, so the editor still opens, but without demo
            // data.
            var existing = EmailAccounts.Load().Accounts
                .FirstOrDefault(a => a.Id == DemoProfileCatalog.DemoAccountId)
                ?? new EmailAccountSettings();
            var vm = new EmailAccountEditViewModel(existing, false);
            // Setting MinHeight to the same 780 as Height keeps the window from being shown
            // shorter for these shots.
            var window = new EmailAccountEditWindow { DataContext = vm, Height = 780, MinHeight = 780 };
            await ScreenshotUtils.ShowAndWaitAsync(window, 500);

            // All requested editor ids are captured from this one open window. A definition with a
            // null or empty SectionName gives a full-window shot; any other gives a section shot.
            foreach (var id in editorIds)
            {
                if (!mgr.HasScreenshot(id)) continue;
                var def = ScreenshotCatalog.All.FirstOrDefault(d => d.Id == id && d.Language == language);
                if (def == null) continue;
                if (string.IsNullOrEmpty(def.SectionName))
                    await mgr.CaptureScreenshotAsync(window, def.GetRelativePath());
                else
                    await ScreenshotUtils.CaptureSectionAsync(mgr, window, def.SectionName, def.GetRelativePath());
            }

            await ScreenshotUtils.CloseAndWaitAsync(window, 200);
        }
    }

    /// <summary>
    /// Microsoft Graph account guide: opens one editor window filled with shared-mailbox demo
    /// values. Four ids are captured in the initial state; then the authenticated state is set and
    /// the last id is captured.
    /// </summary>
    private static async Task CaptureGraphKontoAnleitungAsync(ScreenshotManager mgr, string language)
    {
        if (!new[]
        {
            ScreenshotDefinitionId.GraphKontoAnleitung_EmailAccountEditGeteilt,
            ScreenshotDefinitionId.GraphKontoAnleitung_EmailAccountEditOAuthFehlt,
            ScreenshotDefinitionId.GraphKontoAnleitung_EmailAccountEditAuthentifiziert,
            ScreenshotDefinitionId.GraphKontoAnleitung_EmailAccountEditMitBannerUndConnector,
            ScreenshotDefinitionId.GraphKontoAnleitung_EmailAccountEditOrdner,
        }.Any(id => mgr.HasScreenshot(id)))
            return;

        var vm = new EmailAccountEditViewModel();
        // "de" gets the German display name; every other language code gets the English one.
        vm.DisplayName = language == "de" ? "Gemeinsames Postfach" : "Shared mailbox";
        // Provider index and both addresses are set on the view model before the window is
        // created, so the first render already shows them.
        vm.SelectedProviderIndex = 2;
        vm.Username = "support@demo-company.example";
        vm.SharedMailboxAddress = "sales@demo-company.example";

        var window = new EmailAccountEditWindow { DataContext = vm };
        await ScreenshotUtils.ShowAndWaitAsync(window, 500);

        // The Authentifiziert id is left out of this list because it must be captured after the
        // state change below; including it here would capture it in the unauthenticated state.
        string[] editorIds =
        {
            ScreenshotDefinitionId.GraphKontoAnleitung_EmailAccountEditGeteilt,
            ScreenshotDefinitionId.GraphKontoAnleitung_EmailAccountEditOAuthFehlt,
            ScreenshotDefinitionId.GraphKontoAnleitung_EmailAccountEditMitBannerUndConnector,
            ScreenshotDefinitionId.GraphKontoAnleitung_EmailAccountEditOrdner,
        };
        foreach (var id in editorIds)
        {
            if (!mgr.HasScreenshot(id)) continue;
            var def = ScreenshotCatalog.All.FirstOrDefault(d => d.Id == id && d.Language == language);
            if (def == null) continue;
            if (string.IsNullOrEmpty(def.SectionName))
                await mgr.CaptureScreenshotAsync(window, def.GetRelativePath());
            else
                await ScreenshotUtils.CaptureSectionAsync(mgr, window, def.SectionName, def.GetRelativePath());
        }

        // Both properties are set inside one InvokeAndWaitAsync callback, and the section capture
        // follows only after that call completes.
        if (mgr.HasScreenshot(ScreenshotDefinitionId.GraphKontoAnleitung_EmailAccountEditAuthentifiziert))
        {
            await ScreenshotUtils.InvokeAndWaitAsync(() =>
            {
                vm.IsOAuthAuthenticated = true;
                vm.OAuthStatus = UIStrings.OAuthErfolgreich;
            }, 800);
            var def = ScreenshotCatalog.All.FirstOrDefault(d =>
                d.Id == ScreenshotDefinitionId.GraphKontoAnleitung_EmailAccountEditAuthentifiziert &&
                d.Language == language);
            if (def != null)
                await ScreenshotUtils.CaptureSectionAsync(mgr, window, def.SectionName, def.GetRelativePath());
        }

        await ScreenshotUtils.CloseAndWaitAsync(window, 200);
    }

    /// <summary>
    /// About dialog: a single full-window capture with a freshly created AboutViewModel.
    /// </summary>
    private static async Task CaptureAboutWindowAsync(ScreenshotManager mgr, string language)
    {
        if (!mgr.HasScreenshot(ScreenshotDefinitionId.AboutWindow_Vollbild)) return;

        var vm = new AboutViewModel();
        var window = new AboutWindow { DataContext = vm };
        await ScreenshotUtils.ShowAndWaitAsync(window, 500);

        var definition = ScreenshotCatalog.All.FirstOrDefault(d =>
            d.Id == ScreenshotDefinitionId.AboutWindow_Vollbild && d.Language == language);
        if (definition != null)
            await mgr.CaptureScreenshotAsync(window, definition.GetRelativePath());

        await ScreenshotUtils.CloseAndWaitAsync(window, 200);
    }

    /// <summary>
    /// Inactive profiles dialog: builds up to four demo rows from the cached profiles and captures
    /// the window once.
    /// </summary>
    private static async Task CaptureInactiveProfilesWindowAsync(ScreenshotManager mgr, string language)
    {
        if (!mgr.HasScreenshot(ScreenshotDefinitionId.InactiveProfilesWindow_Vollbild)) return;

        // Skips null profiles and profiles without General, sorts by name case-insensitively under
        // the current culture and keeps the first four. With fewer profiles there are fewer rows;
        // with none, the window shows no rows.
        var profiles = Profiles.LoadCached().List
            .Where(p => p?.General != null)
            .OrderBy(p => p.General.Name, StringComparer.CurrentCultureIgnoreCase)
            .Take(4)
            .ToList();

        var now = DateTime.Now;
        // The four entries match Take(4), so index i never runs past this array.
        var daysList = new[] { 61, 52, 48, 47 };
        var rows = new List<InactiveProfileRow>();
        for (int i = 0; i < profiles.Count; i++)
        {
            var general = profiles[i].General;
            var days = daysList[i];
            // The shown date is now minus the row's days, formatted with
            // AppData.OriginalCultureInfo. Example: row 0 takes 61 days, so its text is the
            // timestamp 61 days before now in yyyy-MM-dd HH:mm:ss.
            var formattedDate = now.AddDays(-days).ToString("yyyy-MM-dd HH:mm:ss", AppData.OriginalCultureInfo);
            // Row 1 inserts the full timestamp into ProfilInaktivNachgeholtEingang, row 3 inserts
            // only the date (47 days back) into ProfilInaktivNochNie, and rows 0 and 2 show the
            // bare timestamp.
            var lastMatchText = i == 1
                ? string.Format(SharedGlobalStrings.ProfilInaktivNachgeholtEingang, formattedDate)
                : i == 3
                    ? string.Format(SharedGlobalStrings.ProfilInaktivNochNie, now.AddDays(-days).ToString("yyyy-MM-dd", AppData.OriginalCultureInfo))
                    : formattedDate;
            // Every row gets the same PeriodDays of 45, while DaysSince comes from daysList.
            rows.Add(new InactiveProfileRow
            {
                ProfileId   = general.Id,
                Name        = general.Name,
                DaysSince   = days,
                PeriodDays  = 45,
                LastMatchText = lastMatchText
            });
        }

        // Rows are handed over through SetRows before showing rather than through a DataContext.
        var window = new InactiveProfilesWindow();
        window.SetRows(rows);
        await ScreenshotUtils.ShowAndWaitAsync(window, 500);

        var definition = ScreenshotCatalog.All.FirstOrDefault(d =>
            d.Id == ScreenshotDefinitionId.InactiveProfilesWindow_Vollbild && d.Language == language);
        if (definition != null)
            await mgr.CaptureScreenshotAsync(window, definition.GetRelativePath());

        await ScreenshotUtils.CloseAndWaitAsync(window, 200);
    }

    /// <summary>
    /// Filter criteria editor: the group id gates the method. Each of the five criterion kinds then
    /// gets its own window through CaptureFilterWindowAsync, opened and closed one after another.
    /// </summary>
    private static async Task CaptureFilterCriteriaEditWindowAsync(ScreenshotManager mgr, string language)
    {
        if (!mgr.HasAnyScreenshotFor(ScreenshotDefinitionId.FilterCriteriaEditWindow)) return;

        if (mgr.HasScreenshot(ScreenshotDefinitionId.FilterCriteriaEditWindow_TextFromSubject))
        {
            // The subject text follows the language: "de" gets the German word, every other
            // language the English one.
            var criteria = new FilterCriteria
            {
                Property  = FilterProperty.Subject,
                Operator  = FilterOperator.Contains,
                TextValue = language == "de" ? "Rechnung" : "invoice",
                Active    = true
            };
            await CaptureFilterWindowAsync(mgr, criteria, ScreenshotDefinitionId.FilterCriteriaEditWindow_TextFromSubject, language);
        }

        if (mgr.HasScreenshot(ScreenshotDefinitionId.FilterCriteriaEditWindow_DateType))
        {
            // Date criterion: newer than 30 with a period of days.
            var criteria = new FilterCriteria
            {
                Property     = FilterProperty.Date,
                Operator     = FilterOperator.NewerThan,
                DateSettings = new FilterDateSettings
                {
                    Value      = 30,
                    Period     = FilterDateSettings.DatePeriod.Days
                },
                Active = true
            };
            await CaptureFilterWindowAsync(mgr, criteria, ScreenshotDefinitionId.FilterCriteriaEditWindow_DateType, language);
        }

        if (mgr.HasScreenshot(ScreenshotDefinitionId.FilterCriteriaEditWindow_SizeType))
        {
            // Size criterion with both value/unit pairs filled: 10 KB and 5 MB.
            var criteria = new FilterCriteria
            {
                Property     = FilterProperty.AttachmentSize,
                Operator     = FilterOperator.LessThan,
                SizeSettings = new FilterSizeSettings
                {
                    Value1 = 10,
                    Unit1  = FilterSizeSettings.SizeUnit.KB,
                    Value2 = 5,
                    Unit2  = FilterSizeSettings.SizeUnit.MB
                },
                Active = true
            };
            await CaptureFilterWindowAsync(mgr, criteria, ScreenshotDefinitionId.FilterCriteriaEditWindow_SizeType, language);
        }

        if (mgr.HasScreenshot(ScreenshotDefinitionId.FilterCriteriaEditWindow_NumberType))
        {
            // Number criterion on Importance with Equals and Value1 set to 2.
            var criteria = new FilterCriteria
            {
                Property       = FilterProperty.Importance,
                Operator       = FilterOperator.Equals,
                NumberSettings = new FilterNumberSettings { Value1 = 2 },
                Active         = true
            };
            await CaptureFilterWindowAsync(mgr, criteria, ScreenshotDefinitionId.FilterCriteriaEditWindow_NumberType, language);
        }

        if (mgr.HasScreenshot(ScreenshotDefinitionId.FilterCriteriaEditWindow_FlagType))
        {
            // Flag criterion on HasAttachments, with IsTrue and an expected value of true.
            var criteria = new FilterCriteria
            {
                Property     = FilterProperty.HasAttachments,
                Operator     = FilterOperator.IsTrue,
                FlagSettings = new FilterFlagSettings { ExpectedValue = true },
                Active       = true
            };
            await CaptureFilterWindowAsync(mgr, criteria, ScreenshotDefinitionId.FilterCriteriaEditWindow_FlagType, language);
        }
    }

    /// <summary>
    /// Shared helper: builds the window directly from the criteria, with no DataContext set here.
    /// It shows the window, captures it whole if a definition exists for the language, and closes
    /// it, so each call owns exactly one window.
    /// </summary>
    private static async Task CaptureFilterWindowAsync(
        ScreenshotManager mgr, FilterCriteria criteria, string screenshotId, string language)
    {
        var window = new FilterCriteriaEditWindow(criteria);
        await ScreenshotUtils.ShowAndWaitAsync(window, 500);

        var definition = ScreenshotCatalog.All.FirstOrDefault(d =>
            d.Id == screenshotId && d.Language == language);
        if (definition != null)
            await mgr.CaptureScreenshotAsync(window, definition.GetRelativePath());

        await ScreenshotUtils.CloseAndWaitAsync(window, 200);
    }

    /// <summary>
    /// Email account dialogs: returns unless the list group or the editor group has requests. The
    /// list and editor windows are handled independently.
    /// </summary>
    private static async Task CaptureEmailAccountWindowsAsync(ScreenshotManager mgr, string language)
    {
        if (!mgr.HasAnyScreenshotFor(ScreenshotDefinitionId.EmailAccountsWindow_Vollbild) &&
            !mgr.HasAnyScreenshotFor(ScreenshotDefinitionId.EmailAccountEditWindow))
            return;

        if (mgr.HasScreenshot(ScreenshotDefinitionId.EmailAccountsWindow_Vollbild))
        {
            var vm = new EmailAccountsViewModel();
            var window = new EmailAccountsWindow { DataContext = vm };
            await ScreenshotUtils.ShowAndWaitAsync(window, 500);

            var definition = ScreenshotCatalog.All.FirstOrDefault(d =>
                d.Id == ScreenshotDefinitionId.EmailAccountsWindow_Vollbild && d.Language == language);
            if (definition != null)
                await mgr.CaptureScreenshotAsync(window, definition.GetRelativePath());

            await ScreenshotUtils.CloseAndWaitAsync(window, 200);
        }

        // The editor opens if either the full or the IMAP-filled shot is requested. The full shot
        // is taken first with the default view model and the fields are filled afterwards, so
        // swapping the two blocks would put the filled values into the full shot.
        if (mgr.HasScreenshot(ScreenshotDefinitionId.EmailAccountEditWindow_Vollbild) ||
            mgr.HasScreenshot(ScreenshotDefinitionId.EmailAccountEditWindow_IMAPFilled))
        {
            var vm = new EmailAccountEditViewModel();
            var window = new EmailAccountEditWindow { DataContext = vm };
            await ScreenshotUtils.ShowAndWaitAsync(window, 500);

            if (mgr.HasScreenshot(ScreenshotDefinitionId.EmailAccountEditWindow_Vollbild))
            {
                var definition = ScreenshotCatalog.All.FirstOrDefault(d =>
                    d.Id == ScreenshotDefinitionId.EmailAccountEditWindow_Vollbild && d.Language == language);
                if (definition != null)
                    await mgr.CaptureScreenshotAsync(window, definition.GetRelativePath());
            }

            if (mgr.HasScreenshot(ScreenshotDefinitionId.EmailAccountEditWindow_IMAPFilled))
            {
                // Reads the view model back from DataContext, which here is the vm assigned above.
                // The filled shot is skipped if the cast yields null.
                var editVm = window.DataContext as EmailAccountEditViewModel;
                if (editVm != null)
                {
                    await ScreenshotUtils.InvokeAndWaitAsync(() =>
                    {
                        editVm.SelectedProviderIndex = 0;
                        editVm.Username = "demo";
                    }, 800);
                    var definition = ScreenshotCatalog.All.FirstOrDefault(d =>
                        d.Id == ScreenshotDefinitionId.EmailAccountEditWindow_IMAPFilled && d.Language == language);
                    if (definition != null)
                        await mgr.CaptureScreenshotAsync(window, definition.GetRelativePath());
                }
            }

            await ScreenshotUtils.CloseAndWaitAsync(window, 200);
        }
    }

    /// <summary>
    /// The test message window comes from the CreateDemo factory and gets a single full-window
    /// shot.
    /// </summary>
    private static async Task CaptureTestMessageWindowAsync(ScreenshotManager mgr, string language)
    {
        if (!mgr.HasScreenshot(ScreenshotDefinitionId.TestMessageWindow_Vollbild)) return;

        var window = TestMessageWindow.CreateDemo();
        await ScreenshotUtils.ShowAndWaitAsync(window, 500);

        var definition = ScreenshotCatalog.All.FirstOrDefault(d =>
            d.Id == ScreenshotDefinitionId.TestMessageWindow_Vollbild && d.Language == language);
        if (definition != null)
            await mgr.CaptureScreenshotAsync(window, definition.GetRelativePath());

        await ScreenshotUtils.CloseAndWaitAsync(window, 200);
    }

    /// <summary>
    /// Registration dialog: one window serves both shots. The default state is captured first, then
    /// the success state is set on the same view model and captured.
    /// </summary>
    private static async Task CaptureRegistrationWindowAsync(ScreenshotManager mgr, string language)
    {
        if (!mgr.HasAnyScreenshotFor(ScreenshotDefinitionId.RegistrationWindow)) return;

        var regVm = new RegistrationViewModel();
        var window = new RegistrationWindow { DataContext = regVm };
        await ScreenshotUtils.ShowAndWaitAsync(window, 500);

        if (mgr.HasScreenshot(ScreenshotDefinitionId.RegistrationWindow_Vollbild))
        {
            var definition = ScreenshotCatalog.All.FirstOrDefault(d =>
                d.Id == ScreenshotDefinitionId.RegistrationWindow_Vollbild && d.Language == language);
            if (definition != null)
                await mgr.CaptureScreenshotAsync(window, definition.GetRelativePath());
        }

        if (mgr.HasScreenshot(ScreenshotDefinitionId.RegistrationWindow_SuccessTrial))
        {
            // All five properties change in one callback before the wait ends: success flag,
            // status message, next-button text, back button hidden, and ActivePage set to 2.
            await ScreenshotUtils.InvokeAndWaitAsync(() =>
            {
                regVm.IsSuccess       = true;
                regVm.StatusMessage   = UIStrings.RegistrierungErfolgreich;
                regVm.NextButtonText  = UIStrings.Fertig;
                regVm.BackButtonVisible = false;
                regVm.ActivePage      = 2;
            }, 800);
            var definition = ScreenshotCatalog.All.FirstOrDefault(d =>
                d.Id == ScreenshotDefinitionId.RegistrationWindow_SuccessTrial && d.Language == language);
            if (definition != null)
                await mgr.CaptureScreenshotAsync(window, definition.GetRelativePath());
        }

        await ScreenshotUtils.CloseAndWaitAsync(window, 200);
    }

    /// <summary>
    /// Catch-up settings dialog: the window is built without any setup and captured once in full.
    /// </summary>
    private static async Task CaptureCatchUpSettingsWindowAsync(ScreenshotManager mgr, string language)
    {
        if (!mgr.HasScreenshot(ScreenshotDefinitionId.CatchUpSettingsWindow_Vollbild)) return;

        var window = new CatchUpSettingsWindow();
        await ScreenshotUtils.ShowAndWaitAsync(window, 500);

        var definition = ScreenshotCatalog.All.FirstOrDefault(d =>
            d.Id == ScreenshotDefinitionId.CatchUpSettingsWindow_Vollbild && d.Language == language);
        if (definition != null)
            await mgr.CaptureScreenshotAsync(window, definition.GetRelativePath());

        await ScreenshotUtils.CloseAndWaitAsync(window, 200);
    }
}
