/*
 * Holds a fixed, in-memory list of screenshot definitions and lets callers filter it by window,
 * language or category. The static constructor fills the list once, on first use of the class, by
 * running the same sequence of entries for "de" and then "en". Three helpers build each entry. Add
 * takes every field explicitly, AddPS builds "PS_" page entries for the main window, and
 * AddAnleitung builds user-guide entries for the main window. After construction the list is only
 * read, so All and the filters always see the same complete set.
 */
using System.Collections.Generic;
using System.Linq;
using CysaVik;

namespace AutomaticEmailProcessor.Services.Screenshots;

public static class ScreenshotCatalog
{
    /// <summary>
    /// Only BuildCatalog writes to this list, and it runs once from the static constructor.
    /// </summary>
    private static readonly List<ScreenshotDefinition> _definitions = new();

    /// <summary>
    /// The runtime runs a static constructor once, before the first member access, so the catalog
    /// is fully built before All or any filter can be read.
    /// </summary>
    static ScreenshotCatalog()
    {
        BuildCatalog();
    }

    /// <summary>
    /// Returns the backing list itself typed as read-only, not a copy, so entries appear in
    /// insertion order: the whole "de" block, then the "en" block.
    /// </summary>
    public static IReadOnlyList<ScreenshotDefinition> All => _definitions;

    /// <summary>
    /// The Where query is deferred, so it is evaluated each time it is enumerated. The match uses
    /// string ==, which is ordinal and case-sensitive, so "mainwindow" finds nothing.
    /// </summary>
    public static IEnumerable<ScreenshotDefinition> ForWindow(string windowName)
        => _definitions.Where(d => d.WindowName == windowName);

    /// <summary>
    /// The language must match exactly "de" or "en", the two codes BuildCatalog inserts. Any other
    /// value yields an empty sequence.
    /// </summary>
    public static IEnumerable<ScreenshotDefinition> ForLanguage(string language)
        => _definitions.Where(d => d.Language == language);

    /// <summary>
    /// Categories come from the explicit category argument of Add or are built by the helpers
    /// ("ps", or "anleitung_" plus the slug), so callers must pass those exact strings.
    /// </summary>
    public static IEnumerable<ScreenshotDefinition> ForCategory(string category)
        => _definitions.Where(d => d.Category == category);

