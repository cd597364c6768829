/*
 * Matches a delivery bounce to the outbound reply or forward item that produced it and records the
 * failure on that item. HandleBounceAsync first looks up the mail by the bounced message ID in
 * EmailInfos. It then compares normalized IDs against each processed item's forward and reply
 * children. A delayed bounce only raises a notification; any other bounce marks the child as an
 * error, saves the mail and notifies. When profiles and a sender are supplied, the owning profile
 * is also notified. Notifications go to the static NotifyOverride when it is set, otherwise to a
 * persistent UI warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik;

/// <summary>
/// Routes DSN bounces back to the <see cref="CysaVik.EmailInfos"/> entry that produced the bounced
/// outbound message, marks the matching item as failed and surfaces a notification.
/// </summary>
public static class BounceCorrelator
{
    /// <summary>
    /// Static and shared by all calls: while it is set, it receives every bounce title and message
    /// in place of the UI warning.
    /// </summary>
    public static Action<string, string>? NotifyOverride;

    /// <summary>
    /// Returns without any effect when an input is null, the original ID is empty, the mail is
    /// unknown or no child matches.
    /// </summary>
    public static async Task HandleBounceAsync(BounceInfo bounce, EmailInfos emailInfos, List<Profile>? profiles = null, ProfileNotificationSender? notificationSender = null, CancellationToken ct = default)
    {
        if (bounce is null || emailInfos is null)
        {
            return;
        }

        if (string.IsNullOrEmpty(bounce.OriginalMessageId))
        {
            return;
        }

        if (!emailInfos.TryGetEmailInfoBySentMessageId(bounce.OriginalMessageId, out EmailInfo? mail) || mail is null)
        {
            return;
        }

        // The null-forgiving operator relies on the empty check above. Both sides of the
        // comparison pass through Normalize, so IDs that differ only in what Normalize changes
        // still match.
        string normalized = BounceDetector.Normalize(bounce.OriginalMessageId)!;

        IBounceCorrelatable? matched = null;
        int matchedProfileId = 0;
        // The first match wins: processed items are searched in list order, and forward children
        // before reply children. The owning item's ProfileId is kept for the profile lookup below.
        foreach (ProcessedItem pp in mail.ProcessedItems)
        {
            foreach (IBounceCorrelatable child in EnumerateCorrelatableChildren(pp))
            {
                if (string.IsNullOrEmpty(child.SentMessageId))
                {
                    continue;
                }

                if (BounceDetector.Normalize(child.SentMessageId) != normalized)
                {
                    continue;
                }

                matched = child;
                matchedProfileId = pp.ProfileId;
                break;
            }

            if (matched is not null)
            {
                break;
            }
        }

        if (matched is null)
        {
            return;
        }

        // A child that already has a diagnostic is skipped without notifying. A hard bounce
        // without a diagnostic stores an empty string, which does not block later bounces.
        if (!string.IsNullOrEmpty(matched.BounceDiagnostic))
        {
            return;
        }

        string subject = mail.Subject ?? string.Empty;

        // The status is left unchanged, so a later final bounce for the same message can still
        // mark the item as an error.
        if (bounce.Severity == BounceSeverity.Delayed)
        {
            NotifyUserBounce(subject, bounce);
            return;
        }

        matched.ProcessStatus = TaskProcessStatus.Error;
        matched.ErrorMessage = string.IsNullOrEmpty(bounce.Diagnostic)
            ? SharedGlobalStrings.BounceZustellungFehlgeschlagen
            : string.Format(SharedGlobalStrings.BounceZustellungFehlgeschlagenMitGrund, bounce.Diagnostic);
        matched.BounceDiagnostic = bounce.Diagnostic ?? string.Empty;

        // A failure to save is logged and does not stop the user notification.
        try
        {
            emailInfos.AddOrUpdate(mail);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        NotifyUserBounce(subject, bounce);

        // A profile ID of 0 means no owning profile, so nothing is sent.
        if (profiles is not null && notificationSender is not null && matchedProfileId > 0)
        {
            try
            {
                // When no profile has a matching General.Id, sending is skipped.
                Profile? profile = profiles.FirstOrDefault(p => p.General.Id == matchedProfileId);
                if (profile is not null)
                {
                    await notificationSender.SendBounceNotificationAsync(profile, subject, bounce.FailedRecipient, bounce.Diagnostic, ct);
                }
            }
            catch (Exception ex)
            {
                // All exceptions are logged and swallowed, including cancellation, so the returned
                // task still completes normally.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }
    }

    /// <summary>
    /// A lazy iterator: a null item yields nothing, and a null list is skipped.
    /// </summary>
    private static IEnumerable<IBounceCorrelatable> EnumerateCorrelatableChildren(ProcessedItem pp)
    {
        if (pp is null)
        {
            yield break;
        }

        if (pp.DataListForward is not null)
        {
            foreach (TaskDataForward child in pp.DataListForward)
            {
                yield return child;
            }
        }

        if (pp.DataListReply is not null)
        {
            foreach (TaskDataReply child in pp.DataListReply)
            {
                yield return child;
            }
        }
    }

    private static void NotifyUserBounce(string subject, BounceInfo bounce)
    {
        // An empty recipient and an empty subject fall back to the same text.
        string failedRecipient = string.IsNullOrEmpty(bounce.FailedRecipient) ? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458709121) : bounce.FailedRecipient;
        string diagnostic = string.IsNullOrEmpty(bounce.Diagnostic) ? SharedGlobalStrings.BounceUnbekannterGrund : bounce.Diagnostic;
        string message = string.Format(SharedGlobalStrings.BounceToastNachricht, string.IsNullOrEmpty(subject) ? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458709121) : subject, failedRecipient, diagnostic);
        string title = bounce.Severity == BounceSeverity.Delayed
            ? SharedGlobalStrings.BounceToastTitelVerzoegert
            : SharedGlobalStrings.BounceToastTitel;

        if (NotifyOverride is not null)
        {
            NotifyOverride(title, message);
            return;
        }

        UINotificationItems.Instance.AddWarningPersistent(message, title, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458714876));
    }
}
