using CysaVik;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using DException = System.Exception;

namespace AutomaticEmailProcessor.Services
{
    public class BackupManager
    {
        /// <summary>
        /// A single shared instance, so the backup gate and the pause ownership are per process.
        /// </summary>
        public static readonly BackupManager Instance = new();

        /// <summary>
        /// 1 while a zip is being built and 0 otherwise. It is changed only through Interlocked and
        /// Volatile.
        /// </summary>
        private int _isBackingUp;

        public bool IsBackingUp
        {
            get { return Volatile.Read(ref _isBackingUp) == 1; }
        }
        private const string cLastAutoBackupFileName = "LastAutoBackup.txt";

        #region Safe-backup automation

        // File used to persist when profiles last changed, so the backup timer can detect
        // profile changes across restarts.
        private const string cLastProfileChangeFileName = "LastProfileChange.txt";

        // Minimum elapsed time since the last profile change before a profile-change backup is triggered,
        // so a burst of edits is finished before we snapshot.
        private const int cProfileChangeIdleMinutes = 15;

        // Maximum time a change-triggered auto-backup waits for the processor to stop
        // processing before it is allowed to go ahead anyway. Once a change has been
        // waiting this long, skipping it again would starve the backup under a busy
        // processor schedule.
        private const int cAutoBackupDeferMaxMinutes = 30;

        // How long to wait for the processor to stop or acknowledge a pause: short when idle,
        // longer while it is processing.
        private const int cGracefulStopSecondsIdle = 15;
        private const int cGracefulStopSecondsWhileProcessing = 120;

        // ProcessingPausedUntilUtc is a heartbeat deadline, not a fixed end time. The pause is
        // re-stamped while the zip is being built, so processing stays paused until the snapshot is done.
        private const int cPauseWindowMinutes = 5;

        // True only while THIS process holds the processor pause. ReleaseProcessorPause must not clear
        // a pause that someone else set. A stale value after a crash is harmless — the pause's 5-minute expiry still applies.
        private bool _pauseSetByUs;

        // Re-stamp the 5-minute heartbeat from inside long zip passes so processing stays paused
        // while the archive is still being built.
        private const int cPauseRenewAfterSeconds = 60;

        // Name of the note placed in exports that exclude sensitive data. Lets the person
        // receiving the export know why they don't have the secret-bearing files.
        public const string SupportBackupInfoFileName = "SUPPORT_BACKUP_INFO.txt";

        #endregion

        #region Fields

        private readonly System.Timers.Timer _tmrCheck;
        private bool _started;
        private DateTime _autoBackupDeferredSinceUtc = DateTime.MinValue;
        private DateTime _pauseLastExtendedUtc = DateTime.MinValue;

        public static int PauseWaitSecondsForTests = 0;
        public static int PauseRenewSecondsForTests = 0;
        public static string ProcessingLockNameForTests = "";

        // Files left out of support exports because they can expose credentials or account data.
        private static readonly string[] SupportBackupExcludedFiles = new[]
        {
            JsonSettingsFile.SecretsFileName,
            Profiles.cFileName,
            WindowSettings.FileName,
            CysaVik.NotificationTracking.cFileName,
        };

