/*
 * Scripts a narrated screen recording, in German or English, that walks through adding an Exchange
 * account in the accounts window and its edit dialog. OpenWindowAsync builds and shows the
 * accounts window that the recording starts from. CreateSteps then returns an ordered list of
 * steps, each pairing narration text with an action that moves the cursor and fills controls
 * through the context's recorder. The second step creates the edit dialog and keeps it in a field,
 * so CleanupExamples can close it afterwards. Later steps look up sections by XamlName and rely on
 * the recorder having switched to that dialog.
 */
namespace AutomaticEmailProcessor.Services.Tutorials;

using System;
using System.Collections.Generic;
using Avalonia.Controls;
using AutomaticEmailProcessor.Services.Screenshots;
using AutomaticEmailProcessor.Localization;

/// <summary>
/// Tutorial: Exchange-E-Mail-Konto anlegen (Name, E-Mail, Server, SSL).
/// </summary>
public class ExchangeAccountTutorial : ITutorial
{
    /// <summary>
    /// A public constant lets other code refer to this tutorial's slug without an instance; Slug
    /// just returns it.
    /// </summary>
    public const string SlugName = "exchange-account";
    public string Slug => SlugName;

    /// <summary>
    /// Any language other than German gets the English title; GetSeoFileName below makes the same
    /// two-way choice for the video file name.
    /// </summary>
    public string GetTitle(TutorialLanguage language)
        => language == TutorialLanguage.German ? "Exchange-E-Mail-Konto anlegen" : "Add an Exchange e-mail account";

    public string GetSeoFileName(TutorialLanguage language)
        => language == TutorialLanguage.German ? "exchange-account-einrichten.mp4" : "configure-exchange-account.mp4";

    /// <summary>
    /// OpenWindowAsync sets this field and the second step's action sets the next one; each stays
    /// null until that code runs.
    /// </summary>
    private Window? _accountsWindow;
    private Window? _editWindow;

    /// <summary>
    /// Nothing is prepared here, because the example values are local to CreateSteps and the dialog
    /// is created during the steps.
    /// </summary>
    public void PrepareExamples(TutorialLanguage language)
    {
    }

