/*
 * Defines a narrated screen tutorial that shows how to build a regex-based file name pattern for
 * saving attachments, with German or English text. OpenWindowAsync opens the profile editor on a
 * demo profile whose first attachment task has an empty pattern. CreateSteps returns an ordered
 * list of steps, each pairing narration with an action that drives ctx.Recorder: it moves the
 * cursor, shows simulated placeholder menus and writes into the pattern box. The steps rely on
 * their order: the second step selects the task, later steps look up the pattern field, and a menu
 * shown in one step is hidden in the next.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CysaVik;
using Avalonia;
using Avalonia.Controls;
using AutomaticEmailProcessor.ViewModels;
using static AutomaticEmailProcessor.Services.Tutorials.SimulatedMenus;
using static AutomaticEmailProcessor.Services.Tutorials.BeginnersGuideTutorial;

namespace AutomaticEmailProcessor.Services.Tutorials;

/// <summary>
/// Zeigt die Regex-Hilfsmittel am Dateinamen-Muster des Anhang-Speicherns.
/// </summary>
public class RegexFileNameTutorial : ITutorial
{
    /// <summary>
    /// Being a constant, the slug can be read without an instance; Slug returns the same value.
    /// </summary>
    public const string SlugName = "regex-filename";
    public string Slug => SlugName;

    /// <summary>
    /// Only German gets the German title; every other language value falls through to English.
    /// </summary>
    public string GetTitle(TutorialLanguage language)
        => language == TutorialLanguage.German
            ? "Regex-Muster für Dateinamen nutzen"
            : "Using regex patterns for file names";

    /// <summary>
    /// Gives the language-specific file name of the recorded video, with the same German-or-English
    /// rule as the title.
    /// </summary>
    public string GetSeoFileName(TutorialLanguage language)
        => language == TutorialLanguage.German
            ? "aep-regex-dateiname-muster.mp4"
            : "aep-regex-filename-patterns.mp4";

    /// <summary>
    /// Does nothing, because the demo data comes from the profile created in OpenWindowAsync.
    /// </summary>
    public void PrepareExamples(TutorialLanguage language) { }

    public void CleanupExamples() { }

    /// <summary>
    /// Creates the demo profile with a language-specific pattern, then blanks that pattern so the
    /// editor opens with an empty field for the steps to fill. If the profile has no tasks, or its
    /// first task is not an attachment-save task, the pattern is left as created.
    /// </summary>
    public async Task<Window> OpenWindowAsync(TutorialLanguage language)
    {
        bool german = language == TutorialLanguage.German;
        Profile profile = DemoProfileCatalog.Create(
            DemoScenario.RegexExtraktionGuide,
            german ? "Bewerbung von {Subject}" : "Application from {Subject}");

        // The count check keeps List[0] from throwing on an empty task list.
        if (profile.Tasks.List.Count > 0
            && profile.Tasks.List[0] is TaskSettingsSaveAttachments attachmentTask)
            attachmentTask.FileNamePattern = string.Empty;

        return await ProfileEditorTutorialHelpers.OpenEditorAsync(profile);
    }

    /// <summary>
    /// Builds a new list of eight steps on each call; they are meant to run top to bottom.
    /// </summary>
    public List<TutorialStep> CreateSteps(TutorialLanguage language)
    {
        bool german = language == TutorialLanguage.German;

        return new List<TutorialStep>
        {
            new()
            {
                NarrationText = german
                    ? "Wir haben eine Speicher-Aufgabe für Anhänge im Profil. Links in der Aufgabenliste wählen wir sie aus."
                    : "We have an attachment save task in the profile. On the left in the task list we select it.",
                Action = async ctx =>
                {
                    // If no container exists at index 0, the cursor falls back to the list box
                    // itself.
                    var taskList = ctx.Find<ListBox>(BeginnersGuideTutorial.EditorTaskListName);
                    var firstTask = taskList?.ContainerFromIndex(0);
                    await ctx.Recorder.MoveCursorToAsync(firstTask ?? (Control?)taskList, highlight: false);
                }
            },
            new()
            {
                NarrationText = german
                    ? "Rechts öffnen wir den gelben Aufgaben-Tab. Das Muster-Feld bleibt zunächst leer — der veraltete Platzhalter {Subject} wird beim Laden entfernt."
                    : "On the right we open the yellow task tab. The pattern field starts empty — an outdated {Subject} placeholder is cleared on load.",
                Action = async ctx =>
                {
                    var taskList = ctx.Find<ListBox>(EditorTaskListName);
                    var firstTask = taskList?.ContainerFromIndex(0);
                    await ctx.Recorder.MoveCursorToAsync(firstTask ?? (Control?)taskList, highlight: false);
                    // Selects the task through the view model instead of a click, and only when
                    // the DataContext is a ProfileSettingsViewModel with at least one task.
                    if (ctx.Window.DataContext is ProfileSettingsViewModel vm && vm.Tasks.Count > 0)
                        vm.SelectTask(vm.Tasks[0]);
                    // Pauses for 800 ms so the opened tab shows in the recording before the
                    // pattern field is looked up.
                    await ctx.Recorder.WaitAndCaptureAsync(800);
                    var pattern = ctx.Find<TextBox>(EditorFileNamePatternName);
                    // If the pattern box is not found, the highlight move is skipped rather than
                    // pointing at nothing.
                    if (pattern != null)
                        await ctx.Recorder.MoveCursorToAsync(pattern, highlight: true);
                }
            },
            new()
            {
                NarrationText = german
                    ? "Über S gelangen wir am schnellsten ins Betreff-Wurzelmenü. Das Untermenü Muster weiter kennen wir aus dem letzten Video bereits."
                    : "We reach the Subject root menu quickly with S. The Pattern submenu we already know from the last video.",
                Action = async ctx =>
                {
                    // Uses placeholder button index 1, the same button the sixth step uses.
                    var btn = ProfileEditorTutorialHelpers.FindPlaceholderButton(ctx, 1);
                    await ctx.Recorder.MoveCursorToAsync(btn, highlight: false);
                    // Shows the Subject root panel with the fourth Subject entry (index 3)
                    // highlighted; the menu stays open until the next step hides it.
                    ctx.Recorder.ShowMenuBelow(btn,
                        BuildPlaceholderTopPanel(PlaceholderTop.Subject),
                        BuildSubjectPanel(highlightedIndex: 3));
                }
            },
            new()
            {
                NarrationText = german
                    ? "Die Vorschlagsliste im Muster-Untermenü hat Getrennte Überschriften und Regex als eigenen Abschnitt."
                    : "The suggestion list in the Pattern submenu has separated headings and a regex section.",
                Action = async ctx =>
                {
                    // Closes the menu left open by the previous step before the text is written.
                    ctx.Recorder.HideMenu();
                    var box = ctx.Find<TextBox>(EditorFileNamePatternName);
                    // InsertIntoTextBox places the prefix at once, so only the pattern typed below
                    // appears keystroke by keystroke.
                    ctx.Recorder.InsertIntoTextBox(box, "Bewerbung von ");
                    await ctx.Recorder.WaitAndCaptureAsync(700);
                    // 70
                    // ms per character gives about 2.2 seconds for this 31-character string.
                    await ctx.Recorder.TypeIntoTextBoxAsync(
                        box,
                        "{(<RegexDatum)?Datum(Datum>)?}",
                        perCharMs: 70);
                    // The placeholder is appended at once after the typed text.
                    ctx.Recorder.InsertIntoTextBox(box, "{RegexDatum}");
                    await ctx.Recorder.WaitAndCaptureAsync(500);
                }
            },
            new()
            {
                NarrationText = german
                    ? "Den Regex-Eintrag fügen wir unser Dateinamen-Muster hinzu. Ersetzungen wie {Datum:dd.MM.yyyy} sollen uns zusätzlich zur Sortierung ein hübsches deutsches Datum in den Dateinamen legen."
                    : "We add the regex entry to our file name pattern. Replacements such as {Datum:dd.MM.yyyy} should also give us a nice German date in the file name for sorting.",
                Action = async ctx =>
                {
                    var box = ctx.Find<TextBox>(EditorFileNamePatternName);
                    // Typed at 90 ms per character, slower than the 70 ms used in the previous
                    // step.
                    await ctx.Recorder.TypeIntoTextBoxAsync(
                        box,
                        "{(<RegexSuffix{ext:ext:L})?_{Subject}(_<RegexOrderId_OrderId>)?}",
                        perCharMs: 90);
                }
            },
            new()
            {
                NarrationText = german
                    ? "Wir ergänzen das vorletzte Segment um eine Ersetzung mit Sonderzeichen für die Klammern — und das Endsegment mit Datum und Uhrzeit als Ersetzung."
                    : "We extend the penultimate segment with a replacement with special characters for the brackets — and the ending segment with date and time as a replacement.",
                Action = async ctx =>
                {
                    var box = ctx.Find<TextBox>(EditorFileNamePatternName);
                    var btn = ProfileEditorTutorialHelpers.FindPlaceholderButton(ctx, 1);

                    await ctx.Recorder.MoveCursorToAsync(btn, highlight: false);
                    // Shows Sender, then its first entry, then the first name entry for 900 ms,
                    // and hides the menu before inserting, so the insertion appears to come from
                    // that menu.
                    ctx.Recorder.ShowMenuBelow(btn,
                        BuildPlaceholderTopPanel(PlaceholderTop.Sender),
                        BuildSenderPanel(0),
                        BuildNamePanel(0));
                    await ctx.Recorder.WaitAndCaptureAsync(900);
                    ctx.Recorder.HideMenu();
                    // The text is inserted whole, not typed.
                    ctx.Recorder.InsertIntoTextBox(box,
                        ":is1:{(^}=={)^​Datum^​:dd.MM.yyyy^​B}{(^}^​、​^​、^​B}");
                    await ctx.Recorder.WaitAndCaptureAsync(500);

                    await ctx.Recorder.MoveCursorToAsync(btn, highlight: false);
                    // The Attachment menu is shown with the file name entry not highlighted, and
                    // its file name sub-panel at index 0.
                    ctx.Recorder.ShowMenuBelow(btn,
                        BuildPlaceholderTopPanel(PlaceholderTop.Attachment),
                        BuildAttachmentPanel(highlightFileName: false),
                        BuildFileNamePanel(0));
                    await ctx.Recorder.WaitAndCaptureAsync(900);
                    ctx.Recorder.HideMenu();
                    // yyyyMMdd_HHmmss puts the year first, so file names sorted as text also sort
                    // by date and time.
                    ctx.Recorder.InsertIntoTextBox(box, "{FileName}_{Datum:yyyyMMdd_HHmmss}");
                    await ctx.Recorder.WaitAndCaptureAsync(400);
                }
            },
            new()
            {
                NarrationText = german
                    ? "Damit das Muster auch greift, aktivieren wir unten den Speicher-Modus Individuell — sonst werden Anhänge im gepackten This-Modus ignoriert."
                    : "For the pattern to apply, we enable the Individual save mode below — otherwise attachments are ignored in the packaged This mode.",
                Action = async ctx =>
                {
                    // The save-mode control is looked up as a TextBox; when the lookup returns
                    // null, the highlight is skipped.
                    var mode = ctx.Find<TextBox>(EditorSaveModeComboName);
                    if (mode != null)
                        await ctx.Recorder.MoveCursorToAsync(mode, highlight: true);
                }
            },
            new()
            {
                NarrationText = german
                    ? "Beim Test mit der Beispiel-E-Mail steht der Dateiname danach korrekt mit der passenden Sortierung."
                    : "When testing with the sample e-mail, the file name will then be correct with the matching sort order.",
                Action = ctx =>
                {
                    // Clears the highlight rectangle left by the earlier highlight: true moves;
                    // the action is synchronous, so it returns a completed task.
                    ctx.Recorder.Overlay.HighlightRect = null;
                    return Task.CompletedTask;
                }
            }
        };
    }
}
