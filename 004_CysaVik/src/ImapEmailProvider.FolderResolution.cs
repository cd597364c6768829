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
    /// The helpers of ImapEmailProvider.cs that no part declared: connecting, listing a folder,
    /// resolving a folder path to the server's spelling and the folder-correction notifications.
    /// </summary>
    public partial class ImapEmailProvider
    {
        /// <summary>
        /// Lists the messages of a folder (selecting it), newest first, limited by the fetch
        /// options (received since/before, unread only, maximum count).
        /// </summary>
        private async Task<List<EmailMessageInfo>> FetchMessagesCoreAsync(string folderPath, EmailFetchOptions options, CancellationToken ct)
        {
            string resolved = await ResolveOrDiscoverExactFolderNameAsync(folderPath, false);
            if (!string.Equals(_session!.Folder, resolved, StringComparison.Ordinal))
            {
                if (_session.State == ImapState.Opened)
                    _session.Close();
                await _session.SelectFolderAsync(resolved).ConfigureAwait(false);
            }

            ImapMessageCollection list = await _session.GetMessageListAsync(ImapListFields.Envelope).ConfigureAwait(false);
            var messages = new List<EmailMessageInfo>();
            int done = 0;
            foreach (ImapMessageInfo info in list)
            {
                if (ct.IsCancellationRequested) break;
                options?.ListingProgress?.Invoke(++done, list.Count);

                DateTime received = info.ReceivedDate ?? info.InternalDate;
                if (options?.SinceDate != null && received < options.SinceDate.Value) continue;
                if (options?.BeforeDate != null && received >= options.BeforeDate.Value) continue;
                if (options != null && options.UnreadOnly && (info.Flags & ImapMessageFlags.Seen) != 0) continue;

                var from = info.From?.FirstOrDefault();
                messages.Add(new EmailMessageInfo
                {
                    UniqueId = info.UniqueId ?? string.Empty,
                    MessageId = info.MessageId?.ToString() ?? string.Empty,
                    Subject = info.Subject ?? string.Empty,
                    ReceivedDate = received,
                    SentDate = received,
                    Sender = from != null ? new EmailAddress(from.DisplayName ?? string.Empty, from.Address ?? string.Empty) : new EmailAddress(),
                    Size = info.Length,
                    HasAttachments = info.HasAttachment,
                    Flags = ToEmailFlags(info)
                });
            }

            IEnumerable<EmailMessageInfo> ordered = messages.OrderByDescending(m => m.ReceivedDate);
            if (options?.MaxMessages is int max && max > 0)
                ordered = ordered.Take(max);
            return ordered.ToList();
        }

        /// <summary>
        /// Returns the server's spelling of <paramref name="folderPath"/>: the same path when the live
        /// folder list has it, else an equivalent that differs only by case, spaces or separators.
        /// When nothing matches, the path is returned unchanged; with
        /// <paramref name="requireLiveConfirmation"/> the live list is then read once more before
        /// giving up. A session without an open folder opens the resolved one.
        /// </summary>
        private async Task<string> ResolveOrDiscoverExactFolderNameAsync(string folderPath, bool requireLiveConfirmation)
        {
            if (_session == null || string.IsNullOrEmpty(folderPath))
                return folderPath;

            string resolved = folderPath;
            var live = _session.GetFolderList(null, ImapFolderListMode.AllFolders, true);
            string? exact = live.Select(f => f.Name).FirstOrDefault(n => string.Equals(n, folderPath, StringComparison.Ordinal))
                         ?? live.Select(f => f.Name).FirstOrDefault(n => string.Equals(n, folderPath, StringComparison.OrdinalIgnoreCase));
            if (exact != null)
            {
                resolved = exact;
            }
            else
            {
                string? normalised = FindNormalisedEquivalentPath(folderPath)
                    ?? FindNormalisedEquivalentPath(NormalizeFolderPathForServer(folderPath));
                if (normalised == null && requireLiveConfirmation)
                {
                    _cachedFolderSeparator = null;
                    normalised = FindNormalisedEquivalentPath(NormalizeFolderPathForServer(folderPath));
                }
                if (normalised != null)
                {
                    resolved = normalised;
                    FireFolderPathAutoCorrectedInvariant(folderPath, resolved, "IMAP folder resolved against the live folder list");
                }
            }

            if (_session.State != ImapState.Opened)
            {
                await _session.SelectFolderAsync(resolved).ConfigureAwait(false);
            }
            return resolved;
        }

        /// <summary>
        /// Throws <see cref="ImapDestinationFolderPathException"/> when the folder cannot be opened.
        /// The folder selected before stays selected.
        /// </summary>
        private async Task EnsureDestinationFolderOpenableAsync(string folderPath, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();
            var live = _session!.GetFolderList(null, ImapFolderListMode.AllFolders, true);
            ImapFolder? folder = live.FirstOrDefault(f => string.Equals(f.Name, folderPath, StringComparison.Ordinal));
            if (folder == null)
                throw new ImapDestinationFolderPathException(folderPath, "the folder does not exist on the server");
            if (!folder.IsSelectable)
                throw new ImapDestinationFolderPathException(folderPath, "the folder cannot be opened");
            await Task.CompletedTask;
        }

        /// <summary>
        /// Reports a corrected folder path once, when both paths are set and differ; the reason
        /// goes to the provider log.
        /// </summary>
        private void FireFolderPathAutoCorrectedInvariant(string? originalPath, string? correctedPath, string reason)
        {
            if (string.IsNullOrEmpty(originalPath) || string.IsNullOrEmpty(correctedPath))
                return;
            if (string.Equals(originalPath, correctedPath, StringComparison.Ordinal))
                return;
            EmailProviderCoreLog.Debug($"[IMAP] Folder path corrected '{originalPath}' → '{correctedPath}': {reason}");
            OnFolderPathAutoCorrected(originalPath!, correctedPath!);
        }

        private static string RecoveredFolderCorrectionAuditDebug(string resolvedDest, string? existing)
        {
            return $"resolvedDest='{resolvedDest}' liveMatch='{existing ?? "(none)"}'";
        }

        internal static void DebugFolderCreationSafety(string message)
        {
            EmailProviderCoreLog.Debug("[IMAP][FolderSafety] " + message);
        }

        /// <summary>
        /// True when the destination the server used and the one asked for are the same folder:
        /// equal after inbox canonicalisation (case ignored), or differing only by a known
        /// name-variant token that both contain.
        /// </summary>
        internal static bool CanResolveMoveDestinationAliasAgainstLiveList(
            string resolvedDest,
            string requestedDest,
            string canonicalizedRequestedDest,
            string canonicalizedResolvedDest,
            Func<string, bool> requestedContainsToken,
            IReadOnlyList<string> variantTokens)
        {
            if (string.Equals(canonicalizedResolvedDest, canonicalizedRequestedDest, StringComparison.OrdinalIgnoreCase))
                return true;
            if (string.Equals(resolvedDest, requestedDest, StringComparison.OrdinalIgnoreCase))
                return true;
            return variantTokens.Any(token => requestedContainsToken(token)
                && resolvedDest.IndexOf(token, StringComparison.OrdinalIgnoreCase) >= 0
                && string.Equals(RelaxImapPathForMatching(resolvedDest, null), RelaxImapPathForMatching(requestedDest, null), StringComparison.OrdinalIgnoreCase));
        }

        private static IReadOnlyList<string> KnownMailboxNameVariantTokensForLiveFolderMatching()
        {
            return MailboxPathVariantHelper.MailboxNameVariantKeywords;
        }

        /// <summary>
        /// The live folder that an inbox path artifact stands for, or null.
        /// </summary>
        private string? ReconcileInboxArtifactPathAgainstLiveFolders(string path)
        {
            return FindNormalisedEquivalentPath(MailboxPathVariantHelper.CanonicalizeInboxPath(path))
                ?? FindNormalisedEquivalentPath(path);
        }

        /// <summary>
        /// This provider creates no placeholder folders before a move, so after a failed move
        /// there is nothing left to remove.
        /// </summary>
        private Task CleanupAllDestPlaceholderFoldersAsync(string resolvedDest, List<string> keepFolders, CancellationToken ct)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// A connection that ended in the middle of an IDLE response.
        /// </summary>
        private static bool LooksLikeUnexpectedEom(Exception ex)
        {
            for (Exception? current = ex; current != null; current = current.InnerException)
            {
                if (current is System.IO.EndOfStreamException)
                    return true;
                string message = current.Message ?? string.Empty;
                if (message.IndexOf("unexpected end", StringComparison.OrdinalIgnoreCase) >= 0 ||
                    message.IndexOf("unexpected response", StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The folder with that path in the tree, or null.
        /// </summary>
        private static EmailFolder? FindFolder(List<EmailFolder> folders, string folderPath)
        {
            foreach (var folder in folders)
            {
                if (string.Equals(folder.FullPath, folderPath, StringComparison.OrdinalIgnoreCase))
                    return folder;
                var found = FindFolder(folder.SubFolders, folderPath);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// The inbox first, then the other folders by name.
        /// </summary>
        private static int CompareFoldersByPriority(EmailFolder a, EmailFolder b)
        {
            bool aInbox = string.Equals(a.FullPath, "INBOX", StringComparison.OrdinalIgnoreCase);
            bool bInbox = string.Equals(b.FullPath, "INBOX", StringComparison.OrdinalIgnoreCase);
            if (aInbox != bInbox)
                return aInbox ? -1 : 1;
            return string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase);
        }
    }

    /// <summary>
    /// Creates and connects the IMAP session of an account: TLS policy, server, port, security
    /// mode and login with the stored password.
    /// </summary>
    public static class ImapConnectionFactory
    {
        public static Imap Create(EmailAccountSettings account)
        {
            RebexLicenseHelper.EnsureLicenseSet();
            var session = new Imap();
            RebexSecurityConfigurator.ApplyTlsPolicy(session.Settings);
            return session;
        }

        public static async Task ConnectAsync(Imap session, EmailAccountSettings account, CancellationToken ct)
        {
            if (account == null)
                throw new EmailAccountIncompleteException(SharedGlobalStrings.KeinKontoZumVerbinden, SharedGlobalStrings.AccountDetailsUnvollstaendig);
            if (string.IsNullOrWhiteSpace(account.IncomingServer))
                throw new EmailAccountIncompleteException(account.DisplayName ?? SharedGlobalStrings.ThisEmailAccount, SharedGlobalStrings.NoIncomingServerConfigured);

            ct.ThrowIfCancellationRequested();
            SslMode security = account.IncomingSecurity switch
            {
                SecurityMode.SSL => SslMode.Implicit,
                SecurityMode.StartTLS => SslMode.Explicit,
                _ => SslMode.None
            };
            try
            {
                await session.ConnectAsync(account.IncomingServer, account.IncomingPort, security, null).ConfigureAwait(false);
                await session.LoginAsync(account.Username, account.GetPassword(PasswordManager.GetEncryptionPassPhrase())).ConfigureAwait(false);
                AccountAuthBackoff.Instance.RegisterSuccess(account.Id);
            }
            catch (Exception ex)
            {
                AccountAuthBackoff.Instance.RegisterConnectFailure(account.Id, ex);
                throw;
            }
        }
    }

    /// <summary>
    /// A move or copy target that the IMAP server does not accept.
    /// </summary>
    public class ImapDestinationFolderPathException : Exception
    {
        public ImapDestinationFolderPathException(string folderPath, string message)
            : base(message + ": " + folderPath)
        {
            FolderPath = folderPath;
        }

        public string FolderPath { get; }

        /// <summary>Status of the server's answer to the move, when there was one.</summary>
        public int ServerStatus { get; set; }

        public int RecentStatus { get; set; }
    }

    /// <summary>
    /// The asked folder is not in the mailbox.
    /// </summary>
    public class EmailFolderNotFoundException : Exception
    {
        public EmailFolderNotFoundException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Provider log lines; they go to the diagnostics log.
    /// </summary>
    public static class EmailProviderCoreLog
    {
        public static void Debug(string message)
        {
            DiagnosticsLog.WriteLine(message);
        }

        public static void Warning(string message, string source)
        {
            DiagnosticsLog.WriteLine("[" + source + "] " + message);
        }
    }

    /// <summary>
    /// Spelling variants of mailbox paths: the characters that servers write differently in
    /// folder names, and paths that carry a doubled or wrongly separated inbox segment.
    /// </summary>
    public static class MailboxPathVariantHelper
    {
        public static readonly IReadOnlyList<string> MailboxNameVariantKeywords = new[] { "/", "\\", ")" };

        /// <summary>
        /// The path with its inbox segment canonicalised and its separators set to dots.
        /// </summary>
        public static string CanonicalizeInboxPath(string path)
        {
            if (string.IsNullOrEmpty(path)) return path ?? string.Empty;
            return ImapEmailProvider.CanonicalizeInboxSegment(ImapEmailProvider.ConvertSlashToDotInInboxPath(path), '.');
        }

        /// <summary>
        /// A path whose inbox part was mangled: the inbox segment doubled, or written with mixed
        /// separators.
        /// </summary>
        public static bool MatchesInboxPathArtifact(string path)
        {
            if (string.IsNullOrEmpty(path)) return false;
            string normalized = NormalizeInboxPathForMatching(path);
            var segments = normalized.Split('.');
            bool doubledInbox = segments.Length > 1
                && string.Equals(segments[0], "INBOX", StringComparison.OrdinalIgnoreCase)
                && string.Equals(segments[1], "INBOX", StringComparison.OrdinalIgnoreCase);
            bool mixedSeparators = path.StartsWith("INBOX", StringComparison.OrdinalIgnoreCase)
                && (path.IndexOf('/') >= 0 ? 1 : 0) + (path.IndexOf('\\') >= 0 ? 1 : 0) + (path.IndexOf('.') >= 0 ? 1 : 0) > 1;
            return doubledInbox || mixedSeparators;
        }

        /// <summary>
        /// The path for comparisons: separators as dots, spaces around them removed.
        /// </summary>
        public static string NormalizeInboxPathForMatching(string path)
        {
            return ImapEmailProvider.RelaxImapPathForMatching(ImapEmailProvider.ConvertSlashToDotInInboxPath(path ?? string.Empty), ".");
        }

        public static void TraceInboxVariant(string message)
        {
            DiagnosticsLog.WriteLine("[IMAP][InboxVariant] " + message);
        }

        /// <summary>
        /// Text explaining why a corrected path and the server's path differ only in their inbox
        /// prefix, or an empty text when they differ otherwise.
        /// </summary>
        public static string TryExplainInboxBracketPrefixFallbackMismatch(string corrected, string resolved)
        {
            string a = NormalizeInboxPathForMatching(corrected);
            string b = NormalizeInboxPathForMatching(resolved);
            string stripA = a.StartsWith("INBOX.", StringComparison.OrdinalIgnoreCase) ? a.Substring(6) : a;
            string stripB = b.StartsWith("INBOX.", StringComparison.OrdinalIgnoreCase) ? b.Substring(6) : b;
            return !string.Equals(a, b, StringComparison.OrdinalIgnoreCase) && string.Equals(stripA, stripB, StringComparison.OrdinalIgnoreCase)
                ? $"inbox prefix differs: '{corrected}' / '{resolved}'"
                : string.Empty;
        }

        public static string BuildInboxCorrection(string corrected, string resolved)
        {
            return $"[IMAP] Inbox path correction '{resolved}' → '{corrected}'";
        }
    }
}
