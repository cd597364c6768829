using System.Collections.Generic;

namespace CysaVik;

/// <summary>
/// Wertet nach der Verarbeitung einer E-Mail Fehler auf zwei Ebenen aus:
///
///   1. EmailProcessingResult.ErrorMessage — Pipeline-/Exception-Fehler (HasError=True).
///
///   2. TaskResults mit ProcessStatus=Error — Task-logischer Fehler, der
///      NICHT als Exception fliegt, sondern am Task-Ende als Error markiert wird.
///      Diese Fehler stehen nur im TaskResult.ErrorMessage.
///
/// Jede Zeile wird in DiagnosticsLog geschrieben.
/// </summary>
public static class TaskFailureDiagnostics
{
    /// <summary>
    /// Subjects longer than this are cut to exactly this many characters and get "..." appended, so
    /// a 100-character subject becomes 80 characters plus "...", 83 in all.
    /// </summary>
    public const int cMaxSubjectLength = 80;

    /// <summary>
    /// Returns one line for the pipeline error, if any, then one line per task in Error state. A
    /// null result yields an empty list rather than an exception.
    /// </summary>
    public static List<string> BuildLines(EmailProcessingResult emailResult)
    {
        var lines = new List<string>();

        if (emailResult == null)
        {
            return lines;
        }

        // The full mail subject takes precedence. The discovered message info is used only when
        // the full mail or its subject is null.
        var subject = emailResult.FullEmail?.Subject ?? emailResult.DiscoveredEmail?.MessageInfo?.Subject ?? string.Empty;
        var truncatedSubject = CleanAndTruncateSubject(subject);

        // 1. Exception-Ebene (pipeline-weit)
        if (emailResult.HasError && !string.IsNullOrWhiteSpace(emailResult.ErrorMessage))
        {
            lines.Add("[Task-Fehler] Betreff: \"" + truncatedSubject + "\" | Ursache: " + emailResult.ErrorMessage.Trim());
        }

        // 2. Task-Ebene (task-logisch)
        if (emailResult.ProfileResults == null)
        {
            return lines;
        }

        foreach (var profileResult in emailResult.ProfileResults)
        {
            if (profileResult?.TaskResults == null)
            {
                continue;
            }

            foreach (var task in profileResult.TaskResults)
            {
                // Tasks in any status other than Error are skipped, as are null entries, so
                // successful tasks never produce a line.
                if (task == null || task.ProcessStatus != TaskProcessStatus.Error)
                {
                    continue;
                }

                // Task-Caption: "<Typename>:" — mit final-Doppelpunkt entfernt
                var caption = (task.GetLogCaptionText() ?? string.Empty).Trim().TrimEnd(':').Trim();
                if (caption.Length == 0)
                {
                    // When a task has no caption, its type name is used, with the "_ejdTask"
                    // suffix removed wherever it occurs in the name.
                    caption = task.GetType().Name.Replace("_ejdTask", string.Empty);
                }

                // An empty task error still produces a line, so a failed task is never silently
                // dropped from the log.
                var taskError = string.IsNullOrWhiteSpace(task.ErrorMessage) ? "(keine Fehlerbeschreibung)" : task.ErrorMessage.Trim();

                lines.Add($"[Task-Fehler] Profil \"{profileResult.ProfileName}\" / Task \"{caption}\" | {taskError} | Betreff: \"{truncatedSubject}\"");
            }
        }

        return lines;
    }

    /// <summary>
    /// Any exception thrown while building or writing the lines is swallowed, so a diagnostics
    /// failure cannot abort mail processing.
    /// </summary>
    public static void Log(EmailProcessingResult emailResult)
    {
        try
        {
            foreach (var line in BuildLines(emailResult))
            {
                DiagnosticsLog.WriteLine(line);
            }
        }
        catch
        {
            // Silent-Fail — dieses Logging darf niemals den Lauf beeinflussen.
        }
    }

    private static string CleanAndTruncateSubject(string subject)
    {
        subject = (subject ?? string.Empty).Trim();

        if (subject.Length > cMaxSubjectLength)
        {
            // The cut is made after trimming, so leading and trailing whitespace never counts
            // toward the 80 characters.
            return subject[..cMaxSubjectLength] + "...";
        }

        return subject;
    }
}
