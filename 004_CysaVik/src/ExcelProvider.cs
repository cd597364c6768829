/*
 * Creates a hidden Excel automation instance and reports whether an Excel process was already
 * running beforehand. It first looks for a running instance and starts one if none is found. It
 * then always creates a separate instance for the caller, quitting the first one only when it was
 * started here. Errors in the early probes are swallowed or logged. A later failure is logged and
 * returned as a message with a false result.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace CysaVik
{
    public class ExcelProvider
    {
        public static bool TryGetNewExcelApplication(out Microsoft.Office.Interop.Excel.Application excelApplication, out bool wasRunning, out String errorMsg)
        {
            excelApplication = null;
            wasRunning = false;
            errorMsg = String.Empty;
            try
            {
                bool isRunning = false;
                Microsoft.Office.Interop.Excel.Application excel = null;
                // The process list is read before any instance is started here.
                var processIds = new System.Collections.Generic.List<int>();
                try
                {
                    processIds = AppData.GetProcessIds("excel");
                    wasRunning = processIds.Any();
                }
                catch (Exception e) { ErrorLog.Instance.Add(new ErrorLogItem(e, String.Empty)); }
                try
                {
                    // Throws when no Excel instance is registered as running; the empty catch
                    // leaves excel null, so the next block starts one.
                    excel = Marshal.GetActiveObject("Excel.Application") as Microsoft.Office.Interop.Excel.Application;
                }
                catch (Exception) { }
                try
                {
                    isRunning = excel != null;
                    if (excel == null)
                    {
                        excel = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                    }
                }
                catch (Exception) { }
                // This second instance is the one handed back, independent of whichever instance
                // was found or started above.
                var excelApp = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                excelApp.Visible = false;
                excelApplication = excelApp;
                if (!isRunning)
                {
                    excel.Quit();
                }
                Thread.Sleep(AppData.GetWordPause());
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e, String.Empty));
                errorMsg = (e.InnerException ?? e).Message;
            }
            // True only when an instance was created and no exception message was recorded.
            return excelApplication != null && String.IsNullOrEmpty(errorMsg);
        }
    }
}
