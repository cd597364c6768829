/*
 * Clears the email log in both the processor's database and the local one. When a processor
 * process is detected, ResetLogDB asks it through IPCData to clear its own database and polls for
 * confirmation. Otherwise it clears the processor database and the transfer folder itself. In both
 * cases the local database is cleared afterwards.
 */
using System;
using System.IO;
using System.Threading;
using CysaVik;

namespace AutomaticEmailProcessor.Services
{

    public class LogDbResetManager
    {
        /// <summary>
        /// 15000 ms at 100 ms per poll gives at most 150 checks before the wait gives up.
        /// </summary>
        private const int ProcessorTimeoutMs = 15000;
        private const int PollIntervalMs = 100;

        public static bool ResetLogDB()
        {
            try
            {
                bool isProcessorRunning = AppData.GetProcessCount("AutomaticEmailProcessor") > 0
                    || BackupManager.GetIsProcessorRunningBeyondOwnSession(out _);

                if (isProcessorRunning)
                {
                    // Finished is reset before the request is raised, so a flag left true by an
                    // earlier reset cannot end this wait at once.
                    IPCData.LogDbResetFinished = false;
                    IPCData.RequestLogDbReset = true;

                    int waited = 0;
                    while (!IPCData.LogDbResetFinished && waited < ProcessorTimeoutMs)
                    {
                        Thread.Sleep(PollIntervalMs);
                        waited += PollIntervalMs;
                    }

                    // A timeout is only logged: the local database is still cleared and true is
                    // returned.
                    if (!IPCData.LogDbResetFinished)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(new Exception($"Processor did not clear database within {ProcessorTimeoutMs / 1000} seconds"), string.Empty));
                    }
                }
                else
                {
                    ClearProcessorDatabaseDirectly();
                }

                LocalEmailInfos.Instance.ClearDatabase();

                return true;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                return false;
            }
        }

        // Clears the processor-owned database while the processor is idle, and empties the transfer folder
        // so stale mailbox entries are not imported back into the freshly cleared log.
        private static void ClearProcessorDatabaseDirectly()
        {
            // Same file name as the local database, but in the processor's app-data folder.
            string processorDbPath = Path.Combine(AppData.GetAppDataPath("AutomaticEmailProcessor"), "EmailInfos.db");
            // When the processor database does not exist, the method returns here and the transfer
            // folder is left untouched.
            if (!File.Exists(processorDbPath)) { return; }

            try
            {
                using EmailInfosDatabase db = new EmailInfosDatabase(processorDbPath);
                db.DeleteAll();
                db.Vacuum();
                db.Checkpoint();
            }
            catch (Exception ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty)); }

            EmailInfosTransferWriter.Instance.ClearTransferFiles();
        }
    }
}
