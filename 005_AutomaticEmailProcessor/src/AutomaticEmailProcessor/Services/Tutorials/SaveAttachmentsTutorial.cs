/*
 * Sets up a scripted, narrated tutorial that opens a profile editor on a prefilled demo profile
 * and then walks through a fixed sequence of steps: naming the profile, selecting categories,
 * adding a save-attachments task and building a target path pattern. OpenWindowAsync builds the
 * profile and hands it to ProfileEditorTutorialHelpers, and CreateSteps returns steps whose
 * actions find controls in that window through the TutorialContext they receive. Each method
 * derives the German/English choice from its own argument, so callers should pass the same
 * language to both. Several steps write into the same target path box, so later steps depend on
 * the text left by earlier ones and the step order matters.
 */
using Avalonia.Controls;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.ViewModels;
using CysaVik;

namespace AutomaticEmailProcessor.Services.Tutorials;

/// <summary>
/// Anhänge des Mailboxautomatisierung speichern lernen.
/// </summary>
public class SaveAttachmentsTutorial : ITutorial
{
    /// <summary>
    /// Declared as a public const so other code can refer to the slug without an instance; Slug
    /// returns this same value.
    /// </summary>
    public const string SlugName = "save-attachments";

    public string Slug => SlugName;

    /// <summary>
    /// Any language value other than German falls through to the English title.
    /// </summary>
    public string GetTitle(TutorialLanguage language) =>
        language == TutorialLanguage.German
            ? "Mailboxautomatisierung: Anhänge speichern"
            : "Mailbox automation: Save attachments";

    /// <summary>
    /// Returns a file name stem without extension, hyphenated and ASCII only, with the umlaut
    /// written as "ae".
    /// </summary>
    public string GetSeoFileName(TutorialLanguage language) =>
        language == TutorialLanguage.German
            ? "mailboxautomatisierung-anhaenge-speichern"
            : "mailbox-automation-save-attachments";

    /// <summary>
    /// Both bodies are empty because the tutorial uses only the in-memory profile built in
    /// OpenWindowAsync and creates no example data.
    /// </summary>
    public void PrepareExamples(TutorialLanguage language) { }
    public void CleanupExamples() { }

    /// <summary>
    /// The returned window is the one the steps later search by control name, so the control names
    /// used below must exist in the editor the helper opens.
    /// </summary>
    public async Task<Avalonia.Controls.Window> OpenWindowAsync(TutorialLanguage language)
    {
        bool de = language == TutorialLanguage.German;
        // The name is set to empty so the typing step starts from a blank box; "General = { ... }"
        // is a nested initializer that assigns Name on the existing General object instead of
        // creating a new one.
        var profile = new CysaVik.Profile
        {
            General = { Name = string.Empty },
            MonitoredAccounts = new List<CysaVik.MonitoredAccount>
            {
                new()
                {
                    // Uses the catalog's demo account id so the monitored account points at the
                    // demo account; the folder name "Posteingang" stays the same for both
                    // languages.
                    EmailAccountId = CysaVik.DemoProfileCatalog.DemoAccountId,
                    Folders = new List<CysaVik.MonitoredFolder>
                    {
                        new("Posteingang"),
                    },
                },
            },
            Filter = new CysaVik.FilterSet
            {
                Criteria = new List<CysaVik.FilterCriteria>
                {
                    new()
                    {
                        // Two active criteria are joined by the And connector set on the second
                        // one. For example, the preview subject "Invoice #4711" with an attached
                        // PDF meets both the subject Contains "Invoice" test and the
                        // HasAttachments test.
                        Property = CysaVik.FilterProperty.Subject,
                        Operator = CysaVik.FilterOperator.Contains,
                        TextValue = de ? "Rechnung" : "Invoice",
                        Active = true,
                    },
                    new()
                    {
                        Property = CysaVik.FilterProperty.HasAttachments,
                        Operator = CysaVik.FilterOperator.IsTrue,
                        Active = true,
                        Connector = CysaVik.FilterLogicConnector.And,
                    },
                },
            },
            PreviewEmailData = new CysaVik.PreviewEmailData
            {
                SenderName = de ? "Max Mustermann" : "John Doe",
                SenderAddress = de ? "max.mustermann@beispiel.example" : "john.doe@example.com",
                Subject = de ? "Rechnung Nr. 4711" : "Invoice #4711",
                AttachmentFileName = de ? "Rechnung_4711.pdf" : "Invoice_4711.pdf",
            },
        };
        // Awaits the helper so the caller gets the window only after it has been opened.
        return await ProfileEditorTutorialHelpers.OpenEditorAsync(profile);
    }

