/*
 * Launches an external program named in ExecutionOptions, but only when RunProgram is set and
 * ProgramFilename is not blank. ExecuteRunProgram runs it once per task. It fills the parameter
 * string from the task's file path and from the mail's properties, then records the outcome on the
 * task. ExecuteSubsequentlyRunProgram passes the parameter with no placeholder filling and only
 * logs failures. Neither method waits for the started process to exit.
 */
using PatagamesPdfProcessing;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CysaVik;
using CysaVik.Classes;
using EML_Bearbeiter.Classes.PlaceholderResolver;

namespace CysaVik
{
    public class ExecutionManager
    {
        public static void ExecuteRunProgram(ExecutionOptions executionOptions, MailWrapper mailWrapper, IGetTaskDataFullname taskData)
        {
            if (executionOptions.RunProgram && !string.IsNullOrWhiteSpace(executionOptions.ProgramFilename))
            {
                try
                {
                    string filePathName = taskData.FullPath;
                    string folderPath = Path.GetDirectoryName(taskData.FullPath);

                    // Appends a trailing separator in the style the path already uses: forward if
                    // it contains one, otherwise backward. For example, "C:\mail" becomes
                    // "C:\mail\".
                    folderPath = folderPath.Contains(AEP_Strings.PathDelimiterForward)
                        ? folderPath.Insert(folderPath.Length, AEP_Strings.PathDelimiterForward)
                        : folderPath.Insert(folderPath.Length, AEP_Strings.PathDelimiterBackward);

                    string filename = Path.GetFileName(taskData.FullPath);

                    // If the user's parameter already contains quote characters, the values are
                    // inserted bare. Otherwise each one is wrapped in quotes so that a path
                    // containing spaces stays a single argument.
                    bool surroundingQuotationUsed = executionOptions.ProgramParameter.Contains(AEP_Strings.QuoteString);
                    if (!surroundingQuotationUsed)
                    {
                        filePathName = AEP_Strings.QuoteString + filePathName + AEP_Strings.QuoteString;
                        folderPath = AEP_Strings.QuoteString + folderPath + AEP_Strings.QuoteString;
                        filename = AEP_Strings.QuoteString + filename + AEP_Strings.QuoteString;
                    }

                    string parameter = executionOptions.ProgramParameter.Replace(AEP_Strings.ff_pathAndFilename, filePathName).Replace(AEP_Strings.ff_path, folderPath).Replace(AEP_Strings.ff_filename, filename);
                    // Mail placeholders are resolved after the file tokens. Single-digit values
                    // are zero-padded.
                    parameter = PlaceholderReplacer.GetEmailPropertiesReplaced(parameter, mailWrapper, replaceInvisiblePlaceholder: true, padSingleDigitsWithZeroes: true);

                    // replace allowed characters
                    if (!surroundingQuotationUsed)
                        parameter = parameter.Replace(AEP_Strings.ff_quote, string.Empty);
                    // Unlike the subsequent variant, UseShellExecute is left at its default here,
                    // even when hidden.
                    ProcessStartInfo startInfo = new ProcessStartInfo()
                    {
                        Arguments = parameter,
                        FileName = executionOptions.ProgramFilename,
                        WindowStyle = executionOptions.RunHidden ? ProcessWindowStyle.Hidden : ProcessWindowStyle.Normal,
                        CreateNoWindow = executionOptions.RunHidden
                    };

                    // The Process object is disposed right after Start without waiting for exit.
                    // So the Success status set afterwards only means the launch did not throw.
                    using (Process exeProcess = new Process())
                    {
                        exeProcess.StartInfo = startInfo;
                        exeProcess.Start();
                    }

                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                }
                catch (Exception ex)
                {
                    taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                    // Prefers the inner exception's message, since it usually names the underlying
                    // cause.
                    taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                    ErrorLog.Instance.Add(new Classes.ExceptionHandling.ErrorLogItem(ex, Tooltips.TooltipExceptionMessageNotLocalized));
                }
            }
        }

        /// <summary>
        /// Runs without a task or mail, so the parameter reaches the program as configured, apart
        /// from removing ff_quote tokens.
        /// </summary>
        public static void ExecuteSubsequentlyRunProgram(ExecutionOptions executionOptions)
        {
            if (executionOptions.RunProgram && !string.IsNullOrWhiteSpace(executionOptions.ProgramFilename))
            {
                try
                {
                    string parameter = executionOptions.ProgramParameter;

                    // Tested on the configured parameter, mirroring the quoting rule of
                    // ExecuteRunProgram.
                    if (!executionOptions.ProgramParameter.Contains(AEP_Strings.QuoteString))
                        parameter = parameter.Replace(AEP_Strings.ff_quote, string.Empty);

                    ProcessStartInfo startInfo = new ProcessStartInfo()
                    {
                        FileName = executionOptions.ProgramFilename,
                        Arguments = parameter,
                        WindowStyle = executionOptions.RunHidden ? ProcessWindowStyle.Hidden : ProcessWindowStyle.Normal,
                        CreateNoWindow = executionOptions.RunHidden,
                    };
                    if (executionOptions.RunHidden)
                    {
                        // Shell execution is switched on only for hidden runs. Visible runs keep
                        // the default.
                        startInfo.UseShellExecute = true;
                    }

                    using (Process exeProcess = new Process())
                    {
                        exeProcess.StartInfo = startInfo;
                        exeProcess.Start();
                    }
                }
                catch (Exception ex)
                {
                    // There is no task status to update here, so a failure is only written to the
                    // error log.
                    ErrorLog.Instance.Add(new Classes.ExceptionHandling.ErrorLogItem(ex, Tooltips.TooltipExceptionMessageNotLocalized));
                }
            }
        }
    }
}
