/*
 * Downloads files linked from an email body into a configured folder and returns one result record
 * per URL, plus a record for each early exit. ExecuteAsync picks a body and extracts URLs by
 * regex. It keeps the URLs that match a prefix and skips excluded parts, then resolves the
 * destination once. For each URL it derives a file name, applies the filters and the save
 * blacklist, and resolves name collisions. It then downloads through the replaceable
 * DownloadBytesAsync delegate, writes and verifies the file, and runs the copy and execution
 * options. Per-URL exceptions are caught so later URLs still run; cancellation ends the loop and
 * appends a summary record.
 */
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace CysaVik;

public class TaskExecutorDownload : ITaskExecutor
{
   /// <summary>
   /// One client is shared by all instances and calls, with a 60 second timeout per request.
   /// </summary>
   private static readonly HttpClient _http = CreateHttpClient(TimeSpan.FromSeconds(60));

   /// <summary>
   /// A match stops at whitespace, quotes or angle brackets, so a link inside href="..." ends at
   /// its closing quote. Trailing punctuation is trimmed later.
   /// </summary>
   private static readonly Regex _urlRegex = new(
       @"\bhttps?://[^\s""'<>]+",
       RegexOptions.IgnoreCase | RegexOptions.Compiled);


   /// <summary>
   /// Assigning another function replaces the network fetch for every URL this instance processes.
   /// </summary>
   public Func<string, CancellationToken, Task<byte[]>> DownloadBytesAsync { get; set; } = DefaultDownloadBytesAsync;

   private static HttpClient CreateHttpClient(TimeSpan timeout)
   {
      HttpClient c = SecureHttpClientFactory.Create();
      c.Timeout = timeout;
      return c;
   }

