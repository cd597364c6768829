/*
 * Helpers for the profile settings views. AttachMappingTextBox shows mapping names in a text box
 * while storing mapping ids. Other helpers look up accounts, fill an account combo box and report
 * a missing account in a small modal dialog. RunV3AutoFixAsync checks a V3-form base folder in the
 * background through TryAutoNormalizeV3PathAsync and writes the result back only if the UI values
 * are unchanged when the check finishes. Further helpers strip quotes from text boxes, build a
 * preview email and format a move/copy destination preview from that email.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Media;
using System;
using System.Linq;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.ProfileSettings
{
    public static class PlaceholderHelper
    {
        public static void ShowFolderPlaceholderFlyout(Control anchor, TextBox targetTextBox)
        {
            // Opens the shared placeholder menu for the target box, using the option set for
            // folder paths.
            PlaceholderMenuBuilder.Show(anchor, targetTextBox, PlaceholderMenuOptions.ForFolderPath);
        }

        public static void AttachMappingTextBox(TextBox textBox, Func<string> getter, Action<string> setter)
        {
            if (textBox == null || getter == null || setter == null)
                return;

            // The getter's stored value holds mapping ids, which are shown as names. A null value
            // is shown as an empty box.
            textBox.Text = MappingReplacer.ReplaceMappingIdsWithNames(getter() ?? string.Empty);

            // Every edit and every focus loss converts the names back to ids and writes them
            // through the setter. The handlers are never removed, so attaching the same box twice
            // writes each change twice.
            textBox.TextChanged += (_, _) => setter(MappingReplacer.ReplaceMappingNamesWithIds(textBox.Text ?? string.Empty));
            textBox.LostFocus += (_, _) => setter(MappingReplacer.ReplaceMappingNamesWithIds(textBox.Text ?? string.Empty));
        }

        /// <summary>
        /// Only the first monitored account is used. A null profile returns null with no hint. The
        /// hint appears when there is no monitored account or when its id is not among the loaded
        /// accounts.
        /// </summary>
        public static EmailAccountSettings? GetFirstMonitoredAccount(Profile? profile, Control anchor, bool showHint = true)
        {
            if (profile == null) return null;
            var monitored = profile.MonitoredAccounts?.FirstOrDefault();
            if (monitored == null)
            {
                if (showHint) ShowNoAccountHint(anchor);
                return null;
            }
            // Accounts are loaded fresh on each call, so the result reflects the current stored
            // account list.
            var accounts = EmailAccounts.Load();
            var eas = accounts.GetById(monitored.EmailAccountId);
            if (eas == null && showHint) ShowNoAccountHint(anchor);
            return eas;
        }

        /// <summary>
        /// Because this is async void, callers cannot await it and get control back as soon as the
        /// dialog opens. Nothing is shown unless the anchor's top level is a Window.
        /// </summary>
        public static async void ShowNoAccountHint(Control anchor)
        {
            if (TopLevel.GetTopLevel(anchor) is not Window parent) return;
            var dialog = new Window
            {
                Title = UIStrings.PS_OrdnerAuswaehlen,
                Width = 400,
                Height = 150,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                ShowInTaskbar = false,
                CanResize = false,
                Content = new StackPanel
                {
                    Margin = new Thickness(20),
                    Spacing = 16,
                    Children =
                    {
                        new TextBlock { Text = UIStrings.PS_KeinUeberwaachtesKonto, TextWrapping = TextWrapping.Wrap },
                        new Button { Content = "OK", Width = 80, HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Right }
                    }
                }
            };
            var panel = (StackPanel)dialog.Content!;
            // Index 1 is the OK button, because the TextBlock was added first in the initializer.
            var btn = (Button)panel.Children[1]!;
            btn.Click += (s, e) => dialog.Close();
            await dialog.ShowDialog(parent);
        }

        /// <summary>
        /// Adds one item per account, then a default-account entry if any accounts exist, then a
        /// no-longer-exists entry for an unknown non-empty id. Each item's Tag holds the id. For
        /// example, if the stored id matches the third account, index 2 is selected. If the id is
        /// Guid.Empty and nothing matches, index 0 is selected.
        /// </summary>
        public static void PopulateMoveCopyAccountCombo(ComboBox combo, Guid storedAccountId)
        {
            if (combo == null) return;
            combo.Items.Clear();
            var monitoredIdx = 0;
            var accounts = EmailAccounts.Load();
            var idx = 0;
            bool monitoredAdded = false;
            foreach (var acc in accounts.Accounts)
            {
                // A blank DisplayName falls back to Username.
                var name = !string.IsNullOrWhiteSpace(acc.DisplayName) ? acc.DisplayName : acc.Username;
                var item = new ComboBoxItem { Content = name, Tag = acc.Id };
                combo.Items.Add(item);
                if (acc.Id == storedAccountId) { monitoredIdx = idx; monitoredAdded = true; }
                idx++;
            }
        {
            var takeDefault = storedAccountId == EmailAccounts.LocalDefaultAccountId;
            if (accounts.Accounts.Count > 0)
            {
                var standardAcc = accounts.GetById(EmailAccounts.LocalDefaultAccountId);
                var defName = standardAcc != null
                    ? (!string.IsNullOrWhiteSpace(standardAcc.DisplayName) ? standardAcc.DisplayName : standardAcc.Username)
                    : UIStrings.EA_StandardkontoNichtFestgelegt;
                // The default entry is tagged with LocalDefaultAccountId and not with the resolved
                // account's own id, so the choice keeps following whatever account is the default.
                combo.Items.Add(new ComboBoxItem { Content = UIStrings.EA_StandardkontoEintrag + " (" + defName + ")", Tag = EmailAccounts.LocalDefaultAccountId });
                // This runs after the loop, so a stored default id selects this entry even if a
                // listed account has the same id.
                if (takeDefault) { monitoredIdx = combo.Items.Count - 1; monitoredAdded = true; }
            }
            if (!monitoredAdded && storedAccountId != Guid.Empty)
            {
                // The unknown id stays in the Tag, so GetSelectedAccountId still returns it and
                // saving does not silently drop the stored account.
                combo.Items.Add(new ComboBoxItem { Content = UIStrings.OPT_KontoExistiertNichtMehr, Tag = storedAccountId });
                monitoredIdx = combo.Items.Count - 1;
            }
            // With no items, nothing is selected and SelectedIndex is left as it was.
            if (combo.Items.Count > 0) combo.SelectedIndex = monitoredIdx;
        }
    }

        public static Guid GetSelectedAccountId(ComboBox combo)
        {
            // Returns Guid.Empty for a null combo, no selection, or a Tag that is not a Guid.
            return (combo?.SelectedItem as ComboBoxItem)?.Tag is Guid id ? id : Guid.Empty;
        }

        public static EmailAccountSettings? ResolveAccountForBrowse(ComboBox combo, Profile? profile, Control anchor, bool showHint = true)
        {
            var accountId = GetSelectedAccountId(combo);
            // An empty id, such as from an empty combo, is treated as having no account and shows
            // the hint.
            if (accountId == Guid.Empty)
            {
                if (showHint) ShowNoAccountHint(anchor);
                return null;
            }
            var accounts = EmailAccounts.Load();
            var account = accounts.GetById(accountId);
            if (account == null && showHint)
                ShowNoAccountHint(anchor);
            return account;
        }

        public static async System.Threading.Tasks.Task RunV3AutoFixAsync(
            Avalonia.Controls.TextBlock hintLabel,
            Func<string> getBaseFolder,
            Func<string> getDynamicSubFolder,
            Func<System.Guid> getAccountId,
            Action<System.Guid, string, string> applyResult,
            Action reloadUi,
            Func<bool> stillValid)
        {
            // Snapshot: Was stand zu Beginn im UI? Wenn der User im Hintergrund schon
            // etwas parallel umgestellt hat, schreiben wir am Ende nichts zurueck.
            string originalBase = getBaseFolder();
            string originalDyn = getDynamicSubFolder();
            var originalAccountId = getAccountId();

            // Paths that are not in V3 form return at once, so the hint label is never shown for
            // them.
            if (!CysaVik.ProfileImporterV3.IsV3FormPath(originalBase))
                return;

            hintLabel.Text = UIStrings.PS_PfadWirdGeprueft;
            hintLabel.IsVisible = true;

            // The UI stays responsive while account folders load. The snapshot values are what get
            // normalized.
            var (changed, newAccountId, newBaseFolder, newDynFolder) = await TryAutoNormalizeV3PathAsync(originalBase, originalDyn, originalAccountId);

            // Race guard: Profil ist weg, ODER der User hat in der Zwischenzeit den
            // Ordner manuell geaendert -> ohne diese Pruefung wuerde der
            // Hintergrund-Resolver seine alte Aufloesung drueberschreiben und eine
            // gerade vom User getroffene Wahl ruinieren.
            if (!stillValid()
                || getBaseFolder() != originalBase
                || getDynamicSubFolder() != originalDyn
                || getAccountId() != originalAccountId)
            {
                // The label is hidden without writing anything, so a newer user choice or a
                // removed profile is not overwritten.
                hintLabel.IsVisible = false;
                return;
            }

            if (changed)
            {
                // applyResult runs before reloadUi so that the reload shows the new account and
                // folders.
                applyResult(newAccountId, newBaseFolder!, newDynFolder!);
                reloadUi();
                hintLabel.Text = UIStrings.PS_PfadAktualisiert;
                // The updated message stays visible for 3000 ms and is then hidden, whatever
                // happened in between.
                await System.Threading.Tasks.Task.Delay(3000);
            }
            hintLabel.IsVisible = false;
        }

        /// <summary>
        /// Every non-success path returns Changed false with Guid.Empty and the inputs as given,
        /// with null inputs turned into empty strings. That includes a non-V3 path, a path without
        /// an account name, no matching account, a result the resolver leaves unchanged, and an
        /// exception.
        /// </summary>
        public static async System.Threading.Tasks.Task<(bool Changed, System.Guid AccountId, string BaseFolder, string DynamicSubFolder)> TryAutoNormalizeV3PathAsync(
            string? baseFolder, string? dynamicSubFolder, System.Guid currentAccountId)
        {
            if (!CysaVik.ProfileImporterV3.IsV3FormPath(baseFolder))
                return (false, System.Guid.Empty, baseFolder ?? string.Empty, dynamicSubFolder ?? string.Empty);

            var (accountName, _) = CysaVik.ProfileImporterV3.ParseV3FolderPath(baseFolder);
            if (string.IsNullOrEmpty(accountName))
                return (false, System.Guid.Empty, baseFolder, dynamicSubFolder ?? string.Empty);

            var accounts = CysaVik.EmailAccounts.Load();
            // The account part of the path matches Username or DisplayName, ignoring case. The
            // first matching account in list order wins.
            var account = accounts.Accounts.FirstOrDefault(a =>
                string.Equals(a.Username, accountName, System.StringComparison.OrdinalIgnoreCase)
                || string.Equals(a.DisplayName, accountName, System.StringComparison.OrdinalIgnoreCase));
            if (account == null)
                return (false, System.Guid.Empty, baseFolder, dynamicSubFolder ?? string.Empty);

            try
            {
                var resolver = new CysaVik.MoveCopyDestFolderResolver();
                // The resolver loads this account's folders before TryResolve, which receives the
                // caller's current account id.
                await resolver.LoadAccountFoldersAsync(account);
                var result = resolver.TryResolve(baseFolder, dynamicSubFolder ?? string.Empty, currentAccountId);
                if (result.Changed)
                    return (true, result.AccountId, result.NewBaseFolder, result.NewDynamicSubFolder);
            }
            catch (System.Exception ex)
            {
                // Errors while loading or resolving are logged and swallowed, so the caller sees
                // "unchanged" and does not get an exception.
                CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex));
            }

            return (false, System.Guid.Empty, baseFolder, dynamicSubFolder ?? string.Empty);
        }

        /// <summary>
        /// Entfernt Anführungszeichen aus der TextBox und setzt den Cursor zurueck.
        /// </summary>
        public static void StripQuotes(TextBox? textBox)
        {
            if (textBox?.Text == null)
                return;
            var cleaned = textBox.Text;
            if (!cleaned.Contains('"'))
                return;
            // The caret is saved before Text is replaced.
            var caret = textBox.CaretIndex;
            var stripped = cleaned.Replace("\"", string.Empty);
            if (stripped == cleaned)
                return;
            textBox.Text = stripped;
            // The caret is clamped to the shorter text. For example, "a"b" with the caret at 5
            // becomes ab, so the caret moves to 2.
            textBox.CaretIndex = Math.Min(caret, stripped.Length);
        }

        /// <summary>
        /// Laedt eine Mail aus der ersten vorhandenen Beispieldatei (oder den Vorschaudaten als Fallback)
        /// und setzt einen fehlenden FolderPath auf den ersten ueberwachten Ordner.
        /// </summary>
        public static EmailMessage LoadPreviewEmail(Profile profile)
        {
            EmailMessage? email = null;
            if (profile?.ExampleFiles != null)
            {
                // Files are tried in list order. Missing files and files that throw are skipped.
                // The loop stops at the first existing file that loads without throwing, even if
                // the loader returned null.
                foreach (var path in profile.ExampleFiles)
                {
                    try
                    {
                        if (!System.IO.File.Exists(path)) continue;
                        email = SampleMessageLoader.LoadFromFile(path);
                        break;
                    }
                    catch { }
                }
            }
            if (email == null)
            {
                // With no example email, the profile's preview data is used, or default preview
                // data if the profile or its data is null.
                var preview = profile?.PreviewEmailData ?? new PreviewEmailData();
                email = preview.ToEmailMessage();
            }
            // A missing FolderPath takes the first non-empty folder path across all monitored
            // accounts in order, or an empty string.
            if (string.IsNullOrEmpty(email.FolderPath))
                email.FolderPath = profile?.MonitoredAccounts?
                    .SelectMany(a => a.Folders)
                    .FirstOrDefault(f => !string.IsNullOrEmpty(f?.Path))?.Path
                    ?? string.Empty;
            return email;
        }

        /// <summary>
        /// Baut die Anzeige-Vorschau fuer Cut/Copy-Zielordner: Base + aufgeloester DynamicSubFolder,
        /// mit MappingIds durch Namen ersetzt und fuer das Konto formatiert.
        /// </summary>
        public static string BuildMoveCopyPreview(Profile? profile, string? baseFolder, string? dynamicWithIds, TaskSettings? task, System.Guid accountId)
        {
            string resolved;
            try
            {
                // Placeholders in the dynamic part are resolved against the preview email, this
                // profile and this task.
                var emailCtx = new ProcessingContext { Email = LoadPreviewEmail(profile!), Profile = profile!, CurrentTask = task! };
                resolved = PlaceholderReplacer.Replace(dynamicWithIds ?? string.Empty, emailCtx, false, false);
            }
            catch { resolved = dynamicWithIds ?? string.Empty; }
            // Base and resolved part are joined for display first, then mapping ids become names,
            // then the result is formatted for the given account.
            return OutlookFolderDisplayName.FormatForAccount(
                MappingReplacer.ReplaceMappingIdsWithNames(FolderPathPlaceholderSplitter.CombineForDisplay(baseFolder ?? string.Empty, resolved)),
                accountId);
        }
    }
}
