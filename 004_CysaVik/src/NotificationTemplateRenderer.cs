/*
 * Renders a notification template's subject and bodies by filling placeholders with the status
 * text, profile name, stored file and folder paths, and error details taken from a profile match
 * result. Render collects the stored paths and error text through the public helpers and loads
 * them into a ProcessingContext's content placeholders. It then runs PlaceholderReplacer over the
 * subject and the body. The storage path link placeholder is handled separately afterwards,
 * because its output differs between the subject, HTML bodies and plain-text bodies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace CysaVik
{
  public static class NotificationTemplateRenderer
  {
    public const string PlaceholderStatus = "<Status>";
    public const string PlaceholderProfileName = "<ProfileName>";
    public const string PlaceholderStoragePath = "<StoragePath>";
    public const string PlaceholderStorageFile = "<StorageFile>";
    public const string PlaceholderStoragePathLink = "<StoragePathLink>";
    public const string PlaceholderErrorTask = "<ErrorTask>";
    public const string PlaceholderErrorMessage = "<ErrorMessage>";

    public class RenderedNotification
    {
      public string Subject { get; set; } = string.Empty;
      public string TextBody { get; set; } = string.Empty;
      public string HtmlBody { get; set; } = string.Empty;
    }

    public static RenderedNotification Render(
      NotificationTemplate template,
      string statusText,
      Profile profile,
      EmailMessage? originalEmail,
      ProfileMatchResult? result,
      string errorMessage)
    {
      RenderedNotification rendered = new RenderedNotification();

      // A null template returns a result whose subject and bodies are all empty strings rather
      // than throwing.
      if (template == null)
      {
        return rendered;
      }

      List<string> storedFiles = CollectStoredFiles(result);
      // Takes the parent directory of each stored path and drops any whose lookup throws or
      // returns null or empty; duplicates are removed ignoring case, so C:\Out\a.pdf and
      // C:\out\b.pdf yield only C:\Out.
      List<string> storedFolders = storedFiles
        .Select(x =>
        {
          try
          {
            return Path.GetDirectoryName(x);
          }
          catch
          {
            return null;
          }
        })
        .Where(x => !string.IsNullOrEmpty(x))
        .Distinct(StringComparer.OrdinalIgnoreCase)
        .ToList();

      // A missing original email is replaced by an empty EmailMessage, so the replacer always
      // receives a non-null email.
      ProcessingContext ctx = new ProcessingContext
      {
        Email = originalEmail ?? new EmailMessage(),
        Profile = profile
      };

      ctx.ContentPlaceholders.Add((PlaceholderStatus, statusText ?? string.Empty));
      ctx.ContentPlaceholders.Add((PlaceholderProfileName, profile?.General?.Name ?? string.Empty));
      ctx.ContentPlaceholders.Add((PlaceholderStoragePath, string.Join(Environment.NewLine, storedFolders)));
      ctx.ContentPlaceholders.Add((PlaceholderStorageFile, string.Join(Environment.NewLine, storedFiles)));
      ctx.ContentPlaceholders.Add((PlaceholderErrorTask, BuildErrorTaskLabel(result)));
      ctx.ContentPlaceholders.Add((PlaceholderErrorMessage, BuildErrorMessageText(result, errorMessage)));

      string renderedSubject = PlaceholderReplacer.Replace(template.Subject ?? string.Empty, ctx);
      // The link placeholder is not among the context placeholders. In the subject, folders are
      // joined with tabs, which FlattenToSingleLine leaves intact.
      renderedSubject = renderedSubject.Replace(PlaceholderStoragePathLink, string.Join('\t', storedFolders));
      rendered.Subject = FlattenToSingleLine(renderedSubject);

      string renderedBody = PlaceholderReplacer.Replace(template.Body ?? string.Empty, ctx);

      // The link placeholder is stripped before the HTML check so that its own angle brackets
      // cannot affect the result.
      if (OutgoingBodyHelper.LooksLikeHtml(renderedBody.Replace(PlaceholderStoragePathLink, string.Empty)))
      {
        // Folder links are inserted before normalization, so the text body derived from the HTML
        // also carries them. The third returned value is not used.
        renderedBody = renderedBody.Replace(PlaceholderStoragePathLink, BuildHtmlFolderLinks(storedFolders));
        (string textBody, string htmlBody, _) = OutgoingBodyHelper.NormalizeAdditionalText(renderedBody);
        rendered.TextBody = textBody;
        rendered.HtmlBody = htmlBody;
      }
      else
      {
        // On the plain-text path HtmlBody stays empty, and folders are listed one per line.
        rendered.TextBody = renderedBody.Replace(PlaceholderStoragePathLink, string.Join(Environment.NewLine, storedFolders));
      }

      return rendered;
    }

    /// <summary>
    /// Collects all stored paths (files or folders) from successful Save Attachment/Save Email/Download tasks.
    /// </summary>
    public static List<string> CollectStoredFiles(ProfileMatchResult? result)
    {
      List<string> storedPaths = new List<string>();

      if (result?.TaskResults == null)
      {
        return storedPaths;
      }

      foreach (TaskData task in result.TaskResults)
      {
        if (task == null)
        {
          continue;
        }

        // Tasks with Success or NotOverwritten status both contribute their paths; every other
        // status is skipped.
        if (task.ProcessStatus != TaskProcessStatus.Success && task.ProcessStatus != TaskProcessStatus.NotOverwritten)
        {
          continue;
        }

        // Only these three task types carry a destination. Any other type yields null and is
        // skipped below.
        string? destinationPath =
          task is TaskDataSaveAttachments saveTask ? saveTask.DestinationPath :
          task is TaskDataSaveEmail emailTask ? emailTask.DestinationPath :
          task is TaskDataDownload downloadTask ? downloadTask.DestinationPath :
          null;

        if (string.IsNullOrEmpty(destinationPath))
        {
          continue;
        }

        // Duplicates are removed ignoring case, keeping the first spelling seen and the task
        // order.
        if (!storedPaths.Contains(destinationPath, StringComparer.OrdinalIgnoreCase))
        {
          storedPaths.Add(destinationPath);
        }
      }

      return storedPaths;
    }

    /// <summary>
    /// Builds a comma-separated list of task names that terminated with an error.
    /// </summary>
    public static string BuildErrorTaskLabel(ProfileMatchResult? result)
    {
      if (result?.TaskResults == null)
      {
        return string.Empty;
      }

      // Trailing colons and spaces are trimmed from each caption, so "Save Email: " becomes "Save
      // Email". Empty captions and case-insensitive duplicates are dropped.
      List<string> labels = result.TaskResults
        .Where(t => t != null && t.ProcessStatus == TaskProcessStatus.Error)
        .Select(t => t.GetLogCaptionText().TrimEnd(':', ' '))
        .Where(x => !string.IsNullOrEmpty(x))
        .Distinct(StringComparer.OrdinalIgnoreCase)
        .ToList();

      return string.Join(", ", labels);
    }

    /// <summary>
    /// Builds a multi-line error message using per-task error messages first,
    /// falling back to the email processing error message.
    /// </summary>
    public static string BuildErrorMessageText(ProfileMatchResult? result, string errorMessage)
    {
      List<string> messages = new List<string>();

      if (result?.TaskResults != null)
      {
        messages.AddRange(
          result.TaskResults
            .Where(t => t != null && t.ProcessStatus == TaskProcessStatus.Error)
            .Select(t => t.ErrorMessage)
            .Where(x => !string.IsNullOrEmpty(x)));
      }

      // Task messages come first. The processing error is appended only if no task message equals
      // it exactly, and the final Distinct also uses case-sensitive equality.
      if (!string.IsNullOrEmpty(errorMessage) && !messages.Contains(errorMessage))
      {
        messages.Add(errorMessage);
      }

      return string.Join(Environment.NewLine, messages.Distinct());
    }

    /// <summary>
    /// Builds the HTML replacement for StoragePathLink: one link per folder, separated by line breaks.
    /// </summary>
    public static string BuildHtmlFolderLinks(IReadOnlyList<string> folders)
    {
      if (folders == null || folders.Count == 0)
      {
        return string.Empty;
      }

      List<string> links = new List<string>();
      foreach (string folder in folders)
      {
        string encodedPath = WebUtility.HtmlEncode(folder);

        string? fileUri = null;

        try
        {
          fileUri = new Uri(folder).AbsoluteUri;
        }
        catch
        {
        }

        links.Add(fileUri != null ? $"<a href=\"{WebUtility.HtmlEncode(fileUri)}\">{encodedPath}</a>" : encodedPath);
      }

      return string.Join("<br>", links);
    }

    public static string FlattenToSingleLine(string? text)
    {
      if (string.IsNullOrEmpty(text))
      {
        return string.Empty;
      }

      // Each line-break style becomes a tab, and the result is then trimmed. For example,
      // "A\r\nB\n" becomes "A\tB".
      return text
        .Replace("\r\n", "\t")
        .Replace("\r", "\t")
        .Replace("\n", "\t")
        .Trim();
    }
  }
}
