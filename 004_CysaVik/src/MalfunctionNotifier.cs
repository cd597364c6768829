/*
 * Provides fallback channels for a processing standstill and its recovery. A standstill produces a
 * persistent UI error notification plus a Windows event log warning, and recovery produces a
 * persistent info notification. An optional outage summary can be built to append as details. Each
 * channel catches and logs its own exceptions, so a failing UI notification does not stop the
 * event log entry.
 */
using System;
using System.Diagnostics;

namespace CysaVik
{
    public static class MalfunctionNotifier
    {
        public static void EmitStillstandBackupChannels(int silentMinutes, string toastSource, string details = null)
        {
            string text = string.Format(SharedGlobalStrings.MalfunctionToastNachricht, silentMinutes);
            // Details follow after a single line break.
            if (!String.IsNullOrWhiteSpace(details)) text += Environment.NewLine + details;

            try
            {
                UINotificationItems.Instance.AddErrorPersistent(text, SharedGlobalStrings.MalfunctionBetreff, toastSource);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
            }

            WriteToEventLog(text);
        }

        public static string BuildOutageDetails()
        {
            try
            {
                // Passes a span of 30 minutes to the summary builder; a null result or any
                // exception yields an empty string, so callers can append the result without
                // checks.
                return AccountOutageEscalation.Instance.BuildOutageSummary(TimeSpan.FromMinutes(30)) ?? String.Empty;
            }
            catch
            {
                return String.Empty;
            }
        }

        public static void EmitRecoveryToast(string toastSource)
        {
            try
            {
                UINotificationItems.Instance.AddInfoPersistent(SharedGlobalStrings.MalfunctionRecoveryNachricht, SharedGlobalStrings.MalfunctionRecoveryTitel, toastSource);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
            }
        }

        public static void WriteToEventLog(string message)
        {
            // On non-Windows platforms nothing is written and nothing is logged.
            if (!OperatingSystem.IsWindows()) return;
            try
            {
                using EventLog eventLog = new EventLog("Application");
                eventLog.Source = "Application";
                // The entry prefixes the message with the app name and version plus the
                // malfunction subject, and is written at Warning level.
                eventLog.WriteEntry($"{AppData.AppNamePlusVersion} - {SharedGlobalStrings.MalfunctionBetreff}{Environment.NewLine}{message}", EventLogEntryType.Warning);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "EventLog falls nicht zugriefbar, um Storungsmeldung zu schreiben"));
            }
        }
    }
}
