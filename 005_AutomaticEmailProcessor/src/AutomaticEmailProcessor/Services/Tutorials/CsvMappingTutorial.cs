/*
 * Records a narrated walkthrough of CSV mapping, first in the lookup-table editor and then in a
 * profile's task editor. OpenWindowAsync opens the options window on the lookup-table category,
 * and CreateSteps returns eight steps that pair German or English narration with recorder actions:
 * cursor moves, timed captures, simulated menus and typed text. Step 2 opens an editor window for
 * the demo mapping, which step 3 relies on, and step 5 opens a profile window, which steps 6 and 7
 * rely on. Windows opened by steps are kept in fields so CleanupExamples can close them once the
 * recording is done.
 */
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using AutomaticEmailProcessor.Services.Screenshots;
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Views;
using AutomaticEmailProcessor.Views.Options;

namespace AutomaticEmailProcessor.Services.Tutorials;

/// <summary>
/// Shows the lookup-table editor, then the "CSV mapping" task.
/// </summary>
public class CsvMappingTutorial : ITutorial
{
    /// <summary>
    /// The constant lets callers refer to this tutorial's slug without an instance, and Slug
    /// returns the same value.
    /// </summary>
    public const string SlugName = "csv-mapping";
    public string Slug => SlugName;

    /// <summary>
    /// Set by OpenWindowAsync; CleanupExamples does not close this window.
    /// </summary>
    Window? _optionsWindow;
    /// <summary>
    /// Assigned in step 2 and step 5 respectively, and stays null if those steps return early or
    /// never run.
    /// </summary>
    Window? _editorWindow;
    Window? _profileWindow;

    public CsvMappingTutorial()
    {
    }

    public string GetTitle(TutorialLanguage language) => language == TutorialLanguage.German
        ? "CSV-Mapping einrichten"
        : "Configuring CSV mapping";

    /// <summary>
    /// Both languages yield the same file name.
    /// </summary>
    public string GetSeoFileName(TutorialLanguage language) => language == TutorialLanguage.German
        ? "CSV_Mapping_Tutorial"
        : "CSV_Mapping_Tutorial";

    /// <summary>
    /// Nothing is prepared up front, because steps 2 and 5 build their demo data themselves.
    /// </summary>
    public void PrepareExamples(TutorialLanguage language)
    {
    }

    public void CleanupExamples()
    {
        // The array lets both nullable fields be visited in one loop, and the null-conditional
        // skips windows that were never opened. Each close has its own try, so a failure on the
        // editor window still lets the profile window close.
        foreach (var w in new Window?[] { _editorWindow, _profileWindow })
        {
            try
            {
                w?.Close();
            }
            catch { /* best effort */ }
        }
    }

    public async Task<Window> OpenWindowAsync(TutorialLanguage language)
    {
        var optionsVm = new OptionsViewModel();
        // The fixed 1280×832 size matches the other windows the steps open, so recorded frames
        // stay the same size.
        _optionsWindow = new OptionsWindow { DataContext = optionsVm, Width = 1280, Height = 832 };

        // Open directly on the Nachschlagetabelle page
        var tableCategory = optionsVm.Categories.FirstOrDefault(c =>
            c.Key == "Lookup tables");
        // If no category has the key "Lookup tables", the window opens on whatever category the
        // view model selects by default.
        if (tableCategory != null)
        {
            optionsVm.SelectedCategory = tableCategory;
        }

        // The window is shown and awaited before being returned, so the caller receives a window
        // that is already on screen.
        await ScreenshotUtils.ShowAndWaitAsync(_optionsWindow);
        return _optionsWindow;
    }

