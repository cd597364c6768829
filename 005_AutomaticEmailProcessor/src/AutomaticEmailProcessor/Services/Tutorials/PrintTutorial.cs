/*
 * Provides a scripted, bilingual walkthrough that builds a profile for printing messages and
 * attachments. OpenWindowAsync prepares a demo profile with no name, no tasks and localized
 * preview email data, and opens it in the profile editor. CreateSteps returns an ordered list of
 * narrated steps. Each step's async action works through a context: Find looks up named controls,
 * the Recorder moves the cursor, types text, shows simulated menus and captures frames, and the
 * Window's DataContext provides the view model. Later steps rely on the window opened here and on
 * tasks added by earlier steps.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.ViewModels;
using CysaVik;
using Avalonia.Controls;

namespace AutomaticEmailProcessor.Services.Tutorials;

/// <summary>
/// Tutorial zur Aufgabe „Nachricht oder Anhang drucken".
/// </summary>
public class PrintTutorial : ITutorial
{
    /// <summary>
    /// Exposed as a constant as well as through Slug, so other code can refer to this tutorial
    /// without creating an instance.
    /// </summary>
    public const string SlugName = "print";

    public string Slug => SlugName;

    /// <summary>
    /// Any language other than German falls through to the English text.
    /// </summary>
    public string GetTitle(TutorialLanguage language) =>
        language == TutorialLanguage.German ? "Anhänge und Nachrichten drucken" : "Printing attachments and messages";

    /// <summary>
    /// Uses the same German-or-English rule as the title to choose the video file name.
    /// </summary>
    public string GetSeoFileName(TutorialLanguage language) =>
        language == TutorialLanguage.German ? "tutorial-printing.mp4" : "tutorial-printing-en.mp4";

    /// <inheritdoc />
    public void PrepareExamples(TutorialLanguage language) { /* keine zusätzlichen Dateien nötig */ }

    /// <inheritdoc />
    public void CleanupExamples() { }

    /// <inheritdoc />
    public async Task<Window?> OpenWindowAsync(TutorialLanguage language)
    {
        // bewusst ohne Aufgaben starten – das Tutorial klickt Aufgaben selbst an
        bool de = language == TutorialLanguage.German;
        // The second argument is a PDF path inside the Druckjobs folder, chosen by language; the
        // catalog builds the rest of the demo profile.
        var profile = DemoProfileCatalog.Create(DemoScenario.DruckenGuide,
            de ? "Druckjobs/Drucken_Rechnung.pdf" : "Druckjobs/Drucken_Invoice.pdf");
        // The name is blanked so that the recorded steps begin from an empty profile.
        profile.General.Name = string.Empty;
        profile.Tasks.List.Clear();
        // Replaces any preview data the catalog set, so the sample sender, subject and attachment
        // appear in the narration language.
        profile.PreviewEmailData = new PreviewEmailData
        {
            SenderName = de ? "Lagerverwaltung" : "Warehouse",
            SenderAddress = de ? "lager@beispiel.com" : "warehouse@example.com",
            Subject = de ? "Wareneingang 2024-117" : "Delivery 2024-117",
            AttachmentFileName = de ? "Wareneingang.pdf" : "Delivery.pdf"
        };
        // Returns whatever the shared helper returns, which may be null.
        return await ProfileEditorTutorialHelpers.OpenEditorAsync(profile);
    }

    /// <inheritdoc />
    public List<TutorialStep> CreateSteps(TutorialLanguage language)
    {
        bool de = language == TutorialLanguage.German;
        // Captured by the typing step below, so the typed name matches the narration's language.
        var profileName = de ? "Rechnungsdrucke" : "Invoice prints";

        return new List<TutorialStep>
        {
            new()
            {
                NarrationText = de
                    ? "Wir legen ein neues Profil an, das aus jeder geeigneten E-Mail automatisch einen Druckauftrag macht."
                    : "We create a new profile that automatically prints a print job from every suitable email.",
                Action = async ctx =>
                {
                    // Despite its name, this looks up the profile ListBox. The cursor goes to the
                    // container of item 0, or to the ListBox itself when ContainerFromIndex
                    // returns null. The cast gives both sides of ?? the same type.
                    var addBtn = ctx.Find<ListBox>("LB_ProfileList");
                    await ctx.Recorder.MoveCursorToAsync((Control?)addBtn?.ContainerFromIndex(0) ?? addBtn, false);
                }
            },
            new()
            {
                NarrationText = de
                    ? "Hier tragen wir den Profilnamen ein – etwa „Rechnungsdrucke“."
                    : "We type the profile name here, for example \"Invoice prints\".",
                Action = async ctx =>
                {
                    var box = ctx.Find<TextBox>("TB_AddProfileName");
                    await ctx.Recorder.MoveCursorToAsync(box, true);
                    // The null-forgiving operator assumes the text box exists; true and 60 are
                    // passed through to the recorder's typing routine.
                    await ctx.Recorder.TypeIntoTextBoxAsync(box!, profileName, true, 60);
                }
            },
            new()
            {
                NarrationText = de
                    ? "Nun wählen wir die Aufgaben – zunächst im Reiter „Verarbeitung“ die Aufgabe „Aktuelle Nachricht drucken“."
                    : "Now we pick the tasks — first, in the \"Processing\" tab, the \"Print current email\" task.",
                Action = async ctx => { await ProfileEditorTutorialHelpers.SelectCategoryAsync(ctx, 3); }
            },
            new()
            {
                NarrationText = de
                    ? "Wir öffnen den Hinzufügen-Knopf – und sehen, was der Verarbeitungsreiter so alles anbietet. Wir wählen die Aufgabe „Aktuelle Nachricht drucken“."
                    : "We open the add button — and we can see what the processing tab offers. We choose the task \"Print current email\".",
                Action = async ctx =>
                {
                    var btn = ProfileEditorTutorialHelpers.FindByContent<Button>(ctx, UIStrings.PS_Hinzufuegen);
                    await ctx.Recorder.MoveCursorToAsync(btn, false);
                    // The menu only simulates the add-task panel with the print entry shown. The
                    // task itself is added in the next step.
                    ctx.Recorder.ShowMenuBelow(btn!, SimulatedMenus.BuildAddTaskPanel(UIStrings.PS_NachrichtDrucken));
                }
            },
            new()
            {
                NarrationText = de
                    ? "Wir legen die Aufgabe in der Aufgabenliste ab – sofort erkennt man die enthaltene Aufgabe. Anschließend wählen wir den Drucker aus."
                    : "We add the task to the list of tasks, immediately the task is known to the system. Then we choose the printer.",
                Action = async ctx =>
                {
                    // The simulated menu is hidden before the task is added, so it is gone from
                    // the following captures.
                    ctx.Recorder.HideMenu();
                    (ctx.Window!.DataContext as ProfileSettingsViewModel)?.AddTaskCommand.Execute(TaskType.PrintMessage);
                    // The pause lets the UI update after the command runs, so the new task is
                    // recorded before the cursor moves on.
                    await ctx.Recorder.WaitAndCaptureAsync(800);
                    // The printer selector may be absent; in that case the cursor movement is
                    // skipped instead of throwing.
                    var printer = ctx.Find<ComboBox>("CB_PrinterSelection");
                    if (printer is not null)
                        await ctx.Recorder.MoveCursorToAsync(printer, true);
                }
            },
            new()
            {
                NarrationText = de
                    ? "Die Aufgabe „Anhänge drucken“ fügen wir genauso hinzu – sie druckt die PDF-Anhänge der Nachricht."
                    : "The task \"Print attachments\" is added the same way — it prints the message's PDF attachments.",
                Action = async ctx =>
                {
                    // Repeats the show-menu, add-task pattern of the two previous steps within one
                    // action. The 900 ms capture keeps the simulated menu visible before it is
                    // hidden and the task is added.
                    var addBtn = ProfileEditorTutorialHelpers.FindByContent<Button>(ctx, UIStrings.PS_Hinzufuegen);
                    await ctx.Recorder.MoveCursorToAsync(addBtn, false);
                    ctx.Recorder.ShowMenuBelow(addBtn!, SimulatedMenus.BuildAddTaskPanel(UIStrings.PS_AnhaengeDrucken));
                    await ctx.Recorder.WaitAndCaptureAsync(900);
                    ctx.Recorder.HideMenu();
                    (ctx.Window!.DataContext as ProfileSettingsViewModel)?.AddTaskCommand.Execute(TaskType.PrintAttachments);
                    await ctx.Recorder.WaitAndCaptureAsync(800);
                }
            },
            new()
            {
                NarrationText = de
                    ? "Im Reiter „Ablage“ benennen wir die gedruckten Dateien – etwa „Rechnung_{Dateiname}.pdf“."
                    : "On the filing tab we rename the printed files — like \"Invoice_{Filename}.pdf\".",
                Action = async ctx =>
                {
                    // The tab is switched by setting SelectedItem on its parent TabControl. If the
                    // tab is missing, or its parent is not a TabControl, the cursor still goes on
                    // to the combo box.
                    var tab = ctx.Find<TabItem>("TAB_Ablage");
                    if (tab is not null)
                    {
                        await ctx.Recorder.MoveCursorToAsync(tab, false);
                        if (tab.Parent is TabControl tc) tc.SelectedItem = tab;
                        await ctx.Recorder.WaitAndCaptureAsync(800);
                    }
                    // The cursor only points at the physical filing selector; nothing is chosen or
                    // typed in this step.
                    var physical = ctx.Find<ComboBox>("CB_PhysicalFiling");
                    if (physical is not null)
                        await ctx.Recorder.MoveCursorToAsync(physical, true);
                }
            },
            new()
            {
                NarrationText = de
                    ? "Im Reiter „Datei“ vergeben wir einen neuen Dateinamen, den die Drucker-Anweisungen verwenden können."
                    : "On the file tab we assign a new file name that the printer instruction can use.",
                Action = async ctx =>
                {
                    // Uses the same tab-switching steps as the filing tab above, here for the file
                    // properties tab.
                    var tab = ctx.Find<TabItem>("TAB_FileProperties");
                    if (tab is not null)
                    {
                        await ctx.Recorder.MoveCursorToAsync(tab, false);
                        if (tab.Parent is TabControl tc) tc.SelectedItem = tab;
                        await ctx.Recorder.WaitAndCaptureAsync(800);
                    }
                    // The text boxes are found by their label text from UIStrings. Each is typed
                    // into only when found, so a missing field is skipped silently.
                    var nameBox = ProfileEditorTutorialHelpers.FindTextBoxUnderLabel(ctx, UIStrings.SA_DateinameMussEnthalten);
                    if (nameBox is not null)
                    {
                        await ctx.Recorder.MoveCursorToAsync(nameBox, true);
                        // The braces are typed literally as a placeholder, in the narration's
                        // language.
                        await ctx.Recorder.TypeIntoTextBoxAsync(nameBox, de ? "Rechnung_{Dateiname}" : "Invoice_{Filename}", true, 60);
                    }
                    var extBox = ProfileEditorTutorialHelpers.FindTextBoxUnderLabel(ctx, UIStrings.SA_DateitypMussEnthalten);
                    if (extBox is not null)
                    {
                        await ctx.Recorder.MoveCursorToAsync(extBox, true);
                        // The extension is entered without a leading dot.
                        await ctx.Recorder.TypeIntoTextBoxAsync(extBox, "pdf", true, 60);
                    }
                }
            },
            new()
            {
                NarrationText = de
                    ? "Fertig: ab sofort sind alle Profile dank Startmenü-Eintrag aktiv. Bei jeder neuen Nachricht wird der passende Auftrag gedruckt – ganz ohne Bearbeitung."
                    : "Done: from now on all profiles are active thanks to the Start menu entry. For each message the suitable job is printed — without any manual handling.",
                Action = ctx => { ctx.Recorder.Overlay.HighlightRect = null; return Task.CompletedTask; }
            }
        };
    }
}
