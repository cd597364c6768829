/*
 * Runs delta sync and per-message operations against Graph for GraphEmailProvider. DrainDeltaAsync
 * pages through a delta URL, which is either a stored link or one built by BuildDeltaUrl. It turns
 * each entry into an EmailMessageInfo through ParseMessageInfo and the small parsers, and drops
 * removal entries and repeated ids. At the end it stores the final delta link in GraphDeltaTokens
 * under a key from NormalizeDeltaCursorKey. That key step reads _folderPathCache and _account,
 * which the testing seed methods also write, and moves a token saved under a raw folder id onto a
 * well-known folder's id. The remaining public methods resolve folder paths to raw ids and pass
 * the work to request helpers for fetch, find, move, copy, delete and MIME download.
 */
using Rebex.Net;
using Rebex.Mail;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik
{
    public partial class GraphEmailProvider : IEmailProvider, IDisposable
    {
        /// <summary>
        /// True when a Graph delta link's mailbox path references the same
        /// mailbox as our requested root. Handles four shapes:
        /// <c>/me/</c> vs any specific UPN — always mismatch (personal account).
        /// <c>/users/{upn}/</c> vs matching UPN — match.
        /// <c>/users/{upn}/</c> vs DIFFERENT UPN — mismatch (cross-mailbox).
        /// <c>/users/{guid}/</c> vs a specific UPN — match; we can't
        /// distinguish here whether the GUID is a delegated mailbox (cross-
        /// mailbox risk) or the actual target (same mailbox, fine), so we err
        /// on the side of preserving continuity for single-mailbox sync.
        /// Callers wanting strict delegated-mailbox
        /// safety should apply a UPN-resolution layer upstream.
        /// </summary>
        public static bool DeltaLinkMatchesMailboxRoot(string deltaLink, string mailboxRoot) {
            // Null or empty input on either side returns false, so a caller with no stored link or
            // no root never reuses a link.
            if (string.IsNullOrEmpty(deltaLink) || string.IsNullOrEmpty(mailboxRoot)) return false;
            // We only need the mailbox segment between host and /mailFolders/,
            // so skip parsing the rest of the URL. Pattern is always
            // https://graph.microsoft.com/v1.0/users/{id}/mailFolders/{folder}/messages/delta
            // or /me/mailFolders/... — find "/mailFolders/" and take the prefix.
            int i = deltaLink.IndexOf(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458745231), StringComparison.OrdinalIgnoreCase);
            // If the marker is absent, the link's mailbox segment can't be located, so the link
            // counts as a mismatch rather than being reused.
            if (i < 0) return false;
            // The remainder starts six characters past the marker's index, and the StartsWith
            // checks below test that remainder.
            string dlMb = deltaLink.Substring(i + 6); // "/me/" or "/users/..."
            // rootIsMe is computed once and used by two branches: a personal-style link matches
            // only such a root, and a per-user link never matches it.
            bool rootIsMe = string.Equals(mailboxRoot,
                dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458745381),
                StringComparison.OrdinalIgnoreCase);
            if (dlMb.StartsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458745244), StringComparison.OrdinalIgnoreCase)) {
                // /me/messages/delta — matches only if root is also "/me".
                return rootIsMe;
            }
            // Any remainder that begins with neither recognised prefix is rejected.
            if (!dlMb.StartsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458745254), StringComparison.OrdinalIgnoreCase)) {
                return false;
            }
            // Extract the userId segment: everything between "/users/" and "/mailFolders".
            if (rootIsMe) return false; // /users/... link vs /me root → cross-account
            string dlUserSegment = dlMb.Substring(6); // after "/users/"
            // After the six leading characters are dropped, the first slash cuts off the folder
            // path and leaves only the user segment. If there is no slash, the whole remainder is
            // kept.
            int splitAt = dlUserSegment.IndexOf('/');
            if (splitAt >= 0) dlUserSegment = dlUserSegment.Substring(0, splitAt);
            // Normalize mailboxRoot: "/users/xxx" → "xxx".
            string root = mailboxRoot.StartsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458745367), StringComparison.OrdinalIgnoreCase) ? mailboxRoot.Substring(7) : mailboxRoot.TrimStart('/');
            // Delta link user segment is typically percent-encoded ("user%40tenant.onmicrosoft.com").
            // Decode before comparing so UPN equality actually fires on real links.
            string dlDecoded;
            string rootDecoded;
            // A decode failure on either side counts as a mismatch, so a link that can't be
            // decoded is never reused.
            try {
                dlDecoded = Uri.UnescapeDataString(dlUserSegment);
                rootDecoded = Uri.UnescapeDataString(root);
            } catch (UriFormatException) {
                return false;
            }
            if (string.Equals(dlDecoded, rootDecoded, StringComparison.OrdinalIgnoreCase)) return true;
            // If the deltaLink segment isn't a UPN (e.g. user GUID), don't reject
            // on UPN mismatch — fall through to caller-level validation.
            if (dlDecoded.IndexOf('@') < 0) return true;
            return false;
        }

        /// <summary>
        /// Starts a fresh enumeration, because the delta link argument is null, and caps the drain
        /// at 999 pages. The folder path is passed straight through as the raw folder id, and a
        /// null options value only skips the date filter in BuildDeltaUrl.
        /// </summary>
        private async Task<List<EmailMessageInfo>> FetchChangedMessagesAsync(string folderPath, EmailFetchOptions? options, CancellationToken ct)
        {
            return await DrainDeltaAsync(folderPath, null!, options!, 999, ct);
        }

        /// <summary>
        /// Test hook that writes straight into the path-to-raw-id cache that
        /// NormalizeDeltaCursorKey consults, overwriting any existing entry for the path.
        /// </summary>
        public void SeedFolderRawIdForTesting(string path, string rawId) {
            _folderPathCache[path] = rawId;
        }

        /// <summary>
        /// Test hook that replaces the cached GraphFolderId for the path, overwriting any existing
        /// entry.
        /// </summary>
        public void SeedFolderIdForTesting(string path, string rawId) {
            _folderIdCache[path] = new GraphFolderId(rawId);
        }

        /// <summary>
        /// Sets the account whose Id keys the delta tokens. With no account, or an empty Id, tokens
        /// are neither stored by DrainDeltaAsync nor migrated here.
        /// </summary>
        public void SetAccountForTesting(EmailAccountSettings account) {
            _account = account;
        }

        /// <summary>
        /// Maps a folder's raw id to the key under which its delta link is stored, so a well-known
        /// folder keeps one cursor whether it was synced by name or by raw id. Null or empty input
        /// is returned as is.
        /// </summary>
        public string NormalizeDeltaCursorKey(string folderRawId) {
            if (string.IsNullOrEmpty(folderRawId)) return folderRawId;
            // Direct match against core default names
            foreach (var d in s_wellKnownFolders) {
                if (string.Equals(folderRawId, d.FolderId(), StringComparison.OrdinalIgnoreCase)) return folderRawId;
            }
            // Reverse lookup: raw id → default name
            foreach (var d in s_wellKnownFolders) {
                // The reverse lookup succeeds only when the well-known folder's default name is
                // cached with exactly this raw id, compared ordinally and with case.
                if (_folderPathCache.TryGetValue(d.GetDefaultName(), out var cachedRaw) && string.Equals(cachedRaw, folderRawId, StringComparison.Ordinal)) {
                    if (_account != null && _account.Id != Guid.Empty) {
                        // A token stored under the raw id is copied to the well-known key only
                        // when that key has none, so an existing cursor there wins. The raw-id
                        // entry is removed either way. Example: token T under raw id R, nothing
                        // under the default id D, ends as T under D and nothing under R.
                        string? old = GraphDeltaTokens.Instance.Get(_account.Id, folderRawId);
                        if (old != null) {
                            var existing = GraphDeltaTokens.Instance.Get(_account.Id, d.FolderId());
                            if (existing == null) GraphDeltaTokens.Instance.Set(_account.Id, d.FolderId(), old);
                            GraphDeltaTokens.Instance.Remove(_account.Id, folderRawId);
                            var accountDisplay = _account.DisplayName;
                            // A blank display name is replaced with a fixed label, so the log line
                            // doesn't show an empty account name.
                            if (string.IsNullOrWhiteSpace(accountDisplay)) accountDisplay = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458709121);
                            DiagnosticsLog.WriteLine($"{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458745259)}{d.GetDefaultName()}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458687807)}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458745321)}{d.FolderId()}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744340)}{accountDisplay}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458708626)}");
                        }
                    }
                    // The well-known id is returned even when no account is set, so the key is
                    // normalized whether or not any migration ran.
                    return d.FolderId();
                }
            }
            // Unknown id — pass through unchanged.
            return folderRawId;
        }

        /// <summary>
        /// A null stored link is replaced by a built URL before the call, so DrainDeltaAsync is
        /// handed a URL either way. The drain is capped at 400 pages.
        /// </summary>
        public async Task<List<EmailMessageInfo>> DrainDeltaWithPageSizeFallbackAsync(string folderRawId, string? storedDeltaLink, EmailFetchOptions options, CancellationToken ct) {
            return await DrainDeltaAsync(folderRawId,
                storedDeltaLink ?? BuildDeltaUrl(folderRawId, options),
                options, 400, ct);
        }

        /// <summary>
        /// Follows pages until one carries a delta link, one has no next link, a tolerated failure
        /// stops the loop, or maxPages pages have been counted. The delta link only appears on the
        /// final page, so an early stop leaves latestDeltaLink null and the stored cursor
        /// unchanged, and the next drain repeats from the same start.
        /// </summary>
        private async Task<List<EmailMessageInfo>> DrainDeltaAsync(string folderRawId, string? deltaLink, EmailFetchOptions options, int maxPages, CancellationToken ct)
        {
            var results = new List<EmailMessageInfo>();

            string? latestDeltaLink = null;
            string nextLink;
            bool resumingFromDelta;
            
            if (!string.IsNullOrEmpty(deltaLink))
            {
                nextLink = deltaLink;
                resumingFromDelta = true;
            }
            else
            {
                // With no link, the first request uses the URL built from the folder id and
                // options.
                var uri = BuildDeltaUrl(folderRawId, options);
                nextLink = uri;
                resumingFromDelta = false;
            }

            int pageCount = 0;
            int addedCount = 0;
            // Deduplicates by UniqueId across every page of this drain, so an id that repeats on a
            // later page keeps only its first occurrence.
            var seenIds = new HashSet<string>(); // Track seen UIDs in this batch

            while (!string.IsNullOrEmpty(nextLink))
            {
                HttpResponseMessage? response = null;
                try {
                    // The factory builds a new request message each time it is invoked, with the
                    // version header and an authorization header carrying the current access
                    // token.
                    response = await SendGraphRequestAsync(httpClient => {
                        var req = new HttpRequestMessage(HttpMethod.Get, nextLink);
                        req.Headers.Add(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744732), $"{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744763)}{GetAppVersion()}");
                        req.Headers.Add(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744783), $"{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744445)}{GetAccessToken()}");
                        return req;
                    }, ct);
                } catch (InvalidOperationException ex) when (ex.Message.IndexOf(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744797), StringComparison.OrdinalIgnoreCase) >= 0
                                                          || ex.Message.IndexOf(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744827), StringComparison.OrdinalIgnoreCase) >= 0
                                                          || ex.Message.IndexOf(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744861), StringComparison.OrdinalIgnoreCase) >= 0) {
                    // An InvalidOperationException whose message contains one of three fixed
                    // strings ends the drain quietly once a page has been counted. On the first
                    // page there is nothing to return, so it is rethrown. Other exceptions
                    // propagate unchanged.
                    if (pageCount > 0) {
                        break;
                    } else {
                        throw;
                    }
                }
                // The using block disposes the response on every exit path, including the breaks
                // and throws below.
                using (response)
                {
                    string responseBody;
                    try {
                        responseBody = await response.Content.ReadAsStringAsync(ct);
                    } catch (Exception) {
                        // A failure while reading the body is tolerated only after a page has been
                        // counted. On the first page it propagates.
                        if (pageCount > 0) break;
                        throw;
                    }

                    // --- ROLLBACK FOR 400 DELTA ERRORS OR OTHER ERRORS ---
                    if (!response.IsSuccessStatusCode)
                    {
                        bool deltaTokenInvalid = ((int)response.StatusCode == 400);
                        // If a non-success body matches any listed Graph error code, the drain
                        // stops after the first page and throws on the first page. Status 5xx and
                        // 429 are tolerated only after the first page. Any other status throws
                        // with the status code and body in the message.
                        if (ErrorCodeMatchingHelper.IsGraphErrorCode(responseBody, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744872)) ||
                            ErrorCodeMatchingHelper.IsGraphErrorCode(responseBody, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744907)) ||
                            ErrorCodeMatchingHelper.IsGraphErrorCode(responseBody, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744124)) ||
                            ErrorCodeMatchingHelper.IsGraphErrorCode(responseBody, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744141)) ||
                            ErrorCodeMatchingHelper.IsGraphErrorCode(responseBody, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744163)) ||
                            ErrorCodeMatchingHelper.IsGraphErrorCode(responseBody, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744181)) ||
                            ErrorCodeMatchingHelper.IsGraphErrorCode(responseBody, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744928)) ||
                            ErrorCodeMatchingHelper.IsGraphErrorCode(responseBody, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744202)) ||
                            ErrorCodeMatchingHelper.IsGraphErrorCode(responseBody, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744219)) ||
                            ErrorCodeMatchingHelper.IsGraphErrorCode(responseBody, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744241)) ||
                            ErrorCodeMatchingHelper.IsGraphErrorCode(responseBody, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744961)) ||
                            ErrorCodeMatchingHelper.IsGraphErrorCode(responseBody, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744281)) ||
                            ErrorCodeMatchingHelper.IsGraphErrorCode(responseBody, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744988)) ||
                            ErrorCodeMatchingHelper.IsGraphErrorCode(responseBody, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458745016)))
                        {
                            if (pageCount > 0) {
                                break;
                            } else {
                                throw new InvalidOperationException($"{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736123)}{response.StatusCode}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736159)}{responseBody}");
                            }
                        }
                        else if (((int)response.StatusCode >= 500 || (int)response.StatusCode == 429) && pageCount > 0)
                        {
                            // Example: a 503 on page three returns the messages from pages one and
                            // two and saves no new cursor. The same 503 on page one reaches the
                            // throw below.
                            break;
                        }
                        else
                        {
                            throw new InvalidOperationException($"{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736123)}{response.StatusCode}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736159)}{responseBody}");
                        }
                    }

                    JsonDocument? jsonDoc;
                    try {
                        jsonDoc = JsonDocument.Parse(responseBody);
                    } catch {
                        if (pageCount > 0) break;
                        break; // Fail fast on invalid JSON
                    }

                    // The parsed document is disposed at the end of the page, so its JsonElements
                    // must not outlive this block. The parsers copy values out as strings and
                    // flags before then.
                    using (jsonDoc)
                    {
                        var root = jsonDoc.RootElement;
                        
                        // Only an array-valued entry list is read. Any other shape yields no
                        // messages for that page, but link handling below still runs.
                        if (root.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736166), out var valueElem) && valueElem.ValueKind == JsonValueKind.Array)
                        {
                            foreach (var message in valueElem.EnumerateArray())
                            {
                                // skip delta removal tombstones — parser can't find UniqueId without
                                // id/isDraft/parentFolderId, so they'd all map to empty-UID and break SQLite PRIMARY KEY.
                                if (message.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458735916), out var removedEl) &&
                                    removedEl.ValueKind == JsonValueKind.Object &&
                                    removedEl.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458735946), out _)) {
                                    continue;
                                }
                                // ParseMessageInfo returns null for an entry with no id or one
                                // that throws while parsing, and such entries are dropped without
                                // a log.
                                var info = ParseMessageInfo(message);
                                if (info != null)
                                {
                                    if (!seenIds.Contains(info.UniqueId)) {
                                        seenIds.Add(info.UniqueId);
                                        // The reply check reads the raw element, so it must run
                                        // while the page's document is still open.
                                        // DeltaPromotionHelper changes info in place before info
                                        // is added to the results.
                                        if (ParseLastVerbExecutedIsReply(message)) {
                                            DeltaPromotionHelper.ApplyInPlace(info, isReply: true);
                                        }
                                        results.Add(info);
                                        addedCount++;
                                    }
                                }
                            }
                        }

                        // Check for new delta link at the end of the page
                        if (root.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458735937), out var deltaLinkEl) && deltaLinkEl.ValueKind == JsonValueKind.String)
                        {
                            // A delta-link property ends the loop even when its value is empty.
                            // Only a non-empty value replaces latestDeltaLink.
                            string newLink = deltaLinkEl.GetString() ?? "";
                            if (!string.IsNullOrEmpty(newLink))
                            {
                                latestDeltaLink = newLink;
                            }
                            nextLink = null!;
                        }
                        else if (root.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458749345), out var nextLinkEl) && nextLinkEl.ValueKind == JsonValueKind.String)
                        {
                            // A next-link value continues the loop with that URL. If neither
                            // property is present, the loop ends and no cursor is saved.
                            nextLink = nextLinkEl.GetString()!;
                        }
                        else
                        {
                            nextLink = null!;
                        }
                    }
                }
                // pageCount rises only after a page is fully processed, and the pageCount > 0
                // checks above depend on that. With maxPages 400, the loop stops right after the
                // 400th page.
                pageCount++;
                if (pageCount >= maxPages) break;
            }
            
            // The cursor is written only when the last page supplied a delta link and an account
            // with a non-empty Id is set. The key goes through NormalizeDeltaCursorKey, which may
            // also move an older token saved under the raw id.
            if (latestDeltaLink != null && _account != null && _account.Id != Guid.Empty)
                GraphDeltaTokens.Instance.Set(_account.Id, NormalizeDeltaCursorKey(folderRawId), latestDeltaLink);
            return results;
        }

        /// <summary>
        /// Concatenates a fixed base, the mailbox prefix, the escaped folder id and fixed path and
        /// query text. A date filter is appended only when options is non-null and has SinceDate.
        /// </summary>
        private string BuildDeltaUrl(string folderRawId, EmailFetchOptions? options)
        {
            var sb = new System.Text.StringBuilder(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458743632));
            sb.Append(GetMailboxRequestUrlPrefix());
            sb.Append(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458737454));
            // EscapeDataString percent-encodes characters such as '/', '+' and '=' so a raw id
            // can't split or alter the path.
            sb.Append(Uri.EscapeDataString(folderRawId));
            sb.Append(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744374));
            sb.Append(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744405));
            
            if (options != null)
            {
                if (options.SinceDate.HasValue)
                {
                    // The date is converted to UTC and formatted with the invariant culture, so
                    // the filter text doesn't depend on the local time zone or culture.
                    var sinceText = options.SinceDate.Value.ToUniversalTime().ToString(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744505), CultureInfo.InvariantCulture);
                    sb.Append(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744540));
                    sb.Append(sinceText);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds an EmailMessageInfo from one message object. Missing or wrong-typed properties
        /// become empty strings, false, DateTime.MinValue or the default enum values, and Size
        /// stays zero. A missing or empty id, or any exception during parsing, returns null.
        /// </summary>
        private static EmailMessageInfo? ParseMessageInfo(JsonElement message)
        {
            try
            {
                string uniqueId = message.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458737936), out var idEl) && idEl.ValueKind == JsonValueKind.String ? idEl.GetString() ?? string.Empty : string.Empty;
                if (string.IsNullOrEmpty(uniqueId)) return null;

                // One surrounding pair of angle brackets is removed from the Message-ID, so
                // "<abc@host>" becomes "abc@host".
                string messageId = message.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458735884), out var messageIdEl) && messageIdEl.ValueKind == JsonValueKind.String 
                    ? StripAngleBrackets(messageIdEl.GetString() ?? string.Empty) : string.Empty;
                    
                string subject = message.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458737140), out var subjectEl) && subjectEl.ValueKind == JsonValueKind.String ? subjectEl.GetString() ?? string.Empty : string.Empty;
                
                // Only a JSON true sets these flags. False, null, another type or a missing
                // property leave them false.
                bool hasAttachments = message.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736145), out var attachmentsEl) && attachmentsEl.ValueKind == JsonValueKind.True;
                bool isRead = message.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458735644), out var isReadEl) && isReadEl.ValueKind == JsonValueKind.True;

                var info = new EmailMessageInfo
                {
                    UniqueId = uniqueId,
                    MessageId = messageId,
                    Subject = subject,
                    ReceivedDate = ParseDateTime(message, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458737146)),
                    SentDate = ParseDateTime(message, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458735908)),
                    HasAttachments = hasAttachments,
                    Importance = ParseImportance(message),
                    Flags = ConvertFlags(isRead, ParseFlagStatus(message)),
                    Size = 0
                };

                // Sender is assigned only when both nested objects are present. Otherwise it keeps
                // the value left by the object initializer.
                if (message.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458735927), out var fromEl) && fromEl.ValueKind == JsonValueKind.Object &&
                    fromEl.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458735930), out var addressEl) && addressEl.ValueKind == JsonValueKind.Object)
                {
                    string senderName = addressEl.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458738665), out var nameEl) && nameEl.ValueKind == JsonValueKind.String ? nameEl.GetString() ?? string.Empty : string.Empty;
                    string senderAddress = addressEl.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458735957), out var emailEl) && emailEl.ValueKind == JsonValueKind.String ? emailEl.GetString() ?? string.Empty : string.Empty;
                    info.Sender = new EmailAddress(senderName, senderAddress);
                }

                return info;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns DateTime.MinValue for a missing, non-string, empty or unparsable value, so
        /// callers check a single sentinel. AssumeUniversal with AdjustToUniversal reads text
        /// without an offset as UTC and returns a UTC-kind value.
        /// </summary>
        private static DateTime ParseDateTime(JsonElement element, string propertyName)
        {
            if (!element.TryGetProperty(propertyName, out var valueEl) || valueEl.ValueKind != JsonValueKind.String) return DateTime.MinValue;
            var text = valueEl.GetString();
            if (string.IsNullOrEmpty(text)) return DateTime.MinValue;
            if (!DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var parsed)) return DateTime.MinValue;
            return parsed;
        }


        /// <summary>
        /// The value is lowercased before comparison, so case differences don't matter. A missing
        /// or unrecognised value is Normal.
        /// </summary>
        private static EmailImportance ParseImportance(JsonElement message)
        {
            if (!message.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744580), out var importanceEl) || importanceEl.ValueKind != JsonValueKind.String) return EmailImportance.Normal;
            var importance = importanceEl.GetString()?.ToLowerInvariant();
            if (importance == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744597)) return EmailImportance.High;
            if (importance == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744600)) return EmailImportance.Low;
            return EmailImportance.Normal;
        }

        /// <summary>
        /// Returns null when the flag object or its status string is absent, and NotFlagged for any
        /// unrecognised status. ConvertFlags therefore receives null and NotFlagged as distinct
        /// inputs.
        /// </summary>
        private static GraphFlagStatus? ParseFlagStatus(JsonElement message)
        {
            if (!message.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744610), out var flagEl) || flagEl.ValueKind != JsonValueKind.Object) return null;
            if (!flagEl.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744629), out var statusEl) || statusEl.ValueKind != JsonValueKind.String) return null;
            var status = statusEl.GetString()?.ToLowerInvariant();
            if (status == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458743088)) return GraphFlagStatus.Flagged;
            if (status == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744646)) return GraphFlagStatus.Complete;
            return GraphFlagStatus.NotFlagged;
        }
        /// <summary>
        /// Scans the extensions array for the first entry whose id matches the fixed value,
        /// ignoring case, and whose verb string parses as an integer. That entry alone decides the
        /// result: true only for 102 or 103, and later entries are not examined.
        /// </summary>
        public static bool ParseLastVerbExecutedIsReply(JsonElement msg)
        {
            if (!msg.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744661), out var extsEl) || extsEl.ValueKind != JsonValueKind.Array) return false;
            foreach (var ext in extsEl.EnumerateArray())
            {
                if (ext.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458737936), out var idEl)
                    && idEl.ValueKind == JsonValueKind.String
                    && string.Equals(idEl.GetString(), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744689), StringComparison.OrdinalIgnoreCase)
                    && ext.TryGetProperty(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458737212), out var verbEl)
                    && verbEl.ValueKind == JsonValueKind.String
                    && int.TryParse(verbEl.GetString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var verbInt))
                {
                    return verbInt == 102 || verbInt == 103;
                }
            }
            return false;
        }

        private static string StripAngleBrackets(string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            var trimmed = value.Trim();
            // Whitespace is trimmed first, and brackets are removed only when both ends have one:
            // " <x> " gives "x", while "<x" is returned trimmed but otherwise unchanged.
            if (trimmed.Length >= 2 && trimmed[0] == '<' && trimmed[trimmed.Length - 1] == '>') return trimmed.Substring(1, trimmed.Length - 2);
            return trimmed;
        }

        public async Task<EmailMessage?> GetFullMessageAsync(string folderPath, string messageUniqueId, CancellationToken ct = default) {
            // The path is resolved to a raw folder id before the fetch, and the literal true is
            // passed through to FetchFullMessageAsync unchanged.
            string rawId = ResolveRawFolderId(folderPath);
            return await FetchFullMessageAsync(rawId, messageUniqueId, true, ct);
        }

        public async Task<EmailMessage?> FindMessageByMessageIdAsync(string messageId, CancellationToken ct = default) {
            // Searches by Internet Message-ID, so no folder path is resolved.
            return await FindByInternetMessageIdAsync(messageId, ct);
        }

        /// <summary>Scan every mail folder for copies matching
        /// <paramref name="messageId"/> and soft-delete each by moving it
        /// to Deleted Items. Returns the count actually moved.</summary>
        public async Task<int> DeleteMessageCopiesByMessageIdAsync(string messageId, CancellationToken ct = default) {
            int targets = 0;
            try {
                // The count from this first call decides whether to go on. Any exception or a zero
                // count returns 0 before the Deleted Items folder is resolved.
                targets = await MoveCopiesByMessageIdAsync(messageId, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458738893), ct);
            } catch { return 0; }
            if (targets == 0) return 0;
            try {
                string? deletedRawId = await GetDeletedItemsRawIdAsync();
                // With no Deleted Items id, nothing more is attempted and 0 is returned. Otherwise
                // the second call's count is the result.
                if (string.IsNullOrEmpty(deletedRawId)) return 0;
                int committed = await MoveCopiesByMessageIdAsync(messageId, deletedRawId, ct);
                if (_account != null)
                    DeletedItemsCache.DropEntriesForGuid($"{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744731)}{_account.Id}");
                return committed;
            } catch { return 0; }
        }

        public async Task<string> MoveMessageAsync(string sourceFolder, string messageUniqueId, string destFolder, string messageId, CancellationToken ct = default) {
            // The destination path is resolved to a raw id, and the move is addressed by the
            // message's unique id. The returned string comes from MoveMessageByIdAsync.
            string rawDest = ResolveRawFolderId(destFolder);
            return await MoveMessageByIdAsync(messageUniqueId, rawDest, ct);
        }

        public async Task<string> CopyMessageAsync(string sourceFolder, string messageUniqueId, string destFolder, string messageId, CancellationToken ct = default) {
            // Resolves the destination the same way as MoveMessageAsync and returns whatever
            // CopyMessageByIdAsync returns.
            string rawDest = ResolveRawFolderId(destFolder);
            return await CopyMessageByIdAsync(messageUniqueId, rawDest, ct);
        }

        public async Task<byte[]> GetMessageMimeAsync(string folderPath, string messageUniqueId, CancellationToken ct = default) {
            // Downloads the message's raw MIME bytes by its unique id. The access token is awaited
            // inside the factory, so each request it builds carries a token fetched at that
            // moment.
            byte[] data = await SendGraphRequestAsync(async httpClient => {
                var req = new HttpRequestMessage(HttpMethod.Get, $"{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458738102)}{GetMailboxRequestUrlPrefix()}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458738104)}{Uri.EscapeDataString(messageUniqueId)}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458738112)}");
                req.Headers.Add(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744783), $"{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458744706)}{await GetAccessTokenAsync(ct)}");
                return req;
            }, ct);
            return data;
        }
    }
}