    private static void BuildCatalog()
    {
        // Ids carry no language, so every Id below occurs once per language. Id together with
        // Language tells entries apart.
        foreach (var lang in new[] { "de", "en" })
        {
            // --- Main window ---
            Add(lang, "main_hauptfenster", "main_hauptfenster", null, null, "main_hauptfenster", null, null);

            // pageKey-based entries
            AddPS(lang, "PostfachWorkbench", null);
            // With a section name the Id gets a suffix, so this becomes
            // "PS_PostfachWorkbench/pf-datagrid" and does not clash with the entry above.
            AddPS(lang, "PostfachWorkbench", null, "pf-datagrid");
            AddPS(lang, "MandantWorkbench", null);
            AddPS(lang, "ImportExportWorkbench", null);
            AddPS(lang, "MonatReportWorkbench", null);
            AddPS(lang, "LizenzCustomerKnowledgeBaseWorkbench", null);
            AddPS(lang, "KundenNotizBoard", null);
            AddPS(lang, "KundenAuftragCatch", null);
            AddPS(lang, "LizenzHaendlerCustomerWorkbench", null);
            AddPS(lang, "VertriebUebersicht", null);
            AddPS(lang, "VertriebArchivWorkbench", null);
            AddPS(lang, "LeadCandidateReview", null);
            AddPS(lang, "VertriebAutomationSimulationPilot", null);
            AddPS(lang, "EntwickEinstellungen", null);
            AddPS(lang, "EntwickKiAssistentenStudio", null);
            AddPS(lang, "EntwickPacketConfigDiag", null);
            AddPS(lang, "EntwickAusnahmedashboard", null);
            AddPS(lang, "EntwickLearningfabrik", null);
            AddPS(lang, "EntwickKiProtokoll", null);

            // --- Help page per section ---
            foreach (string section in new[]
            {
                "PostfachWorkbench", "EntwickKiWorkflowStudio", "EntwickLizenz", "EntwickSendeProtokoll",
                "EntwickIstZustandDiag", "EntwickInitWartung", "LizenzCustomerKnowledgeBaseWorkbench", "EntwickNeuDesign",
                "EntwickMailsPruefen", "EntwickMailSortingTest", "EingangLizenzmail", "EntwickQuickStart",
                "EntwickFehlerbehandlung", "EntwickDiagnose", "EntwickWebhooks", "EntwickUpdates"
            })
            {
                // The section doubles as the page key and forms the Id. For example
                // "EntwickLizenz" gives Id "help_section_EntwickLizenz" with PageKey
                // "EntwickLizenz" and category "help".
                Add(lang, "ReadmeViewerWindow", "help_section_" + section, section, null, "help", null, null);
            }

            // --- Help page (top-level) ---
            Add(lang, "ReadmeViewerWindow", "help_hilfeseite", "EntwickLizenz", "inhalt", "help", null, null);

            // --- Dialogs ---
            Add(lang, "LicenseWindow", "LicenseWindow", null, null, "dialogs", null, null);
            // Dialog entries use the window name as the Id where the window has one view. Windows
            // with several views, such as PostfachEditWindow, SetupWizardWindow and ExportWindow,
            // get one distinct Id per view instead.
            Add(lang, "SettingsWindow", "SettingsWindow", null, null, "dialogs", null, null);
            Add(lang, "MandantEditWindow", "MandantEditWindow", null, null, "dialogs", null, null);
            Add(lang, "PostfachEditWindow", "postfach_allgemein", null, null, "dialogs", null, null);
            Add(lang, "PostfachEditWindow", "postfach_verbindung", null, null, "dialogs", null, null);
            Add(lang, "SetupWizardWindow", "wizard_start", null, null, "dialogs", null, null);
            Add(lang, "SetupWizardWindow", "wizard_konto", null, null, "dialogs", null, null);
            Add(lang, "SetupWizardWindow", "wizard_ordner", null, null, "dialogs", null, null);
            Add(lang, "SetupWizardWindow", "wizard_regeln", null, null, "dialogs", null, null);
            Add(lang, "SetupWizardWindow", "wizard_abschluss", null, null, "dialogs", null, null);
            Add(lang, "AboutWindow", "AboutWindow", null, null, "dialogs", null, null);
            Add(lang, "LogViewerWindow", "LogViewerWindow", null, null, "dialogs", null, null);
            Add(lang, "UpdateWindow", "UpdateWindow", null, null, "dialogs", null, null);
            Add(lang, "FolderPickerWindow", "FolderPickerWindow", null, null, "dialogs", null, null);
            Add(lang, "ExportWindow", "export_einstellungen", null, null, "dialogs", null, null);
            Add(lang, "ExportWindow", "export_vorschau", null, null, "dialogs", null, null);

            // --- User guide section-anchored screenshots ---
            AddAnleitung(lang, "Hauptfenster", "PostfachWorkbench", "PostfachWorkbench", null);
            // The arguments are slug, pageId, pageKey, scenario and an optional section. The Id
            // and category derive from the slug, while the page key picks the main-window page.
            AddAnleitung(lang, "Hauptfenster", "MandantWorkbench", "MandantWorkbench", null);
            AddAnleitung(lang, "Hauptfenster", "MonatReportWorkbench", "MonatReportWorkbench", null);
            AddAnleitung(lang, "Hauptfenster", "Performance", "VertriebUebersicht", null);
            AddAnleitung(lang, "Performance", "uebersicht", "VertriebUebersicht", null);
            // The sixth argument sets SectionName, so this entry targets the "zeitachsen" section
            // of the same VertriebUebersicht page used by the line above.
            AddAnleitung(lang, "Performance", "zeitachsen", "VertriebUebersicht", null, "zeitachsen");
            AddAnleitung(lang, "Performance", "ueberfaellig", "VertriebUebersicht", null, "ueberfaellig");
            AddAnleitung(lang, "PostBox", "postbox_liste", "LeadCandidateReview", null);
            AddAnleitung(lang, "PostBox", "uebersicht", "LeadCandidateReview", null, "uebersicht");
            AddAnleitung(lang, "MailProcessing", "mailbox", "EntwickLearningfabrik", null, "mailbox-grid");
            AddAnleitung(lang, "MailProcessing", "contacts", "EntwickLearningfabrik", null, "contacts-grid");
            AddAnleitung(lang, "MailProcessing", "configuration", "EntwickLearningfabrik", null, "configuration");
            AddAnleitung(lang, "WeeklyStats", "weekly_overview", "VertriebAutomationSimulationPilot", null);
            AddAnleitung(lang, "WeeklyStats", "forecast", "VertriebArchivWorkbench", null, "forecast");
            AddAnleitung(lang, "WeeklyStats", "filter", "VertriebArchivWorkbench", null, "filter-panel");

            // --- Mailbox dialogs ---
            Add(lang, "MandantEditWindow", "mandant_neu", null, null, "postfach", null, null);
            Add(lang, "PostfachEditWindow", "postfach_neu", null, null, "postfach", null, null);
            // Here SectionName selects a part of the edit window, while PageKey stays null because
            // these are not main-window pages.
            Add(lang, "PostfachEditWindow", "postfach_ordner", null, "ordner", "postfach", null, null);
            Add(lang, "PostfachEditWindow", "postfach_filter", null, "filter-regeln", "postfach", null, null);
            Add(lang, "PostfachEditWindow", "postfach_anhaenge", null, "anhaenge", "postfach", null, null);
            Add(lang, "PostfachEditWindow", "postfach_ziele", null, "ziele", "postfach", null, null);

            // --- Rules ---
            Add(lang, "ReadmeViewerWindow", "help_regeln", "EntwickDiagnose", null, "rules", null, null);
            // RuleEditorWindow entries use SectionName only for conditions and actions. The test
            // and preview entries leave it null.
            Add(lang, "RuleEditorWindow", "rule_bedingungen", null, "bedingungen", "rules", null, null);
            Add(lang, "RuleEditorWindow", "rule_aktionen", null, "aktionen", "rules", null, null);
            Add(lang, "RuleEditorWindow", "rule_test", null, null, "rules", null, null);
            Add(lang, "RuleEditorWindow", "rule_vorschau", null, null, "rules", null, null);

            // These user-guide entries sit among the dialog groups but still go through
            // AddAnleitung, so they land in categories "anleitung_ImportExport" and
            // "anleitung_MailLoading" on MainWindow.
            AddAnleitung(lang, "ImportExport", "import_export", "VertriebUebersicht", null);
            AddAnleitung(lang, "MailLoading", "mail_loading", "VertriebUebersicht", null);

            // --- Connections ---
            Add(lang, "PostfachEditWindow", "connection_imap", null, null, "connections", null, null);
            Add(lang, "PostfachEditWindow", "connection_graph", null, "graph", "connections", null, null);
            Add(lang, "PostfachEditWindow", "connection_oauth", null, "oauth", "connections", null, null);
            // The token entry reuses the "oauth" section of the oauth entry above. Only the Id
            // differs.
            Add(lang, "PostfachEditWindow", "connection_token", null, "oauth", "connections", null, null);
            Add(lang, "PostfachEditWindow", "connection_ziele", null, "ziele", "connections", null, null);

            // This is the only "developer" entry. It sets both a page key and a section on the
            // help viewer.
            Add(lang, "ReadmeViewerWindow", "dev_sendeprotokoll", "EntwickSendeProtokoll", "protokoll-grid", "developer", null, null);
        }
    }

