/*
 * Creates a PowerPoint Application through COM and reports whether PowerPoint was already running.
 * The method succeeds only when an instance was created and errorMsg stayed empty.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
namespace CysaVik {
	public class PowerPointProvider {
		public static bool TryGetNewPowerPointApplication(out Application powerpointApplication, out bool wasRunning, out string errorMsg) {
			powerpointApplication = null;
			wasRunning = false;
			errorMsg = string.Empty;
			try {
				bool flag = false;
				Application application = null;
				// The process list is read before any instance is started here.
				List<int> processIds = new List<int>();
				try {
					processIds = AppData.GetProcessIds(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049788519));
					// wasRunning comes only from the process list, not from the COM lookup below.
					wasRunning = processIds.Any();
				} catch (Exception ex) {
					ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
				}
				try {
					// Attaching to a running instance may fail; that failure is ignored and a new
					// instance is started instead.
					application = (Marshal.GetActiveObject(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049789830)) as Application);
				} catch (Exception) {
				}
				try {
					flag = application != null;
					if (application == null) {
						application = (Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049788496))));
					}
				} catch (Exception) {
				}
				powerpointApplication = (Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049788496))));
				// When no running instance was found, the instance started just above for this
				// check is closed, leaving only the returned one.
				if (!flag) {
					application.Quit();
				}
				// Waits the configured pause before the instance is used.
				Thread.Sleep(AppData.GetWordPause());
			} catch (Exception ex) {
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
				errorMsg = (ex.InnerException ?? ex).Message;
			}
			return powerpointApplication != null && string.IsNullOrEmpty(errorMsg);
		}
	}
}
