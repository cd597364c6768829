/*
 * Options page where the user picks the account used to send notifications and the account used
 * for auto-replies, each from a combo box whose items carry the account Guid in their Tag.
 * Whenever the data context becomes an OptionsEmailNotifications, both combos are rebuilt from the
 * stored account list and the saved ids are preselected. User selections are written back into
 * that same object. Changing the notification account also rebuilds the auto-reply combo, because
 * its first entry names the notification account. The shared _suppressEvents flag keeps the
 * combos' own refilling from being treated as user input.
 */
using System.Linq;
using Avalonia.Controls;
using Avalonia.Input;

using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.Options;

public partial class BenachrichtigungenPage : UserControl
{
    /// <summary>
    /// Set while a combo is being refilled, so the SelectionChanged handlers ignore the clearing
    /// and the programmatic selection, which would otherwise write passing values back into the
    /// options.
    /// </summary>
    private bool _suppressEvents;

    public BenachrichtigungenPage()
    {
        InitializeComponent();

        DataContextChanged += (_, _) =>
        {
            if (DataContext is OptionsEmailNotifications d)
            {
                LoadAccounts(d.EmailAccountId);
                LoadAutoReplyAccounts(d.AutoReplyEmailAccountId);
            }
        };
    }

    /// <summary>
    /// Item layout: index 0 is the "no account" entry tagged Guid.Empty, then one entry per stored
    /// account in list order, then possibly a local default entry from the helper, then possibly an
    /// orphan entry for an unknown id.
    /// </summary>
    private void LoadAccounts(System.Guid selectedId)
    {
        _suppressEvents = true;
        try
        {
            var accounts = EmailAccounts.Load();
            AccountCombo.Items.Clear();

            var emptyItem = new ComboBoxItem { Content = UIStrings.PS_KeinKonto, Tag = System.Guid.Empty };
            AccountCombo.Items.Add(emptyItem);

            int selectedIndex = 0;
            int idx = 1;
            // Guid.Empty always matches the first entry, so it counts as found from the start.
            bool foundSelected = selectedId == System.Guid.Empty;

            // Example: with two stored accounts and selectedId equal to the second account's Id,
            // idx is 2 at the match, so selectedIndex becomes 2.
            foreach (var account in accounts.Accounts)
            {
                var item = new ComboBoxItem
                {
                    Content = account.GetOutgoingDisplayLabel(),
                    Tag = account.Id,
                };
                AccountCombo.Items.Add(item);

                if (account.Id == selectedId)
                {
                    selectedIndex = idx;
                    foundSelected = true;
                }
                idx++;
            }

            // The helper may append an entry and move selectedIndex through the ref argument; a
            // true result means that entry covers selectedId.
            if (AccountComboHelper.AppendLocalDefaultAccountItem(
                    AccountCombo, accounts, selectedId, ref selectedIndex))
                foundSelected = true;

            // A saved id that matches no entry gets its own item tagged with that same Guid, so
            // the stored setting is shown as it is instead of being replaced by "no account".
            if (!foundSelected)
            {
                var orphanItem = new ComboBoxItem
                {
                    Content = UIStrings.OPT_KontoExistiertNichtMehr,
                    Tag = selectedId,
                };
                AccountCombo.Items.Add(orphanItem);
                selectedIndex = AccountCombo.Items.Count - 1;
            }

            AccountCombo.SelectedIndex = selectedIndex;
        }
        finally
        {
            // Reset in finally so an exception while loading accounts does not leave the handlers
            // permanently ignoring input.
            _suppressEvents = false;
        }

        // Runs after the flag is cleared; it only toggles the hint's visibility and does not touch
        // the selection.
        UpdateMonitoredAccountWarning(selectedId);
    }

    /// <summary>
    /// Zeigt einen Hinweis, wenn das gewählte Benachrichtigungskonto identisch
    /// zu einem im Profil überwachten Konto ist.
    /// </summary>
    private void UpdateMonitoredAccountWarning(System.Guid notifId)
    {
        if (MonitoredAccountWarning is null)
            return;

        bool warn = false;
        // No account chosen never shows the hint.
        if (notifId != System.Guid.Empty)
        {
            try
            {
                var accounts = EmailAccounts.LoadCached();
                // Both the notification id and every monitored id go through ResolveAccountId, so
                // the comparison is made on resolved ids rather than on the raw stored values.
                var resolvedNotif = accounts.ResolveAccountId(notifId);
                var monitoredIds = Profiles.LoadCached().List
                    .Where(p => p?.MonitoredAccounts != null)
                    .SelectMany(p => p.MonitoredAccounts)
                    .Where(a => a != null)
                    .Select(a => accounts.ResolveAccountId(a!.EmailAccountId))
                    .ToHashSet();
                // Any exception above leaves warn false, which hides the hint.
                warn = monitoredIds.Contains(resolvedNotif);
            }
            catch
            {
                // Account-Index kaputt: nichts Sinnvolles anzeigen.
            }
        }
        MonitoredAccountWarning.IsVisible = warn;
    }

