/*
 * Builds and shows modal Avalonia dialogs on demand: message boxes, an import-result report,
 * confirmations, a single choice from a list, a masked password prompt, a yes/no/cancel question,
 * and native file and folder pickers. The stored main window has to be registered through
 * SetMainWindow first. It is the fallback owner whenever a caller passes no visible owner, and the
 * only host for the import report and the pickers. Each dialog is built in code, wires its buttons
 * to Window.Close with a result, and awaits ShowDialog. When the dialog opens,
 * DisableMinimizeButton clears the minimize box through Win32 style calls.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Platform.Storage;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AutomaticEmailProcessor.Services
{
    /// <summary>
    /// Creates every dialog fresh on each call, so the main window reference is the only state kept
    /// between calls.
    /// </summary>
    public class DialogService
    {
        /// <summary>
        /// Stays null until SetMainWindow runs; every method that depends on it returns its
        /// "nothing happened" value (null, false, -1 or Cancel) while it is null.
        /// </summary>
        private Window? _mainWindow;

        /// <summary>
        /// Win32 read of a window's style bits, used only by DisableMinimizeButton.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int GetWindowLong(nint hWnd, int nIndex);

        /// <summary>
        /// Win32 write of a window's style bits; paired with GetWindowLong so that only one bit
        /// changes.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SetWindowLong(nint hWnd, int nIndex, int dwNewLong);

        public DialogService()
        {
        }

        /// <summary>
        /// Call this once the main window exists, before any dialog is requested; a later call
        /// replaces the fallback owner.
        /// </summary>
        public void SetMainWindow(Window window)
        {
            _mainWindow = window;
        }

        /// <summary>
        /// A hidden owner is replaced as well as a missing one, so a dialog is not parented to an
        /// invisible window; the result is still null if no main window was set.
        /// </summary>
        public Window? GetEffectiveOwner(Window? owner)
        {
            if (owner == null || !owner.IsVisible)
                return _mainWindow;
            return owner;
        }

        /// <summary>
        /// Returns without showing anything when no owner can be found, so callers cannot tell a
        /// shown message from a skipped one.
        /// </summary>
        public async Task ShowMessageAsync(string title, string message, Window? owner = null)
        {
            owner = GetEffectiveOwner(owner);
            if (owner == null) return;
            // The button is listed first and docked to the bottom so that the text block, as the
            // last DockPanel child, fills the space left above it.
            var okButton = new Button { Content = AutomaticEmailProcessor.Localization.UIStrings.OK, Padding = new Thickness(20, 6), [DockPanel.DockProperty] = Dock.Bottom, HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Right, Margin = new Thickness(0, 16, 0, 0) };
            var dialog = new Window
            {
                Title = title,
                Width = 420,
                SizeToContent = SizeToContent.Height,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                CanResize = false,
                ShowInTaskbar = false,
                Content = new DockPanel
                {
                    Margin = new Thickness(20),
                    Children =
                    {
                        okButton,
                        new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap },
                    }
                }
            };

            okButton.Click += (s, e) => dialog.Close();
            // The hook runs on Opened because the native handle only exists once the window has
            // been shown.
            dialog.Opened += (s, e) => DisableMinimizeButton(dialog);
            // The task finishes only when the dialog closes, whether through OK or the title bar.
            await dialog.ShowDialog(owner);
        }

        /// <summary>
        /// Always parented to the main window; there is no owner parameter, so it shows nothing
        /// before SetMainWindow has run.
        /// </summary>
        public async Task ShowImportResultAsync(string title, string summary, IList<string>? warnings)
        {
            if (_mainWindow == null) return;

            var okButton = new Button { Content = AutomaticEmailProcessor.Localization.UIStrings.OK, Padding = new Thickness(20, 6), [DockPanel.DockProperty] = Dock.Bottom, HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Right, Margin = new Thickness(0, 12, 0, 0) };

            var host = new DockPanel { Margin = new Thickness(16) };
            host.Children.Add(okButton);

            var content = new StackPanel { Spacing = 8 };
            content.Children.Add(new TextBlock { Text = summary, TextWrapping = TextWrapping.Wrap, FontWeight = FontWeight.SemiBold });

            // A null list and an empty list both count as zero, and then only the summary line is
            // shown.
            var warningCount = warnings?.Count ?? 0;
            if (warningCount > 0)
            {
                // The header repeats the count, e.g. three warnings give the localized label
                // followed by "(3):".
                content.Children.Add(new TextBlock
                {
                    Text = $"{AutomaticEmailProcessor.Localization.UIStrings.Hinweise} ({warningCount}):",
                    Opacity = 0.75,
                    Margin = new Thickness(0, 4, 0, 0)
                });
                // Joins the warnings one per line into a read-only, monospaced TextBox; the
                // null-forgiving operator holds because this branch needs a count above zero.
                content.Children.Add(new TextBox
                {
                    Text = string.Join(Environment.NewLine, warnings!),
                    IsReadOnly = true,
                    AcceptsReturn = true,
                    TextWrapping = TextWrapping.Wrap,
                    MinHeight = 240,
                    Height = 340,
                    FontFamily = new FontFamily("Consolas,monospace"),
                    FontSize = 12
                });
            }

            host.Children.Add(content);

            // The window is 480 high when warnings are shown and 220 otherwise; unlike the other
            // dialogs it can be resized, so a long list can be enlarged.
            var dialog = new Window
            {
                Title = title,
                Width = 620,
                Height = warningCount > 0 ? 480 : 220,
                MinWidth = 420,
                MinHeight = 200,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                CanResize = true,
                ShowInTaskbar = false,
                Content = host
            };

            okButton.Click += (s, e) => dialog.Close();
            dialog.Opened += (s, e) => DisableMinimizeButton(dialog);
            await dialog.ShowDialog(_mainWindow);
        }

        /// <summary>
        /// Convenience overload using the localized OK and cancel labels with the default owner
        /// lookup.
        /// </summary>
        public Task<bool> ShowConfirmAsync(string title, string message) =>
            ShowConfirmAsync(title, message, AutomaticEmailProcessor.Localization.UIStrings.OK, AutomaticEmailProcessor.Localization.UIStrings.Abbrechen);

        public Task<bool> ShowConfirmAsync(string title, string message, Window? owner) =>
            ShowConfirmAsync(title, message, AutomaticEmailProcessor.Localization.UIStrings.OK, AutomaticEmailProcessor.Localization.UIStrings.Abbrechen, owner);

        /// <summary>
        /// A null okLabel gives an OK button with no text and counts as length 0 in the width rule.
        /// </summary>
        public Task<bool> ShowConfirmAsync(string title, string message, string? okLabel, string cancelLabel, Window? owner = null) =>
            ShowConfirmInternalAsync(title, message, okLabel, cancelLabel, owner);

        private async Task<bool> ShowConfirmInternalAsync(string title, string message, string? okLabel, string cancelLabel, Window? owner)
        {
            owner = GetEffectiveOwner(owner);
            if (owner == null) return false;
            // Widens the dialog for long labels. For example, labels of 15 and 12 characters give
            // 27 > 26 and so 500 pixels, while 2 and 9 give 11 and stay at 420.
            int minWidth = (okLabel?.Length ?? 0) + (cancelLabel?.Length ?? 0) > 26 ? 500 : 420;
            var okButton = new Button { Content = okLabel, Padding = new Thickness(20, 6), Tag = AutomaticEmailProcessor.Localization.UIStrings.OK };
            var cancelButton = new Button { Content = cancelLabel, Padding = new Thickness(20, 6), Tag = AutomaticEmailProcessor.Localization.UIStrings.Abbrechen };
            var buttonRow = new StackPanel
            {
                [DockPanel.DockProperty] = Dock.Bottom,
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Right,
                Spacing = 8,
                Margin = new Thickness(0, 16, 0, 0),
                Children = { okButton, cancelButton },
            };
            var dialog = new Window
            {
                Title = title,
                Width = minWidth,
                SizeToContent = SizeToContent.Height,
                MinHeight = 160,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                CanResize = false,
                ShowInTaskbar = false,
                Content = new DockPanel
                {
                    Margin = new Thickness(20),
                    Children =
                    {
                        buttonRow,
                        new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap },
                    }
                }
            };

            // Gets the buttons back through the visual tree, which relies on the button row being
            // the DockPanel's first child with OK before Cancel; reordering the children changes
            // which button confirms.
            var cb = ((DockPanel)dialog.Content).Children[0] as StackPanel;
            ((Button)cb!.Children[0]).Click += (s, e) => dialog.Close(true);
            ((Button)cb!.Children[1]).Click += (s, e) => dialog.Close(false);
            dialog.Opened += (s, e) => DisableMinimizeButton(dialog);
            // Closing through the title bar yields null, which the comparison maps to false just
            // like Cancel.
            var result = await dialog.ShowDialog<bool?>(owner);
            return result == true;
        }

        /// <summary>
        /// Returns the zero-based index of the chosen option, or -1 when there is no owner, the
        /// list is null or empty, or the user cancels.
        /// </summary>
        public async Task<int> ShowChoiceAsync(string title, string message, IList<string> options, string okLabel, string cancelLabel, Window? owner = null)
        {
            owner = GetEffectiveOwner(owner);
            if (owner == null || options == null || options.Count == 0) return -1;
            // Starting at index 0 means pressing OK without touching the combo returns 0 rather
            // than -1.
            var combo = new ComboBox
            {
                ItemsSource = options,
                SelectedIndex = 0,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Margin = new Thickness(0, 12, 0, 0)
            };
            var okButton = new Button { Content = okLabel, Padding = new Thickness(20, 6), Tag = AutomaticEmailProcessor.Localization.UIStrings.OK };
            var cancelButton = new Button { Content = cancelLabel, Padding = new Thickness(20, 6), Tag = AutomaticEmailProcessor.Localization.UIStrings.Abbrechen };
            var buttonRow = new StackPanel
            {
                [DockPanel.DockProperty] = Dock.Bottom,
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Right,
                Spacing = 8,
                Margin = new Thickness(0, 16, 0, 0),
                Children = { okButton, cancelButton },
            };
            var host = new StackPanel
            {
                Children =
                {
                    new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap },
                    combo
                }
            };
            var dialog = new Window
            {
                Title = title,
                Width = 460,
                SizeToContent = SizeToContent.Height,
                MinHeight = 170,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                CanResize = false,
                ShowInTaskbar = false,
                Content = new DockPanel
                {
                    Margin = new Thickness(20),
                    Children = { buttonRow, host }
                }
            };
            okButton.Click += (s, e) => dialog.Close(true);
            cancelButton.Click += (s, e) => dialog.Close(false);
            dialog.Opened += (s, e) => DisableMinimizeButton(dialog);
            var result = await dialog.ShowDialog<bool?>(owner);
            // SelectedIndex is read after the dialog closes; the combo keeps its state, so the
            // final selection is returned.
            return result == true ? combo.SelectedIndex : -1;
        }

        /// <summary>
        /// Returns null for cancel, title-bar close or missing owner, and a string (possibly empty)
        /// for OK, so an empty password can be told apart from a cancel.
        /// </summary>
        public async Task<string?> ShowPasswordPromptAsync(string title, string message, Window? owner = null)
        {
            owner = GetEffectiveOwner(owner);
            if (owner == null) return null;

            // PasswordChar masks the typed text on screen only; Text still holds the plain entry.
            var passwordBox = new TextBox
            {
                PasswordChar = '●',
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Margin = new Thickness(0, 12, 0, 0)
            };
            var okButton = new Button { Content = AutomaticEmailProcessor.Localization.UIStrings.OK, Padding = new Thickness(20, 6), Tag = AutomaticEmailProcessor.Localization.UIStrings.OK };
            var cancelButton = new Button { Content = AutomaticEmailProcessor.Localization.UIStrings.Abbrechen, Padding = new Thickness(20, 6), Tag = AutomaticEmailProcessor.Localization.UIStrings.Abbrechen };
            var buttonRow = new StackPanel
            {
                [DockPanel.DockProperty] = Dock.Bottom,
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Right,
                Spacing = 8,
                Margin = new Thickness(0, 16, 0, 0),
                Children = { okButton, cancelButton },
            };
            var host = new StackPanel
            {
                Children =
                {
                    new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap },
                    passwordBox
                }
            };
            var dialog = new Window
            {
                Title = title,
                Width = 460,
                SizeToContent = SizeToContent.Height,
                MinHeight = 170,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                CanResize = false,
                ShowInTaskbar = false,
                Content = new DockPanel
                {
                    Margin = new Thickness(20),
                    Children = { buttonRow, host }
                }
            };
            okButton.Click += (s, e) => dialog.Close(true);
            cancelButton.Click += (s, e) => dialog.Close(false);
            // Enter confirms like OK; marking it handled keeps the key from going on to other
            // handlers after the dialog closes.
            passwordBox.KeyDown += (s, e) =>
            {
                if (e.Key == Avalonia.Input.Key.Enter)
                {
                    e.Handled = true;
                    dialog.Close(true);
                }
            };
            // Focus is set on Opened so the user can type at once; before that the control is not
            // yet in a shown window.
            dialog.Opened += (s, e) =>
            {
                DisableMinimizeButton(dialog);
                passwordBox.Focus();
            };
            var result = await dialog.ShowDialog<bool?>(owner);
            // A null Text is normalised to an empty string on OK.
            return result == true ? passwordBox.Text ?? string.Empty : null;
        }

        /// <summary>
        /// Labels are passed straight through and shown in the order yes, no, cancel.
        /// </summary>
        public Task<YesNoCancelResult> ShowYesNoCancelAsync(string title, string message, string yesLabel, string noLabel, string cancelLabel, Window? owner = null) =>
            ShowYesNoCancelInternalAsync(title, message, yesLabel, noLabel, cancelLabel, owner);

        private async Task<YesNoCancelResult> ShowYesNoCancelInternalAsync(string title, string message, string yesLabel, string noLabel, string cancelLabel, Window? owner)
        {
            owner = GetEffectiveOwner(owner);
            if (owner == null) return YesNoCancelResult.Cancel;
            // Same width rule as the confirm dialog with a higher threshold: labels of 15, 15 and
            // 12 characters sum to 42 > 40 and give 560; shorter sets give 480.
            int minWidth = (yesLabel?.Length ?? 0) + (noLabel?.Length ?? 0) + (cancelLabel?.Length ?? 0) > 40 ? 560 : 480;
            var yesButton = new Button { Content = yesLabel, Padding = new Thickness(16, 6), Tag = AutomaticEmailProcessor.Localization.UIStrings.OK };
            var noButton = new Button { Content = noLabel, Padding = new Thickness(16, 6), Tag = AutomaticEmailProcessor.Localization.UIStrings.Ja };
            var cancelButton = new Button { Content = cancelLabel, Padding = new Thickness(16, 6), Tag = AutomaticEmailProcessor.Localization.UIStrings.Abbrechen };
            var buttonRow = new StackPanel
            {
                [DockPanel.DockProperty] = Dock.Bottom,
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Right,
                Spacing = 8,
                Margin = new Thickness(0, 16, 0, 0),
                Children = { yesButton, noButton, cancelButton },
            };
            var dialog = new Window
            {
                Title = title,
                Width = minWidth,
                SizeToContent = SizeToContent.Height,
                MinHeight = 180,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                CanResize = false,
                ShowInTaskbar = false,
                Content = new DockPanel
                {
                    Margin = new Thickness(20),
                    Children =
                    {
                        buttonRow,
                        new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap },
                    }
                }
            };

            // The child indexes 0, 1 and 2 must keep matching yes, no and cancel in the button
            // row, or the returned results swap.
            var dl = ((DockPanel)dialog.Content!).Children[0] as StackPanel;
            ((Button)dl!.Children[0]).Click += (s, e) => dialog.Close(YesNoCancelResult.Yes);
            ((Button)dl!.Children[1]).Click += (s, e) => dialog.Close(YesNoCancelResult.No);
            ((Button)dl!.Children[2]).Click += (s, e) => dialog.Close(YesNoCancelResult.Cancel);
            dialog.Opened += (s, e) => DisableMinimizeButton(dialog);
            // The nullable result type lets a title-bar close come back as null, which is then
            // treated as Cancel.
            var result = await dialog.ShowDialog<YesNoCancelResult?>(owner);
            return result ?? YesNoCancelResult.Cancel;
        }

        /// <summary>
        /// Single-file picker hosted by the main window; fileTypes of null leaves the filter to the
        /// platform default.
        /// </summary>
        public async Task<string?> ShowOpenFileDialogAsync(string title, IReadOnlyList<FilePickerFileType>? fileTypes = null)
        {
            if (_mainWindow == null) return null;
            var storageProvider = _mainWindow.StorageProvider;
            var options = new FilePickerOpenOptions { Title = title, AllowMultiple = false, FileTypeFilter = fileTypes };
            var result = await storageProvider.OpenFilePickerAsync(options);
            // An empty result list means the user cancelled. Otherwise the first item's URI is
            // turned into a local file-system path.
            return result.Count > 0 ? result[0].Path.LocalPath : null;
        }

        /// <summary>
        /// Folder picker with the same main-window requirement and cancel-to-null rule as the file
        /// picker.
        /// </summary>
        public async Task<string?> ShowFolderDialogAsync(string title)
        {
            if (_mainWindow == null) return null;
            var storageProvider = _mainWindow.StorageProvider;
            var options = new FolderPickerOpenOptions { Title = title, AllowMultiple = false };
            var result = await storageProvider.OpenFolderPickerAsync(options);
            return result.Count > 0 ? result[0].Path.LocalPath : null;
        }

        /// <summary>
        /// Removes the minimize box from a shown dialog by clearing one style bit and leaving all
        /// others as they were.
        /// </summary>
        private static void DisableMinimizeButton(Window window)
        {
            // Any failure, such as the user32 import being unavailable on a non-Windows platform,
            // is swallowed, so the dialog simply keeps its default buttons.
            try
            {
                // No platform handle, or a zero one, means there is no native window to change
                // yet.
                var handle = window.TryGetPlatformHandle()?.Handle;
                if (handle == null || handle == IntPtr.Zero) return;

                // GWL_STYLE selects the window-style word, and WS_MINIMIZEBOX is the bit that
                // shows the minimize button.
                const int GWL_STYLE = -16;
                const int WS_MINIMIZEBOX = 0x00020000;

                // Reads the current style first so the masked write changes only the minimize bit.
                var originalStyle = GetWindowLong(handle.Value, GWL_STYLE);
                SetWindowLong(handle.Value, GWL_STYLE, originalStyle & ~WS_MINIMIZEBOX);
            }
            catch
            {
            }
        }
    }
}
