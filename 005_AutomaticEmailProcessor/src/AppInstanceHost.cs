/*
 * Lazily creates and caches one shared COM automation application object in static fields and
 * tracks the process id it started in. GetApp runs EnsureApp first, which drops the cached object
 * once its recorded process has exited and then builds a replacement. CloseApp runs a command on
 * the cached object and clears it. Failures are written to ErrorLog instead of being thrown, so
 * GetApp can return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Forms;
using CysaVik;

public sealed class AppInstanceHost
{
    public static readonly AppInstanceHost Instance = new AppInstanceHost();

    /// <summary>
    /// Holds -1 when no single process could be tied to the cached app; in that case EnsureApp does
    /// no liveness check and keeps the cached object.
    /// </summary>
    private static int appProcessId = -1;

    private static IAutomationApp app = null;

    private static void EnsureApp()
    {
        // A lookup that throws, such as for an id with no running process, also counts as exited.
        if (appProcessId != -1)
        {
            try
            {
                System.Diagnostics.Process appProcess = System.Diagnostics.Process
                    .GetProcessById(appProcessId);
                if (appProcess == null || appProcess.HasExited)
                {
                    app = null;
                }
            }
            catch
            {
                app = null;
            }
        }

        if (app == null)
        {
            try
            {
                bool wasRunning = false;

                IAutomationApp sharedApp = null;
                try
                {
                    // Attaching to a registered running object is tried first, and a failure just
                    // leaves sharedApp null.
                    sharedApp =
                        Marshal.GetActiveObject(
                            StringResourceDecoder
                                .GetString(-1819883239)) as
                            IAutomationApp;
                }
                catch (Exception)
                {
                }

                try
                {
                    // Records whether an instance already existed, which decides the RunCommand
                    // call on sharedApp further down.
                    wasRunning = sharedApp != null;
                    if (sharedApp == null)
                    {
                        sharedApp =
                            (IAutomationApp)
                            Activator.CreateInstance(Marshal
                                .GetTypeFromCLSID(new Guid(
                                    StringResourceDecoder
                                        .GetString(-1819883216))));
                    }
                }
                catch (Exception)
                {
                }

                // Process ids are snapshotted before newApp is created, so the process it starts
                // can be found by difference.
                List<int> knownProcessIds = new List<int>();
                try
                {
                    knownProcessIds = AppData
                        .GetProcessIds(StringResourceDecoder
                            .GetString(-1819883193));
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }

                IAutomationApp newApp =
                    (IAutomationApp)Activator
                        .CreateInstance(
                            Marshal.GetTypeFromCLSID(
                                new Guid(StringResourceDecoder
                                    .GetString(-1819883216))));
                // Set before the object is cached, so every caller of GetApp receives it already
                // configured.
                newApp.IsEnabled = false;
                newApp.dje_zV3U834TEXTRW7XZ_ejd = default(ISheetCollection);
                app = newApp;

                try
                {
                    List<int> newProcessIds = System.Linq.Enumerable.ToList(
                        System.Linq.Enumerable.Where(
                            AppData.GetProcessIds(
                                StringResourceDecoder
                                    .GetString(-1819883193)),
                            processId => !knownProcessIds.Contains(processId)));
                    // The id is kept only when exactly one new process appeared. For example, ids
                    // {100, 200} before and {100, 200, 300} after give 300, while two new ids give
                    // -1.
                    appProcessId = newProcessIds.Count == 1
                        ? System.Linq.Enumerable.First(newProcessIds)
                        : -1;
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }

                // Only runs when sharedApp was created here rather than found already running, and
                // it is called with three Type.Missing arguments.
                if (!wasRunning)
                {
                    object missing1 = Type.Missing;
                    object missing2 = Type.Missing;
                    object missing3 = Type.Missing;
                    ((IAutomationDocument)sharedApp).RunCommand(ref missing1, ref missing2, ref missing3);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }
    }

    public static IAutomationApp GetApp()
    {
        EnsureApp();

        return app;
    }

    public static void CloseApp()
    {
        try
        {
            if (app != null)
            {
                object missing1 = Type.Missing;
                object missing2 = Type.Missing;
                object missing3 = Type.Missing;
                ((IAutomationDocument)app).RunCommand(ref missing1, ref missing2, ref missing3);
                // Cleared only after RunCommand succeeds; if it throws, the cached object stays in
                // place.
                app = null;
            }
        }
        catch (Exception ex)
        {
            CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex, string.Empty));
        }
    }
}