    private void LoadAutoReplyAccounts(System.Guid selectedId)
    {
        _suppressEvents = true;
        try
        {
            var accounts = EmailAccounts.Load();
            AutoReplyAccountCombo.Items.Clear();

            // Erster Eintrag: "Wie Benachrichtigungen" (Guid.Empty).
            // Zeigt das konkret aufgelöste Benachrichtigungskonto mit an,
            // damit der Anwender direkt sieht, welches Konto bei "wie
            // Benachrichtigungen" tatsächlich genutzt wird.
            var emptyItem = new ComboBoxItem
            {
                Content = BuildAutoReplyFallbackLabel(accounts),
                Tag = System.Guid.Empty,
            };
            AutoReplyAccountCombo.Items.Add(emptyItem);

            int selectedIndex = 0;
            int idx = 1;
            // Same selection logic as LoadAccounts, but entry 0 means "same as notifications"
            // rather than "no account".
            bool foundSelected = selectedId == System.Guid.Empty;

            foreach (var account in accounts.Accounts)
            {
                var item = new ComboBoxItem
                {
                    Content = account.GetOutgoingDisplayLabel(),
                    Tag = account.Id,
                };
                AutoReplyAccountCombo.Items.Add(item);

                if (account.Id == selectedId)
                {
                    selectedIndex = idx;
                    foundSelected = true;
                }
                idx++;
            }

            if (AccountComboHelper.AppendLocalDefaultAccountItem(
                    AutoReplyAccountCombo, accounts, selectedId, ref selectedIndex))
                foundSelected = true;

            if (!foundSelected)
            {
                var orphanItem = new ComboBoxItem
                {
                    Content = UIStrings.OPT_KontoExistiertNichtMehr,
                    Tag = selectedId,
                };
                AutoReplyAccountCombo.Items.Add(orphanItem);
                selectedIndex = AutoReplyAccountCombo.Items.Count - 1;
            }

            AutoReplyAccountCombo.SelectedIndex = selectedIndex;
        }
        finally
        {
            _suppressEvents = false;
        }
    }

    /// <summary>
    /// Erzeugt den Anzeigetext für den "Wie Benachrichtigungen"-Eintrag.
    /// Zeigt das aufgelöste Benachrichtigungskonto mit an; ohne Auflösung
    /// (noch kein Konto gewählt) nur den generischen Text.
    /// </summary>
    private static string BuildAutoReplyFallbackLabel(EmailAccounts accounts)
    {
        // Reads the notification account from the global Options.Instance rather than from the
        // data context; a null anywhere in that chain yields Guid.Empty and the generic text.
        var notifId = CysaVik.Options.Instance?.EmailNotifications?.EmailAccountId ?? System.Guid.Empty;
        if (notifId != System.Guid.Empty)
        {
            // An id that GetById cannot find also falls back to the generic text.
            var notifAccount = accounts.GetById(notifId);
            if (notifAccount != null)
            {
                return string.Format(UIStrings.OPT_AutoReplyWieBenachrichtigungenMitAufloesung,
                    notifAccount.GetOutgoingDisplayLabel());
            }
        }
        return UIStrings.OPT_AutoReplyWieBenachrichtigungenNichtKonfiguriert;
    }

    private void OnAccountChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents)
            return;

        if (DataContext is OptionsEmailNotifications d)
        {
            // Writes back only when the selected item carries a Guid tag.
            if (AccountCombo.SelectedItem is ComboBoxItem item
                && item.Tag is System.Guid id)
            {
                d.EmailAccountId = id;
                // The auto-reply combo is rebuilt further down even when no id was written here,
                // keeping its first entry's label current.
                UpdateMonitoredAccountWarning(id);
            }
        }

        // Re-Evaluate the AutoReply label when the notification account changes,
        // because its fallback Guid target becomes the new notification account.
        if (DataContext is OptionsEmailNotifications d2)
            LoadAutoReplyAccounts(d2.AutoReplyEmailAccountId);
    }

    private void OnAutoReplyAccountChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (_suppressEvents)
            return;

        // Writes back only for user-driven changes, because the rebuild triggered by
        // OnAccountChanged runs with _suppressEvents set.
        if (DataContext is OptionsEmailNotifications d
            && AutoReplyAccountCombo.SelectedItem is ComboBoxItem item
            && item.Tag is System.Guid id)
        {
            d.AutoReplyEmailAccountId = id;
        }
    }
}