        // Files that must be in every backup for it to be a valid restore point.
        // If a run could not add any of these, the zip is discarded rather than kept as a partial snapshot.
        public static readonly HashSet<string> CoreBackupFiles = new(
            new[] { Options.cFileName, Profiles.cFileName },
            StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Last failure reason for the most recent attempt, for user-facing notifications.
        /// </summary>
        private volatile string _lastBackupError;

        #endregion

        #region Properties

        /// <summary>When the last automatic (non-manual) backup ran, in UTC — from <c>LastAutoBackup.txt</c>.</summary>
        public DateTime LastAutoBackupUtc => GetLastAutoBackup();

        #endregion

        #region Constructor

        public BackupManager()
        {
            // The timer starts disabled and is enabled only by Start.
            _tmrCheck = new System.Timers.Timer()
            {
                Interval = 60000, // check every minute if we should create a new backup file
                Enabled = false
            };

            _tmrCheck.Elapsed += CheckShouldCreateNewBackup;
        }

        #endregion

        #region Start

        public void Start()
        {
            // Start is idempotent. A second call would otherwise subscribe OnProfilesSaved twice.
            if (_started)
                return;

            _started = true;

            Profiles.OnSaved += OnProfilesSaved;

            _tmrCheck.Enabled = true;

            // Delayed check on startup so a due backup does not have to wait for the first timer tick.
            _ = Task.Run(async () =>
              {
                  try
                  {
                      // The first check runs 10 s after start, which gives startup time to finish
                      // before a possible snapshot.
                      await Task.Delay(10000);
                      CheckShouldCreateNewBackup(null, null);
                  }
                  catch (DException ex)
                  {
                      ErrorLog.Instance.Add(new ErrorLogItem(ex));
                  }
              });
        }

        #endregion

        #region Check should create backup (timer)

        private void CheckShouldCreateNewBackup(object sender, ElapsedEventArgs e)
        {
            if (!CysaVik.Options.Instance.Backup.CreateBackups)
                return;

            var now = DateTime.UtcNow;
            bool shouldCreate = false;
            DateTime lastAutoBackupAt = GetLastAutoBackup();

            #region Hourly interval backup
            // Both triggers can set the flag, and the later profile check can only add to it,
            // never clear it.
            shouldCreate = false;

            if (CysaVik.Options.Instance.Backup.BackupEveryXHours)
            {
                if ((now - lastAutoBackupAt).TotalHours >= CysaVik.Options.Instance.Backup.HourlyInterval)
                {
                    shouldCreate = true;
                }
            }
            #endregion

            #region Profile change backup
            if (CysaVik.Options.Instance.Backup.BackupAfterProfileChanges)
            {
                DateTime lastProfileChange = GetLastProfileChange();
                // The profile-change trigger fires only for a change newer than the last automatic
                // backup. A missing marker reads as MinValue and never triggers.
                if (lastProfileChange > lastAutoBackupAt)
                {
                    // Wait until the profile has been idle for a while before we snapshot.
                    if ((now - lastProfileChange).TotalMinutes >= cProfileChangeIdleMinutes)
                    {
                        shouldCreate = true;
                    }
                }
            }
            #endregion

            if (shouldCreate)
            {
                // Deferral is only checked once a backup is due. The deferred-since stamp keeps
                // its value across timer ticks, so the 30-minute limit counts from the first tick
                // that found the processor busy.
                if (ShouldDeferAutoBackup(GetIsProcessorProcessing(), now, ref _autoBackupDeferredSinceUtc,
                        TimeSpan.FromMinutes(cAutoBackupDeferMaxMinutes)))
                    return;

                // Stop the timer while a backup is in progress so we don't get concurrent
                // backups; it is re-enabled in the finally block below.
                _tmrCheck.Enabled = false;
                try
                {
                    // A warning is raised only when a failure reason was recorded. A refused gate
                    // returns false without setting _lastBackupError, and since that field was
                    // cleared by the previous attempt, such a refusal is normally silent.
                    if (!CreateBackup(killProcessorIfUnresponsive: false) && _lastBackupError != null)
                    {
                        UINotificationItems.Instance.AddWarning(
                            AutomaticEmailProcessor.Localization.UIStrings.MW_AutoBackupFehlgeschlagen, string.Empty, nameof(CheckShouldCreateNewBackup));
                    }
                }
                finally
                {
                    // The deferral clock is reset whether the backup succeeded or failed, so a
                    // failed run does not carry an old wait into the next due backup.
                    _autoBackupDeferredSinceUtc = DateTime.MinValue;
                    _tmrCheck.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Whether this auto-backup may proceed now, or should stay pending while the processor works.
        /// After <paramref name="maxDefer"/> an auto-backup may proceed anyway so a busy schedule
        /// cannot starve recovery snapshots.
        /// </summary>
        public static bool ShouldDeferAutoBackup(bool isProcessing, DateTime nowUtc,
            ref DateTime deferredSinceUtc, TimeSpan maxDefer)
        {
            // An idle processor resets the deferral clock. A later busy period therefore starts a
            // fresh 30-minute window.
            if (!isProcessing)
            {
                deferredSinceUtc = DateTime.MinValue;
                return false;
            }

            if (deferredSinceUtc == DateTime.MinValue)
                deferredSinceUtc = nowUtc;

            // The result is true while still inside the window. For example, a backup deferred at
            // 10:00 with a 30-minute maximum is deferred at 10:29 and proceeds at 10:30.
            return (nowUtc - deferredSinceUtc) < maxDefer;
        }

        private static bool GetIsProcessorProcessing()
        {
            try
            {
                // If IPC state cannot be read, the processor is treated as idle, so the backup is
                // not deferred.
                return IPCData.IsProcessing;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Record profile changes

        private void OnProfilesSaved()
        {
            try
            {
                if (!CysaVik.Options.Instance.Backup.CreateBackups)
                    return;

                if (!CysaVik.Options.Instance.Backup.BackupAfterProfileChanges)
                    return;

                // Only the time of the change is recorded. The timer decides later whether enough
                // idle time has passed.
                SetLastProfileChange(DateTime.UtcNow);
            }
            catch (DException ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        /// <summary>
        /// Creates a change-triggered backup (profiles edited) or an interval backup immediately,
        /// without waiting for the idle timer in <see cref="CheckShouldCreateNewBackup"/>.
        /// Called on app close so pending profile changes are snapshotted before the UI exits.
        /// </summary>
        public void FlushPendingBackup()
        {
            try
            {
                if (!CysaVik.Options.Instance.Backup.CreateBackups)
                    return;

                bool profileChanged = CysaVik.Options.Instance.Backup.BackupAfterProfileChanges
                    && GetLastProfileChange() > GetLastAutoBackup();

                bool intervalDue = CysaVik.Options.Instance.Backup.BackupEveryXHours
                    && (DateTime.UtcNow - GetLastAutoBackup()).TotalHours
                        >= CysaVik.Options.Instance.Backup.HourlyInterval;

                if (!profileChanged && !intervalDue)
                    return;

                // Closing the app allows a force-close, because no later cycle will retry the
                // backup.
                CreateBackup(killProcessorIfUnresponsive: true);
            }
            catch (DException ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        #endregion

        #region Create backup

        /// <summary>
        /// A blank backup directory is replaced by the default and stored in Options, so pruning
        /// scans the same folder.
        /// </summary>
        public bool CreateBackup(bool killProcessorIfUnresponsive = true)
        {
            // killProcessorIfUnresponsive: whether a processor that does not stop gracefully may be
            // force-closed. Auto-backups pass false; manual backups keep the default.
            if (string.IsNullOrWhiteSpace(CysaVik.Options.Instance.Backup.BackupDirectory))
                CysaVik.Options.Instance.Backup.BackupDirectory = CysaVik.AppData.GetDefaultBackupDirectory();

            string backupDirectory = CysaVik.Options.Instance.Backup.BackupDirectory;

            // File name includes date+time (not just date) so multiple backups on the same day
            // do not overwrite each other.
            string zipFile = Path.Combine(backupDirectory, $"{AppData.AppNamePlusVersion}_backup_{DateTime.Now:yyyy-MM-dd_HH-mm-ss}.zip");

            // When killing is not allowed, the processor is only paused. A refused pause then
            // skips this run instead of taking a snapshot that may be inconsistent.
            bool ok = CreateBackupInternal(zipFile, excludeSensitive: false, updateAutoBackupStamp: true,
                killProcessorIfUnresponsive: killProcessorIfUnresponsive,
                // A backup that may not kill the processor is deferred while it is busy.
                deferIfBusy: !killProcessorIfUnresponsive);

            // Prune old backups only after a successful run.
            if (ok)
            {
                RemoveOutdatedBackups();
            }

            return ok;
        }

        public bool CreateBackup(string zipPath, bool showErrorMessage = false)
        {
            // Backups written to an explicit path still reset the auto-backup stamp, but they
            // never kill or defer the processor, and they do not prune older backups.
            return CreateBackupInternal(zipPath, excludeSensitive: false, updateAutoBackupStamp: true,
                killProcessorIfUnresponsive: false, deferIfBusy: false);
        }

        /// <summary>
        /// Creates a backup zip that excludes secrets and account-identifying files so it can be
        /// forwarded for support without exposing credentials.
        /// </summary>
        public bool CreateSupportBackup(string zipPath)
        {
            // The support export never updates the auto-backup stamp, so it does not postpone the
            // next scheduled full backup.
            return CreateBackupInternal(zipPath, excludeSensitive: true, updateAutoBackupStamp: false,
                killProcessorIfUnresponsive: false, deferIfBusy: false);
        }

        private bool CreateBackupInternal(string zipPath, bool excludeSensitive, bool updateAutoBackupStamp,
            bool killProcessorIfUnresponsive = true, bool deferIfBusy = true)
        {
            // Only one backup zip may be built at a time: concurrent zips would race on the same
            // AppData files and on the shared processor pause.
            if (!TryAcquireBackupGate())
            {
                return false;
            }

            // The error is cleared only after the gate is won, so a refused call leaves the
            // previous run's reason in place.
            _lastBackupError = null;

            bool backupRestart = false;
            try
            {
                // Automatic restarts are suspended while the processor is stopped or paused.
                // Otherwise the process manager could relaunch it in the middle of the snapshot.
                AppManager.Instance.PauseRestartingProcesses = true;
                // This flag records that restarts were suspended here, so the finally block only
                // resumes them if they were.
                backupRestart = true;

                // Stop (or pause) the processor BEFORE reading AppData files. A backup that zips live files
                // while the processor is rewriting them produces an inconsistent snapshot.
                if (!TryStopProcessorForFileAccess(out string stopError, out ProcessorAccessResult accessResult,
                        killProcessorIfUnresponsive, deferIfBusy))
                {
                    _lastBackupError = stopError;
                    return false;
                }

                string dir = Path.GetDirectoryName(zipPath);
                if (!string.IsNullOrEmpty(dir))
                    Directory.CreateDirectory(dir);

                // Remove any stale/incomplete zip from a previous failed attempt so a restore
                // can never pick up a partial file that is missing the profile files.
                FileHelper.DeleteFile(zipPath);

                var skippedFiles = new List<string>();
                CreateBackupZip(AppData.GetAppDataDirectory(), zipPath, excludeSensitive, skippedFiles,
                    RenewProcessorPauseIfDue);

                // A snapshot that lost its core files is not a valid restore point.
                // Discard it and report.
                var missingCoreFiles = skippedFiles
                    .Where(f => CoreBackupFiles.Contains(f))
                    .ToList();

                // The check goes by relative path, so only core files at the top level of AppData
                // match the core set.
                if (missingCoreFiles.Count > 0)
                {
                    FileHelper.DeleteFile(zipPath);
                    _lastBackupError = "Backup incomplete – essential files could not be read: "
                        + string.Join(", ", missingCoreFiles);
                    ErrorLog.Instance.Add(new ErrorLogItem(new DException(_lastBackupError)));
                    return false;
                }

                if (skippedFiles.Count > 0)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(
                        new DException("Backup completed with skipped files (not backed up): "
                            + string.Join(", ", skippedFiles))));
                }

                if (updateAutoBackupStamp)
                {
                    // The stamp is written only after a complete zip, so a failed run leaves the
                    // schedule due and it is retried on the next tick.
                    SetLastAutoBackup(DateTime.UtcNow);
                }

                return true;
            }
            catch (DException ex)
            {
                _lastBackupError = ex.Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                return false;
            }
            finally
            {
                // The pause is released before the gate. It is a no-op unless this process set the
                // pause, and it runs on every exit path, including early returns.
                ReleaseProcessorPause();

                if (backupRestart)
                {
                    AppManager.Instance.PauseRestartingProcesses = false;
                }

                ReleaseBackupGate();
            }
        }

        /// <summary>
        /// Only one backup zip is written at a time in this process.
        /// Public for tests only.
        /// </summary>
        public bool TryAcquireBackupGate()
        {
            // The compare-exchange only succeeds if the flag moves from 0 to 1, so exactly one
            // caller wins even under concurrent calls.
            return Interlocked.CompareExchange(ref _isBackingUp, 1, 0) == 0;
        }

        /// <summary>
        /// Releases <see cref="TryAcquireBackupGate"/> once zipping is finished (ok or failed).
        /// </summary>
        public void ReleaseBackupGate()
        {
            Volatile.Write(ref _isBackingUp, 0);
        }

        /// <summary>
        /// Stops the processor worker the same way as backups do, without writing a zip.
        /// </summary>
        public bool TryStopProcessorForFileAccess(out string errorMessage)
        {
            return TryStopProcessorForFileAccess(out errorMessage, out _);
        }

        /// <summary>
        /// Stops the processor worker, force-closing it if it does not stop in time.
        /// </summary>
        public bool TryStopProcessorForFileAccess(out string errorMessage, out ProcessorAccessResult accessResult)
        {
            return TryStopProcessorForFileAccess(out errorMessage, out accessResult, killProcessorIfUnresponsive: true, deferIfBusy: true);
        }

        /// <summary>
        /// Makes AppData safe to read: when no local processor is running (or it runs externally) the
        /// processor writes are paused if one is found; otherwise the processor is paused (auto-backups)
        /// or asked to shut down and force-closed after the graceful wait.
        /// </summary>
        /// <param name="accessResult">The actual outcome, so callers can name it in notifications.</param>
        /// <param name="killProcessorIfUnresponsive">
        /// Whether a processor that does not stop gracefully may be force-closed. When false, the
        /// processor is only paused.
        /// </param>
        /// <param name="deferIfBusy">
        /// When the processor could not be paused and may not be killed: true skips this run
        /// (returns <c>false</c>), false proceeds with a possibly incomplete snapshot.
        /// </param>
        public bool TryStopProcessorForFileAccess(out string errorMessage, out ProcessorAccessResult accessResult,
            bool killProcessorIfUnresponsive, bool deferIfBusy = true)
        {
            errorMessage = null;
            accessResult = ProcessorAccessResult.NothingRunning;
            bool processorRunning = AppData.GetProcessCount(AppData.ProcessorProcessName) > 0;

            // In external mode the processor is never stopped or killed here. At most its writes
            // are paused.
            if (!processorRunning || Options.Instance.Processing.ExternalProcessorMode)
            {
                // No local processor to stop. A processor in another session can still share this
                // AppData folder, so check for it before proceeding undisturbed.
                string noProcessorNote = null;
                // The session lock is only consulted when no local process is found, and that is
                // the only case that can fill the note. The note is the fallback log message if
                // the pause then fails.
                if (processorRunning || GetIsProcessorRunningBeyondOwnSession(out noProcessorNote))
                {
                    if (TryPauseProcessorWrites(out string pauseError))
                    {
                        accessResult = ProcessorAccessResult.Paused;
                        return true;
                    }

                    // The pause could not be confirmed: proceed with the snapshot but record why.
                    accessResult = ProcessorAccessResult.Unreachable;
                    ErrorLog.Instance.Add(new ErrorLogItem(new DException(pauseError ?? noProcessorNote)));
                }
                // Without a detected processor, or after an unconfirmed pause, the snapshot still
                // proceeds.
                return true;
            }

            if (!killProcessorIfUnresponsive)
            {
                // Auto-backup: pause rather than kill.
                if (TryPauseProcessorWrites(out string busyPauseError))
                {
                    accessResult = ProcessorAccessResult.Paused;
                    return true;
                }

                if (deferIfBusy)
                {
                    // Skip this run; a later cycle retries.
                    DiagnosticsLog.WriteLine("Processor refused the busy-process pause; graceful stop will be attempted");
                    accessResult = ProcessorAccessResult.PostponedBusyProcessing;
                    return false;
                }

                // The pause could not be confirmed: take a possibly incomplete snapshot and record why.
                accessResult = ProcessorAccessResult.Unreachable;
                ErrorLog.Instance.Add(new ErrorLogItem(new DException(busyPauseError)));
                return true;
            }

            bool pausedByUs = false;

            try
            {
                // Ask the processor to stop itself gracefully first.
                if (!IPCData.ShutDownProcesses)
                {
                    IPCData.ShutDownProcesses = true;
                    pausedByUs = true;
                }
            }
            catch (DException ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            try
            {
                // Wait for the cooperative shutdown, longer while the processor is busy,
                // then force-close it.
                bool processorBusy = false;
                // If IPC cannot be read, the shorter idle wait (15 s) is used before the
                // force-close.
                try { processorBusy = IPCData.IsProcessing; } catch { /* IPC unavailable: timeout path */ }
                int gracefulSeconds = processorBusy ? cGracefulStopSecondsWhileProcessing : cGracefulStopSecondsIdle;

                var stopWaitStarted = DateTime.UtcNow;

                while (AppData.GetProcessCount(AppData.ProcessorProcessName) > 0
                    && (DateTime.UtcNow - stopWaitStarted).TotalSeconds < gracefulSeconds)
                {
                    Thread.Sleep(250);
                }

                if (AppData.GetProcessCount(AppData.ProcessorProcessName) > 0)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(new DException(
                        "The processor did not shut down within " + gracefulSeconds +
                        " s, force-closing it so the backup can start from a consistent state.")));

                    AppData.KillProcess(AppData.ProcessorProcessName);
                }

                // The process count is checked again after the kill, because the kill is not
                // confirmed to have taken effect.
                if (AppData.GetProcessCount(AppData.ProcessorProcessName) > 0)
                {
                    errorMessage = "The processor did not respond to the shutdown request (tried graceful stop, IPC shutdown-rename, and force-close).";
                    accessResult = ProcessorAccessResult.StopFailed;
                    return false;
                }

                accessResult = ProcessorAccessResult.Stopped;
                return true;
            }
            finally
            {
                if (pausedByUs)
                {
                    try { IPCData.ShutDownProcesses = false; }
                    catch (DException ex) { ErrorLog.Instance.Add(new ErrorLogItem(ex)); }
                }
            }
        }

        /// <summary>
        /// Extends the processor pause deadline while this process still holds the pause, at most
        /// once per renewal interval.
        /// </summary>
        public void RenewProcessorPauseIfDue()
        {
            if (!_pauseSetByUs)
                return;

            // The test override only applies when it is positive. Zero keeps the 60-second
            // production interval.
            int renewAfterSeconds = PauseRenewSecondsForTests > 0 ? PauseRenewSecondsForTests : cPauseRenewAfterSeconds;

            // The renewal is throttled because it is invoked once per file. A pause issued at
            // 10:00:00 is re-stamped at the first file after 10:01:00, moving the deadline to
            // 10:06.
            if ((DateTime.UtcNow - _pauseLastExtendedUtc).TotalSeconds < renewAfterSeconds)
                return;

            try
            {
                IPCData.ProcessingPausedUntilUtc = DateTime.UtcNow.AddMinutes(cPauseWindowMinutes);
                _pauseLastExtendedUtc = DateTime.UtcNow;
            }
            catch (DException ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        /// <summary>
        /// Asks the processor to stop writing WITHOUT terminating it, then waits for it to
        /// acknowledge the pause (<c>ProcessingPauseAcknowledgedUtc</c>) and be idle. Returns false
        /// when the pause could not be set or was not acknowledged in time.
        /// </summary>
        public bool TryPauseProcessorWrites(out string errorMessage)
        {
            errorMessage = null;

            try
            {
                var requestedUtc = DateTime.UtcNow;
                // The deadline is written before the ownership flag is set. If the write fails,
                // _pauseSetByUs stays false and nothing is released later.
                IPCData.ProcessingPausedUntilUtc = requestedUtc.AddMinutes(cPauseWindowMinutes);
                _pauseSetByUs = true;
                _pauseLastExtendedUtc = requestedUtc;
            }
            catch (DException ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                errorMessage = "Could not ask the processor to pause writing before the backup.";
                return false;
            }

            // Used only to size the wait below.
            bool processing = false;
            try { processing = IPCData.IsProcessing; }
            catch { processing = true; /* IPC unreadable while busy: assume the busy window */ }

            int waitSeconds = PauseWaitSecondsForTests > 0 ? PauseWaitSecondsForTests
                : processing ? cGracefulStopSecondsWhileProcessing
                : cGracefulStopSecondsIdle;
            // Only an acknowledgement at or after this request counts. An acknowledgement left
            // over from an earlier pause cannot satisfy the wait.
            var pauseIssuedAt = _pauseLastExtendedUtc;
            var waitStarted = DateTime.UtcNow;

            while ((DateTime.UtcNow - waitStarted).TotalSeconds < waitSeconds)
            {
                try
                {
                    // Success needs both the acknowledgement and an idle processor, so work that
                    // was already in flight when the pause was acknowledged still blocks.
                    if (IPCData.ProcessingPauseAcknowledgedUtc >= pauseIssuedAt && !IPCData.IsProcessing)
                    {
                        return true; // Acknowledged: nothing was still in flight when it stopped.
                    }
                }
                catch
                {
                    // IPC unreadable mid-wait: stop polling and proceed like the timeout path.
                    break;
                }

                Thread.Sleep(250);
            }

            errorMessage = "The processor was still working after the graceful pause (" + waitSeconds +
                " s wait). Proceeding with a (possibly incomplete) safety snapshot rather than killing it.";
            return false;
        }

        /// <summary>
        /// Releases the pause <see cref="TryPauseProcessorWrites"/> set, but only when this process set it,
        /// so a pause owned by other work is not cancelled.
        /// </summary>
        public void ReleaseProcessorPause()
        {
            if (!_pauseSetByUs)
                return;

            try
            {
                IPCData.ClearProcessingPause();
            }
            catch (DException ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
            finally
            {
                // Ownership is dropped even if clearing failed. Otherwise a later call would clear
                // a pause set by other work; any leftover pause still expires after its 5-minute
                // deadline.
                _pauseSetByUs = false;
            }
        }

        /// <summary>
        /// Whether a processor is running outside this process's own session, based on the
        /// single-instance processing lock (<see cref="ProcessingSingleInstanceLock.GetIsProcessingElsewhere"/>).
        /// A process count alone cannot see a processor in another user's or another terminal session.
        /// </summary>
        public static bool GetIsProcessorRunningBeyondOwnSession(out string note)
        {
            note = null;
            bool semaphoreFound = ProcessingSingleInstanceLock.GetIsProcessingElsewhere(out bool semaphoreUnverifiable, ProcessingLockNameForTests);
            // An unverifiable lock is treated the same as a running processor, so the caller
            // attempts a pause rather than assuming nobody is writing.
            if (semaphoreUnverifiable)
            {
                note = "The processor is running in another session (e.g. a remote-desktop/other-user session " +
                    "sharing this AppData folder), which single-source-per-source-user locking cannot observe.";
                return true;
            }
            if (semaphoreFound)
            {
                note = "The processor is running in another Windows user account than the one making this check " +
                    "(same machine/kernel session).";
                return true;
            }

            return false;
        }

        /// <summary>
        /// File name of the rollback zip written before a restore replaces AppData.
        /// </summary>
        public static string GetPreRestoreBackupFileName()
        {
            return AppData.AppNamePlusVersion + "_backup_before_restore.zip";
        }

        /// <summary>
        /// Creates the rollback zip <see cref="GetPreRestoreBackupFileName"/>, including sensitive files.
        /// <c>errorMessage</c> is filled when the zip could not be written.
        /// </summary>
        public bool TryCreatePreRestoreBackup(out string zipPath, out string errorMessage)
        {
            zipPath = string.Empty;
            errorMessage = string.Empty;

            try
            {
                string backupDirectory = Options.Instance.Backup.BackupDirectory;
                if (string.IsNullOrWhiteSpace(backupDirectory))
                    backupDirectory = AppData.GetDefaultBackupDirectory();

                Directory.CreateDirectory(backupDirectory);
                string backupFile = Path.Combine(backupDirectory, GetPreRestoreBackupFileName());

                // The rollback zip has a fixed name. It is deleted first because ZipFile.Open in
                // Create mode would fail on an existing file.
                FileHelper.DeleteFile(backupFile);
                // This call does not use the gate, the processor stop or the pause. Unreadable
                // files are skipped without being reported, and only the existence of the zip is
                // checked.
                CreateBackupZip(AppData.GetAppDataDirectory(), backupFile);

                if (!File.Exists(backupFile))
                {
                    // On failure the message holds the zip path that was expected, not an
                    // exception text.
                    errorMessage = backupFile;
                    return false;
                }

                zipPath = backupFile;
                return true;
            }
            catch (DException ex)
            {
                errorMessage = ex.Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                return false;
            }
        }

        private void RemoveOutdatedBackups()
        {
            try
            {
                if (!Directory.Exists(Options.Instance.Backup.BackupDirectory))
                    return;

                // Manual and automatic backups share this name pattern, so they count against one
                // MaxNumberOfBackups budget. The rollback zip also matches the pattern.
                var matchingFiles = Directory.EnumerateFiles(Options.Instance.Backup.BackupDirectory, $"{AppData.AppNamePlusVersion}_backup_*.zip");

                foreach (var backupFilePath in SelectOutdatedBackups(matchingFiles,
                    Options.Instance.Backup.MaxNumberOfBackups))
                {
                    // A file that cannot be deleted is logged and skipped, and the remaining
                    // deletions still run.
                    if (!FileHelper.DeleteFile(backupFilePath))
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(new DException("Failed to delete outdated backup: " + backupFilePath)));
                    }
                }
            }
            catch (DException ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        /// <summary>
        /// Public for tests only.
        /// </summary>
        /// <param name="backupFilePaths">Full paths to backup zips (manual and auto backups share one budget).</param>
        /// <param name="maxBackups">Number of newest files to keep (at least 1); all older ones are returned for deletion.</param>
        public static List<string> SelectOutdatedBackups(IEnumerable<string> backupFilePaths, int maxBackups)
        {
            var outdated = new List<string>();

            if (backupFilePaths == null)
                return outdated;

            var dated = new List<(DateTime stamp, string path)>();

            foreach (var path in backupFilePaths)
            {
                // CreateBackup ends each name with its timestamp, e.g. "..._backup_2024-05-01_14-30-00.zip".
                var fileName = Path.GetFileNameWithoutExtension(path);
                const string stampFormat = "yyyy-MM-dd_HH-mm-ss";

                // Files whose names do not end in a parsable timestamp are never returned, so they
                // are never deleted.
                if (fileName.Length < stampFormat.Length
                    || !DateTime.TryParseExact(fileName.Substring(fileName.Length - stampFormat.Length), stampFormat,
                    System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None, out DateTime timestamp))
                {
                    continue;
                }

                dated.Add((timestamp, path));
            }

            // A limit of zero or less is raised to 1, so the newest dated backup always survives
            // pruning.
            int limit = Math.Max(1, maxBackups);
            // The list is sorted newest first, so every index at or beyond the limit is older than
            // all the backups that are kept.
            dated.Sort((a, b) => b.stamp.CompareTo(a.stamp));

            for (int i = limit; i < dated.Count; i++)
            {
                outdated.Add(dated[i].path);
            }

            return outdated;
        }

        /// <summary>
        /// Creates a zip of the AppData files. Entries are prefixed with the name of the
        /// base app-data directory followed by the relative path of each file, so that the
        /// restore operation can extract it over the user's AppData folder.
        /// </summary>
        /// <param name="sourceDir">The directory being zipped (e.g. AppData\Roaming\ApplicationName).</param>
        /// <param name="zipPath">Where to write the zip file.</param>
        /// <param name="excludeSensitive">
        /// When true, files that can expose credentials or account data are left out so the zip
        /// can be handed to support, and an informational note, diagnostic state and summaries are added.
        /// When false (the default — used for the automatic background backup), these files are included
        /// for full disaster recovery.
        /// </param>
        public static void CreateBackupZip(string sourceDir, string zipPath, bool excludeSensitive = false,
            List<string> skippedFiles = null, Action renewPause = null)
        {
            string[] excludedTopLevelDirectories =
            {
                JsonSettingsFile.LogsSubdirectoryName,
                JsonSettingsFile.BackupsSubdirectoryName,
                "Logs"
            };

            var excludedFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "AUTOMATICEMAILPROCESSORuser.config"
            };

            if (excludeSensitive)
            {
                // Support exports add their privacy exclusions on top of the base set. Full
                // backups use the base set only.
                foreach (var file in SupportBackupExcludedFiles)
                    excludedFiles.Add(file);
            }

            // Create mode needs a path that does not exist yet, which is why callers delete any
            // old zip first.
            using var archive = ZipFile.Open(zipPath, ZipArchiveMode.Create);

            var baseDirName = new DirectoryInfo(sourceDir).Name;

            if (excludeSensitive)
            {
                // The info note is written first, so it is the first entry a recipient sees.
                WriteSupportBackupInfo(archive, baseDirName);
            }

            // Walk the entire AppData tree and add every file we find, preserving the relative
            // directory layout, except the excluded directories and files.
            foreach (var filePath in Directory.EnumerateFiles(sourceDir, "*", SearchOption.AllDirectories))
            {
                var relativePath = Path.GetRelativePath(sourceDir, filePath);

                if (excludedTopLevelDirectories.Any(dir => relativePath.StartsWith(dir + Path.DirectorySeparatorChar)
                        || relativePath.StartsWith(dir + ""))
                    || excludedFiles.Contains(relativePath))
                {
                    continue;
                }

                // Renew the processor pause mid-pass: a long zip must not outlive the 5-minute
                // heartbeat while the tree is being zipped.
                renewPause?.Invoke();

                // Entries are rooted at the AppData folder name and use forward slashes, so
                // extracting the zip into AppData's parent folder recreates the original layout.
                var entryName = Path.Combine(baseDirName, relativePath)
                    .Replace('\\', '/');

                if (!TryAddFileToArchive(archive, filePath, entryName))
                {
                    skippedFiles?.Add(relativePath);
                }
            }

            if (excludeSensitive)
            {
                AddSupportDiagnosticState(archive, sourceDir, baseDirName);
                AddSanitizedAccountSummary(archive, baseDirName);
                AddProcessingIssuesSummary(archive, baseDirName);
            }
        }

        /// <summary>
        /// One unreadable file (locked by another process, or a path problem) must not abort the
        /// whole archive: retry once, then report it as skipped and keep the rest.
        /// </summary>
        private static bool TryAddFileToArchive(ZipArchive archive, string filePath, string entryName)
        {
            for (int attempt = 1; attempt <= 2; attempt++)
            {
                try
                {
                    // Fastest compression keeps the time the processor has to stay paused short.
                    archive.CreateEntryFromFile(filePath, entryName, CompressionLevel.Fastest);
                    return true;
                }
                catch (DException ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    // There are two attempts in total, 200 ms apart. Other exception types are not
                    // caught and reach the caller's catch.
                    if (attempt < 2)
                        Thread.Sleep(200);
                }
            }

            return false;
        }

        private static void AddProcessingIssuesSummary(ZipArchive archive, string baseDirName)
        {
            try
            {
                EmailInfos.Instance.EnsureInitialized();
                string summary = SupportConfigSummary.BuildProcessingIssuesSummary(
                    EmailInfos.Instance.GetEmailInfosEnumerated(), DateTime.UtcNow, cAutoBackupDeferMaxMinutes, 300);

                using var entryStream = archive.CreateEntry(baseDirName + "", CompressionLevel.Fastest).Open();
                using var writer = new StreamWriter(entryStream, System.Text.Encoding.UTF8);
                writer.Write(summary);
            }
            catch
            {
                // Best effort – a missing summary must never abort the whole backup.
            }
        }

        /// <summary>
        /// Adds a readable account list with inbox counts to a support export, so the recipient can
        /// relate the exported files to accounts without being able to log in anywhere.
        /// </summary>
        private static void AddSanitizedAccountSummary(ZipArchive archive, string baseDirName)
        {
            try
            {
                // This blocks synchronously on the async query because zip construction is
                // synchronous.
                var inboxCounts = SupportConfigSummary.QueryInboxCountsAsync(null).GetAwaiter().GetResult();

                var entry = archive.CreateEntry(baseDirName + "/ACCOUNTS_SUMMARY.txt", CompressionLevel.Fastest);

                using var entryStream = entry.Open();
                using var writer = new StreamWriter(entryStream, System.Text.Encoding.UTF8);
                writer.Write(SupportConfigSummary.BuildAccountsSummary(inboxCounts));
            }
            catch
            {
                // Best effort – a missing summary must never abort the whole backup.
            }
        }

        private static void AddSupportDiagnosticState(ZipArchive archive, string sourceDir, string baseDirName)
        {
            foreach (var item in new[]
            {
                (Path.Combine("Logs", "InboundProfileSourceManifests"), true),
                (Path.Combine("Logs", "InboundProfileSourceObservations"), true),
                (Path.Combine("Logs", "ProfileRestoreBaselines"), true),
                ("profiles.json", false),
                (Path.Combine(JsonSettingsFile.LogsSubdirectoryName, "Options.json"), false),
                (Path.Combine(JsonSettingsFile.LogsSubdirectoryName, "ProbeStartup.json"), false)
            })
            {
                try
                {
                    string path = Path.Combine(sourceDir, item.Item1);
                    IEnumerable<string> files = item.Item2
                        ? Directory.Exists(path) ? Directory.EnumerateFiles(path, "*", SearchOption.AllDirectories) : Enumerable.Empty<string>()
                        : File.Exists(path) ? new[] { path } : Enumerable.Empty<string>();

                    foreach (var filePath in files)
                    {
                        try
                        {
                            var relative = Path.GetRelativePath(sourceDir, filePath);
                            // Diagnostic copies go under a separate SUPPORT_DIAGNOSTIC_STATE
                            // folder, so they cannot collide with the normal entries of the same
                            // files.
                            string entryName = Path.Combine(baseDirName, "SUPPORT_DIAGNOSTIC_STATE", relative).Replace('\\', '/');
                            // These files are added without the retry or skip tracking used for
                            // normal entries.
                            archive.CreateEntryFromFile(filePath, entryName, CompressionLevel.Fastest);
                        }
                        catch (IOException)
                        {
                            // The processor may rewrite these files at any time. A missing diagnostic
                            // file is acceptable; failing the whole backup is not.
                        }
                    }
                }
                catch
                {
                    // Best effort only: a missing diagnostic snapshot must not abort the backup.
                }
            }
        }

        private static void WriteSupportBackupInfo(ZipArchive archive, string baseDirName)
        {
            var info = new System.Text.StringBuilder();
            info.AppendLine($"{AppData.AppNamePlusVersion} support backup");
            info.AppendLine($"Created: {DateTime.Now}");
            info.AppendLine($"App version: {System.Reflection.Assembly.GetExecutingAssembly().GetName().Version}");
            info.AppendLine($"Created on: {Environment.UserDomainName}\\{Environment.UserName}@{Environment.MachineName}");
            info.AppendLine($"Source folder: {AppData.GetAppDataDirectory()}");
            // This text follows only the ExternalProcessorMode setting, not the outcome of this
            // export's stop or pause attempt.
            info.AppendLine("Processing: " + (Options.Instance.Processing.ExternalProcessorMode
                ? "external processor (AEPDavWatcher) — the export could not stop it, pause writes or verify it was idle, so files may have been written while it was in use"
                : "in-process processor — stopped, writes paused and verified idle before this export ran, not just timed out"));
            info.AppendLine(string.Empty);
            info.AppendLine("Excluded for privacy/security (not included in this zip):");

            foreach (var file in SupportBackupExcludedFiles)
                info.AppendLine("  - " + file);

            info.AppendLine(string.Empty);
            info.AppendLine("The per-account files only contain unreadable file names and checking-progress dates — not");
            info.AppendLine("account names, usernames, server addresses or message contents.");
            info.AppendLine("To include the excluded files for full disaster recovery, use the");
            info.AppendLine("automatic backups (Backup settings) instead, or create another backup zip");
            info.AppendLine("yourself and send that to support privately.");

            info.AppendLine(string.Empty);
            info.AppendLine("ACCOUNTS_SUMMARY.txt lists accounts with no file or looked-up last checking-progress timestamps.");
            info.AppendLine("Use it to tell which files belong to which accounts, or to decide whether");
            info.AppendLine("progress is far enough behind to warrant a Restore instead of a Merge or reset.");

            var entry = archive.CreateEntry(baseDirName + "/" + SupportBackupInfoFileName, CompressionLevel.Fastest);
            using var entryStream = entry.Open();
            using var writer = new StreamWriter(entryStream, System.Text.Encoding.UTF8);
            writer.Write(info.ToString());
        }

        #region Restore backup zip

        /// <summary>
        /// Restores a backup zip created by <see cref="CreateBackupZip"/>, overwriting the
        /// current AppData files.
        /// </summary>
        public static string RestoreBackupZip(string zipPath, string targetDir)
        {
            using var archive = ZipFile.OpenRead(zipPath);

            // The target is normalized to a full path ending in exactly one separator, so the
            // prefix test below cannot match a sibling folder that merely starts with the same
            // name. For example, with a target of "C:\Data\App", the folder "C:\Data\AppOld" does
            // not match "C:\Data\App\". An empty target resolves to the current directory.
            string targetRoot = Path.TrimEndingDirectorySeparator(
                Path.GetFullPath(string.IsNullOrEmpty(targetDir) ? "." : targetDir)) + Path.DirectorySeparatorChar;

            foreach (var entry in archive.Entries)
            {
                // Entries with an empty Name are directory entries. Their folders are created on
                // demand when a file beneath them is extracted.
                if (string.IsNullOrEmpty(entry.Name))
                    continue;

                // GetFullPath collapses any ".." segments in the entry name before the containment
                // check. An entry that would resolve outside the target root is skipped rather
                // than extracted.
                var destination = Path.GetFullPath(Path.Combine(targetRoot, entry.FullName));

                if (!destination.StartsWith(targetRoot, StringComparison.OrdinalIgnoreCase))
                    continue;

                var destinationDir = Path.GetDirectoryName(destination);

                if (!string.IsNullOrEmpty(destinationDir))
                    Directory.CreateDirectory(destinationDir);

                entry.ExtractToFile(destination, overwrite: true);

            }

            // Both Options.json adjustments run only after every entry has been extracted, so they
            // see the restored file rather than the one it replaced.
            EnforceSafeQuickCheckIntervalInOptionsJson(targetDir);
            // The return value is the rejected foreign backup folder, or null. The caller can use
            // it to tell the user that the backup folder was reset.
            return ResetForeignUserBackupDirectoryInOptionsJson(targetDir);
        }

        /// <summary>
        /// Clears Options.json's Backup.BackupDirectory when it points at another Windows user's
        /// profile (common after restoring an export made on a different account). Returns the
        /// rejected path, or null when nothing was reset. Public seam for unit tests.
        /// </summary>
        public static string ResetForeignUserBackupDirectoryInOptionsJson(string targetDir,
            string currentUserProfileDir = null)
        {
            try
            {
                currentUserProfileDir ??=
                    Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

                // The first Options.json found anywhere under the target is used, including inside
                // the backup's top-level folder.
                string optionsPath = Directory.EnumerateFiles(targetDir, Options.cFileName,
                    SearchOption.AllDirectories).FirstOrDefault();

                if (string.IsNullOrEmpty(optionsPath))
                    return null;

                var json = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(optionsPath, System.Text.Encoding.UTF8));
                string backupDirectory = json[nameof(Options.Backup)]?[nameof(Options.Backup.BackupDirectory)]?.ToString();

                if (!IsPathInForeignUserProfile(backupDirectory, currentUserProfileDir))
                    return null;

                // Clearing the value, rather than deleting the key, leaves BackupDirectory empty.
                // CreateBackup then substitutes the default directory on its next run.
                json[nameof(Options.Backup)][nameof(Options.Backup.BackupDirectory)] = string.Empty;
                File.WriteAllText(optionsPath, json.ToString(Newtonsoft.Json.Formatting.Indented), System.Text.Encoding.UTF8);

                return backupDirectory;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// True when <paramref name="path"/> sits under a different Windows user's profile
        /// directory (e.g. <c>C:\Users\OtherUser\…</c> while the current user is <c>C:\Users\Me</c>).
        /// </summary>
        public static bool IsPathInForeignUserProfile(string path, string currentUserProfileDir)
        {
            if (string.IsNullOrWhiteSpace(path) || string.IsNullOrWhiteSpace(currentUserProfileDir))
                return false;

            // The parent of the current profile is taken as the users root. For example,
            // "C:\Users\Me" gives "C:\Users", and a path under "C:\Users\Other\…" then yields the
            // profile name "Other".
            var usersRoot = Path.GetDirectoryName(currentUserProfileDir.TrimEnd('\\', '/'));
            if (string.IsNullOrEmpty(usersRoot))
                return false;

            var usersPrefix = usersRoot + Path.DirectorySeparatorChar;

            if (!path.StartsWith(usersPrefix, StringComparison.OrdinalIgnoreCase))
                return false;

            // Only the first path segment after the users root is compared. Deeper folders under
            // the current user's own profile therefore never count as foreign.
            var remainder = path[usersPrefix.Length..];
            int sep = remainder.IndexOfAny(new[] { '\\', '/' });
            var profileName = sep >= 0 ? remainder[..sep] : remainder;

            // A path equal to the users root plus a trailing separator has an empty profile name
            // and is not treated as foreign.
            if (profileName.Length == 0)
                return false;

            var myProfileName = Path.GetFileName(currentUserProfileDir.TrimEnd('\\', '/'));
            if (string.Equals(profileName, myProfileName, StringComparison.OrdinalIgnoreCase))
                return false;

            // Shared system profile pseudo-user is not another human account for backup-folder reset.
            if (string.Equals(profileName, "Public", StringComparison.OrdinalIgnoreCase))
                return false;

            return true;
        }

        /// <summary>
        /// Forces a restored Options.json to keep the processor timeout at least as long as the
        /// graceful-stop wait used while processing. Only acts on an integer value below that minimum
        /// and is best-effort: a missing/unreadable Options.json is left alone, so this never turns
        /// a successful restore into a failed one.
        /// </summary>
        private static void EnforceSafeQuickCheckIntervalInOptionsJson(string targetDir)
        {
            try
            {
                string optionsPath = Directory.EnumerateFiles(targetDir, Options.cFileName,
                    SearchOption.AllDirectories).FirstOrDefault();

                if (string.IsNullOrEmpty(optionsPath))
                    return;

                var json = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(optionsPath, System.Text.Encoding.UTF8));
                var token = json[nameof(Options.Processing)]?[nameof(Options.Processing.ExternalProcessorAliveTimeoutSeconds)];

                // Strings, floats and nulls are left untouched. Only a JSON integer is compared
                // and rewritten.
                if (token is not { Type: Newtonsoft.Json.Linq.JTokenType.Integer })
                    return;

                // Any value at or above the processing graceful-stop wait (120 s) is left as it
                // is. For example, 60 becomes 120, while 300 stays 300.
                if (token.ToObject<int>() >= cGracefulStopSecondsWhileProcessing)
                    return;

                json[nameof(Options.Processing)][nameof(Options.Processing.ExternalProcessorAliveTimeoutSeconds)] = cGracefulStopSecondsWhileProcessing;

                File.WriteAllText(optionsPath, json.ToString(Newtonsoft.Json.Formatting.Indented), System.Text.Encoding.UTF8);
            }
            catch
            {
                // Best-effort safety normalization only — never let this fail an already-successful restore.
            }
        }

        #endregion

        #endregion

        #region Last auto backup (persisted)

        private static DateTime GetLastAutoBackup()
        {
            return ReadTimestampFile(cLastAutoBackupFileName);
        }

        private static void SetLastAutoBackup(DateTime utcNow)
        {
            WriteTimestampFile(cLastAutoBackupFileName, utcNow);
        }

        private static DateTime GetLastProfileChange()
        {
            return ReadTimestampFile(cLastProfileChangeFileName);
        }

        private static void SetLastProfileChange(DateTime utcNow)
        {
            WriteTimestampFile(cLastProfileChangeFileName, utcNow);
        }

        private static DateTime ReadTimestampFile(string fileName)
        {
            try
            {
                string filePath = AppData.GetAppDataPath(fileName);

                // RoundtripKind keeps the UTC kind from the "o" format written below, so
                // comparisons with DateTime.UtcNow are not shifted by the local offset.
                if (File.Exists(filePath)
                    && DateTime.TryParse(File.ReadAllText(filePath).Trim(), System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.RoundtripKind, out DateTime timestamp))
                {
                    return timestamp;
                }
            }
            catch
            {
                // Unreadable / corrupt marker: treated as "never backed up", which safely
                // falls back to the default backup schedule.
            }

            // MinValue makes any interval due at once and makes any recorded profile change newer.
            return DateTime.MinValue;
        }

        private static void WriteTimestampFile(string fileName, DateTime utcNow)
        {
            try
            {
                string filePath = AppData.GetAppDataPath(fileName);
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                // The value is written to a temporary file and then moved into place, so a reader
                // never sees a half-written timestamp.
                FileHelper.WriteViaTempThenMove(
                    tmp => FileHelper.WriteAllTextFlushed(tmp, utcNow.ToString("o")), filePath);
            }
            catch
            {
                // Best effort — a failure here only means the next backup may run a little
                // sooner than intended, which is harmless.
            }
        }

        #endregion
    }
}
