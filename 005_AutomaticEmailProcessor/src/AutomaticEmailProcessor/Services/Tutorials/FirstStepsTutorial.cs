/*
 * Records a two-language guided walkthrough of creating a first profile. OpenWindowAsync resizes
 * the shared tutorial main window and waits for the resize to settle. CreateSteps then returns
 * eight narrated steps, and each step's Action drives the recorder's cursor, captures frames or
 * shows simulated menus. Step four opens a real profile settings window with a blank profile and
 * stores it in _editorWindow. Step six closes that window and switches back to the main window,
 * and CleanupExamples closes it if it is still open, so the steps depend on running in order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Threading;
using CysaVik;
using AutomaticEmailProcessor.Services.Screenshots;

namespace AutomaticEmailProcessor.Services.Tutorials
{
    public class FirstStepsTutorial : ITutorial
    {
        /// <summary>
        /// Returned through Slug; kept as a constant so other code can refer to this tutorial
        /// without an instance.
        /// </summary>
        public const string SlugName = "first-steps";

        /// <summary>
        /// Editor window shared by the step lambdas through the captured instance: assigned in step
        /// four, closed and nulled in step six, and closed again by CleanupExamples if it is still
        /// set.
        /// </summary>
        private Window? _editorWindow;

        public string Slug => SlugName;
        /// <summary>
        /// Only German gets German text; every other language value falls back to English.
        /// </summary>
        public string GetTitle(TutorialLanguage language) =>
            language == TutorialLanguage.German ? "Die ersten Schritte" : "First steps";

        public string GetSeoFileName(TutorialLanguage language) =>
            language == TutorialLanguage.German ? "erste_schritte_deutsch.webm" : "first_steps_english.webm";

        /// <summary>
        /// Nothing to prepare, because the only example data is the blank profile that step four
        /// builds.
        /// </summary>
        public void PrepareExamples(TutorialLanguage language)
        {
        }

        public void CleanupExamples()
        {
            // The null-conditional skips the call when the editor was never opened or step six
            // already cleared it; any exception from Close is swallowed so cleanup cannot fail.
            try { _editorWindow?.Close(); } catch { }
        }

        public async Task<Window?> OpenWindowAsync(TutorialLanguage language)
        {
            var main = TutorialManager.Instance.TutorialMainWindow;

            // Setze initial größere Fenstergröße für bessere Lesbarkeit
            // Ziel: 1280 x 832
            main.Width = 1280;
            // The difference between outer Height and ClientSize.Height is the frame height; for
            // example, Height 700 with ClientSize 670 gives 30, so Height becomes 862 and the
            // client area is 832.
            main.Height = 832 + (main.Height - main.ClientSize.Height); // Höhe: Zielhöhe + Titelleiste

            // Warte mehrere Layout-Zyklen um sicherzustellen dass Resize abgeschlossen ist
            await Dispatcher.UIThread.InvokeAsync(() => { }, DispatcherPriority.Render);
            // Two render-priority dispatcher round trips with an 800 ms pause between them give
            // the resize time to apply before the first step captures anything.
            await Task.Delay(800);
            await Dispatcher.UIThread.InvokeAsync(() => { }, DispatcherPriority.Render);

            // Returns the existing main window rather than a new one, so the steps record inside
            // it.
            return main;
        }

        public List<TutorialStep> CreateSteps(TutorialLanguage language)
        {
            // Computed once and used by every step to pick its narration.
            bool de = language == TutorialLanguage.German;

            return new List<TutorialStep>
            {
                // ── Schritt 1: Übersicht ──
                new TutorialStep
                {
                    // The first step only narrates, so its Action completes at once.
                    NarrationText = de
                        ? "Dieses Tutorial zeigt den Kern von Automatic Email Processor. Zuerst legen Sie ein neues Profil an."
                        : "This tutorial shows the core of Automatic Email Processor. First, you create a new profile.",
                    Action = ctx => Task.CompletedTask
                },

                // ── Schritt 2: Neues Profil ──
                new TutorialStep
                {
                    NarrationText = de
                        ? "Mit \"Neues Profil\" öffnen Sie den Profiler-Editor. Klicken Sie auf den Button."
                        : "Click on \"New profile\" to open the profile editor.",
                    Action = async ctx =>
                    {
                        // Looks the button up by name and skips the cursor move if it is not
                        // found.
                        var btn = ctx.Find<Control>("NewProfileBtn");
                        if (btn != null) await ctx.Recorder.MoveCursorToAsync(btn, true);
                    }
                },

                // ── Schritt 3: Profil-Editor ──
                new TutorialStep
                {
                    NarrationText = de
                        ? "Der Editor zeigt links die Tasks und rechts die Details. Jeder Profiler hat einen Namen, einen Absender und Empfänger, sowie beliebig viele Tasks."
                        : "The editor shows tasks on the left and details on the right. Each profile has a name, a sender, a recipient, and any number of tasks.",
                    Action = async ctx =>
                    {
                        // Searches the current window by type alone, with no name given.
                        var editor = ScreenshotUtils.FindControl<Menu>(ctx.Window);
                        if (editor != null) await ctx.Recorder.MoveCursorToAsync(editor, true);
                    }
                },

                // ── Schritt 4: Neues Profil mit Daten anlegen ──
                new TutorialStep
                {
                    NarrationText = de
                        ? "Ein neues Profil entsteht im Editor mit \"Neues Profil\". Geben Sie einen Namen ein und hinterlegen Sie die Absender-Daten."
                        : "Create a new profile with \"New profile\" in the editor. Enter a name and fill in the sender details.",
                    Action = async ctx =>
                    {
                        // Klick auf "Neues Profil" → Profil-Editor öffnen
                        var btn = ProfileEditorTutorialHelpers.FindButtonWithText(ctx.Window, Localization.UIStrings.PL_NeuesProfil);
                        // A missing button only skips the cursor move and the 400 ms capture; the
                        // editor window still opens.
                        if (btn != null)
                        {
                            await ctx.Recorder.MoveCursorToAsync(btn, false);
                            await ctx.Recorder.WaitAndCaptureAsync(400);
                        }

                        // The blank name gives the editor an empty name field for the narration to
                        // fill.
                        var newProfile = new CysaVik.Profile();
                        newProfile.General.Name = "";

                        // A fresh Profiles instance created only here holds the new profile, so
                        // the view model gets a collection that no other code passes in.
                        var tempProfiles = new CysaVik.Profiles();
                        tempProfiles.List.Add(newProfile);

                        var editorVm = new AutomaticEmailProcessor.ViewModels.ProfileSettingsViewModel(newProfile, tempProfiles);
                        _editorWindow = new AutomaticEmailProcessor.Views.ProfileSettingsWindow
                        {
                            DataContext = editorVm
                        };

                        // Same target size as the main window, so the recorded frames keep the
                        // same dimensions when the recording switches windows.
                        _editorWindow.Width = 1280;
                        _editorWindow.Height = 832;

                        // Shows the window and waits 800 ms so it is drawn before the recording
                        // switches to it.
                        await ScreenshotUtils.ShowAndWaitAsync(_editorWindow, 800);

                        // Later cursor moves and captures target the editor until step six
                        // switches back.
                        await ctx.Recorder.SwitchToWindowAsync(_editorWindow);

                        // Found by name; if it is missing, the step ends with the cursor left
                        // where it was.
                        var nameBox = ScreenshotUtils.FindControl<TextBox>(_editorWindow, "NameTextBox");
                        if (nameBox != null)
                        {
                            await ctx.Recorder.MoveCursorToAsync(nameBox, false);
                        }
                    }
                },

                // ── Schritt 5: Wessen Aufgaben werden als Erstes vorgestellt? ──
                new TutorialStep
                {
                    NarrationText = de
                        ? "Als Beispiel wählen wir \"Anhänge aus E-Mails speichern\". Klicken Sie auf \"Hinzufügen\", um eine Aufgabe hinzuzufügen."
                        : "As an example, we choose \"Save attachments from emails\". Click \"Add\" to add a task.",
                    Action = async ctx =>
                    {
                        // Looks up the button by its localized content rather than by a control
                        // name.
                        var btn = ProfileEditorTutorialHelpers.FindByContent<Button>(ctx, Localization.UIStrings.PS_Hinzufuegen);
                        await ctx.Recorder.MoveCursorToAsync(btn, false);

                        // Draws a simulated add-task panel below the button, holds it for 1200 ms
                        // of capture, then hides it, so no task is really added to the profile.
                        ctx.Recorder.ShowMenuBelow(btn, new[] {
                            SimulatedMenus.BuildAddTaskPanel(Localization.UIStrings.PS_AnhaengeSpeichern)
                        });
                        await ctx.Recorder.WaitAndCaptureAsync(1200);
                        ctx.Recorder.HideMenu();
                    }
                },

                // ── Schritt 6: Was konfigurieren (erstes Beispiel) ──
                new TutorialStep
                {
                    NarrationText = de
                        ? "Diese Aufgabe braucht nur einen Speicherpfad. Andere Aufgaben verändern E-Mails, senden sie weiter oder starten ein Programm."
                        : "This task needs only one save path parameter. Other tasks modify emails, forward them, or run a program.",
                    Action = async ctx =>
                    {
                        // Nulling the field after the close stops CleanupExamples from closing the
                        // same window a second time.
                        try { _editorWindow?.Close(); } catch { }
                        _editorWindow = null;

                        // Returns the recording to the main window before the short 600 ms capture
                        // and the cursor move.
                        await ctx.Recorder.SwitchToWindowAsync(TutorialManager.Instance.TutorialMainWindow);
                        await ctx.Recorder.WaitAndCaptureAsync(600);

                        // Found by name; the cursor move is skipped if the control is missing.
                        var ctrl = ctx.Find<Control>("TutorialExampleText");
                        if (ctrl != null) await ctx.Recorder.MoveCursorToAsync(ctrl, true);
                    }
                },

                // ── Schritt 7: Daten maskieren ──
                new TutorialStep
                {
                    NarrationText = de
                        ? "Wichtig sind die Datenmaskierungen. Passwörter landen nicht im Klartext in Exporten oder im Support."
                        : "Data masking is important. Passwords do not end up in exports or support files in plain text.",
                    Action = ctx => Task.CompletedTask
                },

                // ── Schritt 8: Outro ──
                new TutorialStep
                {
                    NarrationText = de
                        ? "So verarbeitet Automatic Email Processor automatisch eingehende Mails und ordnet die Anhänge nach den von Ihnen definierten Regeln ein."
                        : "So Automatic Email Processor automatically processes incoming emails and organizes their attachments according to the rules you define.",
                    Action = ctx =>
                    {
                        // Clears any highlight rectangle left on the overlay, so the final frame
                        // shows no highlight.
                        ctx.Recorder.Overlay.HighlightRect = null;
                        return Task.CompletedTask;
                    }
                }
            };
        }
    }
}
