using System.Threading.Tasks;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.ViewModels;

namespace AutomaticEmailProcessor.Services
{

    /// <summary>
    /// Asks the user to confirm, then resets the log database and clears the log view only on
    /// success.
    /// </summary>
    public static class LogDbResetFlow
    {
        // Confirms, resets the log database off the UI thread and clears the loaded log. `owner` centres
        // the confirmation dialog on the window that triggered the reset (for example the Options window).
        public static async Task OfferResetAsync(Avalonia.Controls.Window? owner = null)
        {
            // Without a dialog service nothing is reset.
            if (!ServiceLocator.TryGet(out DialogService? dialog)) { return; }

            // The option title without its trailing ellipsis serves as the dialog title.
            string title = UIStrings.MW_LogDbZuruecksetzen.TrimEnd('.');
            bool confirmed = await dialog.ShowConfirmAsync(title, UIStrings.MW_LogDbZuruecksetzenFrage, owner);
            if (!confirmed) { return; }

            // The reset may block for up to the processor timeout, so it runs off the UI thread.
            bool success = await Task.Run(() => LogDbResetManager.ResetLogDB());
            // A missing log view model on success is ignored. Only a failed reset raises an error
            // notification.
            if (success && ServiceLocator.TryGet(out LogViewModel? log)) { log.ClearAll(); }
            else if (!success) { UINotificationItems.Instance.AddError(UIStrings.Fehler_LogDbLeeren, title, string.Empty); }
        }
    }
}
