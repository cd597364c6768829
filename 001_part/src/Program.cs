/*
 * Starts the Windows Forms application. It installs handlers that log unhandled exceptions and
 * tell the user, sets the thread culture from the language option, then hands control to the link
 * delegator. Any exception thrown during setup is written to the error log.
 */
using System;
using System.Windows.Forms;

static class Program
{

	[STAThread]
	internal static void Run()
	{
		// Windows comfiguration
		Application.ThreadException += Application_ThreadException;
		// Must run before any window exists; CatchException sends UI-thread exceptions to
		// Application_ThreadException.
		Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
		AppDomain.CurrentDomain.UnhandledException += AppDomain_UnhandledException;

		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);

		try
		{
			// Setup error log
			CysaVik.ErrorLog.Instance.ApplicationName = CysaVik.ErrorLog.ApplicationNames.BrateVia;


			// Setup current culture
			string language = CysaVik.Options.Instance.General.Language.Equals("fra") ? "fr-FR" : "en-GB";
			// Only "fra" selects French; any other value gives English, for both UI text and
			// formatting.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(language);
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(language);

			// Launch delegation
			BrateVia.LinkDelegator.ProcessLink();
		}

		// General exception handling : write in error log file and clean shut down the application
		catch (Exception ex)
		{
			CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex, string.Empty));
		}
	}


	static void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
	{
		CysaVik.ErrorLog.WriteErrorReport(e.ExceptionObject as Exception);
		MessageBox.Show(BrateVia.Properties.Resources.EXCEPTION_MAIN_MESSAGE, BrateVia.Properties.Resources.EXCEPTION_MAIN_CAPTION, MessageBoxButtons.OK);
		Application.Exit();
	}

	static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
	{
		CysaVik.ErrorLog.WriteErrorReport(e.Exception);
		// Unlike the domain handler, this one lets the user choose Cancel and keep running.
		if (MessageBox.Show(BrateVia.Properties.Resources.EXCEPTION_MAIN_MESSAGE, BrateVia.Properties.Resources.EXCEPTION_MAIN_CAPTION, MessageBoxButtons.OKCancel) == DialogResult.OK)
		{
			Application.Exit();
		}
	}
}
