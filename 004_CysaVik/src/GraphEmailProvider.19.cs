/*
 * Deletes and updates mail messages over HTTP, fetching a bearer token from _tokenProvider before
 * each request. The DELETE path hands the response to EnsureSuccessAsync and then
 * HandleResponseAsync. The PATCH path checks the status itself and turns a not-found item into
 * MessageNotFoundException.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Win32;
using Rebex;
using Rebex.Mail;
using Rebex.Net;

namespace CysaVik;
public partial class GraphEmailProvider : IEmailProvider, IDisposable
{
    public async Task DeleteMessageAsync(string messageId, CancellationToken ct = default)
    {
        // A fresh token is requested on each call, and AllowInteractiveAuth decides whether the
        // provider may prompt.
        string accessToken = await _tokenProvider.GetAccessTokenAsync(ct, AllowInteractiveAuth);
        using var req = new HttpRequestMessage(HttpMethod.Delete, BaseUrl + "/messages/" + messageId);

        req.Headers.Authorization = new("Bearer", accessToken);

        var resp = await _http.SendAsync(req, ct);
        await EnsureSuccessAsync(resp, ct);
        await HandleResponseAsync(resp, ct);
    }

    public async Task MoveMessageAsync(EmailMessageFlags flags, string folderPath, CancellationToken ct = default)
    {
        var folderId = GetFolderIdForFlags(flags, true, true);
        // A null folder id means no folder matches these flags, so no request is sent.
        if (folderId == null)
            return;
        await PatchMessageAsync($"{GetRootDirectory()}/{folderPath}", folderId, ct);
    }

    public async Task<string> PatchMessageAsync(string messageId, string json, CancellationToken ct = default)
    {
        string accessToken = await _tokenProvider.GetAccessTokenAsync(ct, AllowInteractiveAuth);

        using var req = new HttpRequestMessage(HttpMethod.Patch, BaseUrl + "/messages/" + messageId);

        req.Headers.Authorization = new("Bearer", accessToken);
        req.Content = new StringContent(json, Encoding.UTF8, "application/json");

        var resp = await _http.SendAsync(req, ct);
        if(resp.IsSuccessStatusCode == false)
        {
            string txt;
            try
            {
                // If the body can't be read, the text falls back to empty, so the status-based
                // exception below is still thrown.
                txt = await resp.Content.ReadAsStringAsync(ct);
            }
            catch {
                txt = string.Empty;
            }
            // A 404 whose body lacks "ErrorItemNotFound" falls through to the generic
            // HttpRequestException.
            if(resp.StatusCode == System.Net.HttpStatusCode.NotFound && txt.IndexOf("ErrorItemNotFound", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                throw new MessageNotFoundException(txt);
            }
            throw new HttpRequestException($"Graph PATCH failed for {messageId}: {(int)resp.StatusCode} {resp.StatusCode}\n{txt}");
        }
       // On success the raw response body is returned unparsed.
       return await resp.Content.ReadAsStringAsync(ct);

    }

}
