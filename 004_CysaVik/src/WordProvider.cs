using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading;
using Word = Microsoft.Office.Interop.Word;

namespace CysaVik
{
    /// <summary>
    /// Keeps a single hidden Word instance per process in static fields, so all callers share it
    /// and a replacement affects every caller.
    /// </summary>
    public class WordProvider
    {
        public WordProvider()
        { }

        private static Word.Application wordO = null;
        /// <summary>
        /// -1 means the process of the current instance is unknown; the liveness check and the kill
        /// are then skipped.
        /// </summary>
        private static int wordProcessId = -1;

        /// <summary>
        /// Returns an instance of wordO
        /// </summary>
        /// <returns></returns>
        public static Word.Application GetWordInstance()
        {
            // Recreates the instance first if its process has exited or no longer answers COM
            // calls, so callers get a usable object or null if creation failed.
            ValidateWordInstance();
            return wordO;
        }

        /// <summary>
        /// Quits the current wordO instance
        /// </summary>
        public static void ExitWord()
        {
            try
            {
                if (wordO != null)
                {
                    // Quit can throw if the process is already gone; the field is cleared only on
                    // success, and the process id stays set.
                    wordO.Quit();
                    wordO = null;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Kills the latest wordO instance process
        /// </summary>
        public static void KillLatestWordProcess()
        {
            if (wordProcessId != -1)
            {
                Process wordP = null;
                try
                {
                    wordP = Process.GetProcessById(wordProcessId);
                    // The reference is dropped before the kill so no later call goes to a dead COM
                    // server.
                    wordO = null;
                    KillProcessAndChildren(wordP);
                }
                catch
                {
                    wordO = null;
                    // GetProcessById throws when the id is no longer running; wordP is then null
                    // and the kill call does nothing.
                    KillProcessAndChildren(wordP);
                }
                wordProcessId = -1;
            }
        }

        /// <summary>
        /// Validates if the instance of wordO is still alive
        /// </summary>
        private static void ValidateWordInstance()
        {
            if (wordProcessId != -1)
            {
                Process wordP = null;

                try
                {                    
                    wordP = Process.GetProcessById(wordProcessId);
                    // When GetProcessById succeeds, wordP is never null here; the real test is
                    // HasExited.
                    if (wordP == null || wordP.HasExited)
                    {
                        wordO = null;
                        KillProcessAndChildren(wordP);
                    }
                    else
                    {
                        // Touching a property is a cheap probe: if the COM server hangs or died,
                        // the call throws and the catch below discards the instance.
                        var languageO = wordO.Language;                        
                    }
                }
                catch
                {
                    wordO = null;
                    KillProcessAndChildren(wordP);
                }
            }

            if (wordO == null)
            {
                // Reset before creating so a failed creation does not leave a stale id pointing at
                // an unrelated process.
                wordProcessId = -1;

                GetNewWordInstance();
            }
        }

        /// <summary>
        /// Gets a new instance of wordO
        /// </summary>
        private static void GetNewWordInstance()
        {
            try
            {
                var wordIsRunning = false;
                var wordO_Existing = default(Word.Application);
                var wordPId_Existing = -1;

                // get a possibly existing instance of wordO
                try
                {
                    wordO_Existing = Marshal.GetActiveObject(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049789814"))) as Word.Application;
                }
                catch (Exception) { }

                // try to create a new instance of wordO
                try
                {
                    // If an instance was already running, it belongs to someone else and is left
                    // untouched.
                    wordIsRunning = wordO_Existing != null;
                    if (wordO_Existing == null)
                    {
                        // The process ids are snapshotted before the throwaway instance starts, so
                        // the new process can be found by difference.
                        var availableProcessIdList = GetAvailableProcessIdList();
                        wordO_Existing = (Word.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049771516")))));
                        wordPId_Existing = GetNewProcessId(availableProcessIdList);
                    }
                }
                catch (Exception) { }

                // Second snapshot taken after the first instance exists, so the difference
                // afterwards isolates only the hidden instance created next.
                var availableProcessIdList2 = GetAvailableProcessIdList();

                var wordO_New = (Word.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049771516")))));
                // Hidden and silenced so that automation is never blocked by dialogs.
                wordO_New.Visible = false;
                wordO_New.DisplayAlerts = Word.WdAlertLevel.wdAlertsNone;

                wordO = wordO_New;

                // Get ID of the newly generated wordO instance
                wordProcessId = GetNewProcessId(availableProcessIdList2);

                // Kill the existing instance of wordO
                if (!wordIsRunning)
                {
                    try
                    {
                        wordO_Existing.Quit();
                    }
                    catch
                    {
                    }

                    KillProcessAndChildren(Process.GetProcessById(wordPId_Existing));
                }

                // Gives the new instance time to settle before the first call uses it.
                Thread.Sleep(AppData.GetWordPause());
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            }
        }

        /// <summary>
        /// Kills the given process
        /// </summary>
        private static void KillProcessAndChildren(Process processExisting)
        {
            if (processExisting != null)
            {
                // Short delay so a Quit issued just before can finish before the process is
                // killed.
                Thread.Sleep(100);
                try
                {
                    processExisting.Kill();
                    processExisting.Refresh();
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Gets the list of Ids of available processes for Microsoft Word
        /// </summary>
        /// <returns>List, which contains the Ids of available processes for Microsoft Word</returns>
        private static List<int> GetAvailableProcessIdList()
        {
            var availableProcessIdList = new List<int>();
            try
            {
                // On failure the list stays empty, so GetNewProcessId then sees every current
                // process as new.
                availableProcessIdList = AppData.GetProcessIds(CryptoUtils.Decrypt(EncryptionSources.ApplicationSpecific, Convert.ToInt32("2049771395")));
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
            }
            return availableProcessIdList;
        }        

        /// <summary>
        /// Gets the ID of the last Microsoft Word process
        /// </summary>
        /// <param name="availableProcessIdListOld">List of available Microsoft Word processes before starting a new process</param>
        /// <returns>ID of the last Microsoft Word process</returns>
        private static int GetNewProcessId(List<int> availableProcessIdListOld)
        {
            var availableProcessIdList = GetAvailableProcessIdList().Except(availableProcessIdListOld).ToList();
            // Returns -1 unless exactly one new process appeared; if another Word process starts
            // at the same time, the id stays unknown rather than guessing wrong.
            if (availableProcessIdList.Count != 1)
                return -1;

            return availableProcessIdList.First();
        }
    }
}
