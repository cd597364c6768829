/*
 * Defines a two-language tutorial that records setting up a Microsoft 365 mail account in the
 * account edit window. OpenWindowAsync builds and shows that window with a fresh
 * EmailAccountEditViewModel. CreateSteps returns an ordered list of narrated steps, each paired
 * with an action that works on ctx.Window. The actions find controls, move the recorder's cursor
 * to them, type text or set the view model's state, and capture pauses. Step 2 casts the
 * DataContext to EmailAccountEditViewModel, so the actions expect a window built the way
 * OpenWindowAsync builds it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Views;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services.Screenshots;
using Avalonia;
using Avalonia.Controls;

namespace AutomaticEmailProcessor.Services.Tutorials;

public class M365AccountTutorial : ITutorial
{
    /// <summary>
    /// Exposed as a constant so other code can refer to this tutorial's slug without creating an
    /// instance; Slug returns the same value.
    /// </summary>
    public const string SlugName = "microsoft365-account";
    public string Slug => SlugName;

    public string GetTitle(TutorialLanguage language)
    {
        // Only German gets the German title; every other TutorialLanguage value falls through to
        // the English one.
        return language == TutorialLanguage.German
            ? "Microsoft 365-Konto einrichten"
            : "Set up Microsoft 365 account";
    }

    public string GetSeoFileName(TutorialLanguage language)
    {
        // Same rule as GetTitle: any non-German language gets the English file name. The two names
        // differ in wording, not only in language.
        return language == TutorialLanguage.German
            ? "Microsoft365Postfach-einrichten"
            : "microsoft-365-custom-oauth-account";
    }

    /// <summary>
    /// This tutorial needs no sample data, so both hooks are empty.
    /// </summary>
    public void PrepareExamples(TutorialLanguage language) { }
    public void CleanupExamples() { }

    public async Task<Window> OpenWindowAsync(TutorialLanguage language)
    {
        bool de = language == TutorialLanguage.German;
        // A new view model with only the display name set, so the recording starts from an empty
        // account form.
        var vm = new EmailAccountEditViewModel { DisplayName = de ? "Mein Microsoft 365-Konto" : "My Microsoft 365 Account" };
        // MinHeight equals Height, so the window cannot be shrunk below its starting height during
        // recording.
        var window = new EmailAccountEditWindow { DataContext = vm, Width = 900, Height = 780, MinHeight = 780 };

        // Shows the window and waits (800) before returning it, so the first step works on a
        // window that is already displayed.
        await ScreenshotUtils.ShowAndWaitAsync(window, 800);
        return window;
    }

    /// <summary>
    /// Counts only effectively visible text boxes, in the order FindAllControls returns them.
    /// Fields hidden for the chosen connection type drop out, which shifts the indexes used in
    /// steps 3 and 7.
    /// </summary>
    private static List<TextBox> VisibleTextBoxes(TutorialContext ctx)
    {
        return [.. ScreenshotUtils.FindAllControls<TextBox>(ctx.Window).Where(b => b.IsEffectivelyVisible)];
    }

    public List<TutorialStep> CreateSteps(TutorialLanguage language)
    {
        bool de = language == TutorialLanguage.German;
        // The same address appears in the step 3 narration; change both together or the voice will
        // not match the typed text.
        string email = "info@sample-mailbox.example";

        return
        [
            // === 1. Einführung ===
            new TutorialStep
            {
                NarrationText = de
                    ? "Ab Version 3.9.0 unterstützt der Automatic EmailProcessor Microsoft 365-Postfächer mit echtem OAuth 2.0. Sie öffnen ganz normal ein neues Benutzerkonto und wählen die Verbindungsart 'Microsoft 365'."
                    : "As of version 3.9.0, Automatic Email Processor supports Microsoft 365 mailboxes with real OAuth 2.0. Just open a new user account as usual and select the connection type 'Microsoft 365'.",
                Action = _ => Task.CompletedTask
            },

            // === 2. Verbindungsart auswählen ===
            new TutorialStep
            {
                NarrationText = de
                    ? "Wählen Sie oben im Dropdown-Feld für die Verbindungsart den Eintrag 'Microsoft 365'."
                    : "In the dropdown menu for the connection type at the top, select 'Microsoft 365'.",
                Action = async ctx =>
                {
                    var combo = ScreenshotUtils.FindControl<ComboBox>(ctx.Window);
                    if (combo is not null)
                    {
                        await ctx.Recorder.MoveCursorToAsync(combo);
                        if (ctx.Window.DataContext is EmailAccountEditViewModel vmCombo)
                        {
                            // Sets the selection directly on the view model instead of clicking
                            // the combo box; the cursor move before it only shows the viewer where
                            // the choice is made. If the DataContext is some other type, nothing
                            // is selected, but the capture still runs.
                            vmCombo.SelectedProviderIndex = 2;
                        }
                        await ctx.Recorder.WaitAndCaptureAsync(800);
                    }
                }
            },

            // === 3. E-Mail-Adresse eintragen ===
            new TutorialStep
            {
                NarrationText = de
                    ? "Hier tragen wir unsere Entwickler-Adresse, in diesem Beispiel info@sample-mailbox.example, als E-Mail-Adresse ein."
                    : "Here, we enter our developer address, in this example info@sample-mailbox.example, as the email address.",
                Action = async ctx =>
                {
                    var tbs = VisibleTextBoxes(ctx);
                    // Takes the second visible text box as the email field. With fewer than two
                    // visible boxes the step does nothing instead of throwing; for example, with
                    // three boxes tbs[1] is the middle one.
                    var emailBox = tbs.Count > 1 ? tbs[1] : null;
                    if (emailBox is not null)
                    {
                        await ctx.Recorder.MoveCursorToAsync(emailBox);
                        await ctx.Recorder.TypeIntoTextBoxAsync(emailBox, email);
                    }
                }
            },

            // === 4. Microsoft-Anmeldung starten ===
            new TutorialStep
            {
                NarrationText = de
                    ? "Ein Klick auf 'Bei Microsoft anmelden' öffnet den normalen Microsoft-Anmeldedialog in Ihrem Browser. Wir melden uns dort ganz normal an, mit unserem Postfach- und Kennwort."
                    : "Clicking 'Sign in with Microsoft' opens the standard Microsoft sign-in dialog in your browser. We sign in there as usual, using our mailbox and password.",
                Action = async ctx =>
                {
                    // Finds the button by its localized caption, so the lookup follows the UI
                    // language. The button is only pointed at, never clicked, so no real sign-in
                    // happens.
                    var loginBtn = ProfileEditorTutorialHelpers.FindButtonWithText(ctx.Window, UIStrings.EA_BeiMicrosoftAnmelden);
                    if (loginBtn is not null)
                    {
                        // Scrolls the button into view and waits 500 before moving the cursor, so
                        // the cursor moves over a view that has already scrolled.
                        loginBtn.BringIntoView();
                        await ctx.Recorder.WaitAndCaptureAsync(500);
                        await ctx.Recorder.MoveCursorToAsync(loginBtn);
                    }
                }
            },

            // === 5. Browser Kopplung Erlauben ===
            new TutorialStep
            {
                NarrationText = de
                    ? "Nach der Anmeldung erscheint direkt im Browser angezeigt ein Bestätigungsfenster in dem wir die gewünschten Rechte, die AutomaticEmailProcessor für den Zugriff auf Outlook benötigt, bestätigen muss. Klicken Sie in diesem Fenster auf 'Akzeptieren' um die Rechte freizugeben."
                    : "After signing in, a confirmation window appears directly in the browser, where we must confirm the required rights that AutomaticEmailProcessor needs to access Outlook. Click 'Accept' in this window to grant the rights.",
                Action = _ => Task.CompletedTask
            },


            // === 6. Anmeldung abschließen ===
            new TutorialStep
            {
                NarrationText = de
                    ? "Um den Vorgang abzuschließen, wird wieder in dieses Fenster des Belbero-ServerTools zurückgekehrt. Sollte eine Meldung kommen, dass die DLL im Browser die Datei nicht findet, ist es ein Browser-Fehler (manche nennen ihn auch Feature) welcher so schnell zurück gekommen ist. Wenn Sie dann auf 'Nochmal senden' klicken, erhalten Sie die richtige Seite und die Anmeldung klappt."
                    : "To complete the process, the app returns to this Belbero-ServerTools window. If a message appears saying that the browser cannot find the file, it's a browser bug (some call it a feature) that it returned too quickly. If you click 'Resend', you'll get the correct page and the login will work.",
                Action = _ => Task.CompletedTask
            },

            // === 7. Server & TLS/SSL ===
            new TutorialStep
            {
                NarrationText = de
                    ? "Beim Microsoft 365-Profil sind Server, TLS/SSL und Port identisch möglich, denn hier ist der Server nur zur Verbindung notwendig, da AutomaticEmailProcessor die Server-Zugangsdaten zum Microsoft-Portal via OAuth 2.0 senden."
                    : "With the Microsoft 365 profile, server, TLS/SSL, and port can be identical, as the server is only required for connection, since AutomaticEmailProcessor sends the server login details to the Microsoft portal via OAuth 2.0.",
                Action = async ctx =>
                {
                    var tbs = VisibleTextBoxes(ctx);
                    // The third visible text box stands in for the server field; it is only
                    // pointed at, and its value is left unchanged.
                    var field = tbs.Count > 2 ? tbs[2] : null;
                    if (field is not null)
                    {
                        await ctx.Recorder.MoveCursorToAsync(field);
                    }
                }
            },

            // === 8. Speichern ===
            new TutorialStep
            {
                NarrationText = de
                    ? "Wenn alles eingegeben ist, klicken Sie auf 'Speichern', um das Konto zu erstellen oder Ihre Änderungen zu übernehmen."
                    : "When everything is entered, click 'Save' to create the account or apply your changes.",
                Action = async ctx =>
                {
                    // Looked up by control name rather than caption, unlike the sign-in button in
                    // step 4. As in step 4, the button is shown but not clicked, so nothing is
                    // saved.
                    var btn = ctx.Find<Button>("btnSave");
                    if (btn is not null)
                    {
                        btn.BringIntoView();
                        await ctx.Recorder.WaitAndCaptureAsync(500);
                        await ctx.Recorder.MoveCursorToAsync(btn);
                    }
                    // Runs even when the save button is missing, so the final step always ends
                    // with a short capture.
                    await ctx.Recorder.WaitAndCaptureAsync(400);
                    // Clears any overlay highlight so that none remains at the end of the
                    // recording.
                    ctx.Recorder.Overlay.HighlightRect = null;
                }
            }
        ];
    }
}
