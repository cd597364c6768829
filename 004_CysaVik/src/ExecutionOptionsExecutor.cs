/*
 * Starts a configured external program for a saved file, either at once or, for run-once options,
 * by queueing it for a later batch run. ExecuteIfConfigured first drops unconfigured options and
 * executable files. It then either records a DeferredEntry in the shared, lock-guarded queue, or
 * expands placeholders in the program path and arguments and launches right away. FlushDeferred
 * drains that queue and launches each entry with its stored program and parameters, without
 * expanding them. Every launch goes through the replaceable StartProcess delegate, and launch
 * failures are logged instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace CysaVik
{
    /// <summary>
    /// Executes external programs after a task has completed.
    /// Placeholders like &lt;%FileName%&gt; are expanded for the file actually created.
    /// </summary>
    public static class ExecutionOptionsExecutor
    {
        /// <summary>
        /// Snapshot of a run-once registration; the profile id and name are kept only so
        /// FlushDeferred can report which profile a failed program belonged to.
        /// </summary>
        private sealed class DeferredEntry
        {
            public ExecutionOptions Options = null!;
            public int ProfileId;
            public string ProfileName = string.Empty;
        }

        /// <summary>
        /// Test hook: can be replaced with a fake to avoid actually starting processes.
        /// </summary>
        public static Func<ProcessStartInfo, Process?> StartProcess = startInfo => Process.Start(startInfo);
        /// <summary>
        /// Keys are compared case-insensitively, so "C:\Tool.exe|-x" and "c:\tool.exe|-X" count as
        /// the same run-once program. Every read and write of this queue goes through
        /// mDeferredLock.
        /// </summary>
        private static readonly Dictionary<string, DeferredEntry> mDeferredQueue = new Dictionary<string, DeferredEntry>(System.StringComparer.OrdinalIgnoreCase);
        private static readonly object mDeferredLock = new object();

        public static void ClearDeferredQueue()
        {
            lock (mDeferredLock)
            {
                mDeferredQueue.Clear();
            }
        }

        public static int DeferredCount
        {
            get { lock (mDeferredLock) return mDeferredQueue.Count; }
        }

        /// <summary>
        /// Returns quietly whenever nothing should run. A launch error is logged, and when taskData
        /// is given it also sets that task to Error and appends the message to its ErrorMessage
        /// with "; ". The started process is not waited for.
        /// </summary>
        public static void ExecuteIfConfigured(
            ExecutionOptions options,
            string savedFilePath,
            TaskData taskData,
            int profileId = 0,
            string profileName = "",
            string deferralKey = null)
        {
            if (options == null || !options.RunProgram)
                return;

            if (string.IsNullOrWhiteSpace(options.ProgramFilename))
                return;

            // This check comes before the run-once branch, so an executable saved file also stops
            // a run-once program from being queued.
            if (!string.IsNullOrEmpty(savedFilePath) && FileTypeBlacklist.IsExecutable(savedFilePath))
            {
                ErrorLog.Instance.Add(new ErrorLogItem()
                {
                    ExceptionMessage = "Executable will not be handed to a program (GDPdU-exclusion): " + savedFilePath,
                });

                if (taskData != null)
                {
                    var message = string.Format(SharedGlobalStrings.Task_AusfuehrbareDateiNichtWeitergereicht, Path.GetFileName(savedFilePath));
                    taskData.ErrorMessage = string.IsNullOrEmpty(taskData.ErrorMessage)
                        ? message
                        : taskData.ErrorMessage + "; " + message;
                }

                return;
            }

            // Run-once programs are only registered here, even when savedFilePath is empty; they
            // run later via FlushDeferred without any placeholder expansion.
            if (options.RunOnlyOnce)
            {
                // Without an explicit deferralKey, two configurations with the same program and
                // parameters share one queue slot.
                var key = !string.IsNullOrEmpty(deferralKey)
                    ? deferralKey
                    : options.ProgramFilename + "|" + options.ProgramParameter;
                lock (mDeferredLock)
                {
                    // First one wins: a key carries a single program.
                    if (!mDeferredQueue.ContainsKey(key))
                    {
                        mDeferredQueue[key] = new DeferredEntry
                        {
                            Options = options,
                            ProfileId = profileId,
                            ProfileName = profileName ?? string.Empty,
                        };
                    }
                }
                return;
            }

            // An immediate run needs a file to expand placeholders against, so with no saved path
            // nothing starts.
            if (string.IsNullOrEmpty(savedFilePath))
                return;

            // The program path gets plain text substitution with no quoting, unlike the arguments
            // below.
            var expandedProgram = ExpandPlaceholders(options.ProgramFilename, savedFilePath);
            // Drive mapping is resolved at execution time, after the placeholders.
            var programPath = DriveMappingResolver.Instance.Resolve(expandedProgram);
            var arguments = ExpandArgumentPlaceholders(options.ProgramParameter ?? string.Empty, savedFilePath);

            try
            {
                // With UseShellExecute false, FileName is started directly and CreateNoWindow
                // takes effect for hidden runs.
                var startInfo = new ProcessStartInfo
                {
                    FileName = programPath,
                    Arguments = arguments,
                    UseShellExecute = false,
                    CreateNoWindow = options.RunHidden,
                    WindowStyle = options.RunHidden ? System.Diagnostics.ProcessWindowStyle.Hidden : System.Diagnostics.ProcessWindowStyle.Normal,
                };
                StartProcess(startInfo);
            }
            catch (Exception ex)
            {
                if (taskData != null)
                {
                    taskData.ProcessStatus = TaskProcessStatus.Error;
                    // The inner exception's message is used when there is one.
                    var errorMessage = (ex.InnerException ?? ex).Message;
                    taskData.ErrorMessage = string.IsNullOrEmpty(taskData.ErrorMessage)
                        ? errorMessage
                        : taskData.ErrorMessage + "; " + errorMessage;
                }
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Runs all deferred ONCE programs and empties the queue. An already-deferred
        /// program is NOT executed a second time. Returns one error entry per failing
        /// program (successful ONCE programs are not reported).
        /// </summary>
        public static List<DeferredProgramError> FlushDeferred()
        {
            List<DeferredEntry> entries;
            var errors = new List<DeferredProgramError>();
            // The queue is copied and cleared under the lock, and processes are started outside
            // it, so programs registered during a flush wait for the next flush.
            lock (mDeferredLock)
            {
                if (mDeferredQueue.Count == 0)
                    return errors;

                // Deterministic order: sorted by key.
                entries = mDeferredQueue
                    .OrderBy(pair => pair.Key)
                    .Select(pair => pair.Value)
                    .ToList();
                mDeferredQueue.Clear();
            }

            foreach (var entry in entries)
            {
                var entryOptions = entry.Options;
                try
                {
                    // Unlike the immediate path, UseShellExecute follows RunHidden here, and
                    // ProgramParameter is passed as stored, so any placeholders in it stay
                    // unreplaced.
                    var startInfo = new ProcessStartInfo
                    {
                        FileName = DriveMappingResolver.Instance.Resolve(entryOptions.ProgramFilename),
                        Arguments = entryOptions.ProgramParameter ?? string.Empty,
                        CreateNoWindow = entryOptions.RunHidden,
                        WindowStyle = entryOptions.RunHidden ? ProcessWindowStyle.Hidden : ProcessWindowStyle.Normal,
                        UseShellExecute = entryOptions.RunHidden,
                    };
                    StartProcess(startInfo);
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                    // One error is recorded per failing entry and the loop goes on, so one failure
                    // does not stop the later entries.
                    errors.Add(new DeferredProgramError
                    {
                        ProfileId = entry.ProfileId,
                        ProfileName = entry.ProfileName,
                        ProgramFilename = entryOptions.ProgramFilename ?? string.Empty,
                        ErrorMessage = (ex.InnerException ?? ex).Message,
                    });
                }
            }

            return errors;
        }

        /// <summary>
        /// Replaces the three placeholders in this order: full path, then directory, then file
        /// name. For C:\out\a.pdf they become C:\out\a.pdf, C:\out and a.pdf. Null text comes back
        /// as an empty string.
        /// </summary>
        private static string ExpandPlaceholders(string text, string filePath)
        {
            if (string.IsNullOrEmpty(text))
                return text ?? string.Empty;

            // The three documented placeholders.
            var directory = Path.GetDirectoryName(filePath) ?? string.Empty;
            var fileName = Path.GetFileName(filePath) ?? string.Empty;
            return text
                .Replace(FileTypeBlacklist.PFileName, filePath)
                .Replace(FileTypeBlacklist.PPath, directory)
                .Replace(FileTypeBlacklist.PName, fileName);
        }

        /// <summary>
        /// Expands the placeholders in a command line. A value outside of quotes
        /// is inserted as one quoted argument; inside quotes it is inserted as is.
        /// </summary>
        private static string ExpandArgumentPlaceholders(string text, string filePath)
        {
            if (string.IsNullOrEmpty(text))
                return text ?? string.Empty;

            var values = new Dictionary<string, string>
            {
                [FileTypeBlacklist.PFileName] = filePath,
                [FileTypeBlacklist.PPath] = Path.GetDirectoryName(filePath) ?? string.Empty,
                [FileTypeBlacklist.PName] = Path.GetFileName(filePath) ?? string.Empty,
            };
            // Longer keys are tried first, so if one placeholder is a prefix of another, the
            // longer one wins.
            var keys = values.Keys.Where(k => !string.IsNullOrEmpty(k)).OrderByDescending(k => k.Length).ToList();

            var result = new StringBuilder();
            // The quote state follows only quote characters in the template itself; quotes inside
            // inserted values never toggle it.
            var inQuotes = false;
            var i = 0;
            while (i < text.Length)
            {
                var key = keys.FirstOrDefault(k => string.CompareOrdinal(text, i, k, 0, k.Length) == 0);
                if (key != null)
                {
                    // Outside quotes, a value such as C:\out\a b.pdf becomes "C:\out\a b.pdf",
                    // which keeps the spaces inside one argument. Inside quotes, the template
                    // already supplies the quotes.
                    result.Append(inQuotes ? values[key] : QuoteArgument(values[key]));
                    i += key.Length;
                    continue;
                }
                if (text[i] == '"')
                    inQuotes = !inQuotes;
                result.Append(text[i]);
                i++;
            }
            return result.ToString();
        }

        /// <summary>
        /// Quotes one argument using the Windows command-line rule that backslashes are literal
        /// unless they come before a quote. Runs of backslashes before an embedded quote or before
        /// the closing quote are therefore doubled.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            var result = new StringBuilder("\"");
            var backslashes = 0;
            foreach (var c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                }
                else
                {
                    // For x\" the pending single backslash becomes three before the quote, giving
                    // x\\\" inside the quotes.
                    if (c == '"')
                        result.Append('\\', backslashes + 1);
                    backslashes = 0;
                }
                result.Append(c);
            }
            // A trailing backslash is doubled so it cannot escape the closing quote: C:\dir\
            // becomes "C:\dir\\".
            result.Append('\\', backslashes);
            result.Append('"');
            return result.ToString();
        }
    }
}