    public System.Collections.Generic.List<TutorialStep> CreateSteps(TutorialLanguage language)
    {
        // This one flag picks the narration language for every step; the recorder actions are the
        // same in both languages.
        var de = language == TutorialLanguage.German;
        return new System.Collections.Generic.List<TutorialStep>
        {
            // 1 — Options / Nachschlagetabelle intro
            new()
            {
                NarrationText = de
                    ? "Die Nachschlagetabelle definiert, welche Werte in welchen Spalten erwartet werden. Die beiden CSV-Mapping-Aufgaben nutzen diese Tabelle, um die Rohdaten zugeordnet in MySpecialPredefinedCSVName zu übertragen."
                    : "Lookup tables define which values are expected in which columns. The two CSV-mapping tasks use them to map raw data into MySpecialPredefinedCSVName fields.",
                Action = async ctx =>
                {
                    // A grid that cannot be found is not an error; the cursor move is just
                    // skipped.
                    var grid = ctx.Find<DataGrid>("TablesGrid");
                    if (grid != null) await ctx.Recorder.MoveCursorToAsync(grid);
                }
            },

            // 2 — Open the demo lookup table
            new()
            {
                NarrationText = de
                    ? "Wir öffnen die Demo-Tabelle „Mandanten requires“ — sie erwartet Spalten wie „Name Mandant“, „Mapping“ und „Klasse laut Mandantenzuordnung“."
                    : "We open the demo lookup table “Mandanten requires” — it expects columns such as “Name Mandant”, “Mapping” and “Klasse laut Mandantenzuordnung”.",
                Action = async ctx =>
                {
                    // The demo mapping is found by its Id, and then its table is found by the
                    // mapping's ManagedListId. If either is missing the step returns without
                    // opening the editor, so _editorWindow stays null.
                    var tbl = CysaVik.Options.Instance.CSVMappings.Items
                        .FirstOrDefault(m => m.Id == CysaVik.DemoProfileCatalog.DemoMandantenMappingId);
                    var tableIt = tbl != null
                        ? CysaVik.Options.Instance.ManagedLists.GetById(tbl.ManagedListId)
                        : null;
                    if (tbl == null || tableIt == null) return;
                    var editVm = new NachschlagetabelleEditViewModel();
                    editVm.LoadFrom(tableIt, tbl);
                    // The count check avoids an out-of-range write when the loaded table has no
                    // test inputs.
                    if (editVm.TestValues.Count > 0)
                    {
                        // Type a real first-column value into the single-test input so the
                        // preview below shows a resolved Mapping/Klasse.
                        editVm.TestValues[0] = "A001 Energie GmbH";
                    }
                    _editorWindow = new NachschlagetabelleEditWindow
                    {
                        DataContext = editVm, Width = 1280, Height = 832
                    };
                    // The window is shown before the recorder switches to it, so the switch and
                    // the control lookup act on a window that is already displayed.
                    await ScreenshotUtils.ShowAndWaitAsync(_editorWindow);
                    await ctx.Recorder.SwitchToWindowAsync(_editorWindow);
                    var colNames = ScreenshotUtils.FindControl<TextBox>(_editorWindow, "MultiColumnNamesBox");
                    if (colNames != null) await ctx.Recorder.MoveCursorToAsync(colNames);
                }
            },

            // 3 — Tour of the columns (read-only)
            new()
            {
                NarrationText = de
                    ? "Tabelle „Mandanten requires“ mit den sechs Spalten: Name Mandant, Mapping, Klasse laut Mandantenzuordnung, PostfachOst, Gemeinsames Postfach (MPZ), ebase. Jede Spalte bezieht sich anschließend auf eines der vordefinierten Felder."
                    : "Lookup table “Mandanten requires” has six columns: Name Mandant, Mapping, Klasse laut Mandantenzuordnung, PostfachOst, Gemeinsames Postfach (MPZ), ebase. Each column then refers to one of the predefined fields.",
                Action = async ctx =>
                {
                    // The 800 ms capture holds the frame on the input columns before the cursor
                    // moves on to the output names.
                    var inputCols = ctx.Find<DataGrid>("MultiColumnNamesBox");
                    if (inputCols != null)
                    {
                        await ctx.Recorder.MoveCursorToAsync(inputCols);
                        await ctx.Recorder.WaitAndCaptureAsync(800);
                    }
                    var outCols = ctx.Find<TextBlock>("MultiOutputNamesBlock");
                    if (outCols != null) await ctx.Recorder.MoveCursorToAsync(outCols);
                }
            },

            // 4 — Single test section explanation
            new()
            {
                NarrationText = de
                    ? "Eine Tabelle lässt sich hier auch direkt testen. Den Suchwert eintragen — beispielsweise der Mandant — und die Vorschau zeigt, welche Datensätze welcher Klasse zugeordnet würden."
                    : "A table can also be tested here: type a lookup value — e.g. a tenant — and the preview shows the source records that map to each output.",
                Action = ctx => Task.CompletedTask
            },

            // 5 — Switch to Profiles, open "CSV mapping" task
            new()
            {
                NarrationText = de
                    ? "Jetzt zur Aufgabe „CSV-Mapping“. Sie mappt Rohdaten zuerst auf das Feld IsFromManagedList und anschließend, mit abgeschaltetem Continue on Error, anhand der Tabelle auf das Zielfeld CSV."
                    : "Now to the “CSV mapping” task. It first maps raw data to IsFromManagedList, then — with Continue on Error off — uses the table to fill the target field CSV.",
                Action = async ctx =>
                {
                    // The demo profile's language comes from the current UI culture: "de" when it
                    // is German, otherwise "en".
                    var lang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de" ? "de" : "en";
                    var profile = CysaVik.DemoProfileCatalog.Create(CysaVik.DemoScenario.CsvZuordnungGuide, lang);
                    if (profile.Tasks.List.Count > 0)
                    {
                        // Only a save-attachments task in the first slot gets its folder changed;
                        // for "en" this gives C:\Examples\CSV-Mapping.
                        if (profile.Tasks.List[0] is CysaVik.TaskSettingsSaveAttachments saveTask)
                        {
                            var root = lang == "de" ? @"C:\Beispiele" : @"C:\Examples";
                            saveTask.DestinationFolder = root + @"\CSV-Mapping";
                        }
                    }
                    // A new Profiles collection that holds only the demo profile is handed to the
                    // view model alongside it.
                    var profiles = new CysaVik.Profiles();
                    profiles.List.Add(profile);
                    var profileVm = new ProfileSettingsViewModel(profile, profiles);
                    _profileWindow = new ProfileSettingsWindow
                    {
                        DataContext = profileVm, Width = 1280, Height = 832
                    };
                    await ScreenshotUtils.ShowAndWaitAsync(_profileWindow);
                    // Selecting the first task makes the task editor show its argument box, which
                    // this step looks up next and steps 6 and 7 use.
                    if (profileVm.Tasks.Count > 0)
                    {
                        profileVm.SelectTask(profileVm.Tasks[0]);
                    }
                    await ctx.Recorder.SwitchToWindowAsync(_profileWindow);
                    await ctx.Recorder.WaitAndCaptureAsync(800);
                    var argumentBox = ScreenshotUtils.FindControl<TextBox>(_profileWindow, "TaskEditorArgumentBox");
                    if (argumentBox != null) await ctx.Recorder.MoveCursorToAsync(argumentBox);
                }
            },

            // 6 — Insert the mapping placeholder
            new()
            {
                NarrationText = de
                    ? "Über die Platzhalter-Schaltfläche wird das Mapping eingefügt: Tabelle auswählen und anschließend das Zielfeld ergänzen."
                    : "The placeholder button inserts the mapping: pick the table, then complete the target field.",
                Action = async ctx =>
                {
                    // Falls back to an empty string when the demo mapping is missing, so the
                    // simulated menu and the inserted text still get a value.
                    var tableName = CysaVik.Options.Instance.CSVMappings.Items
                                        .FirstOrDefault(m => m.Id == CysaVik.DemoProfileCatalog.DemoMandantenMappingId)?.Name
                                    ?? string.Empty;
                    // Index 0 picks the first placeholder button, which the simulated top panel
                    // presents as the Mappings entry.
                    var topMappingsBtn = ProfileEditorTutorialHelpers.FindPlaceholderButton(ctx, 0);
                    await ctx.Recorder.MoveCursorToAsync(topMappingsBtn, highlight: false);
                    // The menu stays visible for the 900 ms capture and is then hidden before any
                    // typing is shown.
                    ctx.Recorder.ShowMenuBelow(topMappingsBtn,
                        SimulatedMenus.BuildPlaceholderTopPanel(SimulatedMenus.PlaceholderTop.Mappings),
                        SimulatedMenus.BuildMappingsPanel(tableName));
                    await ctx.Recorder.WaitAndCaptureAsync(900);
                    ctx.Recorder.HideMenu();
                    var box = ctx.Find<TextBox>("TaskEditorArgumentBox");
                    // The placeholder is typed in two parts with a capture in between, so the
                    // table is seen first and the target field is completed second. With tableName
                    // "T" the box ends with <CSVMappingInfo id="T"
                    // mapTo="MySpecialPredefinedCSVName.AEP_AmericaPosteMaster_KlassenName" />.
                    ctx.Recorder.InsertIntoTextBox(box, @"<CSVMappingInfo id=""" + tableName + @""" mapTo=""MySpecialPredefinedCSVName.");
                    await ctx.Recorder.WaitAndCaptureAsync(700);
                    ctx.Recorder.InsertIntoTextBox(box, @"AEP_AmericaPosteMaster_KlassenName"" />");
                    await ctx.Recorder.WaitAndCaptureAsync(500);
                }
            },

            // 7 — Explain the inserted placeholder
            new()
            {
                NarrationText = de
                    ? "Aufrufer ist das vorgefertigte Tool CSV-Mapping mit dem Schlüssel || IsFromManagedList || Name Mandant ||. Ein Treffer schreibt Feld IsFromManagedList auf true — ein Fehler wirft die Exception und bricht durch die abgeschaltete Continue on Error die Aufgabe ab."
                    : "Caller is the predefined CSV-mapping tool with key || IsFromManagedList || Name Mandant ||. A match writes IsFromManagedList field = true; an error throws — and with Continue on Error off the task aborts.",
                Action = async ctx =>
                {
                    // Only points at the argument box filled in step 6 while the narration
                    // explains it.
                    var box = ctx.Find<TextBox>("TaskEditorArgumentBox");
                    if (box != null) await ctx.Recorder.MoveCursorToAsync(box);
                }
            },

            // 8 — Done
            new()
            {
                NarrationText = de
                    ? "Damit ist die Konfiguration der CSV-Mapping-Aufgabe abgeschlossen. Die zweite Aufgabe arbeitet eine Ebene tiefer."
                    : "That completes the configuration of the CSV-mapping task. The second task works one level deeper.",
                Action = ctx =>
                {
                    // Clears the highlight rectangle so the final frame has none; the windows stay
                    // open until CleanupExamples runs.
                    ctx.Recorder.Overlay.HighlightRect = null;
                    return Task.CompletedTask;
                }
            },
        };
    }
}
