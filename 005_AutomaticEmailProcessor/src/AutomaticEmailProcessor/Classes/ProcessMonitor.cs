/*
 * Keeps one hidden Word automation instance in static fields and hands it out on request.
 * GetNewWordApplication first checks whether the process recorded for that instance is still
 * alive. If the process is gone, it starts a fresh instance with alerts switched off and finds its
 * process by comparing winword process IDs before and after creation. ExitWord quits the instance
 * and clears the cache, so the next request creates a new one. No exception escapes these methods,
 * and most are written to the error log.
 */
using aep = CysaVik;
using o365v = Microsoft.Office.Interop.Excel;
using o365w = Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

namespace AutomaticEmailProcessor.Classes
{
    public class ProcessMonitor
    {
        public static readonly ProcessMonitor Instance = new ProcessMonitor();

        /// <summary>
        /// Cached Word instance shared by all callers; it is null before the first request, after
        /// ExitWord and after a detected ended process.
        /// </summary>
        private static o365w.Application _word = null;
        /// <summary>
        /// Process ID of the cached instance, or -1 when none was identified. At -1 the liveness
        /// check is skipped and a non-null _word is returned as is.
        /// </summary>
        private static int _pid = -1;

        // Stellt sicher, dass Word ausgeführt wird, indem es zuerst nach der Instanz gesucht wird und anschließend versucht wird es neu zu starten
        private static void EnsureWordApplicationIsRunning()
        {
            // Wenn der Instanz ein Prozess zugewiesen ist der abgestürzt ist, ist diese ungültig
            if (_pid != -1)
            {
                try
                {
                    // GetProcessById throws when no process has that ID, so a vanished process
                    // lands in the catch and also drops the instance.
                    var process = Process.GetProcessById(_pid);

                    if (process == null || process.HasExited)
                    {
                        _word = null;
                    }
                }
                catch
                {
                    _word = null;
                }
            }

            // Wenn die Instanz ungültig ist, suchen oder neu anlegen
            if (_word == null)
            {
                try
                {
                    var applicationWasRunning = false;

                    // Zunächst nach der bestehenden Instanz suchen
                    o365w.Application application = null;

                    try
                    {
                        // Failing to find a running Word is an expected outcome here, so the
                        // exception is ignored and application stays null.
                        application = Marshal.GetActiveObject("Word.Application") as o365w.Application;
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        applicationWasRunning = application != null;

                        if (application == null)
                        {
                            // When no Word is running, a helper instance is started here; it is
                            // quit further down once the dedicated instance exists.
                            application = (o365w.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046")));
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // IDs der existierenden Prozesse holen
                    var previousProcessIds = new List<int>();

                    try
                    {
                        // Snapshot of winword process IDs taken before the dedicated instance
                        // starts. If this call fails, the list stays empty and every Word process
                        // counts as new below.
                        previousProcessIds = aep.AppData.GetProcessIds("winword");
                    }
                    catch (Exception exception)
                    {
                        aep.ErrorLog.Instance.Add(new aep.ErrorLogItem(exception));
                    }

                    // Neue Instanz erzeugen
                    var word = (o365w.Application)Activator.CreateInstance(
                            Type.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046")));
                    // The dedicated instance runs hidden and suppresses Word's alert messages.
                    word.Visible = false;
                    word.DisplayAlerts = o365w.WdAlertLevel.wdAlertsNone;
                    _word = word;

                    try
                    {
                        // Wenn die Anzahl existierender Prozesse sich erhöht hat, ist die PID dieser Prozess
                        var newProcessIds = aep.AppData.GetProcessIds("winword").Where(p => !previousProcessIds.Contains(p)).ToList();

                        // Exactly one new ID is taken as the instance's process. For example,
                        // before {100} and after {100, 240} gives 240, while zero or two new IDs
                        // give -1.
                        _pid = newProcessIds.Count == 1 ? newProcessIds.First() : -1;
                    }
                    catch (Exception exception)
                    {
                        aep.ErrorLog.Instance.Add(new aep.ErrorLogItem(exception));
                    }

                    // Only the helper started above is quit; a Word instance that was already
                    // running is left open.
                    if (!applicationWasRunning)
                    {
                        application.Quit();
                    }
                }
                catch (Exception exception)
                {
                    aep.ErrorLog.Instance.Add(new aep.ErrorLogItem(exception));
                }
            }
        }

        /// <summary>
        /// Returns the cached instance while its process is alive and creates one only otherwise.
        /// The result can be null if creation failed.
        /// </summary>
        public static o365w.Application GetNewWordApplication()
        {
            EnsureWordApplicationIsRunning();

            return _word;
        }

        public static void ExitWord()
        {
            try
            {
                _word?.Quit();
                // The reset follows Quit, so if Quit throws, _word keeps its reference.
                _word = null;
            }
            catch (Exception exception)
            {
                aep.ErrorLog.Instance.Add(new aep.ErrorLogItem(exception));
            }
        }
    }
}
