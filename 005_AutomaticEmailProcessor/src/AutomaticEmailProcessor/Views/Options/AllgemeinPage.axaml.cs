/*
 * Code-behind for the general options page, working on a CysaVik.OptionsGeneral object supplied as
 * DataContext. When the DataContext changes, the language, theme and password-mode combo boxes are
 * set to match the stored options. The selection handlers then write the chosen item's Tag back
 * into the options. File pickers from the hosting TopLevel let the user choose or export a central
 * profile file, and the chosen path goes into both the options and CentralProfileFileBox. The
 * admin-password handler needs a central file and an unlocked admin session before it sets or
 * removes the password file stored next to it.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using System;
using System.Collections.Generic;
using System.IO;
using AutomaticEmailProcessor.Services;

namespace AutomaticEmailProcessor.Views.Options
{
    public partial class AllgemeinPage : UserControl
    {
        public AllgemeinPage()
        {
            InitializeComponent();

            // Combo selection is refreshed on every DataContext change, so a page reused for
            // another options object shows that object's values. Any other DataContext type leaves
            // the combos as they are.
            DataContextChanged += (s, e) =>
            {
                if (DataContext is CysaVik.OptionsGeneral options)
                {
                    // The stored language is passed through ResolveUILanguage first, so the combo
                    // is matched against the resolved value rather than the raw stored string.
                    SetComboByTag(LanguageCombo, AutomaticEmailProcessor.Services.LocalizationService.ResolveUILanguage(options.Language));
                    // Enum ToString yields the member name, so the theme and password-mode items
                    // need Tags spelled exactly like the enum members to be found here and parsed
                    // back in the handlers.
                    SetComboByTag(ThemeCombo, options.Theme.ToString());
                    SetComboByTag(PasswordModeCombo, options.PasswordStorageMode.ToString());
                }
            };
        }

        void OnLanguageChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext is CysaVik.OptionsGeneral options)
            {
                var selectedItem = LanguageCombo.SelectedItem as ComboBoxItem;
                if (selectedItem != null)
                {
                    // An item whose Tag is null still sets a language, falling back to "de-DE".
                    options.Language = selectedItem.Tag?.ToString() ?? "de-DE";
                }
            }
        }

        void OnThemeChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext is CysaVik.OptionsGeneral options)
            {
                var selectedItem = ThemeCombo.SelectedItem as ComboBoxItem;
                if (selectedItem != null)
                {
                    var tagStr = selectedItem.Tag?.ToString();
                    // The generic Enum.TryParse overload used here is case-sensitive. A Tag that
                    // does not parse leaves options.Theme unchanged and applies no theme.
                    if (Enum.TryParse<CysaVik.AppTheme>(tagStr, out var theme))
                    {
                        options.Theme = theme;
                        // The theme is applied at once only when a ThemeService is registered.
                        // Otherwise only the options value changes.
                        if (ServiceLocator.TryGet<ThemeService>(out var themeService))
                        {
                            themeService.ApplyTheme(theme);
                        }
                    }
                }
            }
        }

        void OnPasswordModeChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext is CysaVik.OptionsGeneral options)
            {
                var selectedItem = PasswordModeCombo.SelectedItem as ComboBoxItem;
                if (selectedItem != null)
                {
                    var tagStr = selectedItem.Tag?.ToString();
                    // Same pattern as the theme handler: an unparsable Tag is ignored and the
                    // stored mode stays as it was.
                    if (Enum.TryParse<CysaVik.PasswordStorageMode>(tagStr, out var mode))
                    {
                        options.PasswordStorageMode = mode;
                    }
                }
            }
        }

        async void OnBrowseCentralProfileFile(object sender, RoutedEventArgs e)
        {
            // StorageProvider is reached through the TopLevel, which is null while the control is
            // not attached to a visual tree, so nothing can be picked then.
            var topLevel = TopLevel.GetTopLevel(this);
            if (topLevel == null)
            {
                return;
            }

            var files = await topLevel.StorageProvider.OpenFilePickerAsync(new FilePickerOpenOptions
            {
                AllowMultiple = false,
                FileTypeFilter = new List<FilePickerFileType>
                {
                    new FilePickerFileType("JSON-Profildateien")
                    {
                        Patterns = new[] { "*.json" }
                    },
                    new FilePickerFileType("Alle Dateien")
                    {
                        Patterns = new[] { "*" }
                    }
                }
            });

            // Cancelling the picker returns an empty list. With AllowMultiple false, only the
            // first entry is used.
            if (files.Count > 0)
            {
                if (DataContext is CysaVik.OptionsGeneral options)
                {
                    // LocalPath turns the picked file's URI into a plain file-system path before
                    // it is stored.
                    options.CentrallyManagedProfileFile = files[0].Path.LocalPath;
                    CentralProfileFileBox.Text = options.CentrallyManagedProfileFile;
                }
            }
        }

        private void OnCentralProfileFileLostFocus(object sender, RoutedEventArgs e)
        {
            // Returns quietly when the DataContext is not an OptionsGeneral.
            var options = DataContext as CysaVik.OptionsGeneral;
            if (options == null)
            {
                return;
            }

            // The check reads the path from the options object, not from CentralProfileFileBox.
            var path = options.CentrallyManagedProfileFile;
            if (string.IsNullOrWhiteSpace(path))
            {
                return;
            }

            try
            {
                // Only the directory part is checked, not the file itself. For "Profiles.json"
                // with no folder, GetDirectoryName returns an empty string and no warning is
                // raised. For a path whose folder is missing, a warning is added to the
                // notification list instead of a blocking dialog.
                var dir = System.IO.Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir) && !System.IO.Directory.Exists(dir))
                {
                    CysaVik.UINotificationItems.Instance.AddWarning(
                        AutomaticEmailProcessor.Localization.UIStrings.OPT_ZentraleDateiNichtErreichbar,
                        string.Empty,
                        "UI_JETZT_PRUEFEN");
                }
            }
            catch
            {
                // Ungültiger Pfad – kein Hinweis
            }
        }

        async void OnExportProfileFile(object sender, RoutedEventArgs e)
        {
            var topLevel = TopLevel.GetTopLevel(this);
            if (topLevel == null)
            {
                return;
            }

            var saveFile = await topLevel.StorageProvider.SaveFilePickerAsync(new FilePickerSaveOptions
            {
                SuggestedFileName = "Profiles.json",
                FileTypeChoices = new List<FilePickerFileType>
                {
                    new FilePickerFileType("JSON-Profildateien")
                    {
                        Patterns = new[] { "*.json" }
                    }
                }
            });

            // Null means the save dialog was cancelled, so nothing is exported.
            if (saveFile == null)
            {
                return;
            }

            var exportPath = saveFile.Path.LocalPath;

            try
            {
                // Profiles are loaded fresh and written to the chosen path. Exceptions from
                // loading, saving or the dialog fall through to the catch below.
                var profileInstance = CysaVik.Profiles.Load();

                if (!new CysaVik.Serializer(exportPath).TrySave(profileInstance, out string saveError))
                {
                    // The error text shows the serializer's message, or the export path when that
                    // message is empty.
                    CysaVik.UINotificationItems.Instance.AddError(
                        string.Format(
                            AutomaticEmailProcessor.Localization.UIStrings.ProfileKonntenNichtGespeichertWerden,
                            string.IsNullOrEmpty(saveError) ? exportPath : saveError),
                        string.Empty,
                        "UI_JETZT_PRUEFEN");
                    return;
                }

                // Without a DialogService the export still counts as done. Only the offer to adopt
                // the file as the central file is skipped.
                if (!ServiceLocator.TryGet<DialogService>(out var dlg))
                {
                    return;
                }

                var win = this.VisualRoot as Avalonia.Controls.Window;
                var adoptExport = await dlg.ShowConfirmAsync(
                    Localization.UIStrings.ADM_DialogTitle,
                    Localization.UIStrings.OPT_AlsZentraleDateiVerwenden,
                    win);

                // The new path is adopted only on confirmation, and only if the DataContext is
                // still an OptionsGeneral after the awaited dialog.
                if (adoptExport &&
                    DataContext is CysaVik.OptionsGeneral options)
                {
                    options.CentrallyManagedProfileFile = exportPath;
                    CentralProfileFileBox.Text = exportPath;
                }
            }
            catch (Exception exSave)
            {
                CysaVik.UINotificationItems.Instance.AddError(
                    string.Format(
                        AutomaticEmailProcessor.Localization.UIStrings.OPT_ProfilExportFehlgeschlagen,
                        exSave.Message),
                    string.Empty,
                    "UI_JETZT_PRUEFEN");
            }
        }

        async void OnSetAdminPassword(object sender, RoutedEventArgs e)
        {
            try
            {
                // Everything here runs inside the try, so any exception is logged to ErrorLog
                // rather than escaping the async void handler.
                if (DataContext is not CysaVik.OptionsGeneral options)
                {
                    return;
                }

                if (!ServiceLocator.TryGet<DialogService>(out var dlg))
                {
                    return;
                }

                var win = this.VisualRoot as Avalonia.Controls.Window;
                // The admin file location is derived from the central profile file. An empty
                // result stops the flow with a message before any unlock is attempted.
                var adminPath = CysaVik.AdminPasswordFile.GetPathFor(options.CentrallyManagedProfileFile);

                // Ohne konfigurierte zentrale Datei kann keine Admin-Datei angelegt werden
                if (string.IsNullOrEmpty(adminPath))
                {
                    await dlg.ShowMessageAsync(
                        Localization.UIStrings.ADM_DialogTitle,
                        Localization.UIStrings.ADM_ZuerstZentraleDatei,
                        win);
                    return;
                }

                // The current admin password must be confirmed before it can be changed or
                // removed. Refusal or cancel ends the handler.
                if (!await AdminAccessService.EnsureUnlockedAsync(win, options.CentrallyManagedProfileFile))
                {
                    return;
                }

                // The existing file is loaded first, so an empty entry later can tell whether
                // there is anything to remove.
                var existing = CysaVik.AdminPasswordFile.Load(adminPath);
                var newPassword = await dlg.ShowPasswordPromptAsync(
                    Localization.UIStrings.ADM_DialogTitle,
                    Localization.UIStrings.ADM_NeuesKennwort,
                    win);

                // A null result means the prompt was cancelled. An empty string is a deliberate
                // request to remove the password.
                if (newPassword == null)
                {
                    return;
                }

                // Leere Eingabe: vorhandenes Kennwort entfernen
                if (newPassword.Length == 0)
                {
                    // With no existing admin file there is nothing to delete, so the handler
                    // returns without a message.
                    if (existing == null)
                    {
                        return;
                    }

                    var confirmRemove = await dlg.ShowConfirmAsync(
                        Localization.UIStrings.ADM_DialogTitle,
                        Localization.UIStrings.ADM_KennwortEntfernenFrage,
                        win);

                    if (!confirmRemove)
                    {
                        return;
                    }

                    // Success and failure of the delete are both reported in a dialog, and the
                    // handler returns either way.
                    if (CysaVik.AdminPasswordFile.TryDelete(adminPath, out var delError))
                    {
                        await dlg.ShowMessageAsync(
                            Localization.UIStrings.ADM_DialogTitle,
                            Localization.UIStrings.ADM_KennwortEntfernt,
                            win);
                    }
                    else
                    {
                        await dlg.ShowMessageAsync(
                            Localization.UIStrings.ADM_DialogTitle,
                            string.Format(Localization.UIStrings.ADM_SpeichernFehlgeschlagen, delError),
                            win);
                    }

                    return;
                }

                // Bestätigung durch erneute Eingabe
                var confirmation = await dlg.ShowPasswordPromptAsync(
                    Localization.UIStrings.ADM_DialogTitle,
                    Localization.UIStrings.ADM_KennwortWiederholen,
                    win);

                if (confirmation == null)
                {
                    return;
                }

                // The ordinal comparison needs an exact character match, so entries that differ
                // only in case or culture-equivalent characters are rejected.
                if (!string.Equals(newPassword, confirmation, StringComparison.Ordinal))
                {
                    await dlg.ShowMessageAsync(
                        Localization.UIStrings.ADM_DialogTitle,
                        Localization.UIStrings.ADM_KennwortAbweichend,
                        win);
                    return;
                }

                // Schutzmodus abfragen
                var protect = await dlg.ShowConfirmAsync(
                    Localization.UIStrings.ADM_DialogTitle,
                    Localization.UIStrings.ADM_OptionenSchuetzenFrage,
                    Localization.UIStrings.PS_BN_Ja,
                    Localization.UIStrings.PS_BN_Nein,
                    win);

                var file = CysaVik.AdminPasswordFile.CreateFromPassword(newPassword, protect);
                // MarkUnlocked runs only after a successful save, so a failed save does not unlock
                // the session.
                if (file.TrySave(adminPath, out var saveError))
                {
                    // Frisch gesetztes Kennwort gilt für die laufende Sitzung
                    AdminAccessService.MarkUnlocked();
                    await dlg.ShowMessageAsync(
                        Localization.UIStrings.ADM_DialogTitle,
                        Localization.UIStrings.ADM_KennwortGespeichert,
                        win);
                }
                else
                {
                    await dlg.ShowMessageAsync(
                        Localization.UIStrings.ADM_DialogTitle,
                        string.Format(Localization.UIStrings.ADM_SpeichernFehlgeschlagen, saveError),
                        win);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with an empty context string, and no dialog is shown to
                // the user.
                CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Scans items in order and selects the first ComboBoxItem whose Tag string equals the
        /// given tag. For tags "A", "B", "C" and tag "B", SelectedIndex becomes 1. With no match,
        /// the current selection stays, and a null tag matches the first item whose Tag is null.
        /// </summary>
        private static void SetComboByTag(ComboBox combo, string tag)
        {
            for (int i = 0; i < combo.Items.Count; i++)
            {
                if (combo.Items[i] is ComboBoxItem item && item.Tag?.ToString() == tag)
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }
        }
    }
}
