using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Media;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Services
{
    /// <summary>
    /// Zeigt Konflikte zwischen Profilen mit "nach dem Abholen verschieben"
    /// und dem Löschen einer Ablageart dem Benutzer an und lässt ihn wählen,
    /// was passieren soll:
    ///  - Auto-Korrektur: das umlaufverursachende Ziel-Profil bekommt die
    ///    fehlende Ablageart hinzugefügt (das wird vom Aufrufer nach diesem
    ///    Dialog ausgeführt, abhängig vom zurückgegebenen Ergebnis).
    ///  - Trotzdem speichern: Konflikt bewusst akzeptieren.
    ///  - Abbrechen: Speichern verwerfen, der Benutzer korrigiert selbst.
    /// </summary>
    public static class PostMoveConflictDialogService
    {
        /// <summary>
        /// Aus welchem Kontext wird der Dialog geöffnet? Steuert den einleitenden
        /// Text und die Button-Beschriftungen.
        /// </summary>
        public enum Context
        {
            ProfileEditor,
            Import,
            Audit,
        }

        /// <summary>
        /// Dialog-Ergebnis.
        /// </summary>
        public enum DialogResult
        {
            AutoFix,
            ProceedAnyway,
            Cancel,
        }

        /// <summary>
        /// Zeigt den Konflikt-Dialog für die übergebenen Konflikte.
        /// Im Audit-Kontext (<paramref name="context"/> = Audit) gibt es nur
        /// "Auto-Korrektur" / "Schließen" — kein "Trotzdem anwenden".
        /// <paramref name="suppressedCount"/> sind optionale
        /// Regeln, die der Benutzer als "nicht mehr fragen" markiert hatte;
        /// der Dialog weist am Ende dezent darauf hin.
        /// Gibt sofort zurück, wenn es keine Konflikte gibt.
        /// </summary>
        public static async Task<DialogResult> ShowAsync(
            Window owner,
            IReadOnlyList<PostponementMoveConflictValidator.Conflict> conflicts,
            Context context,
            int suppressedCount = 0)
        {
            // Without conflicts no dialog opens and the caller is told to proceed, so saving
            // continues unchanged.
            if (conflicts == null || conflicts.Count == 0)
            {
                return DialogResult.ProceedAnyway;
            }

            // Kontext-abhängige Texte holen.
            string introKey;
            string btnAutoFixKey;
            string btnProceedKey;
            string btnCancelKey;
            switch (context)
            {
                case Context.Import:
                    introKey = UIStrings.PostMoveConflict_Intro_Import;
                    btnAutoFixKey = UIStrings.PostMoveConflict_BtnAutoFix_Import;
                    btnProceedKey = UIStrings.PostMoveConflict_BtnSaveAnyway_Import;
                    btnCancelKey = UIStrings.PostMoveConflict_BtnCancel_Import;
                    break;
                case Context.Audit:
                    introKey = UIStrings.PostMoveConflict_Intro_Audit;
                    btnAutoFixKey = UIStrings.PostMoveConflict_BtnAutoFix_Audit;
                    btnProceedKey = UIStrings.PostMoveConflict_BtnClose_Audit;
                    // Audit shows no cancel button, so this text is never displayed.
                    btnCancelKey = string.Empty; // nicht angezeigt
                    break;
                default:
                    introKey = UIStrings.PostMoveConflict_Intro;
                    btnAutoFixKey = UIStrings.PostMoveConflict_BtnAutoFix;
                    btnProceedKey = UIStrings.PostMoveConflict_BtnSaveAnyway;
                    btnCancelKey = UIStrings.PostMoveConflict_BtnCancel;
                    break;
            }

            // Inhalt des Dialogs aufbauen.
            var content = new StackPanel
            {
                Margin = new Avalonia.Thickness(20),
                Spacing = 12,
            };

            content.Children.Add(new TextBlock
            {
                Text = introKey,
                TextWrapping = TextWrapping.Wrap,
                FontWeight = FontWeight.SemiBold,
            });

            // Pro Konflikt eine Zeile mit Klartext — kein Debug-Format.
            bool hasPullConflicts = false;
            bool hasDeleteConflicts = false;
            foreach (PostponementMoveConflictValidator.Conflict c in conflicts)
            {
                string line;
                // Pull conflicts name a destination folder, delete conflicts do not, hence two
                // format strings; a missing profile or name shows as "?".
                if (!c.IsDeleteConflict)
                {
                    line = string.Format(
                        UIStrings.PostMoveConflict_LineFormat,
                        c.MoveProfile?.General?.Name ?? "?",
                        c.SourceFolder,
                        c.DestinationFolder,
                        c.PendingProfile?.General?.Name ?? "?");
                }
                else
                {
                    line = string.Format(
                        UIStrings.PostMoveConflict_LineFormat_Delete,
                        c.MoveProfile?.General?.Name ?? "?",
                        c.SourceFolder,
                        c.PendingProfile?.General?.Name ?? "?");
                }
                content.Children.Add(new TextBlock
                {
                    Text = line,
                    TextWrapping = TextWrapping.Wrap,
                });
                // These flags decide which explanation texts appear and whether auto-fix can be
                // used at all.
                if (c.IsDeleteConflict)
                    hasDeleteConflicts = true;
                else
                    hasPullConflicts = true;
            }

            if (hasPullConflicts)
            {
                content.Children.Add(new TextBlock
                {
                    Text = UIStrings.PostMoveConflict_AutoFixExplanation,
                    TextWrapping = TextWrapping.Wrap,
                    Margin = new Avalonia.Thickness(0, 8, 0, 0),
                    FontStyle = FontStyle.Italic,
                });
            }

            if (hasDeleteConflicts)
            {
                content.Children.Add(new TextBlock
                {
                    Text = UIStrings.PostMoveConflict_DeleteHint,
                    TextWrapping = TextWrapping.Wrap,
                    Margin = new Avalonia.Thickness(0, 4, 0, 0),
                    FontStyle = FontStyle.Italic,
                });
            }

            // Hinweis, falls Regeln als "nicht mehr fragen" unterdrückt wurden.
            if (suppressedCount > 0)
            {
                content.Children.Add(new TextBlock
                {
                    Text = string.Format(
                        UIStrings.PostMoveConflict_SuppressedNote,
                        suppressedCount),
                    TextWrapping = TextWrapping.Wrap,
                    Margin = new Avalonia.Thickness(0, 4, 0, 0),
                    FontStyle = FontStyle.Italic,
                    Opacity = 0.75,
                });
            }

            // Button-Antwort.
            DialogResult result = DialogResult.Cancel;

            // Auto-fix only handles pull conflicts, so with delete conflicts alone it is disabled
            // and proceed becomes the default button.
            var btnAutoFix = new Button
            {
                Content = btnAutoFixKey,
                Padding = new Avalonia.Thickness(14, 6),
                IsDefault = true,
                IsEnabled = hasPullConflicts,
            };
            var btnProceed = new Button
            {
                Content = btnProceedKey,
                Padding = new Avalonia.Thickness(14, 6),
                IsDefault = !hasPullConflicts,
                IsCancel = context == Context.Audit,
            };
            Button? btnCancel = null;
            if (context != Context.Audit)
            {
                btnCancel = new Button
                {
                    Content = btnCancelKey,
                    Padding = new Avalonia.Thickness(14, 6),
                    IsCancel = true,
                };
            }

            var buttonPanel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Right,
                Spacing = 8,
                Margin = new Avalonia.Thickness(0, 12, 0, 0),
            };
            buttonPanel.Children.Add(btnAutoFix);
            buttonPanel.Children.Add(btnProceed);
            if (btnCancel != null)
                buttonPanel.Children.Add(btnCancel);
            content.Children.Add(buttonPanel);

            // Dialog bauen.
            var dialog = new Window
            {
                Title = UIStrings.PostMoveConflict_Title,
                Width = 720,
                MinWidth = 600,
                MaxHeight = 560,
                SizeToContent = SizeToContent.Height,
                WindowStartupLocation = owner != null
                    ? WindowStartupLocation.CenterOwner
                    : WindowStartupLocation.CenterScreen,
                CanResize = true,
                ShowInTaskbar = false,
                Content = new ScrollViewer
                {
                    Content = content,
                    VerticalScrollBarVisibility = Avalonia.Controls.Primitives.ScrollBarVisibility.Auto,
                },
            };

            // The handlers capture the local result; if the window is closed by its title bar, the
            // value set before showing stays.
            btnAutoFix.Click += (s, ea) => { result = DialogResult.AutoFix; dialog.Close(); };
            btnProceed.Click += (s, ea) => { result = DialogResult.ProceedAnyway; dialog.Close(); };
            if (btnCancel != null)
                btnCancel.Click += (s, ea) => { result = DialogResult.Cancel; dialog.Close(); };

            // Audit-Kontext ist rein informativ — Default auf Schließen setzen.
            if (context == Context.Audit)
            {
                // Closing an audit dialog without a button therefore returns ProceedAnyway rather
                // than Cancel.
                result = DialogResult.ProceedAnyway;
            }

            if (owner != null)
            {
                await dialog.ShowDialog(owner);
            }
            else
            {
                // Without an owner the window is shown on its own and the method waits until it
                // closes, so the user's choice is returned.
                var closed = new TaskCompletionSource<bool>();
                dialog.Closed += (s, ea) => closed.TrySetResult(true);
                dialog.Show();
                await closed.Task;
            }

            return result;
        }

        /// <summary>
        /// Fügt für jeden nicht-Lösch-Konflikt die fehlende Ablageart im
        /// ausstehenden Ziel-Profil hinzu (für den "Auto-Korrektur"-Button).
        /// Lösch-Konflikte werden dabei übersprungen.
        /// </summary>
        public static void ApplyAutoFixToAll(IEnumerable<PostponementMoveConflictValidator.Conflict> conflicts)
        {
            if (conflicts == null) return;
            // Delete conflicts are left for the user, matching the dialog where auto-fix only
            // describes pull conflicts.
            foreach (PostponementMoveConflictValidator.Conflict conflict in
                conflicts.Where(c => !c.IsDeleteConflict))
            {
                PostponementMoveConflictValidator.ApplyAutoFix(conflict);
            }
        }
    }
}
