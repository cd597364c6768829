/*
 * Connects and logs in an IMAP account, lists a folder's messages newest first, moves a message to
 * an error folder and reads a folder's received-date range. ConnectAsync must run first: it sets
 * the shared _account and _imap fields that every other method here uses. FetchMessagesAsync runs
 * its body through EmailResponseInterruption.RunWithReconnectAsync and passes
 * ConnectAsync(_account) as the way to reconnect. The fetch loop also writes the instance fields
 * related_Id and text while it walks the messages. Connect outcomes are recorded in the
 * per-account backoff and terminal-error trackers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Rebex.Mail;
using Rebex.Net;

namespace CysaVik
{
    /// <summary>
    /// IMAP provider based on Rebex.Net.
    /// </summary>
    public partial class ImapEmailProvider : IEmailProvider, IDisposable
    {
        /// <summary>
        /// Establishes a secure IMAP connection and logs in using account credentials.
        /// </summary>
        public async Task ConnectAsync(EmailAccountSettings account)
        {
            // The license is set before the Rebex.Net.Imap client below is created.
            RebexLicenseHelper.EnsureLicenseSet();
            // The checks run in a fixed order: account, server, username, then encrypted password.
            // Only the first missing value is reported, each with its own DexCode.
            if (account == null)
                throw new EmailAccountIncompleteException(ApplicationId.AepApp, DexCode.IMAP_001); // Mandatory account failure.
            if (string.IsNullOrWhiteSpace(account.IncomingServer))
                throw new EmailAccountIncompleteException(account.DisplayName ?? ApplicationId.AepApp, DexCode.IMAP_002); // Mandatory account failure.
            if (string.IsNullOrWhiteSpace(account.Username))
                throw new EmailAccountIncompleteException(account.DisplayName ?? ApplicationId.AepApp, DexCode.IMAP_003); // Mandatory account failure.
            if (string.IsNullOrWhiteSpace(account.EncryptedPassword))
                throw new EmailAccountIncompleteException(account.DisplayName ?? ApplicationId.AepApp, DexCode.IMAP_004); // Mandatory account failure.

            // Suspended accounts fail fast with the last recorded error code.
            if (AccountUnreachableBackoff.Instance.IsSuspended(account.Id, out _))
            {
                // This check runs before _account or _imap are touched, so a suspended account
                // leaves the previous session state as it was. The code falls back to an empty
                // string when no backoff state exists.
                throw new AccountTerminalUnreachableException(
                    account.DisplayName ?? account.Username ?? ApplicationId.AepApp,
                    AccountUnreachableBackoff.Instance.GetState(account.Id)?.LastErrorCode ?? string.Empty);
            }
            // _account is set before the connect attempt, so it stays set even when the connect
            // fails, and the reconnect delegate in FetchMessagesAsync reuses it.
            _account = account;

            // Defensive dispose-before-create.
            try { _imap?.Dispose(); } catch { }
            // Each call builds a fresh client, and the TLS policy is applied to its settings
            // before ConnectAsync so that it governs the handshake.
            _imap = new Rebex.Net.Imap();
            RebexSecurityConfigurator.ApplyTlsPolicy(_imap.Settings);

            try
            {
                var security = MapSecurity(account.IncomingSecurity);
                await _imap.ConnectAsync(account.IncomingServer, account.IncomingPort, security);
                // The password is decrypted with _encryptionKey only after the TCP/TLS connection
                // is up.
                var password = account.GetPassword(_encryptionKey);
                await _imap.LoginAsync(account.Username, password);

                // Successful round-trip — reset the per-account auth-backoff so the next time
                // a connect actually fails (e.g. wifi momentarily drops) we don't inherit
                // the multi-minute backoff window we may have built up earlier in this session.
                AccountAuthBackoff.Instance.RegisterSuccess(account.Id);
            }
            catch (Exception ex) when (RebexErrorClassifier.IsTerminalAccountError(ex, out var alertId))
            {
                // The exception filter sends classified terminal errors here, so they are
                // registered with the alert id and skip RegisterConnectFailure; the original
                // exception is kept as the inner exception.
                AccountTerminalHandler.Register(account, alertId);
                throw new AccountTerminalUnreachableException(
                    account.DisplayName ?? account.Username ?? ApplicationId.AepApp,
                    alertId,
                    ex);
            }
            catch (Exception ex)
            {
                // Record connect failure so subsequent retry storms back off.
                AccountAuthBackoff.Instance.RegisterConnectFailure(account.Id, ex);
                // A bare throw rethrows the exception with its stack trace intact after the
                // failure is recorded.
                throw;
            }
        }

        /// <summary>
        /// The message is moved by copying it, deleting it and expunging it. The method returns its
        /// UID in the target folder, or an empty string when neither the copy result nor the
        /// Message-ID search finds it.
        /// </summary>
        public async Task<string> MoveToErrorFolderAsync(string sourceFolder, string uniqueId, string targetFolder, string messageId)
        {
            sourceFolder = await GetFullPathAsync(sourceFolder, false);

            (Rebex.Net.ImapCopyResult copyResult, string trgFolder) = await CopyMessageToFolderAsync(uniqueId, targetFolder);
            // targetFolder is replaced by the resolved path from the copy, and the fallback search
            // below selects that path.
            targetFolder = trgFolder;
            // The copy runs first, so a failing copy throws before the source message is deleted.
            // The delete only flags the message; ExpungeMessageAsync then removes it.
            await _imap.DeleteMessageAsync(uniqueId);
            await ExpungeMessageAsync(uniqueId);

            // Map the source UID to the target UID so the caller can follow up
            string newUid = string.Empty;
            // A mapping failure is only logged, because the message has already moved and the
            // fallback search can still find it.
            try
            {
                // A null copyResult or an unmapped UID both give an empty newUid, which triggers
                // the search below.
                string? mapped = copyResult?.MapSourceToTarget(uniqueId);
                newUid = mapped ?? string.Empty;
            }
            catch (Exception err)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(err));
            }

            // Fallback: if mapping failed, try searching in target folder by Message-ID
            if (string.IsNullOrEmpty(newUid) && !string.IsNullOrEmpty(messageId))
            {
                try
                {
                    // Select the resolved target folder (writable) right before the search,
                    // so the search runs against the mailbox the message was copied to.
                    Rebex.Net.ImapMessageCollection processedSearch;
                    // Selecting the target changes the session's selected folder, so later calls
                    // on this session work against the target and not the source.
                    await _imap.SelectFolderAsync(targetFolder, readOnly: false);
                    processedSearch = await _imap.SearchAsync(Rebex.Net.ImapListFields.UniqueId, BuildMessageIdSearchParameter(messageId));
                    // Exactly one match is required. Zero or several matches leave newUid empty
                    // rather than picking one.
                    if (processedSearch != null && processedSearch.Count == 1)
                    {
                        newUid = processedSearch[0].UniqueId.ToString();
                    }
                }
                catch (Exception err2)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(err2));
                }
            }

            return newUid;
        }

        /// <summary>Fetches messages into the inbox and aggregates dependency correlation IDs.</summary>
        public async Task<List<EmailMessageInfo>> FetchMessagesAsync(string folder, EmailFetchOptions options = null, CancellationToken cancellationToken = default)
        {
            // The lambda runs inside RunWithReconnectAsync, which is given ConnectAsync(_account)
            // for reconnecting, a session label built from the folder, and the account display
            // name.
            return await EmailResponseInterruption.RunWithReconnectAsync(
                async () =>
                {
                var results = new List<EmailMessageInfo>();
                var traceLogs = new List<string>();
                // With no connected account or no options, an empty list is returned and no IMAP
                // call is made.
                if (_account == null)
                {
                    return results;
                }

                IProgress<FetchProgress> progress = options?.ProgressCallback != null
                    ? new Progress<FetchProgress>(options.ProgressCallback)
                    : null;

                var accountForEmail = _account.DisplayName;

                if (options == null)
                {
                    return results;
                }

                // postFix always starts with ID_EMAIL_POSTFIX, so the first IndexOf in the loop
                // finds it at index 0.
                string postFix = ID_EMAIL_POSTFIX + options.PostFix;

                progress?.Report(new FetchProgress
                {
                    Stage = FetchStage.Listing,
                    EmailAccount = accountForEmail,
                    Folder = folder,
                    FullFolderPath = true
                });

                string selectFolder = await GetFullPathAsync(folder);

                // One call lists every message in the folder with all list fields; each message's
                // header is then fetched on its own.
                ImapMessageCollection? fetchedMessages = await _imap.ListMessagesAsync(selectFolder, ImapListFields.All, null);

                // related_Id is reset on each fetch to "_r" plus the folder count, e.g. "_r42" for
                // 42 messages. Suffixes added for each sender then build up across the loop.
                related_Id = "_r" + fetchedMessages.Count;

                // Newest first, per IEmailProvider contract
                var orderedMessages = fetchedMessages.OrderByDescending(m => m.Date ?? DateTime.MinValue).ToList();

                var NumberOfMessages = orderedMessages.Count;
                // FirstEmailInTheListIndex is 1-based, starting at the newest message. With 10
                // messages and index 3, the loop covers i=2..9, which is 8 messages; an index of
                // 0, a negative index or an index above 10 returns an empty list.
                if (NumberOfMessages <= 0 || options.FirstEmailInTheListIndex <= 0 || options.FirstEmailInTheListIndex > NumberOfMessages)
                {
                    return results;
                }

                int processedCount = 0;

                for (int i = options.FirstEmailInTheListIndex - 1; i < NumberOfMessages; i++)
                {
                    if (NumberOfMessages > 0)
                        progress?.Report(new FetchProgress
                        {
                            Stage = FetchStage.FetchingMessage,
                            EmailAccount = accountForEmail,
                            Folder = folder,
                            FullFolderPath = false,
                            FolderMsgCount = orderedMessages.Count,
                            FolderCurrentMsgIndex = Math.Min(i + 1, orderedMessages.Count)
                        });

                    processedCount++;
                    ImapMessageInfo info = orderedMessages[i];

                    // Only header items are fetched, so the MailMessage fields read below come
                    // from a header-only download.
                    MailMessage? mailMessage = await _imap.GetMessageAsync(info.UniqueId, ImapFetchItem.Header);

                    // In read-only mode the related-ID suffix, the skip checks and the log text
                    // are all skipped, and every message in range is added.
                    if (options.ReadOnly == false)
                    {
                        try
                        {
                            var email = mailMessage.From?.GetAddress();
                            if (email != null)
                            {
                                // Example: if options.PostFix is "abc-EM-12", then postFix is
                                // ID_EMAIL_POSTFIX+"abc-EM-12", "-EM-" is found after the prefix,
                                // and postFix+"_12_sdr" is appended. Without "-EM-",
                                // postFix+"_sdr" is appended. Fewer than two characters after
                                // "-EM-" makes Substring throw, and the catch below handles that.
                                int idxMsg = postFix.IndexOf(ID_EMAIL_POSTFIX, StringComparison.OrdinalIgnoreCase);
                                idxMsg = postFix.IndexOf("-EM-", idxMsg + ID_EMAIL_POSTFIX.Length, StringComparison.OrdinalIgnoreCase);
                                related_Id += idxMsg <= 0 ? postFix + "_sdr" : $"{postFix}_{postFix.Substring(idxMsg + 4, 2)}_sdr";
                            }

                            // already processed handling
                            if (options.SkipSeenMessages)
                            {
                                // Messages are skipped in this order: no Message-ID, a false
                                // result from the sent-history check, then a false result from the
                                // processed-table check.
                                string mid = mailMessage.MessageId;
                                string where = folder;

                                if (string.IsNullOrWhiteSpace(mid))
                                {
                                    continue;
                                }

                                // Check SENT_EMAIL_HISTORY using jM-visible methods
                                if (!await jMSentEmailCanContinueAsync(mid, where, i, options))
                                {
                                    continue;
                                }

                                // Check processed table using jM-visible methods
                                if (!await jMProcessedEmailCanContinueAsync(mid, where, i, options))
                                {
                                    continue;
                                }

                                // if we are here, the message will be processed further
                                bool hasAttachments = mailMessage.Attachments.Count > 0;
                                // The text field is set only for messages that pass both checks.
                                // The date falls back from the header date to the list date, then
                                // the arrival date, then the current time.
                                text =
                                    $"Received at {CS.CsTimeString(mailMessage.Date ?? info.Date ?? info.ArrivalDate ?? DateTime.Now)} from [{email ?? (mailMessage.From?.ToString() ?? "unknown")}] to [{accountForEmail}]. Subject [{mailMessage.Subject}]. Attachment(s): {(hasAttachments ? "Yes" : "No")}. Message Id: [{mailMessage.MessageId}].";
                            }
                        }
                        catch (Exception err)
                        {
                            // The error is logged. With SkipSeenMessages the message is dropped;
                            // otherwise it is still added to the results.
                            ErrorLog.Instance.Add(new ErrorLogItem(err));
                            if (options.SkipSeenMessages)
                            {
                                continue;
                            }
                        }
                    }

                    // Each result merges the list info with the header fetch: Subject prefers the
                    // list info, From prefers a bare address over the display form, and RelatedId
                    // takes related_Id's current value.
                    results.Add(new EmailMessageInfo
                    {
                        UniqueId = info.UniqueId.ToString(),
                        Subject = info.Subject ?? mailMessage.Subject,
                        From = (mailMessage.From?.GetAddress() ?? info.From?.GetAddress()) ?? (mailMessage.From?.ToString() ?? info.From?.ToString()),
                        Body = mailMessage.BodyText ?? string.Empty,
                        Date = mailMessage.Date ?? info.Date ?? DateTime.Now,
                        IsRead = info.Flags.HasFlag(MessageFlags.Seen),
                        RelatedId = related_Id,
                        ErrorFolder = null,
                        MessageIdHeader = mailMessage.MessageId,
                        TraceLogs = new List<string>(traceLogs)
                    });
                }

                    return results;
                },
                _ => ConnectAsync(_account),
                "(" + ApplicationId.AepApp + ApplicationId.AepWebsite + "-RECONNECT-SESSION " + folder + ")",
                _account?.DisplayName,
                cancellationToken);
        }

        /// <summary>
        /// Returns the UTC received dates of a folder's first and last messages by sequence number.
        /// It returns null for a missing or empty folder, when no dates are available, or on any
        /// exception.
        /// </summary>
        public async Task<(DateTime minReceivedUtc, DateTime maxReceivedUtc)?> GetReceivedDateRangeAsync(string folder)
        {
            try
            {
                string selectFolder = await GetFullPathAsync(folder, true);
                if (selectFolder == null) return null;

                // Null folder info is treated as a count of 0.
                int count = (await _imap.GetFolderInfoAsync(selectFolder))?.TotalMessageCount ?? 0;
                if (count <= 0) return null;

                // Uses sequence number 1 = oldest, count = newest (IMAP spec guarantees
                // ascending sequence numbers for messages in a mailbox).
                var oldest = _imap.GetMessageInfo(1, ImapListFields.Envelope);
                // With a single message, the same info is used for both ends so the server is
                // asked only once.
                var newest = count == 1
                    ? oldest
                    : _imap.GetMessageInfo(count, ImapListFields.Envelope);

                DateTime a = oldest?.ReceivedDate?.UniversalTime ?? DateTime.MinValue;
                DateTime b = newest?.ReceivedDate?.UniversalTime ?? DateTime.MinValue;

                // One missing date is copied from the other: an oldest date missing with a newest
                // date of 10:00 gives (10:00, 10:00).
                if (a == DateTime.MinValue && b == DateTime.MinValue) return null;
                if (a == DateTime.MinValue) a = b;
                if (b == DateTime.MinValue) b = a;

                // The pair is swapped when the received dates run against the sequence order, so
                // the minimum always comes first.
                return a <= b ? (a, b) : (b, a);
            }
            catch { return null; }
        }
    }
}
