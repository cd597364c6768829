using System;
using System.ServiceProcess;

namespace AutomaticEmailProcessor.Services
{
    /// <summary>
    /// Starts and stops the processor's Windows service; changes go through sc.exe like the setup.
    /// </summary>
    public static class ProcessorServiceController
    {
        public enum ServiceActionResult
        {
            OK,
            Failed,
            FailedLogon
        }

        public static bool IsServiceRunning(string serviceName)
        {
            if (!OperatingSystem.IsWindows() || string.IsNullOrEmpty(serviceName))
                return false;
            try
            {
                using var controller = new ServiceController(serviceName);
                return controller.Status == ServiceControllerStatus.Running;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>Sets the service to automatic start, then starts it.</summary>
        public static ServiceActionResult StartAndEnableAutostart(string serviceName, out string error)
        {
            var outcome = ServiceSetupHelper.RunSc(out error, "config", "\"" + serviceName + "\"", "start=", "auto");
            if (outcome == ServiceSetupOutcome.Success)
                outcome = ServiceSetupHelper.RunSc(out error, "start", "\"" + serviceName + "\"");
            return ToResult(outcome);
        }

        public static ServiceActionResult StopService(string serviceName, out string error)
        {
            return ToResult(ServiceSetupHelper.RunSc(out error, "stop", "\"" + serviceName + "\""));
        }

        private static ServiceActionResult ToResult(ServiceSetupOutcome outcome)
        {
            return outcome switch
            {
                ServiceSetupOutcome.Success => ServiceActionResult.OK,
                ServiceSetupOutcome.FailedLogon => ServiceActionResult.FailedLogon,
                _ => ServiceActionResult.Failed
            };
        }
    }
}
