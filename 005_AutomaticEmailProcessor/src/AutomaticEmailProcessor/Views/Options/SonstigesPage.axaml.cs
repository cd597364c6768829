/*
 * Handles a full conflict check across every loaded profile, shown in audit context; if the user
 * picks auto-fix and confirms, it applies the fix to all conflicts and then saves the same profile
 * collection it loaded.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using System.Collections.Generic;
using System.Linq;

namespace AutomaticEmailProcessor.Views.Options;

public partial class SonstigesPage : UserControl
{
    public SonstigesPage()
    {
        InitializeComponent();
    }

    private async void OnFullConflictCheckClick(object? sender, RoutedEventArgs e)
    {
        // Owner is null when the visual root is not a Window, and is passed on unchanged to every
        // dialog.
        var owner = this.VisualRoot as Window;

        // Vollständige Prüfung: ALLE Profile im Pool untereinander gegenseitig prüfen.
        // Die dabei gefundenen Konflikte werden via PostMoveConflictDialogService.ShowAsync
        // im Context.Audit angezeigt; bei "Alle Fixen"-Klick werden nach einer
        // Bestätigung alle verbleibenden Konflikte autofixt.
        var profilesForConflicts = Profiles.Load();
        var conflicts = PostponementMoveConflictValidator.FindAllConflictsInPool(profilesForConflicts.List);

        // With no conflicts, an info message is shown only if a DialogService is registered;
        // otherwise the handler returns silently.
        if (conflicts.Count == 0)
        {
            if (ServiceLocator.TryGet<DialogService>(out var dlgInfo))
                await dlgInfo.ShowMessageAsync(
                    UIStrings.PostMoveConflict_Title,
                    UIStrings.OPT_VollstaendigePruefungKeineKonflikte,
                    owner);
            return;
        }

        var ans = await PostMoveConflictDialogService.ShowAsync(
            owner, conflicts,
            PostMoveConflictDialogService.Context.Audit,
            suppressedCount: 0);
        if (ans != PostMoveConflictDialogService.DialogResult.AutoFix) return;

        // Counts distinct pending profiles among non-delete conflicts, e.g. two conflicts on
        // profile A plus one delete conflict give 1.
        var fixCandidateCount = conflicts
            .Where(c => !c.IsDeleteConflict && c.PendingProfile != null)
            .Select(c => c.PendingProfile!)
            .Distinct()
            .Count();
        if (fixCandidateCount == 0) return;

        // Without a registered DialogService, no confirmation is asked and the fix proceeds.
        if (ServiceLocator.TryGet<DialogService>(out var dlg))
        {
            if (!await dlg.ShowConfirmAsync(
                    UIStrings.PostMoveConflict_Title,
                    string.Format(UIStrings.OPT_VollstaendigePruefungAutoFixBestaetigung, fixCandidateCount),
                    owner))
                return;
        }

        PostMoveConflictDialogService.ApplyAutoFixToAll(conflicts);

        // Persistiere die autofixten Profile.
        profilesForConflicts.Save();
    }
}
