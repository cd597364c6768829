/*
 * Defines a scripted tutorial that records how to set up email forwarding in the profile editor.
 * OpenWindowAsync builds a demo profile, strips its name and tasks, and opens it in the editor.
 * CreateSteps returns an ordered list of narrated steps whose actions act on that window through
 * the step context: they move a recorded cursor, type text, show a simulated menu, run the view
 * model's add-task command, and switch tabs. The steps rely on the earlier ones having run, since
 * the recipient and additional-text boxes are looked up only after a Forward task has been added.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.ViewModels;

namespace AutomaticEmailProcessor.Services.Tutorials
{
    public class ForwardEmailsTutorial : ITutorial
    {
        /// <summary>
        /// A constant, so other code can refer to this tutorial's slug without an instance; Slug
        /// returns the same value.
        /// </summary>
        public const string SlugName = "forward-emails";

        public string Slug => SlugName;

        /// <summary>
        /// Only German gets the German title; every other language value falls back to English, and
        /// GetSeoFileName follows the same rule.
        /// </summary>
        public string GetTitle(TutorialLanguage language) =>
            language == TutorialLanguage.German ? "E-Mails weiterleiten" : "Forward emails";
        public string GetSeoFileName(TutorialLanguage language) =>
            language == TutorialLanguage.German ? "e-mails-weiterleiten" : "forward-e-mails";

        /// <summary>
        /// Empty because the forwarding walkthrough works only inside the editor and uses no
        /// example files on disk.
        /// </summary>
        public void PrepareExamples(TutorialLanguage language) { /* keine Beispiel-Datei(en) nötig */ }

        /// <summary>
        /// Nothing to remove, matching the no-op PrepareExamples.
        /// </summary>
        public void CleanupExamples() { }

        public async Task<Window> OpenWindowAsync(TutorialLanguage language)
        {
            var de = language == TutorialLanguage.German;
            // The profile label is chosen by language, but the demo content comes from the
            // EmailsWeiterleitenGuide scenario in both languages.
            var profile = DemoProfileCatalog.Create(DemoScenario.EmailsWeiterleitenGuide, de ? "Raumbuchung Preview" : "Room booking preview");
            // Clearing the name and the task list makes the recording start from an empty profile,
            // so the later steps can be seen typing a name and adding the Forward task.
            profile.General.Name = string.Empty;
            profile.Tasks.List.Clear();
            return await ProfileEditorTutorialHelpers.OpenEditorAsync(profile);
        }

        public List<TutorialStep> CreateSteps(TutorialLanguage language)
        {
            var de = language == TutorialLanguage.German;
            // These language-dependent values are captured by the step lambdas and only used when
            // each step's Action runs.
            string profileName = de ? "Weiterleitung" : "Forwarding";
            string recipient = de ? "info@firma.example" : "inbox@company.example";
            string additionalText = de ? "Weitergeleitet durch AEP" : "Forwarded by AEP";

            return new List<TutorialStep>
            {
                new TutorialStep
                {
                    NarrationText = de
                        ? "Sie definieren im Profil, welche E-Mails weitergeleitet werden sollen."
                        : "In the profile, you define which e-mails are to be forwarded.",
                    Action = async ctx =>
                    {
                        // The list is looked up by the name constant defined on
                        // BeginnersGuideTutorial, so this tutorial and that one share the same
                        // editor control name.
                        var list = ctx.Find<ListBox>(BeginnersGuideTutorial.EditorTaskListName);
                        var first = list?.ContainerFromIndex(0);
                        // When the list has no item container at index 0, the cursor moves to the
                        // ListBox itself instead of its first entry.
                        await ctx.Recorder.MoveCursorToAsync(first ?? (Control)list!);
                    }
                },
                new TutorialStep
                {
                    NarrationText = de
                        ? "Geben Sie einen Namen ein."
                        : "Enter a name.",
                    Action = async ctx =>
                    {
                        var box = ctx.Find<TextBox>("ProfileNameTextBox");
                        await ctx.Recorder.MoveCursorToAsync(box);
                        await ctx.Recorder.TypeIntoTextBoxAsync(box!, profileName);
                    }
                },
                new TutorialStep
                {
                    NarrationText = de
                        ? "Wechseln Sie in den Tab Hinzufügen."
                        : "Switch to the Add tab.",
                    Action = async ctx =>
                    {
                        // The narration calls this the Add tab; the helper gets index 3, so it
                        // must stay in step with the editor's category order.
                        await ProfileEditorTutorialHelpers.SelectCategoryAsync(ctx, 3);
                    }
                },
                new TutorialStep
                {
                    NarrationText = de
                        ? "Wählen Sie Hinzufügen > E-Mail weiterleiten.\nDie Aktion wird im Arbeitsablauf aufgenommen."
                        : "Select Add > Forward e-mails.\nThe action is included in the workflow.",
                    Action = async ctx =>
                    {
                        // The button is found by its displayed content, the localized
                        // PS_Hinzufuegen string, not by control name.
                        var addBtn = ProfileEditorTutorialHelpers.FindByContent<Button>(ctx, UIStrings.PS_Hinzufuegen);
                        await ctx.Recorder.MoveCursorToAsync(addBtn);
                        // The menu shown here is a simulated panel that highlights the forward
                        // entry; it does not come from the real button.
                        ctx.Recorder.ShowMenuBelow(addBtn!, SimulatedMenus.BuildAddTaskPanel(UIStrings.PS_EmailWeiterleiten));
                        // The menu stays visible for 900 ms of capture, then is hidden before the
                        // command runs, so the recording shows the editor rather than the panel
                        // once the task appears.
                        await ctx.Recorder.WaitAndCaptureAsync(900);
                        ctx.Recorder.HideMenu();
                        (ctx.Window.DataContext as ProfileSettingsViewModel)?.AddTaskCommand.Execute(TaskType.Forward);
                        await ctx.Recorder.WaitAndCaptureAsync(800);
                    }
                },
                new TutorialStep
                {
                    NarrationText = de
                        ? "Geben Sie die Empfängeradresse ein."
                        : "Enter the recipient address.",
                    Action = async ctx =>
                    {
                        // This box only exists once the Forward task from the previous step has
                        // been added and shown.
                        var box = ctx.Find<TextBox>("ForwardRecipientTextBox");
                        await ctx.Recorder.MoveCursorToAsync(box);
                        // Typed at 45 ms per character; the additional text below uses 40 ms.
                        await ctx.Recorder.TypeIntoTextBoxAsync(box!, recipient, perCharMs: 45);
                    }
                },
                new TutorialStep
                {
                    NarrationText = de
                        ? "Geben Sie optional einen zusätzlichen Text ein."
                        : "Optionally enter an additional text.",
                    Action = async ctx =>
                    {
                        var subjectBox = ctx.Find<TextBox>("ForwardSubjectTextBox");
                        // The subject box is optional: when it is present, the cursor only hovers
                        // it for 600 ms and nothing is typed into it.
                        if (subjectBox != null)
                        {
                            await ctx.Recorder.MoveCursorToAsync(subjectBox);
                            await ctx.Recorder.WaitAndCaptureAsync(600);
                        }
                        var textBox = ctx.Find<TextBox>("ForwardAdditionalTextTextBox");
                        await ctx.Recorder.MoveCursorToAsync(textBox);
                        await ctx.Recorder.TypeIntoTextBoxAsync(textBox!, additionalText, perCharMs: 40);
                    }
                },
                new TutorialStep
                {
                    NarrationText = de
                        ? "Optional: ein zusätzlicher Text kann vorangestellt werden.\nAktivieren Sie 'Originalanlagen' falls gewünscht."
                        : "Optionally, an additional text can be added at the beginning.\nDecide if you need the Original attachments.",
                    Action = async ctx =>
                    {
                        var anlagenTab = ctx.Find<TabItem>("TabAnlagen");
                        if (anlagenTab != null)
                        {
                            await ctx.Recorder.MoveCursorToAsync(anlagenTab);
                            // The tab is selected through its parent TabControl, and only when the
                            // parent is one; otherwise only the cursor moves there.
                            if (anlagenTab.Parent is TabControl tc) tc.SelectedItem = anlagenTab;
                            await ctx.Recorder.WaitAndCaptureAsync(800);
                        }
                        var attCheck = ctx.Find<CheckBox>("ForwardProcessAttachmentsCheckBox");
                        if (attCheck != null)
                        {
                            await ctx.Recorder.MoveCursorToAsync(attCheck);
                            // The checkboxes are set directly rather than clicked, and each one is
                            // handled only if it is found.
                            attCheck.IsChecked = true;
                            await ctx.Recorder.WaitAndCaptureAsync(600);
                        }
                        var zipCheck = ctx.Find<CheckBox>("ForwardOriginalZipCheckBox");
                        if (zipCheck != null)
                        {
                            await ctx.Recorder.MoveCursorToAsync(zipCheck);
                            zipCheck.IsChecked = true;
                            await ctx.Recorder.WaitAndCaptureAsync(600);
                        }
                    }
                },
                new TutorialStep
                {
                    NarrationText = de
                        ? "Speichern Sie das Profil.\nBeim nächsten Lauf wird E-Mails an die angegebene Empfängeradresse weitergeleitet."
                        : "Save the profile.\nThe mails are forwarded to the given recipient address during the next processing run.",
                    Action = async ctx =>
                    {
                        var allgemeinTab = ctx.Find<TabItem>("TabAllgemein");
                        if (allgemeinTab != null)
                        {
                            await ctx.Recorder.MoveCursorToAsync(allgemeinTab);
                            // Switches back to the general tab in the same way as the attachments
                            // tab above.
                            if (allgemeinTab.Parent is TabControl tc) tc.SelectedItem = allgemeinTab;
                            await ctx.Recorder.WaitAndCaptureAsync(600);
                        }
                        // The step ends with the cursor over ProfileComboBox; nothing is clicked
                        // or saved by this code.
                        var saveBtn = ctx.Find<ComboBox>("ProfileComboBox");
                        if (saveBtn != null)
                        {
                            await ctx.Recorder.MoveCursorToAsync(saveBtn);
                        }
                    }
                },
                new TutorialStep
                {
                    NarrationText = de ? "In der Vorschau sehen Sie, wie die weitergeleitete E-Mail aussieht." : "In the preview you can see how the forwarded e-mail looks like.",
                    Action = ctx =>
                    {
                        // Clearing the highlight leaves the final narration about the preview
                        // shown without a marked region; the step completes synchronously.
                        ctx.Recorder.Overlay.HighlightRect = null;
                        return Task.CompletedTask;
                    }
                },
            };
        }
    }
}
