/*
 * Maps mail folder paths to Graph folder ids, loads the mailbox folder tree, and renames folders
 * over authenticated HTTP. GetFoldersAsync checks a per-account cached snapshot at most once per
 * instance. Otherwise it builds the tree from a flat listing, and falls back to a recursive build
 * when that listing is skipped, returns null, or fails validation. A cache restore refills the
 * shared path-to-id maps that ResolveFolderIdAsync consults, and a fresh build stores those maps
 * and the folder list back into the cache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using HtmlAgilityPack;
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using Rebex;
using Rebex.Mail;
using Rebex.Net;

namespace CysaVik
{
    /// <summary>
    /// IEmailProvider implementation backed by the Microsoft Graph API over HTTPS.
    /// </summary>
    public partial class GraphEmailProvider : IEmailProvider, IDisposable
    {
        private async Task<string> ResolveFolderIdAsync(string folderPath, CancellationToken ct)
        {
            // Null or empty paths return at once, with null mapped to an empty string, so no
            // lookup or network call happens.
            if (string.IsNullOrEmpty(folderPath))
                return folderPath ?? string.Empty;

            try
            {
                // The in-memory maps are tried first; only when they miss and the tree is not yet
                // loaded is GetFoldersAsync called, followed by one retry, so an unknown path does
                // not cause repeated fetches.
                if (TryResolveFolderId(folderPath, out string resolved))
                    return resolved;

                if (!_foldersLoaded)
                {
                    await GetFoldersAsync(ct);
                    if (TryResolveFolderId(folderPath, out resolved))
                        return resolved;
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation propagates to the caller, but any other failure during lookup or
                // loading is swallowed.
                throw;
            }
            catch
            {
            }

            // When no id is found, the input path is returned unchanged instead of raising an
            // error.
            return folderPath;
        }

        private async Task<string> GetAndParse(
            string requestUri, CancellationToken ct, string etag = null)
        {
            // A token is requested on every call, and AllowInteractiveAuth decides whether the
            // auth provider may prompt.
            string accessToken = await _authProvider.GetAccessTokenAsync(ct, AllowInteractiveAuth);
            using (var req = new HttpRequestMessage(HttpMethod.Get, requestUri))
            {
                req.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(ProtectedStrings.Get(458743679), accessToken);
                if (!string.IsNullOrEmpty(etag))
                    req.Headers.Add(ProtectedStrings.Get(458743692), etag);
                var rsp = await _httpClient.SendAsync(req, ct);
                // The status is checked before the body is read, so HandleStatus decides how
                // non-success responses surface.
                await HandleStatus(rsp, ct);
                return await rsp.Content.ReadAsStringAsync(ct);
            }
        }

        public async Task<List<EmailFolder>> GetFoldersAsync(CancellationToken ct)
        {
            // The flag is set before the lookup and again on the build path, so the cache is
            // consulted at most once per instance and later calls always rebuild.
            if (UseFolderTreeCache && !_folderTreeCacheChecked && _account != null)
            {
                _folderTreeCacheChecked = true;
                int? cacheMinutes = Options.Instance?.Processing?.GraphFolderListCacheMinutes;
                // A missing setting gives a zero maximum age; a setting of 15 gives a 15-minute
                // window.
                TimeSpan maxAge = TimeSpan.FromMinutes((long)cacheMinutes.GetValueOrDefault());
                if (GraphFolderTreeCache.TryGet(_account.Id, maxAge, out GraphFolderTreeCache.Snapshot snapshot))
                {
                    // Both maps are cleared before copying so that entries from an earlier tree do
                    // not survive the restore.
                    _folderIdsByPath.Clear();
                    _rawFolderIdsByPath.Clear();
                    foreach (KeyValuePair<string, GraphFolderId> entry in snapshot.FolderIdsByPath)
                        _folderIdsByPath[entry.Key] = entry.Value;
                    foreach (KeyValuePair<string, string> entry in snapshot.RawIdsByPath)
                        _rawFolderIdsByPath[entry.Key] = entry.Value;
                    Log(ProtectedStrings.Get(458736315));
                    _foldersFetchedUtc = snapshot.FetchedUtc;
                    _folderTreeIncomplete = snapshot.Incomplete;
                    return snapshot.Folders;
                }
            }

            _folderTreeCacheChecked = true;
            Dictionary<string, string> wellKnownFolderIds = await GetWellKnownFolderIdsAsync(ct);
            // Reset before building so that the flag from a restored snapshot or an earlier build
            // does not carry over.
            _folderTreeIncomplete = false;
            List<EmailFolder> folders = null;

            List<GraphFlatFolder> flatFolders = DisableFlatFolderFetchForTests
                ? null
                : await FetchFlatFoldersAsync(ct);

            if (flatFolders != null)
            {
                // The tree build runs on the thread pool, off the caller's context.
                folders = await Task.Run(() => BuildFolderTreeFromFlat(flatFolders, wellKnownFolderIds), ct);
                Log(ProtectedStrings.Get(458736335));
                // A tree that fails validation is logged and discarded, which sends control to the
                // recursive build below.
                if (!ValidateFolderTree(folders, wellKnownFolderIds))
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(new Exception(ProtectedStrings.Get(458736339)), ProtectedStrings.Get(458736502)));
                    folders = null;
                }
            }

            if (folders == null)
            {
                Log(ProtectedStrings.Get(458736543));
                folders = await Task.Run(() => BuildFolderTreeRecursive(wellKnownFolderIds), ct);
            }

            _foldersLoaded = true;
            _foldersFetchedUtc = DateTime.UtcNow;
            // Without an account there is no cache key, so nothing is stored.
            if (_account != null)
                GraphFolderTreeCache.Store(_account.Id, folders, _folderIdsByPath, _rawFolderIdsByPath, _folderTreeIncomplete);
            return folders;
        }

        public async Task<string> RenameFolderAsync(string folderId, string newName, CancellationToken ct)
        {
            // A null name is sent as an empty string, and the unchanged folder id is returned as
            // the result.
            string body = System.Text.Json.JsonSerializer.Serialize(new { displayName = newName ?? string.Empty });
            await PatchJsonAsync(GetMailboxBaseUrl() + ProtectedStrings.Get(458737715) + folderId, body, ct);
            return folderId;
        }
    }
}
