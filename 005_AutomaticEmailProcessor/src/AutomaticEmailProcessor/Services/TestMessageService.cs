/*
 * Runs an end-to-end test of a mail account and reports each step through StepReported. It
 * validates the test address and sends a test message through the account's outgoing sender,
 * waiting a few seconds afterwards. It then connects the incoming provider, looks for that message
 * and deletes it. The sender is disposed before the provider is created, so the two connections
 * never overlap. The message is looked for by subject first and, failing that, by its generated
 * message ID across folders. Only a match leads to Graph copy cleanup and, when a shared mailbox
 * is configured, a send-as probe.
 */
using System.Net.Mail;
using CysaVik;
using static CysaVik.Localization.Gen51Strings;
using AutomaticEmailProcessor.Localization;
using Microsoft.Identity.Client;

namespace AutomaticEmailProcessor.Services;


public class TestMessageService
{
    /// <summary>
    /// Each report passes the localized text and a status. Handlers run synchronously inside
    /// Report. After the Graph preflight, which is awaited with ConfigureAwait(false), later
    /// reports may arrive on a thread-pool thread.
    /// </summary>
    public event Action<string, TestStepStatus>? StepReported;

    /// <summary>
    /// Failed checks end the method normally after a Failed report. Connect failures are reported,
    /// then rethrown to the caller, and so are errors from sending or disconnecting.
    /// </summary>
    public async Task RunTestAsync(EmailAccountSettings account, CancellationToken ct)
    {
        // Fetched once so the same pass phrase can go to the SMTP sender and to an IMAP or POP3
        // provider.
        var passPhrase = PasswordManager.GetEncryptionPassPhrase();
        // The timestamp makes this run's subject distinct. The IMAP/POP3 branch compares subjects
        // by exact string equality, so this value must not change between sending and searching.
        var subject = UIStrings.TN_Betreff + resolver.loadFcgText("110f14462065142fa1d6446157507902003b3c163f0629165a1e10") + DateTime.Now.ToString(resolver.loadFcgText("1401140a4911444f51550b4a540d4c0a5553080942434811"));

        // This ID is the key for the cross-folder fallback search and for the Graph copy cleanup.
        var testMessageId = TestMessageMarker.CreateMessageId();

        var hasOutgoingFromAddress = !string.IsNullOrWhiteSpace(account.OutgoingFromAddress);
        // The trimmed outgoing From address wins when it is set; otherwise the login name is used
        // unchanged. For example, a login name with no '@' and no From address fails validation
        // below.
        var testMailAddress = hasOutgoingFromAddress
            ? account.OutgoingFromAddress.Trim()
            : account.Username;
        // On failure the specific reason is reported first, then the overall failure, and nothing
        // is connected.
        if (!IsValidEmailAddress(testMailAddress))
        {
            Report(hasOutgoingFromAddress
                ? UIStrings.EA_OutgoingFromAddressInvalid
                : string.Format(UIStrings.TN_AnmeldenameKeineAdresse, testMailAddress),
                TestStepStatus.Failed);
            Report(UIStrings.TN_Fehlgeschlagen, TestStepStatus.Failed);
            return;
        }

        // Only Graph accounts get this check. Either verdict only adds a warning, and any error
        // other than cancellation is ignored, so the check can never stop the test.
        if (account.ProviderType == EmailProviderType.Graph)
        {
            try
            {
                var preflight = await SplitDeliveryAdvisor.CheckAccountAsync(account, ct).ConfigureAwait(false);
                if (preflight.Verdict == SplitDeliveryVerdict.ForeignMx)
                {
                    Report(string.Format(UIStrings.TN_MxFremdWarnung, preflight.Domain, preflight.PrimaryMxHost), TestStepStatus.Warning);
                }
                else if (preflight.Verdict == SplitDeliveryVerdict.SecurityGatewayMx)
                {
                    Report(string.Format(UIStrings.TN_MxGatewayHinweis, preflight.Domain, preflight.PrimaryMxHost), TestStepStatus.Warning);
                }
            }
            catch (OperationCanceledException) { throw; }
            catch { }
        }

        Report(UIStrings.TN_VerbindungPostausgang, TestStepStatus.InProgress);

        IEmailSender sender = EmailProviderFactory.CreateSender(account.ProviderType);

        if (sender is SmtpEmailSender smtpSender)
            smtpSender.SetEncryptionPassPhrase(passPhrase);

        // A shared mailbox is only honoured for Graph; a null or blank setting becomes empty,
        // which turns shared send-as off.
        var sharedSendAs = account.ProviderType == EmailProviderType.Graph
            ? (account.SharedMailboxAddress ?? string.Empty).Trim()
            : string.Empty;
        var useSharedSendAs = sharedSendAs.Length > 0;
        // With a shared mailbox, the Graph sender is set to send as the sign-in account and the
        // message is addressed to the shared mailbox further down.
        if (useSharedSendAs && sender is GraphEmailSender graphSendAs)
            graphSendAs.SendAsSignInAccount = true;

        try
        {
            try
            {
                // Cancellation passes straight through. Any other error is reported with server
                // details and rethrown, and the finally block still disposes the sender.
                await sender.ConnectAsync(account, ct);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ReportConnectFailure(ex, isIncoming: false, account);
                throw;
            }

            // Repeats the in-progress text with Success so the UI can mark that step done.
            Report(UIStrings.TN_VerbindungPostausgang, TestStepStatus.Success);

            var message = new EmailMessage
            {
                Subject = subject,
                TextBody = UIStrings.TN_Inhalt,
                MessageId = testMessageId,
            };
            if (useSharedSendAs)
            {
                // The sign-in account is set as sender only when it parses as an address;
                // otherwise Sender is left unset.
                if (IsValidEmailAddress(account.Username))
                    message.Sender = new EmailAddress { Address = account.Username.Trim() };
                message.To.Add(new EmailAddress { Address = sharedSendAs });
            }
            else
            {
                // Without a shared mailbox the message goes from the test address to itself.
                message.Sender = new EmailAddress { Address = testMailAddress };
                message.To.Add(new EmailAddress { Address = testMailAddress });
            }
            await sender.SendAsync(message, ct);
            await sender.DisconnectAsync(ct);

            Report(useSharedSendAs
                ? string.Format(UIStrings.TN_FreigegebenNachrichtGesendet, sharedSendAs)
                : UIStrings.TN_NachrichtGesendet,
                TestStepStatus.Success);

            // Plain Graph waits 5 seconds; Graph with a shared mailbox and every other provider
            // type wait 8 seconds.
            var countdownSeconds = account.ProviderType == EmailProviderType.Graph && !useSharedSendAs ? 5 : 8;
            await WaitCountdown(countdownSeconds, ct);
        }
        finally
        {
            // The sender is disposed here even if connecting or sending threw, before any incoming
            // connection is made.
            sender.Dispose();
        }

        Report(UIStrings.TN_VerbindungPosteingang, TestStepStatus.InProgress);

        var provider = EmailProviderFactory.CreateProvider(account.ProviderType);

        if (provider is ImapEmailProvider imapProvider)
            imapProvider.SetEncryptionPassPhrase(passPhrase);
        else if (provider is Pop3EmailProvider pop3Provider)
            pop3Provider.SetEncryptionPassPhrase(passPhrase);

        try
        {
            try
            {
                await provider.ConnectAsync(account, ct);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ReportConnectFailure(ex, isIncoming: true, account);
                throw;
            }

            Report(UIStrings.TN_VerbindungPosteingang, TestStepStatus.Success);

            // First check whether the inbox is completely empty
            try
            {
                // Graph asks for the folder's total item count directly; other providers read
                // MessageCount from GetFolderAsync. A null folder yields -1, which reports neither
                // the empty nor the count message.
                int inboxCount;
                if (provider is GraphEmailProvider graphCount)
                {
                    inboxCount = await graphCount.GetFolderTotalItemCountAsync(resolver.loadFcgText("03090e2a3a3e3f512b402a17"), ct);
                }
                else
                {
                    var inboxInfo = await provider.GetFolderAsync(resolver.loadFcgText("03090e2a3a3e3f512b402a17"), ct);
                    inboxCount = inboxInfo?.MessageCount ?? -1;
                }

                if (inboxCount == 0)
                {
                    Report(UIStrings.TN_PosteingangLeer, TestStepStatus.Warning);
                }
                else if (inboxCount > 0)
                {
                    Report(string.Format(UIStrings.TN_PosteingangBestand, inboxCount), TestStepStatus.Success);
                }
            }
            catch (Exception mailEx) when (GraphErrorClassifier.IsTerminalAccountError(mailEx, out var terminalCode))
            {
                Report(GraphErrorClassifier.BuildUserFriendlyMessage(terminalCode), TestStepStatus.Failed);
                Report(UIStrings.TN_Fehlgeschlagen, TestStepStatus.Failed);
                return;
            }
            catch { /* Continue to message search even if folder info fails */ }

            // Silent MSAL attempt while token is still fresh (should succeed without user prompt)
            if (provider is GraphEmailProvider graphEarly)
            {
                // A forced silent token refresh. MsalUiRequiredException means interactive sign-in
                // would be needed, so it becomes a warning. Any other error is ignored.
                try
                {
                    await graphEarly.AuthHelper.AcquireTokenSilentForceRefreshAsync(ct);
                    Report(UIStrings.TN_StilleAnmeldungOk, TestStepStatus.Success);
                }
                catch (MsalUiRequiredException)
                {
                    Report(UIStrings.TN_StilleAnmeldungWarnung, TestStepStatus.Warning);
                }
                catch { }
            }

            // There are 3 attempts with a 5-second countdown after attempts 1 and 2 only, so the
            // waits add up to at most 10 seconds plus search time.
            EmailMessageInfo? found = null;
            int searchAttempts = 3;
            int attemptDelaySeconds = 5;

            // The shared-mailbox search requires Graph both by setting and by the created
            // provider's actual type.
            var sharedMailboxMatcherConfigured = useSharedSendAs
                && account.ProviderType == EmailProviderType.Graph
                && provider is GraphEmailProvider;
            if (sharedMailboxMatcherConfigured)
            {
                var graphProvider = (GraphEmailProvider)provider;
                for (int attempt = 1; attempt <= searchAttempts; attempt++)
                {
                    Report(UIStrings.TN_SuchePosteingangFreigegeben, TestStepStatus.InProgress);
                    // Searches the folder named by the first resolved key for the exact subject,
                    // via Graph.
                    found = await graphProvider.FindMessageBySubjectAsync(resolver.loadFcgText("03090e2a3a3e3f512b402a17"), subject, ct);
                    if (found != null)
                        break;
                    if (attempt < searchAttempts)
                    {
                        Report(string.Format(UIStrings.TN_WeitererVersuch, attempt, searchAttempts), TestStepStatus.InProgress);
                        await WaitCountdown(attemptDelaySeconds, ct);
                    }
                }

                if (found != null)
                {
                    Report(UIStrings.TN_NachrichtGefunden, TestStepStatus.Success);
                    await provider.DeleteMessageAsync(resolver.loadFcgText("03090e2a3a3e3f512b402a17"), found.UniqueId, ct);
                    Report(UIStrings.TN_NachrichtGeloescht, TestStepStatus.Success);
                }
            }
            else if (account.ProviderType == EmailProviderType.Graph && provider is GraphEmailProvider graphProvider)
            {
                for (int attempt = 1; attempt <= searchAttempts; attempt++)
                {
                    Report(UIStrings.TN_SucheGesendet, TestStepStatus.InProgress);
                    found = await graphProvider.FindMessageBySubjectAsync(resolver.loadFcgText("0d1b0e35331d5149000d464e470a1c16"), subject, ct);
                    if (found != null)
                        break;
                    if (attempt < searchAttempts)
                    {
                        Report(string.Format(UIStrings.TN_WeitererVersuch, attempt, searchAttempts), TestStepStatus.InProgress);
                        await WaitCountdown(attemptDelaySeconds, ct);
                    }
                }

                if (found != null)
                {
                    Report(UIStrings.TN_NachrichtGefunden, TestStepStatus.Success);
                    await provider.DeleteMessageAsync(resolver.loadFcgText("0d1b0e35331d5149000d464e470a1c16"), found.UniqueId, ct);
                    Report(UIStrings.TN_NachrichtGeloescht, TestStepStatus.Success);
                }
            }
            else
            {
                // IMAP and POP3, or a Graph setting whose provider is not a GraphEmailProvider,
                // list messages and match the subject in memory, taking the first exact match.
                var folder = resolver.loadFcgText("03090e2a3a3e3f512b402a17");
                var listOptions = BuildFetchOptions(account.ProviderType);
                for (int attempt = 1; attempt <= searchAttempts; attempt++)
                {
                    var msgs = await provider.GetMessagesAsync(folder, listOptions, ct);
                    Report(string.Format(UIStrings.TN_SuchePosteingang, msgs.Count), TestStepStatus.InProgress);
                    found = msgs.FirstOrDefault(m => m.Subject == subject);
                    if (found != null)
                        break;
                    if (attempt < searchAttempts)
                    {
                        Report(string.Format(UIStrings.TN_WeitererVersuch, attempt, searchAttempts), TestStepStatus.InProgress);
                        await WaitCountdown(attemptDelaySeconds, ct);
                    }
                }

                if (found != null)
                {
                    Report(UIStrings.TN_NachrichtGefunden, TestStepStatus.Success);
                    await provider.DeleteMessageAsync(folder, found.UniqueId, ct);
                    Report(UIStrings.TN_NachrichtGeloescht, TestStepStatus.Success);
                }
            }

            // MessageId fallback: covers Sent Items in Graph (subject search can miss system folders)
            // and any backend where the subject filter is too narrow.
            var subjectMatched = found != null;
            // Reached when no subject match was found. A hit by message ID counts as success even
            // if deleting it then fails, because delete errors here are ignored.
            if (!subjectMatched)
            {
                Report(UIStrings.TN_SucheAlleOrdner, TestStepStatus.InProgress);
                var byId = await provider.FindMessageByMessageIdAsync(testMessageId, ct);
                if (byId != null)
                {
                    subjectMatched = true;
                    Report(string.Format(UIStrings.TN_NachrichtInOrdnerGefunden, byId.FolderPath), TestStepStatus.Success);
                    // Deletion needs a folder path, so a hit without one is reported as found but
                    // left in place.
                    if (!string.IsNullOrEmpty(byId.FolderPath))
                    {
                        try
                        {
                            await provider.DeleteMessageAsync(byId.FolderPath!, byId.UniqueId, ct);
                            Report(UIStrings.TN_NachrichtGeloescht, TestStepStatus.Success);
                        }
                        catch { }
                    }
                }
            }

            if (!subjectMatched)
                Report(UIStrings.TN_NachrichtNichtGefunden, TestStepStatus.Failed);

            // Cleanup runs after any successful match, whether by subject or by message ID.
            if (subjectMatched)
                await CleanupGraphTestMessageCopiesAsync(provider, testMessageId, ct);

            // The send-as probe only runs after the test message was confirmed, and it can add
            // warnings but never fails the run.
            if (subjectMatched && useSharedSendAs)
            {
                await ProbeSendAsSharedMailboxAsync(account, sharedSendAs, provider, ct);
            }

            // Disconnect happens only on this path; the provider is still disposed by the finally
            // block.
            await provider.DisconnectAsync(ct);

            if (subjectMatched)
                Report(UIStrings.TN_Erfolgreich, TestStepStatus.Success);
            else
                Report(UIStrings.TN_Fehlgeschlagen, TestStepStatus.Failed);
        }
        finally
        {
            provider.Dispose();
        }
    }

