using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik;

/// <summary>
/// Central engine responsible for polling email accounts, processing messages,
/// and delegating to the appropriate import generator.
/// </summary>
public partial class EmailProcessingEngine
{
    /// <summary>Runs report generation when the engine's report timer fires.</summary>
    private void ReportTimer_Tick(object sender, EventArgs e)
    {
        // TIMER SUPPRESSION CHECK
        if (!_timerSuppression.TryBeginTick())
        {
            return;
        }

        // Only one report run at a time: the flag goes from 0 to 1 here and is reset to 0 in the
        // task's finally block (or if reading the settings fails), so a tick that lands while a
        // run is still working is dropped, not queued.
        if (Interlocked.CompareExchange(ref _reportInProgress, 1, 0) != 0)
        {
            DiagnosticsLog.WriteLine("Report generation already in progress - skipping report tick.");
            return;
        }

        DateTime now = DateTime.Now;
        var reportSettings = ReleaseReportFlagOnFailure(() => ReportSettingsHelper.ReadReportSettings(StartupArgs.Instance.DbPath));
        // Generation runs off the timer thread as a long-running task, so the tick returns at
        // once; the time and settings are taken before it starts.
        Task.Factory.StartNew(delegate
        {
            try
            {
                ReportGenerator.Instance.GenerateReport(reportSettings);
                if (_reportSchedule.GetShouldSendReport())
                {
                    // Counted from the tick time, not the finish time: a tick at 10:00 whose
                    // report ends at 10:04 still gives 10:15.
                    _nextReportTime = now.AddMinutes(15.0);
                    DiagnosticsLog.WriteLine($"User report sent. Next report scheduled for {_nextReportTime:G}.");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the finally block always clears the
                // in-progress flag.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
            finally
            {
                Interlocked.Exchange(ref _reportInProgress, 0);
            }
        }, TaskCreationOptions.DenyChildAttach | TaskCreationOptions.LongRunning);
    }

    /// <summary>Runs <paramref name="read"/>; if it throws, clears the report in-progress flag and rethrows.</summary>
    private T ReleaseReportFlagOnFailure<T>(Func<T> read)
    {
        try
        {
            return read();
        }
        catch
        {
            Interlocked.Exchange(ref _reportInProgress, 0);
            throw;
        }
    }

    /// <summary>
    /// Writes an error report to a temporary file and sends it. On failure the next
    /// attempt is postponed by 15 minutes. The temporary file is always removed.
    /// </summary>
    private void SendScheduledErrorReport(DateTime now, DateTime scheduledTime)
    {
        string reportPath = null;
        try
        {
            reportPath = Path.Combine(Path.GetTempPath(), ErrorLog.GetErrorReportFileName(true));
            ErrorLog.WriteErrorReport(null, null, reportPath);
            if (ErrorReportSender.Instance.TrySend(reportPath, null, out _))
            {
                ErrorReportHelper.WriteLastSentTime(DateTime.Now);
                ErrorReportSendMarker.MarkScheduledSent(scheduledTime);
            }
            else
            {
                // Only a failed send pushes the next try out 15 minutes; an exception is logged
                // with the retry time left as it was.
                _nextErrorReportTime = now.AddMinutes(15.0);
                DiagnosticsLog.WriteLine("Error report could not be sent - next attempt at " + $"{_nextErrorReportTime:G}.");
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
        finally
        {
            if (reportPath != null)
            {
                // A failed delete is ignored so the error-report flag below is still cleared.
                try
                {
                    File.Delete(reportPath);
                }
                catch
                {
                }
            }
            Interlocked.Exchange(ref _errorReportInProgress, 0);
        }
    }

    /// <summary>Stops the watchdog, if running, and clears the set of expected identifiers.</summary>
    private async Task StopWatchdogAsync()
    {
        if (_watchdog == null)
        {
            return;
        }

        try
        {
            await _watchdog.StopAsync();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        // Cleared even when stopping threw, so a later start begins with no watchdog and an empty
        // ID set.
        _watchdog = null;
        _watchdogExpectedIds = new HashSet<string>(StringComparer.Ordinal);
    }
}
