/*
 * Scripts a recorded walkthrough of adding an IMAP mail account. OpenWindowAsync shows a fresh
 * accounts window, and CreateSteps returns an ordered list of steps, each pairing narration text
 * chosen by language with an async action. Those actions point the recorder's cursor at controls,
 * type sample values and tick a checkbox. The second step creates and shows the edit window and
 * switches the recorder to it, and every later step finds its controls through ctx.Find after that
 * switch. The only state the steps share is _editWindow, which the second step sets and
 * CleanupExamples closes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Avalonia.Controls;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services.Screenshots;
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Views;

namespace AutomaticEmailProcessor.Services.Tutorials;

/// <summary>
/// Slug returns the SlugName constant, so callers can use the same identifier without an instance.
/// </summary>
public class ImapAccountTutorial : ITutorial
{
    public const string SlugName = "imap-account";
    public string Slug => SlugName;

    /// <summary>
    /// Set on each OpenWindowAsync call and returned to the caller; no code here closes it.
    /// </summary>
    private Window? _accountsWindow;
    /// <summary>
    /// Stays null until the second step's action runs, so CleanupExamples closes nothing if the run
    /// stopped earlier.
    /// </summary>
    private Window? _editWindow;

    /// <summary>
    /// German gets the first value from dje_zJGFVKM82_ejd; any other language falls through to the
    /// second.
    /// </summary>
    public string GetTitle(TutorialLanguage language)
        => language == TutorialLanguage.German
            ? dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562770309)
            : dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562770344);

    public string GetSeoFileName(TutorialLanguage language)
        => language == TutorialLanguage.German
            ? dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562736992)
            : dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562736948);

    /// <summary>
    /// Left empty: the form starts from a new EmailAccountEditViewModel, so there is no sample data
    /// to prepare.
    /// </summary>
    public void PrepareExamples(TutorialLanguage language)
    {
    }

    public void CleanupExamples()
    {
        // The null-conditional skips Close when the edit window was never created, and the empty
        // catch keeps any failure while closing from escaping cleanup.
        try { _editWindow?.Close(); } catch { }
    }

    public async Task<Window?> OpenWindowAsync(TutorialLanguage language)
    {
        // A new view model on every call, so each recording starts from the state it builds
        // itself.
        var vm = new EmailAccountsViewModel();
        _accountsWindow = new EmailAccountsWindow
        {
            DataContext = vm,
            Width = 900,
            Height = 780
        };
        await ScreenshotUtils.ShowAndWaitAsync(_accountsWindow, 800);
        return _accountsWindow;
    }

    public List<TutorialStep> CreateSteps(TutorialLanguage language)
    {
        // Computed once; the same flag picks the narration and the sample values (email, display
        // name) for every step, so the text and the typed data stay in one language.
        bool de = language == TutorialLanguage.German;
        string email = de ? dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562770411) : dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562770372);
        string displayName = de ? dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562770182) : dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562770423);

        return new List<TutorialStep>
        {
            new()
            {
                NarrationText = de ? dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562769935) : dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562770218),
                Action = async ctx =>
                {
                    // If no button with that text is found, the action does nothing, though its
                    // narration is still part of the step.
                    var addButton = ProfileEditorTutorialHelpers.FindButtonWithText(ctx.Window, UIStrings.PS_Hinzufuegen);
                    if (addButton is not null) await ctx.Recorder.MoveCursorToAsync(addButton);
                }
            },
            new()
            {
                NarrationText = de ? dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562768571) : dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562768886),
                Action = async ctx =>
                {
                    // Height and MinHeight are both 780, so the window cannot start shorter than
                    // the accounts window's height of 780.
                    _editWindow = new EmailAccountEditWindow
                    {
                        DataContext = new EmailAccountEditViewModel(),
                        Width = 900,
                        Height = 780,
                        MinHeight = 780
                    };
                    await ScreenshotUtils.ShowAndWaitAsync(_editWindow, 800);
                    // Must come before the control lookups below and in later steps, which search
                    // from the recorder's context after this switch.
                    await ctx.Recorder.SwitchToWindowAsync(_editWindow);

                    // Falls back to the first TextBox anywhere in the edit window when the lookup
                    // under the label returns null.
                    var nameBox = ProfileEditorTutorialHelpers.FindTextBoxUnderLabel(ctx, UIStrings.EA_Anzeigename)
                                  ?? ScreenshotUtils.FindControl<TextBox>(_editWindow);
                    if (nameBox is not null)
                    {
                        await ctx.Recorder.MoveCursorToAsync(nameBox);
                        await ctx.Recorder.TypeIntoTextBoxAsync(nameBox, displayName, perCharMs: 60);
                    }
                }
            },
            new()
            {
                NarrationText = de ? dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562769170) : dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562768479),
                Action = async ctx =>
                {
                    // The same section is searched again in the next step; here its first TextBox
                    // receives the email value.
                    var section = ctx.Find<StackPanel>(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562716128));
                    var emailBox = section is null ? null : ScreenshotUtils.FindControl<TextBox>(section);
                    if (emailBox is not null)
                    {
                        await ctx.Recorder.MoveCursorToAsync(emailBox);
                        await ctx.Recorder.TypeIntoTextBoxAsync(emailBox, email, perCharMs: 50);
                    }
                }
            },
            new()
            {
                NarrationText = de ? dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562767801) : dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562769121),
                Action = async ctx =>
                {
                    var section = ctx.Find<StackPanel>(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562716128));
                    if (section is null) return;
                    // The step needs at least two TextBoxes in the section and uses the second
                    // (index 1); with zero or one it skips silently.
                    var boxes = ScreenshotUtils.FindAllControls<TextBox>(section);
                    if (boxes.Count >= 2)
                    {
                        var pwBox = boxes[1];
                        await ctx.Recorder.MoveCursorToAsync(pwBox);
                        // Typed faster than the name (60) and the email (50), at 35 per character.
                        await ctx.Recorder.TypeIntoTextBoxAsync(pwBox, dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562716134), perCharMs: 35);
                    }
                }
            },
            new()
            {
                NarrationText = de ? dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562767430) : dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562767511),
                Action = async ctx =>
                {
                    if (ctx.Find<StackPanel>(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562730197)) is { } section)
                        await ctx.Recorder.MoveCursorToAsync(section);
                }
            },
            new()
            {
                NarrationText = de ? dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562768065) : dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562768133),
                Action = async ctx =>
                {
                    var section = ctx.Find<StackPanel>(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562730229));
                    if (section is not null)
                    {
                        // Scrolls the section into view, then waits 500 so the scrolled frame is
                        // captured before the cursor moves there.
                        section.BringIntoView();
                        await ctx.Recorder.WaitAndCaptureAsync(500);
                        await ctx.Recorder.MoveCursorToAsync(section);
                    }
                }
            },
            new()
            {
                NarrationText = de ? dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562766645) : dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562766749),
                Action = async ctx =>
                {
                    var section = ctx.Find<StackPanel>(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562730005));
                    var check = section is null ? null : ScreenshotUtils.FindControl<CheckBox>(section);
                    if (check is not null)
                    {
                        check.BringIntoView();
                        await ctx.Recorder.WaitAndCaptureAsync(500);
                        await ctx.Recorder.MoveCursorToAsync(check);
                        // Sets IsChecked directly instead of clicking. The second 500 wait records
                        // the checked state before the next step.
                        check.IsChecked = true;
                        await ctx.Recorder.WaitAndCaptureAsync(500);
                    }
                }
            },
            new()
            {
                NarrationText = de ? dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562767258) : dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562766562),
                Action = async ctx =>
                {
                    // The save button is only scrolled to and pointed at, never clicked, so the
                    // walkthrough does not store an account.
                    if (ctx.Find<Button>(dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562730043)) is { } save)
                    {
                        save.BringIntoView();
                        await ctx.Recorder.WaitAndCaptureAsync(500);
                        await ctx.Recorder.MoveCursorToAsync(save);
                    }
                }
            },

            new()
            {
                NarrationText = de ? dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562766869) : dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd.dje_zJGFVKM82_ejd(-1562767199),
                Action = ctx =>
                {
                    // Clears any highlight rectangle on the overlay so the last frame shows none.
                    // Nothing is awaited, so the action returns a completed Task instead of being
                    // async.
                    ctx.Recorder.Overlay.HighlightRect = null;
                    return Task.CompletedTask;
                }
            }
        };
    }
}