    /// <summary>
    /// Sends a second message through a new Graph sender with the shared address as both sender and
    /// recipient, to check whether the account may send as that mailbox. Cancellation propagates. A
    /// send-as denial and any other error both become warnings and skip cleanup. On success, copies
    /// of the probe are removed by its message ID. The sender is disposed when the method exits.
    /// </summary>
    private async Task ProbeSendAsSharedMailboxAsync(EmailAccountSettings account, string sharedAddress, IEmailProvider provider, CancellationToken ct)
    {
        Report(UIStrings.TN_SendenAlsPruefung, TestStepStatus.InProgress);

        var probeMessageId = TestMessageMarker.CreateMessageId();
        using var sharedSender = EmailProviderFactory.CreateSender(EmailProviderType.Graph);
        try
        {
            await sharedSender.ConnectAsync(account, ct);
            var probe = new EmailMessage
            {
                Subject = $"{UIStrings.TN_Betreff}{resolver.loadFcgText("110f14462065142fa1d6446157507902003b3c163f0629165a1e10")}{DateTime.Now.ToString(resolver.loadFcgText("1401140a4911444f51550b4a540d4c0a5553080942434811"))}",
                TextBody = UIStrings.TN_Inhalt,
                Sender = new EmailAddress { Address = sharedAddress },
                MessageId = probeMessageId,
            };
            probe.To.Add(new EmailAddress { Address = sharedAddress });
            await sharedSender.SendAsync(probe, ct);
            await sharedSender.DisconnectAsync(ct);
            Report(string.Format(UIStrings.TN_SendenAlsOk, sharedAddress), TestStepStatus.Success);
        }
        catch (OperationCanceledException) { throw; }
        catch (Exception ex) when (GraphErrorClassifier.IsSendAsDeniedException(ex))
        {
            Report(string.Format(UIStrings.TN_SendenAlsWarnung, sharedAddress), TestStepStatus.Warning);
            return;
        }
        catch (Exception ex)
        {
            Report(string.Format(UIStrings.TN_SendenAlsUnklar, sharedAddress, ex.Message), TestStepStatus.Warning);
            return;
        }

        await CleanupGraphTestMessageCopiesAsync(provider, probeMessageId, ct);
    }

