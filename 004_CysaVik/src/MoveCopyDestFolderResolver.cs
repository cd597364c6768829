using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik;

/// <summary>
/// Resolves a stale or moved move/copy destination folder for a ProfileImporterV3
/// rule.
/// </summary>
public class MoveCopyDestFolderResolver
{
    private readonly Dictionary<Guid, List<EmailFolder>> _folderCache = new();
    private readonly Dictionary<Guid, EmailAccountSettings> _accountCache = new();

    /// <summary>
    /// Result of resolving a stale move/copy destination.
    /// </summary>
    /// <param name="MatchFound">True if a destination folder was identified.</param>
    /// <param name="Changed">True if the resolved (account, base, dynamic) differs from the input.</param>
    /// <param name="AccountId">The account ID to use (the account named by a v3-form path when it resolved there; else = currentAccountId).</param>
    /// <param name="NewBaseFolder">The resolved base folder path. Holds the input value if not resolved.</param>
    /// <param name="NewDynamicSubFolder">The remaining relative path below the resolved base. Holds the input value if not resolved.</param>
    /// <param name="ResolvedViaSuffixMatch">The match flag reported by the folder tree matcher.</param>
    public sealed record ResolveResult(
        bool MatchFound,
        bool Changed,
        Guid AccountId,
        string NewBaseFolder,
        string NewDynamicSubFolder,
        bool ResolvedViaSuffixMatch);

    /// <summary>
    /// Pre-loads folders for the given account so suffix matching is sync-cheap.
    /// </summary>
    public async Task LoadAccountFoldersAsync(EmailAccountSettings account, CancellationToken ct = default)
    {
        if (account == null)
        {
            throw new ArgumentNullException(nameof(account));
        }
        // A hit in the per-instance cache returns before the shared cache or the provider is
        // touched, so an account's folder list is fetched at most once per instance.
        if (_folderCache.ContainsKey(account.Id))
        {
            return;
        }

        // Fast path: shared session-level cache.
        if (AccountFolderCache.TryGet(account.Id, out var cached))
        {
            // The folder list from the shared cache is stored as the same list instance, so it is
            // shared with other holders of that cache rather than copied.
            _folderCache[account.Id] = cached;
            // The account is also recorded here because ResolveAccountToken looks up v3 account
            // tokens only among accounts loaded into this instance.
            _accountCache[account.Id] = account;
            return;
        }

        IEmailProvider provider = EmailProviderFactory.CreateProvider(account.ProviderType);
        if (provider is ImapEmailProvider ip)
        {
            ip.SetEncryptionPassPhrase(PasswordManager.GetEncryptionPassPhrase());
        }
        // The connect call stays outside the try block, so a failed connect skips DisconnectAsync.
        // Once connected, the finally block disconnects even if fetching folders throws.
        await provider.ConnectAsync(account, ct);
        try
        {
            // A null folder list is stored as an empty list. This still caches the account, so a
            // later call does not retry, and resolution against it returns no match.
            var folders = await provider.GetFoldersAsync(ct) ?? new List<EmailFolder>();
            _folderCache[account.Id] = folders;
            _accountCache[account.Id] = account;
            AccountFolderCache.Set(account.Id, folders);
        }
        finally
        {
            await provider.DisconnectAsync();
        }
    }