    /// <summary>
    /// Only the edit dialog is closed here. The null-conditional call does nothing when the steps
    /// never reached the second one.
    /// </summary>
    public void CleanupExamples()
    {
        // Any exception from closing is swallowed, so cleanup cannot abort whatever runs after it.
        try
        {
            _editWindow?.Close();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Each call replaces the stored accounts window with a new one backed by a new view model, so
    /// no state from an earlier run carries over.
    /// </summary>
    public async System.Threading.Tasks.Task<Window?> OpenWindowAsync(TutorialLanguage language)
    {

        _accountsWindow = new AutomaticEmailProcessor.Views.EmailAccountsWindow
        {
            DataContext = new AutomaticEmailProcessor.ViewModels.EmailAccountsViewModel(),
            Width = 900,
            Height = 780,
        };

        // The window is shown and awaited before it is returned, so the first step searches a
        // window that is already on screen.
        await ScreenshotUtils.ShowAndWaitAsync(_accountsWindow, 800);
        return _accountsWindow;
    }

    public List<TutorialStep> CreateSteps(TutorialLanguage language)
    {
        // Only the display name and the narration differ by language; the e-mail and server
        // examples are the same in both branches.
        var isGerman = language == TutorialLanguage.German;
        var exampleEmail = isGerman ? "account@example.com" : "account@example.com";
        var exampleServer = isGerman ? "smtp.example.com" : "smtp.example.com";
        var exampleDisplayName = isGerman ? "Mein E-Mail-Konto" : "My e-mail account";

        var steps = new List<TutorialStep>
        {
            new()
            {
                NarrationText = isGerman
                    ? "Diese Einrichtung beschreibt ein Exchange-E-Mail-Konto als Quelle."
                    : "This tutorial describes setting up an Exchange e-mail account as a source.",
                Action = async ctx =>
                {
                    // The Add button is found by its localized label text. If it is not found, the
                    // step only plays its narration and the cursor stays where it is.
                    var addBtn = ProfileEditorTutorialHelpers.FindButtonWithText(ctx.Window, UIStrings.PS_Hinzufuegen);
                    if (addBtn != null)
                        await ctx.Recorder.MoveCursorToAsync(addBtn, false);
                }
            },
            new()
            {
                NarrationText = isGerman
                    ? "Mit Hinzufügen öffnen wir den Editor für das neue Konto."
                    : "We click Add to open the editor for the new account.",
                Action = async ctx =>
                {
                    // Instead of clicking Add, the step builds the edit dialog itself. MinHeight
                    // equals Height, so the dialog cannot be shorter than the size the recording
                    // uses.
                    _editWindow = new AutomaticEmailProcessor.Views.EmailAccountEditWindow
                    {
                        DataContext = new AutomaticEmailProcessor.ViewModels.EmailAccountEditViewModel(),
                        Width = 900,
                        Height = 780,
                        MinHeight = 780,
                    };
                    await ScreenshotUtils.ShowAndWaitAsync(_editWindow, 800);

                    // From here on the recorder targets the edit dialog, and the section lookups
                    // in the following steps depend on this switch.
                    await ctx.Recorder.SwitchToWindowAsync(_editWindow);
                    var nameBox = ProfileEditorTutorialHelpers.FindTextBoxUnderLabel(ctx, UIStrings.EA_Anzeigename);
                    // If no text box is found under the display-name label, the first text box
                    // anywhere in the dialog is used instead.
                    nameBox ??= ScreenshotUtils.FindControl<TextBox>(_editWindow);
                    if (nameBox != null)
                    {
                        await ctx.Recorder.MoveCursorToAsync(nameBox, true);
                        await ctx.Recorder.TypeIntoTextBoxAsync(nameBox, exampleDisplayName, true, 60);
                    }
                }
            },
            new()
            {
                NarrationText = isGerman
                    ? "Der Anzeigename ist ein frei wählbarer Name."
                    : "The display name is a name you can choose freely.",
                Action = ctx =>
                {
                    // Clearing HighlightRect removes the highlight left by the previous step while
                    // this narration plays; the step does nothing else.
                    ctx.Recorder.Overlay.HighlightRect = null;
                    return System.Threading.Tasks.Task.CompletedTask;
                }
            },
            new()
            {
                NarrationText = isGerman
                    ? "Tragen Sie die E-Mail-Adresse ein. Das E-Mail-Provider-Profil wird daraus automatisch erkannt."
                    : "Enter the e-mail address. The e-mail provider profile is automatically detected from it.",
                Action = async ctx =>
                {
                    // If the section or its text box is missing, the step only plays its
                    // narration.
                    var emailSection = ctx.Find<StackPanel>("XamlName=SectionEmailLogin");
                    var emailBox = emailSection != null ? ScreenshotUtils.FindControl<TextBox>(emailSection) : null;
                    if (emailBox != null)
                    {
                        await ctx.Recorder.MoveCursorToAsync(emailBox, true);
                        await ctx.Recorder.TypeIntoTextBoxAsync(emailBox, exampleEmail, true, 50);
                    }
                }
            },
            new()
            {
                NarrationText = isGerman
                    ? "Der Benutzername ist standardmäßig identisch mit der E-Mail-Adresse und normalerweise muss"
                    : "The username is identical to the e-mail address by default and usually you",
                Action = async ctx =>
                {
                    // This narration ends mid-sentence and the next step's narration completes it,
                    // so the two play back to back. The second text box in the e-mail login
                    // section is taken as the username field, and with fewer than two boxes the
                    // typing is skipped.
                    var emailSection = ctx.Find<StackPanel>("XamlName=SectionEmailLogin");
                    if (emailSection == null) return;
                    var boxes = ScreenshotUtils.FindAllControls<TextBox>(emailSection);
                    if (boxes.Count >= 2)
                    {
                        await ctx.Recorder.MoveCursorToAsync(boxes[1], true);
                        await ctx.Recorder.TypeIntoTextBoxAsync(boxes[1], "username", true, 35);
                    }
                }
            },
            new()
            {
                NarrationText = isGerman
                    ? "der Benutzername nicht angepasst werden. Das Exchange-Passwort muss im AEP-Kennwort-Manager hinterlegt werden."
                    : "not change the username. The Exchange password must be stored in the AEP password manager.",
                Action = async ctx =>
                {
                    var serverSection = ctx.Find<StackPanel>("XamlName=SectionServer");
                    var serverBox = serverSection != null ? ScreenshotUtils.FindControl<TextBox>(serverSection) : null;
                    if (serverBox != null)
                    {
                        // The server field may lie below the visible area, so it is scrolled into
                        // view and the recorder waits and captures for 500 before moving the
                        // cursor there.
                        serverBox.BringIntoView();
                        await ctx.Recorder.WaitAndCaptureAsync(500);
                        await ctx.Recorder.MoveCursorToAsync(serverBox, true);
                        await ctx.Recorder.TypeIntoTextBoxAsync(serverBox, exampleServer, true, 50);
                    }
                }
            },
            new()
            {
                NarrationText = isGerman
                    ? "Bearbeiten Sie die SSL/TLS-Einstellung."
                    : "Edit the SSL/TLS setting.",
                Action = async ctx =>
                {
                    // The server section is scrolled into view first. The server box is typed into
                    // again here, and then the first NumericUpDown and the first ComboBox in the
                    // same section are set.
                    var section = ctx.Find<StackPanel>("XamlName=SectionServer");
                    if (section == null) return;
                    section.BringIntoView();
                    await ctx.Recorder.WaitAndCaptureAsync(500);
                    var serverBox = ScreenshotUtils.FindControl<TextBox>(section);
                    if (serverBox != null)
                    {
                        await ctx.Recorder.MoveCursorToAsync(serverBox, true);
                        await ctx.Recorder.TypeIntoTextBoxAsync(serverBox, exampleServer, true, 50);
                    }
                    // The port is assigned through Value instead of being typed. A short capture
                    // follows so the change shows in the recording.
                    var portBox = ScreenshotUtils.FindControl<NumericUpDown>(section);
                    if (portBox != null)
                    {
                        await ctx.Recorder.MoveCursorToAsync(portBox, true);
                        portBox.Value = 587;
                        await ctx.Recorder.WaitAndCaptureAsync(400);
                    }
                    var securityCombo = ScreenshotUtils.FindControl<ComboBox>(section);
                    if (securityCombo != null)
                    {
                        await ctx.Recorder.MoveCursorToAsync(securityCombo, true);
                        // The option is chosen by its index in the combo's items, so the result
                        // depends on the item order the dialog defines.
                        securityCombo.SelectedIndex = 2;
                        await ctx.Recorder.WaitAndCaptureAsync(400);
                    }
                }
            },
            new()
            {
                NarrationText = isGerman
                    ? "Wenn eine E-Mail fehlschlägt, sendet AEP eine Benachrichtigung über aktive Exchange-Konten."
                    : "If an e-mail fails, AEP sends a notification through active Exchange accounts.",
                Action = async ctx =>
                {
                    // The first check box in the notifications section is scrolled into view and
                    // then ticked in code.
                    var notifySection = ctx.Find<StackPanel>("XamlName=SectionNotifications");
                    var check = notifySection != null ? ScreenshotUtils.FindControl<CheckBox>(notifySection) : null;
                    if (check != null)
                    {
                        check.BringIntoView();
                        await ctx.Recorder.WaitAndCaptureAsync(500);
                        await ctx.Recorder.MoveCursorToAsync(check, true);
                        check.IsChecked = true;
                        await ctx.Recorder.WaitAndCaptureAsync(500);
                    }
                }
            },
            new()
            {
                NarrationText = isGerman
                    ? "Und speichern das Konto. Nach dem Speichern folgt der Verbindungstest."
                    : "Then save the account. After saving, run the connection test.",
                Action = async ctx =>
                {
                    // The cursor only moves to the Save button and does not click it, so nothing
                    // is saved during the recording.
                    var btn = ctx.Find<Button>("XamlName=SaveButton");
                    if (btn != null)
                    {
                        btn.BringIntoView();
                        await ctx.Recorder.WaitAndCaptureAsync(500);
                        await ctx.Recorder.MoveCursorToAsync(btn, true);
                    }
                }
            },
            new()
            {
                NarrationText = isGerman
                    ? "Das Exchange-Konto kann danach als Quelle für AEP verwendet werden."
                    : "The Exchange account can then be used as a source for AEP.",
                Action = ctx =>
                {
                    // The last step only clears the highlight; closing the dialog is left to
                    // CleanupExamples.
                    ctx.Recorder.Overlay.HighlightRect = null;
                    return System.Threading.Tasks.Task.CompletedTask;
                }
            }
        };

        // Steps run in list order, so moving an entry changes both the flow of the narration and
        // which window and controls exist when each action runs.
        return steps;
    }
}
