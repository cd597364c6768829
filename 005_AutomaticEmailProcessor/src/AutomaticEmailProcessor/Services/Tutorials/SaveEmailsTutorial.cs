/*
 * Scripts a recorded walkthrough in which a blank profile gets a name and a single save-e-mail
 * task with a target folder and a mail suffix built from placeholders. OpenWindowAsync builds the
 * starting profile from a demo catalog entry. It empties the profile's name and task list,
 * attaches sample e-mail data and opens the profile in the editor. CreateSteps then returns eleven
 * steps whose actions drive that window through the step context by moving the cursor, showing
 * simulated menus and inserting text. The class keeps no state: every call derives its texts from
 * the language argument, and later steps rely on what earlier steps left in the window.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using AutomaticEmailProcessor.Localization;
using CysaVik;

namespace AutomaticEmailProcessor.Services.Tutorials
{
    /// <summary>
    /// Playable walkthrough: create a profile that uses the "Save e-mail"
    /// task.
    /// </summary>
    public class SaveEmailsTutorial : ITutorial
    {
        /// <summary>
        /// Stable key identifying this tutorial.
        /// </summary>
        public const string SlugName = "save-emails";

        /// <summary>
        /// The class has no fields, so the constructor has nothing to set up, and any instance
        /// behaves the same.
        /// </summary>
        public SaveEmailsTutorial()
        {
        }

        /// <summary>
        /// Returns the SlugName constant, so the key is available both on an instance and without
        /// one.
        /// </summary>
        public string Slug
        {
            get { return SlugName; }
        }

        /// <summary>
        /// German selects the German title; every other language value falls back to the English
        /// one.
        /// </summary>
        public string GetTitle(TutorialLanguage language)
        {
            return language == TutorialLanguage.German
                ? "Tutorial: E-Mails abspeichern"
                : "Tutorial: Save E-Mails";
        }

        /// <summary>
        /// Picks one of two fixed file names with the same German-or-English rule as GetTitle.
        /// </summary>
        public string GetSeoFileName(TutorialLanguage language)
        {
            return language == TutorialLanguage.German
                ? "tutorial-e-mails-speichern-ohne-programmierung-rules-faster"
                : "tutorial-save-email-files-no-programming-rules-faster";
        }

        /// <summary>
        /// Left empty because OpenWindowAsync builds the profile it needs in memory.
        /// </summary>
        public void PrepareExamples(TutorialLanguage language)
        {
            // This tutorial types into the task form only - nothing to create.
        }

        /// <summary>
        /// Paired with PrepareExamples; since neither creates anything, calling it any number of
        /// times has no effect.
        /// </summary>
        public void CleanupExamples()
        {
            // Nothing was created above.
        }

        public async Task<Window> OpenWindowAsync(TutorialLanguage language)
        {
            // Any language other than German is treated as English throughout this method.
            bool german = language == TutorialLanguage.German;
            // The catalog entry is only a starting point; the next two lines strip it so the
            // tutorial begins from a profile with no name and no tasks.
            var emptyProfile = DemoProfileCatalog.Create(DemoScenario.EmailsSpeichernGuide, german ? "leeres-filterprofil" : "empty-filter-profile");
            // Clearing the name means step two types into an empty name box.
            emptyProfile.General.Name = string.Empty;
            // With the list cleared, the save task added in step five is the profile's only task.
            emptyProfile.Tasks.List.Clear();
            // Sample e-mail values go to the editor together with the profile, in the chosen
            // language.
            emptyProfile.PreviewEmailData = new PreviewEmailData
            {
                SenderName = german ? "Rechnungsverwaltung" : "Invoice Manager",
                SenderAddress = german ? "rechnung@firma.de" : "invoice@company.com",
                Subject = german ? "Rechnung 100052022 für Max Mustermann vom 29.09.2021" : "Invoice 100052022 dated Sep 29, 2021",
                AttachmentFileName = german ? "Rechnung_100052022.pdf" : "Invoice_100052022.pdf"
            };

            // The caller receives the editor window opened for the stripped profile, and the step
            // actions later work against that window.
            return await ProfileEditorTutorialHelpers.OpenEditorAsync(emptyProfile);
        }

        /// <summary>
        /// Builds a fresh list on every call, capturing the language-dependent profile name and
        /// folder prefix in the step actions.
        /// </summary>
        public List<TutorialStep> CreateSteps(TutorialLanguage language)
        {
            bool german = language == TutorialLanguage.German;
            // Typed into the name box in step two.
            string profileName = german ? "Rechnungen speichern" : "Save invoices";
            // Base folder typed in step six; steps seven and eight then add placeholder text to
            // the same box.
            string pathPrefix = german
                ? "C:\\Users\\Nutzer\\Dokumente\\Rechnungen\\"
                : "C:\\Users\\User\\Documents\\Invoices\\";

            // Steps are listed in playing order, and each one's action expects the window state
            // left by the one before it.
            return new List<TutorialStep>
            {
                // 1 Select the new profile row.
                new TutorialStep
                {
                    // The German narration texts of steps four, five and six join into one
                    // sentence, so editing one of them usually means editing its neighbours.
                    NarrationText = german
                        ? "Wir wählen ein leeres Überwachungsprofil und geben dort alle nötigen Filterdaten ein. "
                        : "We are now selecting the monitored empty profile and adding all needed informations. ",
                    Action = async ctx =>
                    {
                        var list = ctx.Find<ListBox>(TutorialIds.ProfileList);
                        // When the first row has no container, the cursor targets the list itself,
                        // and the move receives null only if the list is also missing.
                        var row = list?.ContainerFromIndex(0);
                        await ctx.Recorder.MoveCursorToAsync(row ?? list, false);
                    }
                },
                // 2 Give the profile a name.
                new TutorialStep
                {
                    NarrationText = german
                        ? "Als Name geben wir 'Rechnungen speichern' ein. Der Name erscheint später in den Tabs jeder E-Mail, die mit diesem Profil verarbeitet wird. "
                        : "We type 'Save invoices' as the profile name. It will appear as header of the tabs for every e-mail. ",
                    Action = async ctx =>
                    {
                        // The box is found again here instead of being shared between steps,
                        // because each action runs on its own.
                        var box = ctx.Find<TextBox>(TutorialIds.ProfileNameBox);
                        await ctx.Recorder.MoveCursorToAsync(box, true);
                        await ctx.Recorder.TypeIntoTextBoxAsync(box, profileName, true, 60);
                    }
                },
                // 3 Switch to Tasks.
                new TutorialStep
                {
                    NarrationText = german
                        ? "Bevor wir etwas speichern, geben wir die Regeln für die zu verarbeitenden E-Mails und Anhänge vor. Die nötigen Angaben finden wir auf der rechten Seite im Reiter aufgaben. "
                        : "Before we are time to save stuff, we need to state the rules for external emails and attachments. The needed information is on the right side under the tab 'Task'. ",
                    Action = async ctx => { await ProfileEditorTutorialHelpers.SelectCategoryAsync(ctx, 3); }
                },
                // 4 Add the save task.
                new TutorialStep
                {
                    NarrationText = german
                        ? "Durch Klicken auf 'Hinzufügen"
                        : "Let's click 'Add' to add task.",
                    Action = async ctx =>
                    {
                        // The button is found by its shown text, so it depends on the UIStrings
                        // value that the editor also uses.
                        var btn = ProfileEditorTutorialHelpers.FindByContent<Button>(ctx, UIStrings.PS_Hinzufuegen);
                        await ctx.Recorder.MoveCursorToAsync(btn, false);
                        // Only a simulated panel is shown here; the task itself is not added until
                        // step five.
                        ctx.Recorder.ShowMenuBelow(btn, SimulatedMenus.BuildAddTaskPanel(UIStrings.PS_EMailSpeichern));
                    }
                },
                // 5 Choose the option "Save e-mail".
                new TutorialStep
                {
                    NarrationText = german
                        ? "' und wählen die Option 'E-Mail speichern. Dadurch wird die ganze Nachricht (E-Mail und Anhänge) im .eml bzw. .msg oder "
                        : "In the menu we select 'Save e-mail' to save the whole message (e-mail and attachments) as .eml or .msg or as .html (.txt when all e-mails are unchecked)",
                    Action = async ctx =>
                    {
                        // The simulated menu is hidden first, and then the real command adds a
                        // SaveEmail task through the window's view model; if the DataContext is
                        // not that view model, no task is added.
                        ctx.Recorder.HideMenu();
                        (ctx.Window.DataContext as ViewModels.ProfileSettingsViewModel)?.AddTaskCommand.Execute(TaskType.SaveEmail);
                        // The target-format combo box is looked up only after this pause.
                        await ctx.Recorder.WaitAndCaptureAsync(800);

                        // If the combo box is missing, the step skips the selection and ends.
                        var combo = ctx.Find<ComboBox>(TutorialIds.TargetFormatCombo);
                        if (combo != null)
                        {
                            await ctx.Recorder.MoveCursorToAsync(combo, true);
                            // Selects the first entry programmatically instead of opening the
                            // drop-down.
                            combo.SelectedIndex = 0;
                            await ctx.Recorder.WaitAndCaptureAsync(400);
                        }
                    }
                },
                // 6 Open the save page and enter the target folder.
                new TutorialStep
                {
                    NarrationText = german
                        ? " gespeichert."
                        : ".",
                    Action = async ctx =>
                    {
                        // The tab is optional: without it the step goes straight to the folder
                        // box.
                        var tab = ctx.Find<TabItem>(TutorialIds.SaveMailTab);
                        if (tab != null)
                        {
                            await ctx.Recorder.MoveCursorToAsync(tab, false);
                            // The tab is selected only when its direct parent is a TabControl.
                            if (tab.Parent is TabControl tc) tc.SelectedItem = tab;
                            await ctx.Recorder.WaitAndCaptureAsync(800);
                        }

                        var box = ctx.Find<TextBox>(TutorialIds.SaveFolderBox);
                        await ctx.Recorder.MoveCursorToAsync(box, true);
                        // Types into the folder box that steps seven and eight return to.
                        await ctx.Recorder.TypeIntoTextBoxAsync(box, pathPrefix, true, 60);
                    }
                },
                // 7 Show the receipt date placeholder menu.
                new TutorialStep
                {
                    NarrationText = german
                        ? "Der Zielordner wird angelegt, falls er nicht existiert. "
                        : "In this folder, the output path will be created when not existing. ",
                    Action = async ctx =>
                    {
                        // Placeholder button index zero belongs to the folder part of the form,
                        // and step eight reuses the same index.
                        var btn = ProfileEditorTutorialHelpers.FindPlaceholderButton(ctx, 0);
                        await ctx.Recorder.MoveCursorToAsync(btn, false);
                        // Shows a two-level simulated menu; step eight shows the same menu with a
                        // different argument for the receipt-date panel.
                        ctx.Recorder.ShowMenuBelow(btn,
                            SimulatedMenus.BuildPlaceholderTopPanel(SimulatedMenus.PlaceholderTop.ReceiptDate, true),
                            SimulatedMenus.BuildReceiptDatePanel(0));
                    }
                },
                // 8 Insert placeholders into the target folder.
                new TutorialStep
                {

                    NarrationText = german
                        ? "Damit die folgenden Module ausgeführt werden, muss die E-Mail vom zuständigen Filterprofil verarbeitet werden."
                        : "To process the following tasks, this filter profile needs to handle the email. ",
                    Action = async ctx =>
                    {
                        // Closes the menu opened in step seven before text is inserted into the
                        // folder box.
                        ctx.Recorder.HideMenu();
                        var box = ctx.Find<TextBox>(TutorialIds.SaveFolderBox);
                        // The placeholder goes in as the pieces '{', 'F01}' and '_', with pauses
                        // between them so each appears in the capture.
                        ctx.Recorder.InsertIntoTextBox(box, "{");
                        await ctx.Recorder.WaitAndCaptureAsync(900);
                        ctx.Recorder.InsertIntoTextBox(box, "F01}");
                        await ctx.Recorder.WaitAndCaptureAsync(400);

                        // Reopens the receipt-date menu with panel argument two, which the capture
                        // shows before the underscore is inserted.
                        var btn = ProfileEditorTutorialHelpers.FindPlaceholderButton(ctx, 0);
                        await ctx.Recorder.MoveCursorToAsync(btn, false);
                        ctx.Recorder.ShowMenuBelow(btn,
                            SimulatedMenus.BuildPlaceholderTopPanel(SimulatedMenus.PlaceholderTop.ReceiptDate, true),
                            SimulatedMenus.BuildReceiptDatePanel(2));
                        await ctx.Recorder.WaitAndCaptureAsync(600);
                        ctx.Recorder.HideMenu();
                        ctx.Recorder.InsertIntoTextBox(box, "_");
                        await ctx.Recorder.WaitAndCaptureAsync(400);
                    }
                },
                // 9 Build the suffix from sender and subject placeholders.
                new TutorialStep
                {
                    NarrationText = german
                        ? "In der E-Mail Suffix schreiben Sie "
                        : "Therefor enter this as mail suffix:",
                    Action = async ctx =>
                    {
                        // The suffix box is pointed at first, and only then the placeholder button
                        // at index one.
                        var box = ctx.Find<TextBox>(TutorialIds.MailSuffixBox);
                        await ctx.Recorder.MoveCursorToAsync(box, true);

                        var btn = ProfileEditorTutorialHelpers.FindPlaceholderButton(ctx, 1);
                        await ctx.Recorder.MoveCursorToAsync(btn, false);
                        // Three nested simulated panels are shown for the sender choice.
                        ctx.Recorder.ShowMenuBelow(btn,
                            SimulatedMenus.BuildPlaceholderTopPanel(SimulatedMenus.PlaceholderTop.Sender, false),
                            SimulatedMenus.BuildSenderPanel(0),
                            SimulatedMenus.BuildNamePanel(0));
                        await ctx.Recorder.WaitAndCaptureAsync(900);
                        ctx.Recorder.HideMenu();
                        // Inserts the literal separator text before the subject placeholder is
                        // opened with '{'.
                        ctx.Recorder.InsertIntoTextBox(box, "_ | _ | _ | _");
                        await ctx.Recorder.WaitAndCaptureAsync(500);
                        // Typed character by character, unlike the inserted pieces; the closing
                        // '}' is inserted after the subject menu closes.
                        await ctx.Recorder.TypeIntoTextBoxAsync(box, "{", false, 60);
                        await ctx.Recorder.MoveCursorToAsync(btn, false);
                        ctx.Recorder.ShowMenuBelow(btn,
                            SimulatedMenus.BuildPlaceholderTopPanel(SimulatedMenus.PlaceholderTop.Subject, false),
                            SimulatedMenus.BuildSubjectPanel(0));
                        await ctx.Recorder.WaitAndCaptureAsync(900);
                        ctx.Recorder.HideMenu();
                        ctx.Recorder.InsertIntoTextBox(box, "}");
                        await ctx.Recorder.WaitAndCaptureAsync(400);
                    }
                },
                // 10 Point at the file name box.
                new TutorialStep
                {
                    NarrationText = german
                        ? "Die Platzhalter bestehen aus dem Namen des Blocks, der durch ein '.' abgetrennt daran angehängt ist. "
                        : "This is the end of this example. The cast contains more features.",
                    Action = async ctx =>
                    {
                        // Pointing at the box is skipped silently when it is not found.
                        var box = ctx.Find<TextBox>(TutorialIds.SaveFileNameBox);
                        if (box != null)
                        {
                            await ctx.Recorder.MoveCursorToAsync(box, true);
                        }
                    }
                },
                // 11 Finish.
                new TutorialStep
                {
                    NarrationText = "",
                    Action = ctx =>
                    {
                        // Clearing the highlight leaves the final frame unmarked, and the step
                        // does no waiting, so it returns an already completed task.
                        ctx.Recorder.Overlay.HighlightRect = null;
                        return Task.CompletedTask;
                    }
                }
            };
        }
    }
}