    /// <summary>
    /// Each step pairs the text spoken for that step with an async action on the context; the
    /// actions capture profileName and pathPrefix from this method.
    /// </summary>
    public List<TutorialStep> CreateSteps(TutorialLanguage language)
    {
        bool de = language == TutorialLanguage.German;
        string profileName = de ? "Anhänge speichern" : "Save attachments";
        // Verbatim strings that end in a backslash, so the placeholders inserted in later steps
        // land directly inside this folder.
        string pathPrefix = de ? @"C:\Aufträge\" : @"C:\Tasks\";

        return new List<TutorialStep>
        {
            new()
            {
                NarrationText = de
                    ? "Der Profil-Editor öffnet sich. Wir geben das Profil einen Namen und definieren anschließend, welche Mails kommen sollen. So werden nur die benötigten Anhänge von den Mails gespeichert."
                    : "The profile editor opens. We'll give the profile a name and then choose which emails should qualify.",
                Action = async ctx =>
                {
                    var list = ctx.Find<ListBox>("AccountListBox");
                    // ContainerFromIndex gives null when the list has no realized first item, so
                    // the cursor falls back to the list itself, and list is also null if the
                    // control isn't found.
                    var first = list?.ContainerFromIndex(0);
                    await ctx.Recorder.MoveCursorToAsync(first ?? (Control?)list);
                },
            },
            new()
            {
                NarrationText = de
                    ? "Wir geben dem Profil einen aussagefähigen Namen."
                    : "Give the profile a descriptive name.",
                Action = async ctx =>
                {
                    var box = ctx.Find<TextBox>("ProfileNameTextBox");
                    await ctx.Recorder.MoveCursorToAsync(box, true);
                    // The null-forgiving operator only suppresses the warning, so this step
                    // expects ProfileNameTextBox to be present.
                    await ctx.Recorder.TypeIntoTextBoxAsync(box!, profileName, true, 60);
                },
            },
            new()
            {
                NarrationText = de
                    ? "Zunächst der E-Mail-Thread, aus dem man Informationen bekommt. Mailboxautomatisierung behandelt alle Mails innerhalb von Unterhaltungen zusammen, Signaturen werden ausgeblendet."
                    : "First, the email thread you receive information from. Mailbox automation combines all emails within a conversation, signatures are hidden.",
                Action = async ctx =>
                {
                    // Category indices are handed unchanged to the shared helper, which decides
                    // how index 1 here and index 3 in the next step are selected.
                    await SelectCategoryAsync(ctx, 1);
                },
            },
            new()
            {
                NarrationText = de
                    ? "Darunter definieren wir die Regeln. Der Thread wird an die einzelnen E-Mails verteilt und es wird geprüft, ob eine E-Mail einer Regel entspricht."
                    : "Below, we define the rules. The thread is distributed across its emails and Mailbox automation checks whether an email matches a rule.",
                Action = async ctx =>
                {
                    await SelectCategoryAsync(ctx, 3);
                },
            },
            new()
            {
                NarrationText = de
                    ? "Als nächstes legen wir fest, was mit einer passenden E-Mail geschehen soll. Der Task 'Anhänge speichern' ist für unseren Fall ideal, wir klicken zum Hinzufügen darauf."
                    : "Next, we decide what should happen with matching emails. The \"Save attachments\" task is ideal for us, click to add it.",
                Action = async ctx =>
                {
                    // Matches the button by its UIStrings content, so the lookup follows the UI's
                    // localized text and not the tutorial language.
                    var btn = ProfileEditorTutorialHelpers.FindByContent<Button>(ctx, UIStrings.PS_Hinzufuegen);
                    await ctx.Recorder.MoveCursorToAsync(btn);
                    // Only shows a simulated menu panel under the button; the task itself is not
                    // added until the next step.
                    var addMenu = new[] { SimulatedMenus.BuildAddTaskPanel(UIStrings.PS_AnhaengeSpeichern) };
                    ctx.Recorder.ShowMenuBelow(btn!, addMenu);
                },
            },
            new()
            {
                NarrationText = de
                    ? "Unser Task ist hinzugefügt."
                    : "Our task is added.",
                Action = async ctx =>
                {
                    // Hides the simulated menu before adding the task. The command is then
                    // executed on the view model directly, and if DataContext isn't a
                    // ProfileSettingsViewModel, the null-conditional call adds nothing.
                    ctx.Recorder.HideMenu();
                    (ctx.Window.DataContext as ProfileSettingsViewModel)?.AddTaskCommand.Execute(TaskType.SaveAttachments);
                    await ctx.Recorder.WaitAndCaptureAsync(800);
                },
            },
            new()
            {
                NarrationText = de
                    ? "Das Ziel des Speichervorganges können wir direkt eingeben, hier unser Ordner C:\\Aufträge\\."
                    : "We can type the target path of the save operation directly, here our folder C:\\Tasks\\.",
                Action = async ctx =>
                {
                    // This box is searched only after the previous step has added the
                    // save-attachments task.
                    var box = ctx.Find<TextBox>("TargetPathTextBox");
                    await ctx.Recorder.MoveCursorToAsync(box, true);
                    await ctx.Recorder.TypeIntoTextBoxAsync(box!, pathPrefix, true, 60);
                },
            },
            new()
            {
                NarrationText = de
                    ? "Da wir mehrere E-Mail-Anhänge bekommen können, muss Mailboxautomatisierung wissen nach welchem Muster gespeichert werden soll. Um Pfade oder Dateinamen dynamisch zu gestalten, stehen uns einige Platzhalter zur Verfügung. Uns kommt es in erster Linie auf ein verständliches Format der Datei an. Somit braucht es die Daten des Absenders und des Empfangsdatums. Additive Felder der E-Mail können wir uns hier anzeigen lassen, z.B. den Namen des Absenders."
                    : "Because we may receive multiple email attachments, Mailbox automation needs to know the pattern to save them with. For dynamic paths or file names, several placeholders are available. What matters most is a clear file format, so we use the sender's name and the date the mail was received. Additional email fields can be displayed here, for example the sender's name.",
                Action = async ctx =>
                {
                    var btn = ProfileEditorTutorialHelpers.FindPlaceholderButton(ctx);
                    await ctx.Recorder.MoveCursorToAsync(btn);
                    // The three panels are shown together below the button as a cascading
                    // simulated menu, ending at the sender name entry.
                    var subpanels = new[]
                    {
                        SimulatedMenus.BuildPlaceholderTopPanel(SimulatedMenus.PlaceholderTop.Sender),
                        SimulatedMenus.BuildSenderPanel(-1),
                        SimulatedMenus.BuildNamePanel(-1),
                    };
                    ctx.Recorder.ShowMenuBelow(btn!, subpanels);
                },
            },
            new()
            {
                NarrationText = de
                    ? "Wir fügen den Namen des Absenders ein und wählen danach das Empfangsdatum aus."
                    : "We insert the sender's name and then pick the receipt date.",
                Action = async ctx =>
                {
                    ctx.Recorder.HideMenu();
                    var box = ctx.Find<TextBox>("TargetPathTextBox");
                    // Inserts the placeholder text in one call rather than typing it. From here
                    // on, each insert builds on the path prefix and on the text left by earlier
                    // inserts in this box.
                    ctx.Recorder.InsertIntoTextBox(box!, "{01_two_FirstName}");
                    await ctx.Recorder.WaitAndCaptureAsync(900);

                    ctx.Recorder.InsertIntoTextBox(box!, "_");
                    await ctx.Recorder.WaitAndCaptureAsync(500);
                    // Looks the placeholder button up again because locals from the earlier step's
                    // lambda are not shared between steps.
                    var btn0 = ProfileEditorTutorialHelpers.FindPlaceholderButton(ctx);
                    await ctx.Recorder.MoveCursorToAsync(btn0);
                    var batchMenu = new[]
                    {
                        SimulatedMenus.BuildPlaceholderTopPanel(SimulatedMenus.PlaceholderTop.ReceiptDate),
                        SimulatedMenus.BuildReceiptDatePanel(-1),
                    };
                    ctx.Recorder.ShowMenuBelow(btn0!, batchMenu);
                },
            },
            new()
            {
                NarrationText = de
                    ? "Als Datei-Endung soll ein .PDF gespeichert werden."
                    : "A .PDF file extension should be saved.",
                Action = async ctx =>
                {
                    ctx.Recorder.HideMenu();
                    var box = ctx.Find<TextBox>("TargetPathTextBox");
                    // Adds the final part of the pattern with a separator, a placeholder and an
                    // extension placeholder after a dot, then highlights the box so the finished
                    // path stands out in the capture.
                    ctx.Recorder.InsertIntoTextBox(box!, "_{04_additive_Patientin}.{03_one_Extension}");
                    ctx.Recorder.HighlightControl(box!);
                    await ctx.Recorder.WaitAndCaptureAsync(400);
                },
            },
            new()
            {
                NarrationText = de
                    ? "Wir definieren im Anschluss, was die gespeicherten Anhänge beinhalten sollen. Hier soll nur die PDF-Datei gespeichert werden, aber eine Rechnung kann auch mehrere Bilder enthalten."
                    : "Next, we define what the saved attachments should contain. We only want the PDF here, but an invoice may consist of several images.",
                Action = async ctx =>
                {
                    // This box may not be present, and in that case the step only plays its
                    // narration without moving the cursor.
                    var box = ctx.Find<TextBox>("SA_AttachmentRuleTextBox");
                    if (box != null)
                        await ctx.Recorder.MoveCursorToAsync(box, true);
                },
            },
            new()
            {
                NarrationText = de
                    ? "Mit snake_case im Dateityp \".pdf\" soll es mit snake_case geschrieben und gespeichert werden, sowohl bei Dateipfad als auch bei Length die gleiche Einstellung."
                    : "With a snake_case file type \".pdf\", the attachment type is saved and read in snake_case, both in the file path and the length, both set to the same.",
                Action = async ctx =>
                {
                    // Selects the tab by setting SelectedItem on its parent TabControl. If the
                    // parent is not a TabControl, only the cursor moves; if the tab is missing,
                    // this whole block is skipped.
                    var tab = ctx.Find<TabItem>("AttachmentsTaskTabItem");
                    if (tab != null)
                    {
                        await ctx.Recorder.MoveCursorToAsync(tab);
                        if (tab.Parent is TabControl tabControl)
                            tabControl.SelectedItem = tab;
                        await ctx.Recorder.WaitAndCaptureAsync(800);
                    }
                    // Finds the box through its localized label text and types ".pdf" only if a
                    // matching box exists.
                    var box = ProfileEditorTutorialHelpers.FindTextBoxUnderLabel(ctx, UIStrings.SA_DateitypMussEnthalten);
                    if (box != null)
                    {
                        await ctx.Recorder.MoveCursorToAsync(box, true);
                        await ctx.Recorder.TypeIntoTextBoxAsync(box, ".pdf", true, 60);
                    }
                },
            },
            new()
            {
                NarrationText = de
                    ? "Unser erstes Profil ist für diese Anleitung fertiggestellt. Wir speichern dieses Profil mit ENTER, probieren es im Einstellungsdialog aus und überwachen das aktuelle Postfach später über ein Universaltool oder E-Mail."
                    : "Our first profile is complete. We save it with ENTER, try it out in the settings dialog and later monitor the current mailbox via a universal tool or by email.",
                Action = ctx =>
                {
                    // Clears the overlay's highlight rectangle so it does not stay on the closing
                    // frame; the lambda isn't async, so it returns a completed task.
                    ctx.Recorder.Overlay.HighlightRect = null;
                    return Task.CompletedTask;
                },
            },
        };
    }

    /// <summary>
    /// Thin wrapper that keeps the step bodies short and sends every category selection through the
    /// shared helper.
    /// </summary>
    private static Task SelectCategoryAsync(TutorialContext ctx, int index) =>
        ProfileEditorTutorialHelpers.SelectCategoryAsync(ctx, index);
}
