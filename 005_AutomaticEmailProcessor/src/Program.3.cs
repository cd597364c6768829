/*
 * Starts the application: it installs global exception handlers, allows a single running instance
 * through a named mutex and checks that Outlook and Excel are registered. It can warn about a
 * bitness mismatch between Outlook and this process, runs the license and trial checks, then runs
 * the main form until it closes. The thread culture is switched to the configured culture early,
 * while the original culture is kept for error log output. A second instance sets
 * IPCData.ShowMainWindow and exits, and an ended trial still without a valid license after the
 * trial dialog stops startup before the main form is created.
 */
using CysaVik;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

internal static class ProgramStartup
{
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.ControlAppDomain)]
    internal static void Main()
    {
        // Handlers are attached first so exceptions from later startup steps are logged;
        // CatchException sends UI thread exceptions to Application_ThreadException.
        Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        // Makes default JsonConvert calls serialize enums as their names rather than numbers.
        JsonConvert.DefaultSettings = () => new JsonSerializerSettings { Converters = { new Newtonsoft.Json.Converters.StringEnumConverter() } };
        CultureInfo originalCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture; //save threads original culture - because we change it in the next step - we need to restore it at the end - otherwise log will be created in new culture
        System.Threading.Thread.CurrentThread.CurrentUICulture = Options.GetCulture();
        System.Threading.Thread.CurrentThread.CurrentCulture = Options.GetCulture();
        bool createdNew = false;
        // With initiallyOwned true the first process gets createdNew true and holds the mutex
        // until it closes it at the end of Main.
        Mutex mutex = new Mutex(true, "{D6AEEBCF-8711-420D-9C1B-F5368BD18AD6}", out createdNew);

        if (!createdNew)
        {
            string culture;
            // Any configured language other than de-DE falls back to en-US for the already-running
            // message.
            if (Options.Instance.General.Language.Equals("de-DE")) { culture = "de-DE"; } else { culture = "en-US"; } //make sure we are in a culture that we have language files for
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            mutex.Close();
            // Under a debugger a message box is shown; otherwise the flag is set, and either way
            // this process returns.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                MessageBox.Show(ResourceStrings.AlreadyRunning()); //show message if we are debugging
            }
            else
            {
                IPCData.ShowMainWindow = true;
            }
            return;
        }

        Type typeOutlook = null;
        try
        {
            // A null type means the ProgID is not registered; exceptions are only logged and leave
            // the type null, which the checks below report.
            typeOutlook = Type.GetTypeFromProgID("Outlook.Application");
        }
        catch (Exception exc)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
        }
        Type typeExcel = null;
        try
        {
            typeExcel = Type.GetTypeFromProgID("Excel.Application");
        }
        catch (Exception exc)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
        }

        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        try
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = Options.GetCulture();
            System.Threading.Thread.CurrentThread.CurrentCulture = Options.GetCulture();
            if (typeOutlook == null)
            {
                MessageBox.Show(ResourceStrings.OutlookNotFound(), ResourceStrings.Error(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (typeExcel == null)
            {
                MessageBox.Show(ResourceStrings.ExcelNotFound(), ResourceStrings.Error(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                CysaVik.UserInfo.Instance.ReadUserInfo(true);
                if (Options.Instance.Other.CheckOutlookBitness)
                {
                    // Up to 15 attempts: any attempt that does not throw, even one that finds no
                    // version, ends the loop through break, while an exception waits 300 ms and
                    // retries, about 4.5 seconds at most.
                    for (int i = 0; i < 15; i++)
                    {
                        try
                        {
                            string olVersion = OutlookProvider.GetOutlookInstance(true)?.OutlookApplication.Version;
                            if (!string.IsNullOrWhiteSpace(olVersion))
                            {
                                string[] versionParts = olVersion.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                // Only the fourth dot-separated part is examined, so a version
                                // with fewer than four parts shows no warning.
                                if (versionParts != null && versionParts.Count() >= 4)
                                {
                                    // A fourth part starting with 64 warns when this process is
                                    // 64-bit; one starting with 16 warns when it is 32-bit.
                                    if (versionParts[3].StartsWith("64"))
                                    {
                                        if (Environment.Is64BitProcess)
                                        {
                                            MessageBox.Show(ResourceStrings.OutlookBitnessMismatch64(), ResourceStrings.BitnessErrorTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                    else if (versionParts[3].StartsWith("16"))
                                    {
                                        if (!Environment.Is64BitProcess)
                                        {
                                            MessageBox.Show(ResourceStrings.OutlookBitnessMismatch16(), ResourceStrings.BitnessErrorTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                }
                            }
                            break;
                        }
                        catch
                        {
                            Thread.Sleep(300);
                        }
                    }
                }

                ProcessGuard.Instance.StartSelfWatching();
                LicenseHost.Instance.StartWatcher();
                AppData.OriginalCultureInfo = originalCultureInfo; //save original culture for later writing of the error log (to be exact, this is the culture that is used when the log is NOT showing)
                LicenseHost.Instance.GetLicenseManager().ReadLicenseFiles(AppData.GetAppDataDirectory());
                string text;
                // The trial start is the creation time of LM.inf when it exists and can be read;
                // otherwise the current time is used.
                DateTime exeDt = DateTime.Now;
                if (System.IO.File.Exists(AppData.GetAppDataPath("LM.inf")))
                {
                    try { exeDt = System.IO.File.GetCreationTime(AppData.GetAppDataPath("LM.inf")); }
                    catch (Exception) { }
                }
                int usedDays = LicenseHost.Instance.GetLicenseManager().GetDaysUsed(AppData.AppNamePlusVersion, exeDt, true);
                // Example: usedDays 12 gives 30 - 12 = 18 days left in the message; from 30 on,
                // the trial-ended text is used.
                if (usedDays < 30)
                {
                    text = string.Format(ResourceStrings.TrialVersionCanBeUsedDaysLeft(), 30 - usedDays);
                }
                else
                {
                    text = ResourceStrings.TrialVersionCanNoLongerBeUsed();
                }
                // The hint is shown only without a valid license, whichever text was chosen.
                if (!LicenseHost.Instance.GetLicenseManager().Valid)
                {
                    MessageBox.Show(text, "Hint", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // The license is checked again after the trial dialog, so a license entered there
                // lets startup continue.
                if (!LicenseHost.Instance.GetLicenseManager().Valid && usedDays >= 30) //Trial ended
                {
                    using (TrialDialog trialDialog = new TrialDialog())
                    {
                        trialDialog.ShowDialog();
                    }
                    if (!LicenseHost.Instance.GetLicenseManager().Valid)
                    {
                        return;
                    }
                }
                LicenseHost.Instance.SetWatcherType();
                LicenseHost.Instance.ImportRequestedSettings();
                CysaVik.ErrorLog.Instance.ApplicationName = CysaVik.ErrorLog.ApplicationNames.MainApp;
                AppData.CleanUpTempDirectory();
                // Cleared at start so a shutdown signal left from a previous run is not acted on.
                ShutdownWatcher.RemoveShutDownSignal();  //remove shutdown file as we have just started this app
                // Blocks until the main form closes; self-watching is stopped only after a normal
                // return.
                Application.Run(new MainForm());
                ProcessGuard.Instance.StopSelfWatching();
            }
        }
        catch (Exception exc)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(exc, string.Empty));
        }
        mutex.Close();
    }
    /// <summary>
    /// Always exits after logging and the message, unlike Application_ThreadException, which lets
    /// the user choose.
    /// </summary>
    private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        ErrorLog.WriteErrorReport(e.ExceptionObject as Exception);
        MessageBox.Show(ResourceStrings.UnexpectedErrorMessageRestart(), ResourceStrings.Error(), MessageBoxButtons.OK);
        Application.Exit();
    }

    /// <summary>
    /// Logs the UI thread exception; OK exits the application, Cancel keeps it running.
    /// </summary>
    private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
    {
        ErrorLog.WriteErrorReport(e.Exception);
        if (MessageBox.Show(ResourceStrings.UnexpectedErrorMessageRestart(), ResourceStrings.Error(), MessageBoxButtons.OKCancel) == DialogResult.OK)
        {
            Application.Exit();
        }
    }

}
