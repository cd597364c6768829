using System;
using System.Runtime.CompilerServices;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Converters;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Markup.Xaml;
using Avalonia.Platform;
using Avalonia.Metadata;
using Avalonia.Platform.Storage;
using AutomaticEmailProcessor.Localization;
using System.Diagnostics.CodeAnalysis;

namespace AutomaticEmailProcessor.Views
{
    public partial class ColorPickerWindow : Window
    {
        /// <summary>
        /// Set while one side writes to the other, so the resulting ColorChanged or TextChanged
        /// event returns early instead of echoing back and forming a loop.
        /// </summary>
        private bool _syncingHex;

        public ColorPickerWindow()
        {
            InitializeComponent();
            ColorViewControl.ColorChanged += OnColorChanged;
            HexBox.TextChanged += OnHexTextChanged;
        }

        /// <summary>Returns the selected color as a hex string (#RRGGBB), or null if cancelled.</summary>
        public string? SelectedColorHex { get; private set; }

        /// <summary>Sets the initial color from a hex string like "#RRGGBB".</summary>
        public void SetColor(string hex)
        {
            // A null or empty input keeps the view's current colour.
            if (!string.IsNullOrEmpty(hex))
            {
                // Unparseable input is ignored, so the previous colour stays selected.
                try
                {
                    var color = Color.Parse(hex);
                    ColorViewControl.Color = color;
                    UpdatePreview(color);
                }
                catch { }
            }
        }

        private void OnColorChanged(object? sender, ColorChangedEventArgs e)
        {
            UpdatePreview(e.NewColor);
        }

        private void UpdatePreview(Color color)
        {
            PreviewBorder.Background = new SolidColorBrush(color);
            // Skip the round trip if the hex box already describes this color —
            // otherwise we'd rewrite the text and reset the caret position.
            if (_syncingHex) return;
            var newHex = FormatHex(color);
            if (TryParseHex(HexBox.Text, out var parsed) && parsed == color) return;
            _syncingHex = true;
            try { HexBox.Text = newHex; }
            finally { _syncingHex = false; }
        }

        private void OnHexTextChanged(object? sender, Avalonia.Controls.TextChangedEventArgs e)
        {
            if (_syncingHex) return;
            if (!TryParseHex(HexBox.Text, out var parsed)) return;
            // Skips a redundant assignment when the typed value already matches the view's colour.
            if (parsed == ColorViewControl.Color) return;
            // Guards the Color assignment below so the ColorChanged it raises does not rewrite the
            // text the user is still typing.
            _syncingHex = true;
            try
            {
                ColorViewControl.Color = parsed;
                PreviewBorder.Background = new SolidColorBrush(parsed);
            }
            finally { _syncingHex = false; }
        }

        /// <summary>
        /// Alpha is dropped. For example, R=255, G=128, B=0 gives "#FF8000".
        /// </summary>
        private static string FormatHex(Color color) => $"#{color.R:X2}{color.G:X2}{color.B:X2}";

        /// <summary>Accepts "#RRGGBB" or "RRGGBB" (case-insensitive). Returns false if the input is
        /// not exactly six hexadecimal digits.</summary>
        public static bool TryParseHex(string? text, out Color color)
        {
            color = default;
            var trimmed = (text ?? string.Empty).Trim();
            if (trimmed.StartsWith("#")) trimmed = trimmed.Substring(1);
            // Only the full six-digit form is accepted; short forms like "#abc" and any alpha
            // digits are rejected. The box's MaxLength of 7 allows "#" plus six digits.
            if (trimmed.Length != 6) return false;
            foreach (var c in trimmed)
            {
                // Accepts both upper- and lower-case digits.
                if (!Uri.IsHexDigit(c)) return false;
            }
            // Let Color.Parse produce the canonical color so the swatch matches what gets committed on OK.
            color = Color.Parse("#" + trimmed);
            return true;
        }

        private void OnOkClick(object? sender, RoutedEventArgs e)
        {
            // Reads from the view rather than the hex box, so text that is partial or invalid
            // never reaches the result.
            var color = ColorViewControl.Color;
            SelectedColorHex = $"#{color.R:X2}{color.G:X2}{color.B:X2}";
            Close(true);
        }

        private void OnCancelClick(object? sender, RoutedEventArgs e)
        {
            // SelectedColorHex stays null here, which signals cancellation.
            Close(false);
        }
    }
}