    /// <summary>
    /// Resolve a destination folder using suffix matching, optionally with v3-prefix awareness.
    ///
    /// Resolution order:
    ///   1. Build concatenated old path (base + dynamic). If it is v3-form with an account
    ///      token, resolve it only within that token's account; a match yields a result
    ///      with that account, no match yields MatchFound=false.
    ///   2. Otherwise, suffix-fallback within the caller-supplied
    ///      <paramref name="currentAccountId"/>'s cached folder list.
    ///   3. If neither yields a match, return MatchFound=false, Changed=false
    ///      (input values kept).
    /// </summary>
    /// <param name="oldBaseFolder">V3-prefixed or bare base folder.</param>
    /// <param name="oldDynamicSubFolder">Relative dynamic portion of the destination path.</param>
    /// <param name="currentAccountId">
    /// The rule's account BEFORE this call. Used for the suffix-search when the
    /// input carries no account token.
    /// </param>
    public ResolveResult TryResolve(string oldBaseFolder, string oldDynamicSubFolder, Guid currentAccountId)
    {
        // One side being empty returns the other unchanged, so no stray leading or trailing '/'
        // appears. An input that is null on both sides falls into the empty-path exit below.
        var oldPath = MergePath(oldBaseFolder, oldDynamicSubFolder);         // base + '/' + dynamic
        if (string.IsNullOrWhiteSpace(oldPath))
        {
            // A null input is reported back as an empty string, so result paths are never null.
            return new ResolveResult(false, false, currentAccountId, oldBaseFolder ?? string.Empty, oldDynamicSubFolder ?? string.Empty, false);
        }

        // 1) v3-prefix try-resolve, IFF the OLD path was v3-form.
        if (ProfileImporterV3.IsV3FormPath(oldPath))
        {
            var (accountToken, subPath) = ProfileImporterV3.ParseV3FolderPath(oldPath);
            if (!string.IsNullOrEmpty(accountToken))
            {
                var tokenAccountId = ResolveAccountToken(accountToken);
                // A token that resolves to an account whose folders were never loaded also ends in
                // no match.
                if (tokenAccountId != Guid.Empty
                    && _folderCache.TryGetValue(tokenAccountId, out var v3Folders))
                {
                    var (newBase, newRemainder, viaSuffixMatch, match) = ResolveBareOrSubPath(v3Folders, subPath);
                    if (match)
                    {
                        return BuildResult(tokenAccountId, newBase, newRemainder, currentAccountId, oldBaseFolder ?? string.Empty, oldDynamicSubFolder ?? string.Empty, resolvedViaSuffixMatch: viaSuffixMatch);
                    }
                }
                // An account token that names no cached account, or whose folders hold no match,
                // ends here with no match. There is no fallback to the current account, so a
                // folder from another account is never substituted.
                return NoMatch(currentAccountId, oldBaseFolder ?? string.Empty, oldDynamicSubFolder ?? string.Empty);
            }
        }

        // 2) Suffix-fallback within the caller-current account.
        if (currentAccountId != Guid.Empty && _folderCache.TryGetValue(currentAccountId, out var folders))
        {
            // Normalize separators for the suffix split.
            var normalizedFallback = GraphEmailProvider.NormalizePathSeparators(oldPath);
            var (newBase, newRemainder, viaSuffixMatch, match) = ResolveBareOrSubPath(folders, normalizedFallback);
            if (match)
            {
                return BuildResult(currentAccountId, newBase, newRemainder, currentAccountId, oldBaseFolder ?? string.Empty, oldDynamicSubFolder ?? string.Empty, resolvedViaSuffixMatch: viaSuffixMatch);
            }
        }

        // 3) Neither — return MatchFound=false, no Changed, account = currentAccountId.
        return new ResolveResult(false, false, currentAccountId, oldBaseFolder ?? string.Empty, oldDynamicSubFolder ?? string.Empty, false);
    }

    /// <summary>
    /// Concatenates base + '/' + dynamic.
    /// </summary>
    private static string MergePath(string? basePath, string? dynamicPath)
    {
        var a = basePath ?? string.Empty;
        var b = dynamicPath ?? string.Empty;
        if (a.Length == 0)
        {
            return b;
        }
        if (b.Length == 0)
        {
            return a;
        }

        var separator = '/';
        return a + separator + b;
    }