   public async Task<List<TaskData>> ExecuteAsync(ProcessingContext context, TaskExecutionContext services, CancellationToken ct = default)
   {
      // Settings of any other task type produce an empty list, not an error record.
      if (context.CurrentTask is not TaskSettingsDownload ts)
         return [];

      List<TaskData> results = [];

      // With no prefixes no URL could ever match, so this ends with a single error record.
      if (string.IsNullOrWhiteSpace(ts.UrlPrefixes))
      {
         results.Add(new TaskDataDownload
         {
            TaskSettingsId = ts.Id,
            ProcessStatus = TaskProcessStatus.Error,
            ErrorMessage = SharedGlobalStrings.Task_KeineUrlPraefixeAngegeben
         });

         return results;
      }

      List<string> prefixes = ParsePrefixes(ts.UrlPrefixes);
      List<string> excludedParts = ParsePrefixes(ts.ExcludedUrlParts);

      string textBody = context.Email?.TextBody;
      string htmlBody = context.Email?.HtmlBody;
      // The text body wins whenever it has content, and the HTML body is searched only when it is
      // blank, with its entities decoded so a link keeps its plain '&'. With neither body, the
      // regex runs on an empty string and the result is NoMatch.
      string body = !string.IsNullOrWhiteSpace(textBody) ? textBody : !string.IsNullOrWhiteSpace(htmlBody) ? System.Net.WebUtility.HtmlDecode(htmlBody) : string.Empty;

      List<string> urls = [.. _urlRegex.Matches(body).Cast<System.Text.RegularExpressions.Match>()
         .Select(m => m.Value.TrimEnd('.', ',', ')', ']'))
         .Distinct(StringComparer.OrdinalIgnoreCase)
         .Where(u => prefixes.Any(p => u.StartsWith(p, StringComparison.OrdinalIgnoreCase)))
         .Where(u => !excludedParts.Any(x => u.Contains(x, StringComparison.OrdinalIgnoreCase)))];

      if (urls.Count == 0)
      {
         results.Add(new TaskDataDownload
         {
            TaskSettingsId = ts.Id,
            ProcessStatus = TaskProcessStatus.NoMatch,
            ErrorMessage = SharedGlobalStrings.Task_KeinePassendenUrlsImBody
         });

         return results;
      }

      // Placeholders are replaced before drive mapping, so the mapping sees the final path text.
      string destination = DriveMappingResolver.Instance.Resolve(PlaceholderReplacer.Replace(ts.DestinationFolder, context));
      context.ProtectedPathSegments = PathLengthLimiter.CollectFixedPatternSegments(ts.DestinationFolder, ts.FileNamePattern);

      // The existence check runs only when required and the destination is not empty. The outcome
      // status is configurable, and a message is attached only when that status is Error.
      if (ts.DestinationFolderMustExist && !string.IsNullOrEmpty(destination) && !Directory.Exists(destination))
      {
         TaskDataDownload selfieData = new()
         {
            TaskSettingsId = ts.Id,
            ProcessStatus = ts.ProcessStatusIfDestinationFolderNotExists
         };

         if (selfieData.ProcessStatus == TaskProcessStatus.Error)
            selfieData.ErrorMessage = string.Format(SharedGlobalStrings.ZielverzeichnisExistiertNicht, destination);

         results.Add(selfieData);
         return results;
      }

      int processed = 0;
      bool cancelled = false;

      foreach (string url in urls)
      {
         // Cancellation is checked only between URLs; a running download or write observes ct
         // itself.
         if (ct.IsCancellationRequested)
         {
            cancelled = true;
            break;
         }

         TaskDataDownload data = new() { TaskSettingsId = ts.Id, Url = url };

         try
         {
            // The name taken from the URL drives the filters and the blacklist even when a pattern
            // later replaces the whole name, extension included.
            string fileName = GetFileNameFromUrl(url);

            if (!PassesFilter(fileName, ts))
            {
               data.ProcessStatus = TaskProcessStatus.Skipped;
               data.ErrorMessage = SharedGlobalStrings.DownloadDurchFilterAusgeschlossen;
               results.Add(data);
               continue;
            }

            if (FileTypeBlacklist.IsBlocked(fileName, FileTypeBlacklist.GetSaveBlacklist()))
            {
               data.ProcessStatus = TaskProcessStatus.Skipped;
               data.ErrorMessage = SharedGlobalStrings.DownloadDurchSpeichernBlacklistAusgeschlossen;
               results.Add(data);
               continue;
            }

            if (!string.IsNullOrWhiteSpace(ts.FileNamePattern))
               fileName = PlaceholderReplacer.ReplaceInvalidFileNameChars(PlaceholderReplacer.Replace(ts.FileNamePattern, context));

            string savePath = Path.Combine(destination, fileName);
            // An empty result means the existing file must not be touched, so the URL is skipped.
            savePath = StorageManager.GetFinalPath(savePath, ts.FileExistsAction, context);

            if (string.IsNullOrEmpty(savePath))
            {
               data.ProcessStatus = TaskProcessStatus.Skipped;
               data.ErrorMessage = SharedGlobalStrings.DateiExistiertBereits;
               results.Add(data);
               continue;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(savePath)!);
            byte[] content = await DownloadBytesAsync(url, ct);
            await FileHelper.WriteAllBytesFlushedAsync(savePath, content, ct);

            // Verification compares the saved file with the downloaded byte count. A failure is
            // recorded as an error, and the mark, copies and execution steps are skipped.
            if (!FileHelper.VerifySavedFile(savePath, content.Length))
            {
               data.ProcessStatus = TaskProcessStatus.Error;
               data.ErrorMessage = string.Format(SharedGlobalStrings.DateiNichtGespeichertVerifikation, savePath);
               results.Add(data);
               continue;
            }

            MarkOfTheWeb.ApplyIfEnabled(savePath);

            data.DestinationPath = savePath;
            data.ProcessStatus = TaskProcessStatus.Success;
            results.Add(data);

            // Copies run only after the success record is added, and the helper appends its own
            // records to results.
            if (ts.FileCopyOptions.Active && ts.FileCopyOptions.Destinations.Count > 0)
               FileCopyHelper.CopyToAdditionalDestinations(savePath, ts.FileCopyOptions, context, ts.Id, results);

            // Without a profile, the id falls back to 0 and the name to empty. The last argument
            // joins profile id, separator and task type.
            ExecutionOptionsExecutor.ExecuteIfConfigured(ts.ExecutionOptions, savePath, data, context.Profile?.General?.Id ?? 0, context.Profile?.General?.Name ?? string.Empty, $"{context.Profile?.General?.Id}{SharedGlobalStrings.Sep300}{ts.GetTaskType()}");
         }
         catch (Exception ex)
         {
            data.ProcessStatus = TaskProcessStatus.Error;
            // The inner exception's message is preferred because it is usually the more specific
            // one.
            data.ErrorMessage = string.Format(SharedGlobalStrings.UnerwarteterFehler, (ex.InnerException ?? ex).Message);

            // The record may already be in the list when a copy or execution step threw after
            // success. The check avoids a duplicate, while the existing entry is switched to
            // Error.
            if (!results.Contains(data))
               results.Add(data);

            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
         }

         // Skipped and failed URLs count too, so the cancellation message reports processed of
         // total, e.g. 3 of 7.
         processed++;
      }

      if (cancelled)
      {
         results.Add(new TaskDataDownload
         {
            TaskSettingsId = ts.Id,
            ProcessStatus = TaskProcessStatus.Error,
            ErrorMessage = string.Format(SharedGlobalStrings.VerarbeitungAbgebrochenNachEintraegen, processed, urls.Count)
         });
      }

      return results;
   }

