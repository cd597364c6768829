/*
 * Re-runs a batch of reprocess requests against their mail accounts. Requests are grouped by
 * account, and each account is connected once through a provider. For each request the message is
 * fetched, its reprocess state and pending attachment replacements are cleared, and it is run
 * again through the profile pipeline. Counts accumulate in one ReprocessRunResult, which is
 * returned even when cancellation or failures stop work early. The shared AccountAuthBackoff is
 * consulted before connecting, told of successful connects, and told of auth cooldown failures.
 */
namespace CysaVik
{
    /// <summary>
    /// Verarbeitet E-Mails von Mail-Servern entsprechend konfigurierter Aufgaben.
    /// </summary>
    public partial class EmailProcessingEngine
    {
        /// <summary>
        /// Verarbeitet die per <see cref="ReprocessingService"/> freigegebenen bzw. ausgewählten
        /// E-Mails (Batch-Wiederverarbeitung). Die Reprocess-Felder der Nachrichten werden
        /// zurückgesetzt, die E-Mails erneut über die Profil-Pipeline geprüft und das Ergebnis gezählt.
        /// </summary>
        public async Task<ReprocessRunResult> ProcessReprocessRequestsAsync(List<ReprocessRequest> requests, CancellationToken cancellationToken)
        {
            ReprocessRunResult result = new();
            // Null or empty input returns an all-zero result without looking up accounts or
            // profiles.
            if (requests == null || requests.Count == 0) return result;

            EmailAccounts emailAccounts = _getEmailAccounts();
            List<Profile> activeProfiles = _getActiveProfiles() ?? [];
            // When the full profile list is unavailable, the active profiles stand in for it; both
            // lists are handed to ProcessEmailAsync.
            List<Profile> allProfiles = _getAllProfiles() ?? activeProfiles; // ggf. nicht-aktive Tasks verarbeiten
            EmailInfos emailInfos = _emailProcessor?.EmailInfos ?? EmailInfos.Instance;

            // Requests with an empty account id are dropped here and counted nowhere. Grouping
            // gives one connection per account, so five requests spread over two accounts open two
            // connections.
            foreach (IGrouping<Guid, ReprocessRequest> group in requests.Where(delegate (ReprocessRequest x) { return x.EmailAccountId != Guid.Empty; }).GroupBy(delegate (ReprocessRequest x) { return x.EmailAccountId; }))
            {
                // Cancellation is checked between accounts, and the counts gathered so far are
                // still returned.
                if (cancellationToken.IsCancellationRequested) break;

                EmailAccountSettings accountSettings = emailAccounts.GetById(group.Key);
                if (accountSettings == null)
                {
                    // A missing account counts every request of its group as an error, for example
                    // three requests add three errors.
                    result.Errors += group.Count();
                    DiagnosticsLog.WriteLine("Reprocessing: Konto " + group.Key + " nicht mehr vorhanden.");
                    continue;
                }

                // A suspended account is skipped without connecting, and each of its requests
                // counts as an error.
                if (AccountAuthBackoff.Instance.IsSuspended(group.Key))
                {
                    result.Errors += group.Count();
                    DiagnosticsLog.WriteLine("Reprocessing: Konto " + accountSettings.GetMailboxLabel() + " übergangen (zu viele Fehlversuche – zum Wiederaufnehmen neu starten).");
                    continue;
                }

                // The provider is declared outside the try so the finally block can disconnect and
                // dispose it even when creation or ConnectAsync throws.
                IEmailProvider provider = null;
                try
                {
                    try
                    {
                        provider = _createProvider(accountSettings.ProviderType);
                        // The pass phrase and folder tree cache are applied before ConnectAsync,
                        // so they are already in place when the connection is made.
                        ApplyEncryptionPassPhrase(provider);
                        EnableFolderTreeCache(provider);
                        await provider.ConnectAsync(accountSettings, cancellationToken);
                        // Success is registered only after the connection succeeds, before any
                        // message of the group is handled.
                        AccountAuthBackoff.Instance.RegisterSuccess(group.Key);

                        foreach (ReprocessRequest request in group)
                        {
                            // Cancellation is also checked between messages, which leaves the rest
                            // of the group untouched.
                            if (cancellationToken.IsCancellationRequested) break;
                            EmailMessage emailMessage = null;
                            try
                            {
                                emailMessage = await FetchMessageForReprocessAsync(request, provider, cancellationToken);
                                // A message that can no longer be fetched counts as NotFound, not
                                // as an error.
                                if (emailMessage == null)
                                {
                                    result.NotFound++;
                                    DiagnosticsLog.WriteLine("Reprocessing: E-Mail '" + request.Subject + "' nicht (mehr) im Postfach '" + accountSettings.GetMailboxLabel() + "' gefunden.");
                                    continue;
                                }

                                // Fortschritt protokollieren
                                OnStatusChanged?.Invoke(string.Format(SharedGlobalStrings.VerarbeitungVonEmail, emailMessage.Subject, accountSettings.GetMailboxLabel()));

                                // Reprocess-Flags der Nachricht zurücksetzen
                                emailInfos.ResetEmailForReprocessing(request.MessageId, request.UniqueId, request.EmailAccountId, request.FolderPath);

                                // Geplante Anhangs-Ersetzungen (TaskTypeReplaceAttachments) sind an die Nachricht
                                // bzw. ihren MessageID-Historieneintrag gebunden und würden eine Neuverarbeitung
                                // hier verhindern (ForAttachment wäre "erledigt") – zugehörige Einträge verwerfen.
                                int removedReplacements = _emailProcessor?.ScheduledAttachmentReplacements?.RemoveForMessage(request.MessageId, request.EmailAccountId, request.FolderPath, request.UniqueId) ?? 0;
                                // Any count above zero is logged; zero means no replacement was
                                // pending for this message.
                                if (removedReplacements > 0) DiagnosticsLog.WriteLine("Reprocessing: " + removedReplacements + " zu korrigierende Anhangsersetzung(en) für '" + request.Subject + "' entfernt.");

                                // Apart from the folder path fallback, every field is taken from
                                // the fetched message rather than the request. HasAttachments is
                                // false when the attachment list is null or empty.
                                DiscoveredEmail discovered = new()
                                {
                                    EmailAccountId = request.EmailAccountId,
                                    EmailAccountDisplayName = accountSettings.DisplayName,
                                    // Requests aus Containern (Attachments.ost/.pst) tragen den Container-Pfad –
                                    // für die Container-Aktionen (Löschen/Verschieben) braucht es ihn von der Nachricht
                                    FolderPath = string.IsNullOrEmpty(emailMessage.FolderPath) ? request.FolderPath : emailMessage.FolderPath,
                                    MessageInfo = new()
                                    {
                                        UniqueId = emailMessage.UniqueId,
                                        MessageId = emailMessage.MessageId,
                                        Subject = emailMessage.Subject,
                                        ReceivedDate = emailMessage.ReceivedDate,
                                        SentDate = emailMessage.SentDate,
                                        Sender = emailMessage.Sender,
                                        HasAttachments = emailMessage.Attachments != null && emailMessage.Attachments.Count > 0,
                                        Flags = emailMessage.Flags,
                                        Importance = emailMessage.Importance
                                    }
                                };

                                EmailProcessingResult processingResult = await _emailProcessor.ProcessEmailAsync(discovered, provider, emailMessage, activeProfiles, emailAccounts, _encryptionPassPhrase, cancellationToken, isCatchUp: false, suppressReplyTasks: false, ignorePostponements: false, allProfiles, null, true);

                                // Processed counts every message that got through the pipeline,
                                // and Matched is a subset of it. A processed message can also add
                                // to Errors.
                                result.Processed++;
                                if (processingResult.WasProcessedByAnyProfile) result.Matched++;
                                // Only one error is counted per message, whether the overall
                                // result failed or one or several profiles did.
                                if (processingResult.HasError || processingResult.ProfileResults.Any(delegate (ProfileMatchResult x) { return x.HasErrors; })) result.Errors++;

                                // Pro Mail Benachrichtigung/Protokoll je konfiguriertem Auslöser
                                OnEmailProcessed?.Invoke(processingResult);

                                emailMessage = null; // keine Attachment-Pfade übrig lassen
                            }
                            catch (AccountAuthCooldownException)
                            {
                                // The cooldown is rethrown so it ends the whole group in the outer
                                // handler instead of being counted as a single message failure.
                                throw;
                            }
                            catch (Exception exception)
                            {
                                // Any other failure counts one error for this message, and the
                                // loop continues with the next request.
                                result.Errors++;
                                ErrorLog.Instance.Add(new(exception, string.Empty));
                            }
                        }
                    }
                    catch (AccountAuthCooldownException exception)
                    {
                        // One error is counted for the cooldown, and the requests of the group
                        // that were not reached yet add nothing.
                        AccountAuthBackoff.Instance.RegisterAuthFailure(group.Key, exception);
                        result.Errors++;
                        DiagnosticsLog.WriteLine("Reprocessing: Verbindung für '" + accountSettings.GetMailboxLabel() + "' abgebrochen (Authentifizierungs-Sperre). Mehr dazu im Ablaufprotokoll.");
                    }
                    catch (Exception exception)
                    {
                        // A failure to create or connect the provider adds just one error for the
                        // whole group, for example one rather than four for a group of four.
                        result.Errors++;
                        ErrorLog.Instance.Add(new(exception, string.Empty));
                    }
                }
                finally
                {
                    if (provider != null)
                    {
                        // Disconnect errors are swallowed so Dispose still runs and the next
                        // account group proceeds.
                        try { await provider.DisconnectAsync(cancellationToken); } catch { }
                        provider.Dispose();
                    }
                }
            }

            // The totals cover every group reached before cancellation.
            return result;
        }
    }
}
