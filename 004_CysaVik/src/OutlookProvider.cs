/*
 * Keeps one shared Outlook COM automation instance for the process and rebuilds it when a check of
 * the Inbox fails or hangs. GetOutlookInstance first checks the cached instance on a separate STA
 * thread that it waits on for at most 20 seconds. If that check fails, InitializeOutlook recreates
 * the application, killing a hung Outlook process first when needed. It then retries getting the
 * session and Inbox, and copies the MAPI object into the RDO sessions. Progress goes to the static
 * IPCData given to SetIPCData, and all state is static, so every caller shares the same instance.
 */
using Microsoft.Office.Interop.Outlook;
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace CysaVik
{
    public class OutlookProvider
    {
        /// <summary>
        /// Null until an initialization succeeds, and reset to null by FreeOutlookInstance after a
        /// failed one.
        /// </summary>
        private static OutlookInstance _outlookInstance;
        /// <summary>
        /// Optional; while it is null, NotifyOC does nothing.
        /// </summary>
        private static IPCData _ipcData;

        public OutlookProvider()
        { }

        public static void SetIPCData(IPCData ipcData)
        {
            _ipcData = ipcData;
        }

        public static OutlookInstance GetOutlookInstance(bool assignRDOSessions = true)
        {
            // Stays true only when the check thread neither returns nor throws before the join
            // times out, which is treated as a hung Outlook. Any exception in the check clears it,
            // including one caused by a null cached instance.
            bool dysfunctional = true;

            Thread thr = new Thread(() =>
            {
                try
                {
                    _outlookInstance.OutlookApplication.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
                    dysfunctional = false;
                }
                catch
                {
                    dysfunctional = false;
                }
            });

            thr.SetApartmentState(ApartmentState.STA);
            thr.Start();

            // Join gives up after 20 seconds without stopping the thread, so a hung check keeps
            // running in the background.
            thr.Join(20 * 1000);

            try
            {
                if (dysfunctional)
                {
                    throw new System.Exception();
                }

                // Repeats the check on the calling thread, so an instance that answers but fails
                // also leads to reinitialization.
                _outlookInstance.OutlookApplication.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
            }
            catch
            {
                // Passing dysfunctional as crashed makes InitializeAplication kill the Outlook
                // process first.
                InitializeOutlook(assignRDOSessions, dysfunctional);
            }

            // Can be null when reinitialization failed.
            return _outlookInstance;
        }

        private static void InitializeOutlook(bool assignRDOSessions, bool crashed)
        {
            try
            {
                _outlookInstance = new OutlookInstance(true);

                InitializeAplication(crashed);

                if (_outlookInstance?.OutlookApplication == null)
                {
                    FreeOutlookInstance();
                    return;
                }

                DateTime now = DateTime.Now;

                System.Threading.Thread.Sleep(500);

                dynamic session = null;

                // Up to 30 attempts with a 1-second pause after each failure except the last. A
                // session that never becomes ready is abandoned after about 29 seconds of pauses,
                // and only the last failure is logged.
                int maxRetries = 30;

                for (int retryCount = 0; retryCount < maxRetries; retryCount++)
                {
                    try
                    {
                        // Every attempt restamps the creation time and marks IPC as waiting; the
                        // flag is cleared after the loop whatever the outcome.
                        NotifyOC(now, true);

                        _outlookInstance.OutlookNameSpace = _outlookInstance.OutlookApplication.Session;

                        session = _outlookInstance.OutlookNameSpace.MAPIOBJECT;

                        _outlookInstance.OutlookNameSpace.GetDefaultFolder(OlDefaultFolders.olFolderInbox);

                        Accounts _accounts = _outlookInstance.OutlookNameSpace.Accounts;

                        break;
                    }
                    catch (System.Exception ex)
                    {
                        if (retryCount < maxRetries - 1)
                        {
                            System.Threading.Thread.Sleep(1000);
                        }
                        else
                        {
                            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                        }

                        // Clearing both lets the check after the loop see that every attempt
                        // failed.
                        _outlookInstance.OutlookNameSpace = null;
                        session = null;
                    }
                }
                NotifyOC(now, false);

                if (_outlookInstance.OutlookNameSpace == null || session == null)
                {
                    FreeOutlookInstance();
                    return;
                }

                if (assignRDOSessions)
                {
                    // Both RDO sessions get the same MAPI object, taken from the Outlook
                    // namespace.
                    _outlookInstance.Session.MAPIOBJECT = session;
                    _outlookInstance.SessionForThread.MAPIOBJECT = session;
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                FreeOutlookInstance();

                // The date is ignored here, because the false branch of NotifyOC only clears the
                // waiting flag.
                NotifyOC(DateTime.MinValue, false);
            }
        }

        private static void InitializeAplication(bool crashed)
        {
            // Ends true when Outlook must be killed: either crashed was passed in, or the creation
            // thread did not finish within 20 seconds.
            bool success = crashed;

            if (crashed)
            {
                try
                {
                    AppData.KillProcess(MCStrings.OutlookProcess);
                    // The throw exists only to produce an exception for the error log.
                    throw new System.Exception(MCStrings.OutlookNotCreated);
                }
                catch (System.Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }
            }

            if (!success)
            {
                success = true;

                Thread thr = new Thread(() =>
                {
                    try
                    {
                        _outlookInstance.OutlookApplication = (Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(MCStrings.OutlookIdentificationNumber)));
                        // Both branches set false, so true after the join means the thread is
                        // still blocked.
                        success = false;
                    }
                    catch
                    {
                        success = false;
                    }
                });

                thr.SetApartmentState(ApartmentState.STA);
                thr.Start();

                thr.Join(20 * 1000);
            }


            if (success)
            {
                try
                {
                    AppData.KillProcess(MCStrings.OutlookProcess);
                    throw new System.Exception(MCStrings.OutlookNotCreated);
                }
                catch (System.Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }
            }


            // Creation runs again on the calling thread in every path, replacing any instance the
            // worker thread stored.
            try
            {
                _outlookInstance.OutlookApplication = (Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(MCStrings.OutlookIdentificationNumber)));
            }
            catch (System.Exception ex)
            {
                // Exceptions with this HResult are dropped without logging.
                if (ex.HResult != -2147221021)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }
            }
        }

        private static void FreeOutlookInstance()
        {
            if (_outlookInstance != null)
            {
                _outlookInstance.AssignNullToValues();
                _outlookInstance = null;
                OutlookHelper.Collect();
            }
        }

        /// <summary>
        /// With pIsLoaded true it records nowDate and marks the IPC consumer as waiting for
        /// Outlook; with false it only clears the waiting flag.
        /// </summary>
        internal static void NotifyOC(DateTime nowDate, bool pIsLoaded)
        {
            if (_ipcData != null)
            {
                if (pIsLoaded)
                {
                    _ipcData.OutlookCreationTime = nowDate;
                    _ipcData.WaitingForOutlookReadyness = true;
                }
                else
                {
                    _ipcData.WaitingForOutlookReadyness = false;
                }
            }
        }
    }
}