    /// <summary>
    /// Does nothing for non-Graph providers. For Graph it waits 2 seconds before deleting every
    /// copy found by message ID, and it ignores all errors except cancellation.
    /// </summary>
    private static async Task CleanupGraphTestMessageCopiesAsync(IEmailProvider provider, string messageId, CancellationToken ct)
    {
        if (provider is not GraphEmailProvider graph)
            return;

        try
        {
            await Task.Delay(2000, ct);
            await graph.DeleteMessageCopiesByMessageIdAsync(messageId, ct);
        }
        catch (OperationCanceledException) { throw; }
        catch { }
    }

    /// <summary>
    /// IMAP lists messages from the last hour (UTC); any other type gets at most 100 messages. For
    /// example, a POP3 box with an older first message still lists up to 100.
    /// </summary>
    private EmailFetchOptions BuildFetchOptions(EmailProviderType providerType)
    {
        return providerType == EmailProviderType.Imap
            ? new EmailFetchOptions { SinceDate = DateTime.UtcNow.AddHours(-1) }
            : new EmailFetchOptions { MaxMessages = 100 };
    }

    /// <summary>
    /// Reports the remaining seconds before each one-second delay, then a completion report. For 5
    /// it reports 5, 4, 3, 2, 1 over about five seconds. For 0 or less only the completion report
    /// is sent. Cancellation ends the wait with an exception.
    /// </summary>
    private async Task WaitCountdown(int seconds, CancellationToken ct)
    {
        for (int elapsed = seconds; elapsed >= 1; elapsed--)
        {
            Report(string.Format(UIStrings.TN_WarteAufZustellung, elapsed), TestStepStatus.InProgress);
            await Task.Delay(1000, ct);
        }
        Report(UIStrings.TN_ZustellungAbgewartet, TestStepStatus.Success);
    }