    /// <summary>
    /// Builds Id "Anleitung_" + slug + "/" + pageId and category "anleitung_" + slug. For example
    /// ("Performance", "zeitachsen") gives Id "Anleitung_Performance/zeitachsen" and category
    /// "anleitung_Performance". ThemeVariant is not assigned here.
    /// </summary>
    private static void AddAnleitung(string lang, string anleitungSlug, string pageId, string? pageKey, DemoScenario? scenario, string? sectionName = null)
    {
        _definitions.Add(new ScreenshotDefinition
        {
            Id = "Anleitung_" + anleitungSlug + "/" + pageId,
            WindowName = "MainWindow",
            PageKey = pageKey,
            SectionName = sectionName,
            Language = lang,
            Scenario = scenario,
            Category = "anleitung_" + anleitungSlug
        });
    }

    /// <summary>
    /// Copies its arguments straight into a definition without deriving anything. Every call in
    /// BuildCatalog passes category, scenario and theme explicitly, so the defaults go unused
    /// there.
    /// </summary>
    private static void Add(string lang, string windowName, string id, string? pageKey = null,
        string? sectionName = null, string category = "", DemoScenario? scenario = null, string? theme = null)
    {
        _definitions.Add(new ScreenshotDefinition
        {
            Id = id,
            WindowName = windowName,
            PageKey = pageKey,
            SectionName = sectionName,
            Language = lang,
            Scenario = scenario,
            Category = category,
            ThemeVariant = theme
        });
    }

    private static void AddPS(string lang, string pageKey, DemoScenario? scenario, string? sectionName = null)
    {
        // The Id starts from the page key, so two calls with the same key and no section would
        // produce identical Ids.
        var id = "PS_" + pageKey;
        // A null or empty section adds no suffix to the Id, but the value is still stored in
        // SectionName as given.
        if (!string.IsNullOrEmpty(sectionName))
            id += "/" + sectionName;
        _definitions.Add(new ScreenshotDefinition
        {
            Id = id,
            WindowName = "MainWindow",
            PageKey = pageKey,
            SectionName = sectionName,
            Language = lang,
            Scenario = scenario,
            Category = "ps"
        });
    }
}