    /// <summary>
    /// Run EmailFolderTreeMatcher per-segment-N progressive retry on a BARE-form path.
    /// Returns the (newBase, remainder, resolvedViaSuffixMatch, MatchFound) tuple.
    /// </summary>
    private static (string newBase, string remainder, bool resolvedViaSuffixMatch, bool MatchFound) ResolveBareOrSubPath(
        List<EmailFolder> folders,
        string path)
    {
        if (string.IsNullOrEmpty(path) || folders == null || folders.Count == 0)
        {
            return (string.Empty, path ?? string.Empty, false, false);
        }

        var segments = path.Split('/');
        // The longest prefix is tried first, so the deepest existing folder becomes the base and
        // only the unmatched tail becomes the dynamic remainder. N stops at 1, so a path whose
        // first segment matches nothing yields no match.
        for (int N = segments.Length; N >= 1; N--)
        {
            // Each candidate prefix is rejoined with '/', the alternate directory separator. For
            // example, segments [Inbox, Clients, Acme] with N=2 give "Inbox/Clients", and if that
            // matches, the remainder is "Acme".
            var prefixPath = string.Join(Path.AltDirectorySeparatorChar.ToString(), segments.Take(N));
            var matches = EmailFolderTreeMatcher.Match(folders, prefixPath, out var viaSuffixMatch);
            if (matches != null && matches.Count > 0)
            {
                // Only the last folder returned by the matcher is used as the base; any earlier
                // matches are ignored.
                var resolvedBase = matches[^1].FullPath;
                var remainder = string.Join(Path.AltDirectorySeparatorChar.ToString(), segments.Skip(N));
                return (resolvedBase, remainder, viaSuffixMatch, true);
            }
        }
        return (string.Empty, path, false, false);
    }

    private static ResolveResult NoMatch(Guid currentAccountId, string oldBaseFolder, string oldDynamicSubFolder)
    {
        return new ResolveResult(false, false, currentAccountId, oldBaseFolder, oldDynamicSubFolder, false);
    }

    private static ResolveResult BuildResult(
        Guid accountId,
        string newBaseFolder,
        string newDynamicSubFolder,
        Guid currentAccountId,
        string oldBaseFolder,
        string oldDynamicSubFolder,
        bool resolvedViaSuffixMatch)
    {
        // Match-PATHWAY indicator is surfaced via Result.ResolvedViaSuffixMatch,
        // NOT Result.Changed — callers combine the two as appropriate.
        var newAccountId = accountId;
        var newBase = newBaseFolder;
        var newDyn  = newDynamicSubFolder;
        // Paths are compared without regard to case, so a result that differs only in letter case
        // reports Changed=false, and the stored destination is left as it is.
        var changed = newAccountId != currentAccountId
                   || !string.Equals(newBase, oldBaseFolder, StringComparison.OrdinalIgnoreCase)
                   || !string.Equals(newDyn, oldDynamicSubFolder, StringComparison.OrdinalIgnoreCase);

        // Note: 'Changed' here tracks path/account delta only.
        return new ResolveResult(
            MatchFound: true,
            Changed: changed,
            AccountId: newAccountId,
            NewBaseFolder: newBase,
            NewDynamicSubFolder: newDyn,
            ResolvedViaSuffixMatch: resolvedViaSuffixMatch);
    }

    /// <summary>
    /// Test helper — seed the in-memory caches without IMAP. Tests use this to drive
    /// suffix-matching outcomes deterministically.
    /// </summary>
    public void SetFoldersForTest(EmailAccountSettings account, List<EmailFolder> folders)
    {
        if (account == null)
        {
            throw new ArgumentNullException(nameof(account));
        }
        // A null folder list is stored as empty, so this account resolves to no match rather than
        // failing.
        _folderCache[account.Id] = folders ?? new List<EmailFolder>();
        _accountCache[account.Id] = account;
    }

    private Guid ResolveAccountToken(string accountToken)
    {
        if (string.IsNullOrEmpty(accountToken))
        {
            return Guid.Empty;
        }
        foreach (var kvp in _accountCache)
        {
            // All usernames are checked before any display name, so a username match wins even
            // when another account's display name equals the token. Within each pass, the first
            // cached entry in dictionary order wins.
            if (string.Equals(kvp.Value.Username, accountToken, StringComparison.OrdinalIgnoreCase))
            {
                return kvp.Key;
            }
        }
        foreach (var kvp in _accountCache)
        {
            if (string.Equals(kvp.Value.DisplayName, accountToken, StringComparison.OrdinalIgnoreCase))
            {
                return kvp.Key;
            }
        }
        return Guid.Empty;
    }
}