    /// <summary>
    /// With no subscribers this is a no-op.
    /// </summary>
    private void Report(string message, TestStepStatus status) =>
        StepReported?.Invoke(message, status);

    private static bool IsValidEmailAddress(string? address)
    {
        if (string.IsNullOrWhiteSpace(address))
            return false;

        try
        {
            _ = new MailAddress(address.Trim());
            return true;
        }
        catch (FormatException)
        {
            return false;
        }
    }

    private void ReportConnectFailure(Exception ex, bool isIncoming, EmailAccountSettings account)
    {
        // If the chosen server is blank, both server and port fall back to the incoming settings,
        // so an outgoing failure may name the incoming host.
        var server = isIncoming ? account.IncomingServer : account.OutgoingServer;
        var port = isIncoming ? account.IncomingPort : account.OutgoingPort;
        if (string.IsNullOrWhiteSpace(server))
        {
            server = account.IncomingServer;
            port = account.IncomingPort;
        }

        Report(string.Format(
            isIncoming ? UIStrings.TN_VerbindungPosteingangFehlgeschlagen : UIStrings.TN_VerbindungPostausgangFehlgeschlagen,
            server, port), TestStepStatus.Failed);

        // The port hint is only given for non-Graph failures that look like connectivity problems
        // and not like security-software interference.
        if (account.ProviderType == EmailProviderType.Graph || !RebexErrorClassifier.IsLikelyConnectivityFailure(ex))
            return;

        if (RebexErrorClassifier.IsLikelySecuritySoftwareInterference(ex, out _))
            return;

        // Incoming POP3 suggests 995, any other incoming type 993, and outgoing always 465. For
        // example, SMTP failing on 587 suggests 465, while failing on 465 itself gives the text
        // without an alternative.
        var suggestedSecurePort = isIncoming
            ? account.ProviderType == EmailProviderType.Pop3 ? 995 : 993
            : 465;

        // Wenn der Assistent bereits dazu geraten hat, gibt's nichts mehr
        // vorzuschlagen — der Tipp-Text darf in dem Fall nicht behaupten,
        // dass ein alternativer Port noch getestet werden sollte.
        Report(
            port == suggestedSecurePort
                ? string.Format(UIStrings.TN_PortBlockiertHinweisOhneAlternative, port)
                : string.Format(UIStrings.TN_PortBlockiertHinweis, suggestedSecurePort),
            TestStepStatus.Warning);
    }
}
