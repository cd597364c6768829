/*
 * Shows a dialog that asks for one line of text and closes with the trimmed entry as its result,
 * or null. The parameterised constructor sets the title, prompt and starting text.
 */
using System;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Threading;

namespace AutomaticEmailProcessor.Views
{
    public partial class TextInputWindow : Window
    {
        public TextInputWindow()
        {
            InitializeComponent();
        }

        public TextInputWindow(string title, string prompt, string initialValue = "") : this()
        {
            Title = title;
            PromptLabel.Text = prompt;
            // A null initial value is shown as an empty box.
            InputBox.Text = initialValue ?? string.Empty;

            // Focus the text box so the user can type immediately; select the existing text too.
            Opened += (_, _) =>
            {
                InputBox.SelectAll();
                InputBox.Focus();
            };
        }

        private void OnOK(object? sender, RoutedEventArgs e)
        {
            // Whitespace-only input trims to empty, so OK then returns null, the same as Cancel.
            var value = InputBox.Text?.Trim() ?? string.Empty;
            Close(string.IsNullOrEmpty(value) ? null : value);
        }

        private void OnCancel(object? sender, RoutedEventArgs e) => Close(null);
    }
}
