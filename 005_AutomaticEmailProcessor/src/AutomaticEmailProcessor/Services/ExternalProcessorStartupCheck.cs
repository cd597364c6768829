/*
 * Runs a one-time, delayed check after startup. When external processor mode is on and the
 * external processor looks unreachable, it warns the user or opens a repair flow. Schedule starts
 * RunAsync in the background, and RunAsync waits, reads the processing options, checks recent IPC
 * timestamps through IsExternalProcessorAlive, then looks up the registered service and whether it
 * runs. Only when both checks fail does it log a reason and switch to the UI thread to show a
 * dialog or a notification. The static _scheduled flag is shared across all calls.
 */
using System;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Threading;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Services
{
    /// <summary>
    /// Delayed startup check for external processor mode. After a grace period and an
    /// independent alive check, we offer the missing-service repair flow.
    /// </summary>
    public static class ExternalProcessorStartupCheck
    {
        /// <summary>
        /// Set by the first Schedule call, so later calls do not start a second check.
        /// </summary>
        private static bool _scheduled;
        private static readonly TimeSpan StartupDelay = TimeSpan.FromSeconds(90);

        public static readonly TimeSpan BootGracePeriod = TimeSpan.FromMinutes(5);

        public static bool SkipDelayForTesting { get; set; }

        public static void Schedule(Window owner)
        {
            if (_scheduled)
                return;
            _scheduled = true;
            // Not awaited: the check runs in the background and reports its own errors through the
            // catch in RunAsync.
            _ = RunAsync(owner);
        }

        private static async Task RunAsync(Window owner)
        {
            try
            {
                if (!SkipDelayForTesting)
                {
                    var delay = StartupDelay;
                    // TickCount counts milliseconds since the OS started, so this measures time
                    // since machine boot, not app start.
                    TimeSpan sinceBoot = TimeSpan.FromMilliseconds((uint)Environment.TickCount);
                    // The wait lasts until the boot grace period has passed and is never shorter
                    // than StartupDelay. At 2 minutes since boot, 5 − 2 = 3 minutes beats 90
                    // seconds, so the delay is 3 minutes; at 4 minutes, 1 minute is shorter, so 90
                    // seconds is kept.
                    if (BootGracePeriod - sinceBoot > delay)
                        delay = BootGracePeriod - sinceBoot;
                    await Task.Delay(delay).ConfigureAwait(false);
                }

                var proc = Options.Instance.Processing;
                if (!proc.ExternalProcessorMode)
                    return;

                if (IsExternalProcessorAlive(proc))
                    return;

                string configPath = System.IO.Path.Combine(AppContext.BaseDirectory, AppData.ServiceRegistryFileName);
                var service = ProcessorServiceLocator.FindIncludingMisconfigured(configPath);
                // A found service with Ok configuration that is running counts as healthy, even if
                // no IPC signal arrived.
                if (service != null && service.ConfigState == ProcessorServiceConfigState.Ok && ProcessorServiceController.IsServiceRunning(service.ServiceName))
                    return;

                string reason = Logging.GetShort("SVC_StartupCheckReason");
                string detail = service == null
                    ? Logging.GetShort("SVC_StartupCheckNoServiceInState")
                    : service.ConfigState != ProcessorServiceConfigState.Ok
                        ? $"Dienst '{service.ServiceName}': {service.ConfigState}, imagePath={service.ImagePath}"
                        : "Dienst '" + service.ServiceName + Logging.GetShort("SVC_StartupCheckOffline");
                DiagnosticsLog.WriteLine(reason + detail);

                await Dispatcher.UIThread.InvokeAsync(async () =>
                {
                    // The repair flow needs a known service, a visible owner window and a
                    // registered DialogService; otherwise a warning notification is added instead.
                    if (service != null && owner is { IsVisible: true } &&
                        ServiceLocator.TryGet<DialogService>(out var dialogService))
                    {
                        await ServiceRepairFlow.HandleAsync(dialogService, owner, service);
                        return;
                    }

                    string message = service == null
                        ? UIStrings.OPT_ExternerProzessorKeinDienst
                        : service.ConfigState != ProcessorServiceConfigState.Ok
                            ? string.Format(UIStrings.MW_DienstFehlkonfiguriert, service.ServiceName)
                            : UIStrings.MW_ExternerProzessorDienstNichtAktiv;
                    UINotificationItems.Instance.AddWarning(message, UIStrings.Status_ExternerProzessor, string.Empty);
                });
            }
            catch (Exception ex)
            {
                // The inner try keeps a failing error log from escaping the un-awaited task.
                try { ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty)); } catch { }
            }
        }

        private static bool IsExternalProcessorAlive(OptionsProcessing processing)
        {
            // Uses the later of the two IPC timestamps, and MinValue means no signal was ever
            // seen. With a 60 second timeout, a signal 45 seconds ago counts as alive and one 61
            // seconds ago does not.
            DateTime lastSeen = IPCData.LastAlive > IPCData.LastHeartbeat ? IPCData.LastAlive : IPCData.LastHeartbeat;
            if (lastSeen == DateTime.MinValue)
                return false;

            return (DateTime.UtcNow - lastSeen).TotalSeconds <= processing.ExternalProcessorAliveTimeoutSeconds;
        }
    }
}
