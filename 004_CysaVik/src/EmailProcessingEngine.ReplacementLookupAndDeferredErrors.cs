using HtmlAgilityPack;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;


/// <summary>
/// This class is responsible for processing the emails. 
/// </summary>
namespace CysaVik
{
    public partial class EmailProcessingEngine
    {
        /// <summary>
        /// Returns the message and whether a folder went unsearched; a null message with false
        /// means it is really gone, and null with true means it may still exist.
        /// </summary>
        private static async Task<(EmailMessage Message, bool FolderNotSearched)> FindMessageForReplacementAsync(
            ScheduledAttachmentReplacement replacement,
            IEmailProvider provider,
            bool loadAttachmentNames,
            CancellationToken cancellationToken)
        {
            EmailMessage candidate = null;

            if (!string.IsNullOrEmpty(replacement.UniqueId))
            {
                try
                {
                    // The Graph path with attachment names needs only the unique ID; other
                    // providers also get the folder path, with null passed as an empty string.
                    candidate = provider is GraphEmailProvider graphProvider && loadAttachmentNames
                        ? await graphProvider.GetMessageWithAttachmentNamesAsync(replacement.UniqueId, cancellationToken)
                        : await provider.GetFullMessageAsync(replacement.FolderPath ?? string.Empty, replacement.UniqueId, cancellationToken);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation is rethrown so a stopped run is not mistaken for a missing
                    // mail.
                    throw;
                }
                catch (Exception)
                {
                    // Any read failure except cancellation falls through to the MessageId search
                    // below instead of aborting the replacement.
                    candidate = null;
                }

                // MessageId-Pinning: Liefert der Provider unter der gespeicherten ID eine
                // andere Nachricht, wird die Antwort verworfen und stattdessen ueber MessageId gesucht.
                if (candidate is not null &&
                    !string.IsNullOrEmpty(replacement.MessageId) &&
                    !string.IsNullOrEmpty(candidate.MessageId) &&
                    !IsSameMessageId(candidate.MessageId, replacement.MessageId))
                {
                    // The mismatch check only runs when both IDs are present; if either is
                    // missing, the candidate from the unique ID is kept.
                    candidate = null;
                }
            }

            if (candidate is not null)
                return (candidate, false);

            if (string.IsNullOrEmpty(replacement.MessageId))
                return (null, false); // kein Identifikator mehr greifbar -> wirklich verschwunden

            try
            {
                var found = await provider.FindMessageByMessageIdAsync(replacement.MessageId, cancellationToken);
                return (found, false);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (FolderSearchIncompleteException)
            {
                // Mindestens ein Ordner ist NICHT durchsucht worden (Verbindung / Timeout / Fehler).
                // Die Mail koennte dort weiterhin liegen — das zaehlt NICHT als "wirklich
                // verschwunden".
                return (null, true);
            }
        }

#if ENGINE_OTHER_VERSION
        // Maintenance pass of another rewrite (EmptyTrashAsync, PersistStateAsync exist nowhere); nothing calls it, not built.
        private async Task RunTrashAndReplacementMaintenanceAsync(CancellationToken cancellationToken)
        {
            _statusCallback?.Invoke(SharedGlobalStrings.BereinigePapierkorb);
            // Trash is emptied before replacements run, and state is saved only after both steps
            // complete.
            await EmptyTrashAsync(cancellationToken);
            await RunScheduledAttachmentReplacementsAsync(cancellationToken);
            await PersistStateAsync();
        }
#endif

        private async Task SendDeferredProgramErrorsAsync(
            List<DeferredProgramError> deferredErrors,
            List<Profile> profiles,
            CancellationToken cancellationToken)
        {
            if (deferredErrors == null || deferredErrors.Count == 0)
                return;

            try
            {
                var notificationSender = new ProfileNotificationSender(_createSender, _encryptionPassPhrase);
                foreach (DeferredProgramError current in deferredErrors)
                {
                    // Errors for profiles no longer in the list are skipped without notice.
                    Profile profile = profiles.FirstOrDefault(p => p.General.Id == current.ProfileId);
                    if (profile == null)
                        continue;

                    await notificationSender.SendDeferredProgramErrorAsync(profile, current.ProgramFilename, current.ErrorMessage, cancellationToken);
                }
            }
            catch (Exception exception)
            {
                // One failed send stops the remaining notifications; the exception is only logged
                // and not rethrown.
                ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
            }
        }
    }
}
