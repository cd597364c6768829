/*
 * Shows a dropdown of recently used notification recipients and adds a picked address to a
 * semicolon-separated text box. A button whose Tag holds the target TextBox routes its click
 * through OnPickRecipient to ShowMenu, which builds menu items from the shared settings list. Each
 * item's click calls AppendRecipient. RememberRecipients adds entered addresses back into that
 * list and saves the settings.
 */
using Avalonia.Controls;
using AutomaticEmailProcessor.Localization;
using System;
using System.Linq;

namespace AutomaticEmailProcessor.Views
{
    public static class RecipientHistoryPicker
    {
        public static void OnPickRecipient(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
        {
            // The button's Tag must hold the target TextBox; otherwise the click does nothing.
            if (sender is not Button button || button.Tag is not TextBox target)
                return;
            ShowMenu(button, target);
        }

        public static void ShowMenu(Button anchor, TextBox? target)
        {
            if (anchor == null || target == null)
                return;

            var recipients = CysaVik.Settings.Instance.RecentNotificationRecipients;

            var flyout = new MenuFlyout();
            if (recipients == null || recipients.Count == 0)
            {
                // A null or empty history still gets one disabled placeholder item, so the flyout
                // opens with visible content.
                flyout.Items.Add(new MenuItem { Header = UIStrings.PS_KeineFrueherenEmpfaenger, IsEnabled = false });
            }
            else
            {
                foreach (var address in recipients)
                {
                    var captured = address;
                    var item = new MenuItem { Header = captured };
                    item.Click += (_, _) => AppendRecipient(target, captured);
                    flyout.Items.Add(item);
                }
            }
            flyout.ShowAt(anchor);
        }

        public static void AppendRecipient(TextBox target, string address)
        {
            if (target == null || string.IsNullOrWhiteSpace(address))
                return;

            var current = target.Text ?? string.Empty;
            var existing = current.Split(';').Select(p => p.Trim());
            if (existing.Any(p => string.Equals(p, address, StringComparison.OrdinalIgnoreCase)))
                return;

            var trimmed = current.TrimEnd().TrimEnd(';').TrimEnd();
            target.Text = trimmed.Length == 0 ? address : $"{trimmed}; {address}";
        }

        public static void RememberRecipients(params string[] recipientFields)
        {
            // The settings are not written when every field is blank.
            if (recipientFields == null || recipientFields.All(string.IsNullOrWhiteSpace))
                return;
            CysaVik.Settings.Instance.AddRecentNotificationRecipients(recipientFields, true);
            CysaVik.Settings.Instance.Save();
        }
    }
}