   private static List<string> ParsePrefixes(string prefixes)
   {
      if (string.IsNullOrWhiteSpace(prefixes))
         return [];

      return [.. prefixes.Split(['\r', '\n'], StringSplitOptions.RemoveEmptyEntries)
         .Select(line => line.Trim())
         .Where(line => line.Length > 0)];
   }

   private static string GetFileNameFromUrl(string url)
   {
      try
      {
         Uri uri = new(url);
         string segment = uri.Segments.LastOrDefault()?.Trim('/') ?? string.Empty;

         if (!string.IsNullOrEmpty(segment) && segment.Contains('.'))
         {
            // Path.GetFileName drops anything before a separator that unescaping may have
            // produced.
            string name = Path.GetFileName(Uri.UnescapeDataString(segment));

            if (name.Contains('.') && name.Trim('.').Length > 0)
               return name;
         }
      }
      catch
      {
         // Unparsable URLs fall through to a generated file name.
      }

      return Guid.NewGuid().ToString() + ".bin";
   }

   /// <summary>
   /// Four independent substring tests, each ignored when its setting is empty. The extension
   /// includes its dot and matching is by substring, so "doc" also accepts ".docx".
   /// </summary>
   private static bool PassesFilter(string fileName, TaskSettingsDownload ts)
   {
      string nameWithoutExt = Path.GetFileNameWithoutExtension(fileName);
      string ext = Path.GetExtension(fileName);

      if (!string.IsNullOrEmpty(ts.FilterFileName) && !nameWithoutExt.Contains(ts.FilterFileName, StringComparison.OrdinalIgnoreCase))
         return false;

      if (!string.IsNullOrEmpty(ts.FilterFileNameExclude) && nameWithoutExt.Contains(ts.FilterFileNameExclude, StringComparison.OrdinalIgnoreCase))
         return false;

      if (!string.IsNullOrEmpty(ts.FilterFileExtension) && !ext.Contains(ts.FilterFileExtension, StringComparison.OrdinalIgnoreCase))
         return false;

      if (!string.IsNullOrEmpty(ts.FilterFileExtensionExclude) && ext.Contains(ts.FilterFileExtensionExclude, StringComparison.OrdinalIgnoreCase))
         return false;

      return true;
   }

   /// <summary>
   /// GetByteArrayAsync throws on a non-success status, which lands in the per-URL catch as an
   /// error record.
   /// </summary>
   public static async Task<byte[]> DefaultDownloadBytesAsync(string url, CancellationToken ct) => await _http.GetByteArrayAsync(url, ct);
}
