using System;
using System.Linq;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.VisualTree;
using AutomaticEmailProcessor.Services.Screenshots;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Views;

namespace AutomaticEmailProcessor.Services.Tutorials
{
    /// <summary>
    /// Shared helper for the ProfileSettingsWindow-based tutorials. Opens the real
    /// window with a real ProfileSettingsViewModel, then provides UI-interaction
    /// primitives for the individual chapters.
    /// </summary>
    public static class ProfileEditorTutorialHelpers
    {
        /// <summary>
        /// Creates and shows a real ProfileSettingsWindow for <paramref name="profile"/>
        /// inside a minimal Profiles container, and waits until the window is rendered.
        /// </summary>
        public static async Task<Window> OpenEditorAsync(CysaVik.Profile profile)
        {
            // The view model takes the owning collection as well, so a container holding just this
            // profile is built.
            var profiles = new CysaVik.Profiles();
            profiles.List.Add(profile);

            var vm     = new ProfileSettingsViewModel(profile, profiles);
            var window = new ProfileSettingsWindow
            {
                DataContext = vm,
                Width       = 1280,
                Height      = 832
            };
            await ScreenshotUtils.ShowAndWaitAsync(window, 800);
            return window;
        }

        /// <summary>
        /// Selects a category entry in the profile editor's left-hand navigation
        /// list and waits for the detail panel to update.
        /// </summary>
        public static async Task SelectCategoryAsync(TutorialContext ctx, int index)
        {
            var list = ctx.Find<ListBox>("HotkeyFileListBox");
            if (list != null)
            {
                var item = list.ContainerFromIndex(index);
                // The cursor is moved to the item container when one has been realized; otherwise
                // it falls back to the list itself.
                await ctx.Recorder.MoveCursorToAsync(item ?? list, false);
                // Selection is set only after the cursor animation, so the recording shows the
                // pointer arriving before the panel changes.
                list.SelectedIndex = index;
                await ctx.Recorder.WaitAndCaptureAsync(800);
            }
        }

        /// <summary>
        /// Returns the first Avalonia control of type <typeparamref name="T"/> whose
        /// <see cref="ContentControl.Content"/> string matches <paramref name="label"/>.
        /// </summary>
        public static T? FindByContent<T>(TutorialContext ctx, string label) where T : ContentControl 
            => FindByContent<T>(ctx.Window, label);

        public static T? FindByContent<T>(Visual? scope, string label) where T : ContentControl
        {
            // A null scope yields null instead of a search.
            if (scope == null) return null;
            return ScreenshotUtils.FindAllControls<T>(scope)
                .FirstOrDefault(x => x.Content is string s && s == label);
        }

        /// <summary>
        /// Finds the n-th visually rendered "placeholder" button (matched by its
        /// Content text). Returns null if <paramref name="index"/> is out of range.
        /// </summary>
        public static Button? FindPlaceholderButton(TutorialContext ctx, int index = 0)
        {
            // Matches by the localized caption, so the index counts only buttons whose Content is
            // exactly that string, in tree order.
            var buttons = ScreenshotUtils.FindAllControls<Button>(ctx.Window)
                .Where(b => b.Content is string s && s == UIStrings.FC_PlatzhalterEinfuegen)
                .ToList();
            // Negative or too-large indexes return null instead of throwing.
            return index >= 0 && index < buttons.Count ? buttons[index] : null;
        }

        /// <summary>
        /// Finds a Button inside <paramref name="scope"/> by text content.
        /// Works for buttons with text or TextBlock content.
        /// </summary>
        public static Button? FindButtonWithText(Visual scope, string label)
        {
            foreach (var btn in ScreenshotUtils.FindAllControls<Button>(scope))
            {
                // Plain string content is checked first; otherwise any TextBlock inside the button
                // whose text matches counts as a hit.
                if (btn.Content is string s && s == label) return btn;
                foreach (var tb in ScreenshotUtils.FindAllControls<TextBlock>(btn))
                {
                    if (tb.Text == label) return btn;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a TextBox that is adjacent to a TextBlock containing the given text.
        /// Walks up the visual tree from that TextBlock and looks for a TextBox.
        /// </summary>
        public static TextBox? FindTextBoxUnderLabel(TutorialContext ctx, string labelText)
        {
            foreach (var tb in ScreenshotUtils.FindAllControls<TextBlock>(ctx.Window))
            {
                // A label text that occurs more than once is tried in tree order until one of them
                // yields a TextBox.
                if (tb.Text != labelText) continue;
                Visual? current = tb;
                // Climbs at most three parents from the label; only ancestors that are Panels are
                // searched, so a TextBox more than three levels above the label is not found.
                for (int i = 0; i < 3 && current != null; i++)
                {
                    current = current.GetVisualParent();
                    if (current is Panel p)
                    {
                        // Searches the whole panel subtree, so the first TextBox in that panel is
                        // returned, which may belong to a neighbouring label.
                        var box = ScreenshotUtils.FindControl<TextBox>(p);
                        if (box != null) return box;
                    }
                }
            }
            return null;
        }
    }
}
