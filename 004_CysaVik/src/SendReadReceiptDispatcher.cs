
namespace CysaVik;

/// <summary>
/// Erzeugt und sendet die gequeueten MDNs gebatcht pro Mailbox.
/// </summary>
public static class SendReadReceiptDispatcher
{
    /// <summary>
    /// Test-Hook: ersetzt MDN-Send (Graph-Account bzw. SMTP-Sender). Wenn nicht null, wird
    /// der Sender-Factory umgangen. Nur in Tests verwendet.
    /// </summary>
    public static Func<EmailAccountSettings, Rebex.Mail.MailMessage, CancellationToken, Task>? SendOverride;

    /// <summary>Echtes Dispatch: pro Mailbox ein einziger Send, bei Erfolg wird
    /// TaskDataSendReadReceipt in das ProfileMatchResult der Deferred-Op eingefuegt.</summary>
    public static async Task DispatchAsync(
        List<DeferredEmailOperation> activeOps,
        EmailMessage email,
        Guid accountId,
        TaskExecutionContext services,
        EmailProcessingResult? runResult,
        HashSet<int>? profilesWithDeferredError,
        CancellationToken ct = default)
    {
        if (activeOps == null || activeOps.Count == 0) return;

        var notificationTo = TaskExecutorSendReadReceipt.ExtractDispositionNotificationTo(email?.RawHeaders);
        // Without a Disposition-Notification-To header there is no recipient, so the ops are left
        // untouched and record no result at all.
        if (string.IsNullOrEmpty(notificationTo)) return;

        var account = services?.EmailAccounts?.GetById(accountId);
        if (account == null)
        {
            // A missing account counts as an error and also flags each profile in
            // profilesWithDeferredError.
            MarkAllError(activeOps, runResult, profilesWithDeferredError, SharedGlobalStrings.KontoNichtGefunden);
            return;
        }

        // Graph-Account: kein SMTP-Versand. Wir markieren die Operationen
        // sofort als Skipped, statt sie ewig in der pending-Queue zu halten.
        if (account.ProviderType == EmailProviderType.Graph)
        {
            // Skipped ops are not added to profilesWithDeferredError, so a skip does not count as
            // a deferred failure.
            MarkAllSkipped(activeOps, runResult, SharedGlobalStrings.LesebestaetigungNurUeberSmtp);
            return;
        }

        try
        {
            var mdnMessage = TaskExecutorSendReadReceipt.BuildMdnMessage(email, account, notificationTo);

            // When SendOverride is set, it replaces the whole sender path, so no connect,
            // disconnect or SMTP type check happens.
            if (SendOverride != null)
            {
                await SendOverride(account, mdnMessage, ct);
            }
            else
            {
                using var sender = services.CreateEmailSender(account.ProviderType);
                if (sender is SmtpEmailSender smtpSender)
                {
                    smtpSender.SetEncryptionPassPhrase(services.EncryptionPassPhrase);
                    await smtpSender.ConnectAsync(account, ct);
                    await smtpSender.SendRebexMessageAsync(mdnMessage);
                    await smtpSender.DisconnectAsync(ct);
                }
                else
                {
                    // Defensiv: wenn der Sender nicht SMTP ist (z.B. Graph-Provider, aber
                    // ProviderType != Graph — sollte unmoeglich sein), als Skipped markieren.
                    MarkAllSkipped(activeOps, runResult, SharedGlobalStrings.LesebestaetigungNurUeberSmtp);
                    return;
                }
            }

            // Erfolg: TaskData ins ProfileMatchResult der Deferred-Op eintragen — nur einmal,
            // da die Settings-Zeilen in einem einzigen Run (gebatcht) geschrieben werden.
            var firstOp = activeOps[0];
            // On success only the first op's profile gets a result row; the send happened once per
            // mailbox, so the other ops in the batch get no success entry.
            var profile = runResult?.GetProfileResultForDeferredOps(firstOp.ProfileId);
            if (profile != null)
            {
                profile.TaskResults.Add(new TaskDataSendReadReceipt
                {
                    TaskSettingsId = firstOp.TaskSettings?.Id ?? Guid.Empty,
                    SentTo = notificationTo,
                    ProcessStatus = TaskProcessStatus.Success
                });
            }
        }
        catch (Exception ex)
        {
            var classified = GraphErrorClassifier.BuildUserFriendlySendError(ex);
            // A classified message is preferred; otherwise the inner exception's text is used when
            // there is one, since it usually names the real cause.
            var friendly = classified
                ?? string.Format(SharedGlobalStrings.UnerwarteterFehler, (ex.InnerException ?? ex).Message);
            // Any failure in building, connecting or sending marks every op in the batch as
            // failed, because one message serves them all.
            MarkAllError(activeOps, runResult, profilesWithDeferredError, friendly);
            // The log keeps the original exception, and the classified text is null when
            // classification found nothing.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, classified));
        }
    }

    /// <summary>
    /// Adds one error row per op whose profile result exists, and flags every op's profile even
    /// when no row could be added.
    /// </summary>
    private static void MarkAllError(
        List<DeferredEmailOperation> ops,
        EmailProcessingResult? runResult,
        HashSet<int>? profilesWithDeferredError,
        string errorMessage)
    {
        foreach (var op in ops)
        {
            var profile = runResult?.GetProfileResultForDeferredOps(op.ProfileId);
            if (profile != null)
            {
                profile.TaskResults.Add(new TaskDataSendReadReceipt
                {
                    TaskSettingsId = op.TaskSettings?.Id ?? Guid.Empty,
                    ProcessStatus = TaskProcessStatus.Error,
                    ErrorMessage = errorMessage
                });
            }
            profilesWithDeferredError?.Add(op.ProfileId);
        }
    }

    /// <summary>
    /// Adds one skipped row per op whose profile result exists; profiles without a result get
    /// nothing.
    /// </summary>
    private static void MarkAllSkipped(
        List<DeferredEmailOperation> ops,
        EmailProcessingResult? runResult,
        string skipReason)
    {
        foreach (var op in ops)
        {
            var profile = runResult?.GetProfileResultForDeferredOps(op.ProfileId);
            if (profile != null)
            {
                profile.TaskResults.Add(new TaskDataSendReadReceipt
                {
                    TaskSettingsId = op.TaskSettings?.Id ?? Guid.Empty,
                    ProcessStatus = TaskProcessStatus.Skipped,
                    ErrorMessage = skipReason
                });
            }
        }
    }
}
