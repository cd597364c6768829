/*
 * Admin password protection: gates the protected options behind a password prompt and keeps a
 * successful unlock in a static flag for the rest of the process. Protection counts as active
 * whenever AdminPasswordFile.Load returns a file for the path derived from the central profile
 * file. EnsureUnlockedAsync prompts through the registered DialogService.
 */
using AutomaticEmailProcessor.Localization;
using CysaVik;
using Avalonia.Controls;
using System.Threading.Tasks;

namespace AutomaticEmailProcessor.Services;

public static class AdminAccessService
{
    /// <summary>
    /// Once true, ShouldPromptForOptionsWindow and EnsureUnlockedAsync skip the password check
    /// until ResetForTesting clears it.
    /// </summary>
    private static bool _unlockedThisSession;

    public static bool IsProtectionActiveFor(string centralProfileFile)
        => AdminPasswordFile.Load(AdminPasswordFile.GetPathFor(centralProfileFile)) != null;

    public static bool ShouldPromptForOptionsWindow()
    {
        if (_unlockedThisSession) return false;
        // GetPath is the path derived from the central profile file of the options, the same file
        // that EnsureUnlockedAsync reads.
        return AdminPasswordFile.Load(AdminPasswordFile.GetPath())?.ProtectOptions == true;
    }

    public static Task<bool> EnsureUnlockedAsync(Window owner) =>
        EnsureUnlockedAsync(owner, Options.Instance.General.CentrallyManagedProfileFile);

    public static async Task<bool> EnsureUnlockedAsync(Window owner, string centralProfileFile)
    {
        var file = AdminPasswordFile.Load(AdminPasswordFile.GetPathFor(centralProfileFile));
        // No password file means no protection, so access is granted without a prompt; this check
        // comes before the session flag.
        if (file == null) return true;
        if (_unlockedThisSession) return true;

        // Without a registered DialogService no prompt can be shown, so access is refused.
        if (!ServiceLocator.TryGet<DialogService>(out var dialogService)) return false;

        int attempt = 0;
        const int maxAttempts = 3;
        // Three wrong entries, each followed by an error message, end in false; cancelling the
        // prompt returns false at once.
        while (attempt < maxAttempts)
        {
            var pwd = await dialogService.ShowPasswordPromptAsync("AEP 4 Optionen", UIStrings.ADM_KennwortEingeben, owner);
            if (pwd == null) return false; // canceled
            if (file.VerifyPassword(pwd))
            {
                _unlockedThisSession = true;
                return true;
            }
            await dialogService.ShowMessageAsync("AEP 4 Optionen", UIStrings.ADM_KennwortFalsch, owner);
            attempt++;
        }
        return false;
    }

    public static void MarkUnlocked() => _unlockedThisSession = true;
    public static void ResetForTesting() => _unlockedThisSession = false;
}
