using System;
using System.Collections.Generic;
using Avalonia.Threading;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Services
{
    /// <summary>
    /// The GUI's handle on the processor that runs as its own process (the runner): it watches the
    /// processor's state through <see cref="IPCData"/> once a second and passes requests back the
    /// same way. Mail entries the processor hands over through the transfer folder are imported
    /// here and announced to the log.
    /// </summary>
    public class ProcessingService
    {
        private DispatcherTimer? _timer;
        private bool _wasProcessing;

        /// <summary>Status text for the status bar; raised on every poll.</summary>
        public event Action<string>? StatusChanged;

        /// <summary>The processor started a run.</summary>
        public event Action? RunStarted;

        /// <summary>The processor finished a run.</summary>
        public event Action? RunCompleted;

        /// <summary>Entries imported from the processor's transfer folder.</summary>
        public event Action<List<EmailInfo>>? NewEmailInfosImported;

        /// <summary>True once polling has started and until Shutdown.</summary>
        public bool IsRunning => _timer?.IsEnabled == true;

        /// <summary>Starts polling; must be called on the UI thread.</summary>
        public void Start()
        {
            if (IsRunning)
                return;
            _wasProcessing = IPCData.IsProcessing;
            _timer ??= new DispatcherTimer(TimeSpan.FromSeconds(1), DispatcherPriority.Background, (_, _) => Poll());
            _timer.Start();
            Poll();
        }

        /// <summary>Asks the processor to check the monitored folders now.</summary>
        public void RequestImmediateCheck()
        {
            IPCData.RequestImmediateCheck = true;
        }

        /// <summary>Asks the processor to stop the run in progress at its next stage boundary.</summary>
        public void CancelCurrentRun()
        {
            IPCData.CancelCurrentRun = true;
        }

        /// <summary>Stops polling; the processor itself is stopped by AppManager.</summary>
        public void Shutdown()
        {
            _timer?.Stop();
        }

        private void Poll()
        {
            try
            {
                List<EmailInfo> imported = LocalEmailInfos.Instance.ImportNewTransferFiles();
                if (imported.Count > 0)
                    NewEmailInfosImported?.Invoke(imported);

                bool processing = IPCData.IsProcessing;
                if (processing != _wasProcessing)
                {
                    _wasProcessing = processing;
                    if (processing)
                        RunStarted?.Invoke();
                    else
                        RunCompleted?.Invoke();
                }

                StatusChanged?.Invoke(GetStatusText());
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// A processor whose last sign of life is older than the configured timeout counts as not
        /// running; otherwise the processor's own status text is shown.
        /// </summary>
        private static string GetStatusText()
        {
            DateTime lastSeen = IPCData.LastAlive > IPCData.LastHeartbeat ? IPCData.LastAlive : IPCData.LastHeartbeat;
            if (lastSeen == DateTime.MinValue
                || (DateTime.UtcNow - lastSeen).TotalSeconds > Options.Instance.Processing.ExternalProcessorAliveTimeoutSeconds)
                return UIStrings.Status_ExternerProzessorNichtAktiv;

            string text = IPCData.StatusText;
            return string.IsNullOrEmpty(text) ? UIStrings.Bereit : text;
        }
    }
}
