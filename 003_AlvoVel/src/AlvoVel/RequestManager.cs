using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CysaVik;

namespace AlvoVel
{
	public class RequestManager
	{
		private EmailProcessingEngine _engine;
		private CancellationTokenSource _cts;
		private CancellationTokenSource _runCts; //only existing during Run execution
		private const int HeartbeatIntervalMs = 5000;
		private volatile bool _heartbeatStop;
		private Thread _heartbeatThread;

		// Local malfunction watchdog (UseLocalShutdownFlag only): detects Still-Stand independently of
		// the Service Controller. It evaluates the same two Still-Stand reasons as the SC-based
		// monitoring in ServiceWatchdog.CheckMalfunction:
		//  - Hard: the processor's own heartbeat (IsAlive) is stale while IsProcessing.
		//  - Soft: the scheduled-run cycle has stalled (MalfunctionStillstandDetector.EvaluateSoft).
		private const int MalfunctionWatchdogIntervalMs = 30000; // evaluate every 30s
		private volatile bool _malfunctionWatchdogStop;
		private Thread _malfunctionWatchdogThread;
		private bool _inMalfunctionState;
		private const int cPausePollMilliseconds = 500;
		private const int cPauseAckIntervalMs = 2000; //max staleness of ProcessingPauseAcknowledgedUtc while paused
		private DateTime _lastMalfunctionEmailSentUtc = DateTime.MinValue;
		// When the watchdog started; the soft check is skipped while the processor simply has no
		// scheduled run yet (startup grace) so a fresh start is not reported as Still-Stand.
		private DateTime _malfunctionWatchdogStartedUtc = DateTime.MinValue;

		public RequestManager()
		{
		}

		private EmailProcessingEngine CreateEngine( bool isCatchUp = false, List<string> profileNames = null )
		{
			var passphrase = PasswordManager.GetEncryptionPassPhrase();
			var emailWatcher = new EmailWatcher( EmailInfos.Instance, () => EmailAccounts.LoadCached(), passphrase,
				( type ) => EmailProviderFactory.CreateProvider( type ) );
			if ( isCatchUp )
			{
				emailWatcher.SkipFirstTimeIndexing = true;
				emailWatcher.SkipDuplicateCheck = true;
			}
			var emailProcessor = new EmailProcessor( EmailInfos.Instance );
			var engine = new EmailProcessingEngine( emailWatcher, emailProcessor, () => EmailAccounts.LoadCached(), passphrase,
				( type ) => EmailProviderFactory.CreateProvider( type ),
				getProcessingOptions: () => Options.Instance.Processing,
				getBusinessHours: () => Options.Instance.BusinessHours,
				getActiveProfiles: () => Profiles.LoadCached().List.Where( p => p.General.Active && ( profileNames == null || profileNames.Count == 0 || profileNames.Contains( p.General.Name, StringComparer.OrdinalIgnoreCase ) ) ).ToList(),
				getAllProfiles: () => Profiles.LoadCached().List.ToList() );
			return engine;
		}

		/// <summary>
		/// Re-reads ConfiguredDrives.csv when its LastWriteTimeUtc changed and refreshes the drive-mapping resolver.
		/// Throttled by <see cref="cDriveMappingRefreshInterval"/>; OPTIONS/profile UNC values resolve after the next refresh.
		/// Errors are logged and ignored so a bad CSV never aborts the run.
		/// </summary>
		private static readonly TimeSpan cDriveMappingRefreshInterval = TimeSpan.FromSeconds( 30 );

		private static void RefreshDriveMappingsBeforeRun()
		{
			try
			{
				DriveMappingResolver.Instance.RefreshFromSystemIfDue( cDriveMappingRefreshInterval );
			}
			catch ( Exception ex )
			{
				ErrorLog.Instance.Add( new ErrorLogItem( ex ) );
			}
		}

		public void RunAutonomous()
		{
			Program.LogToFile( "Autonomous mode started, waiting for shutdown signal..." );

			// License gate: the RequestManager was created only after validating at the autonomous
			// entry point, but a demo period or license file can expire while the process is running.
			// Wait until a valid (or still-in-demo) license is available before starting any engine.
			int licenseWaitCycles = 0;
			// Rechecks every HeartbeatIntervalMs (5 s). Shutdown is checked first, so a stop
			// request is honoured even while no license exists.
			while ( true )
			{
				if ( IPCData.ShutDownProcesses )
				{
					Program.LogToFile( "Autonomous mode stopped while waiting for a valid license." );
					return;
				}

				var licenseManager = new AEPLManager();
				licenseManager.ReadLicenseFiles( AppData.GetAppDataDirectory() );
				if ( licenseManager.IsValidOrInDemoPeriod( AppData.AppNamePlusVersion, AEPLManager.ComputeDemoAlternativeDate() ) )
					break;

				licenseWaitCycles++;
				if ( ProcessorLoopPolicy.GetShouldLogLicenseWait( licenseWaitCycles ) )
				{
					Program.LogToFile( $"Keine gueltige Lizenz vorhanden bzw. Demo-Zeitraum abgelaufen - Verarbeitung abgebrochen. " +
						$"Warte auf eine gueltige Lizenz (Versuch {licenseWaitCycles})..." );
					IPCData.StatusText = SharedGlobalStrings.WarteAufGueltigeLizenz;
					// The heartbeat reset happens only on cycles the policy selects for logging,
					// so the policy must choose cycles often enough for the Master Service
					// timeout.
					IPCData.ResetLastHeartbeat(); //keep Master Service from killing the process while waiting
				}
				Thread.Sleep( HeartbeatIntervalMs );
			}
			Program.LogToFile( $"Verarbeitung nach {licenseWaitCycles} Zyklus/Zyklen wieder gestartet." );

			_cts = new CancellationTokenSource();

			// Check for shutdown signal periodically - both via flag and via external cancel request (which triggers graceful stop before hard process kill)
			var flagCheckTimer = new Timer( _ =>
			{
				try
				{
					if ( IPCData.ShutDownProcesses && _cts != null && !_cts.IsCancellationRequested )
						_cts.Cancel();
				}
				catch {} //ignore errors during shutdown (timing)
			}, null, 200, 200 );

			try
			{
				try
				{
					_engine = CreateEngine();
					Program.LogToFile( "Create Engine completed" );
				}
				catch ( Exception ex3 )
				{
					Program.LogToFile( $"Create Engine Error: {ex3.GetType().Name}: {ex3.Message}" );
					Program.LogToFile( $"Stack: {ex3.StackTrace}" );
					ErrorLog.Instance.Add( new ErrorLogItem( ex3 ) );
					// Rethrown after logging, so autonomous mode stops; the outer finally still
					// disposes flagCheckTimer.
					throw;
				}
				_engine.OnEmailProcessed += OnEmailProcessed;
				_engine.OnStatusChanged += ( status ) =>
				{
					Program.Log( status );
					IPCData.ResetLastHeartbeat(); //every iteration/status message counts as an alive sign
					IPCData.StatusText = status; //make the live phase visible in the Status Message (e.g. "Lese 132 Ordner(n) aus")
					if ( status != null && ( status.StartsWith( "Starte Verarbeitung" ) || status.StartsWith( "Laufart:" ) ||
					                         status.StartsWith( "Verarbeitung abgeschlossen" ) ||
					                         status.StartsWith( "Suche E-Mails in Ordner" ) || status.StartsWith( "Prüfe E-Mail" ) ||
					                         status.StartsWith( "Verarbeitung fehlgeschlagen" ) || status.StartsWith( "Fehler bei" ) ||
					                         status.StartsWith( "Verarbeitung abgebrochen" ) ) )
						Program.LogToFile( "[Engine] " + status );
				};
				_engine.OnRunStarted += ( runType ) => IPCData.LastRunType = runType.ToString();
				_engine.OnProfileDeactivatedMidRun += ( name ) => Program.LogToFile( "Profile deactivated during run (skipped): " + name );
				Program.Log( "Autonomous mode started, waiting for shutdown signal..." );
				StartHeartbeat();
				StartMalfunctionWatchdogIfApplicable();

				//cleanup ProcessedMaps of IDs the profile no longer contains (catches
				//out-of-band profile edits/saves between runs, not just a mid-run deactivation)
				try
				{
					// Uses Profiles.Load(), not LoadCached(), so the cleanup sees profile files
					// saved while the process was running.
					var activeIds = Profiles.Load().List.Select( p => p.General.Id ).ToHashSet();
					int removed = EmailInfos.Instance.CleanupOrphanedProcessedByProfile( activeIds );
					if ( removed > 0 )
						Program.Log( $"ProcessedMap: {removed} veraltete Ordner-Verknuepfung(en) entfernt." );
				}
				catch ( Exception ex2 ) { ErrorLog.Instance.Add( new ErrorLogItem( ex2 ) ); }

				Program.LogToFile( "Autonomous engine before run cycle: starting indexing diagnosis in background" );
				try
				{
					// A failure here is logged, but the loop still starts; only CreateEngine
					// failures are rethrown.
					_engine.EnsureIdleCoordinatorStarted();
				}
				catch ( Exception ex4 )
				{
					Program.LogToFile( $"Create Engine Error: {ex4.GetType().Name}: {ex4.Message}" );
					ErrorLog.Instance.Add( new ErrorLogItem( ex4 ) );
				}

				Program.LogToFile( "Autonomous engine before run cycle: Quick Check loop started" );
				int loopCount = 0;
				bool pauseHandled = false;
				bool persistenceHandled = false;
				DateTime pauseAckUtc = DateTime.MinValue;
				DateTime lastLicenseRecheckUtc = DateTime.UtcNow;
				const double LicenseRecheckIntervalHours = 24;
				DateTime lastHousekeepingUtc = DateTime.UtcNow;
				DateTime lastSuccessfulRunUtc = DateTime.UtcNow;
				// A startup full check needs both full checks enabled and the at-startup option
				// set.
				bool shouldDoFullCheckAfterStart = Options.Instance.Processing.PerformFullCheck && Options.Instance.Processing.PerformFullCheckAtStartUp;
				bool isStartupRun = shouldDoFullCheckAfterStart;

				while ( !IPCData.ShutDownProcesses && !_cts.IsCancellationRequested )
				{
					loopCount++;
					if ( ProcessorLoopPolicy.GetShouldLogLoopIteration( loopCount ) )
						Program.LogToFile( $"Quick Check #{loopCount}: loop iteration started" );

					try
					{
						//periodic license re-check during a long run (the license was validated only when
						//the process started, so an expiring license would otherwise not stop automatic
						//processing until the next restart)
						if ( ProcessorLoopPolicy.GetIsLicenseRecheckDue( lastLicenseRecheckUtc, DateTime.UtcNow, LicenseRecheckIntervalHours ) )
						{
							lastLicenseRecheckUtc = DateTime.UtcNow;
							var licenseManager = new AEPLManager();
							licenseManager.ReadLicenseFiles( AppData.GetAppDataDirectory() );
							if ( !licenseManager.IsValidOrInDemoPeriod( AppData.AppNamePlusVersion, AEPLManager.ComputeDemoAlternativeDate() ) )
							{
								Program.LogToFile( "Lizenz nicht mehr gueltig - automatische Verarbeitung wird gestoppt." );
								IPCData.StatusText = SharedGlobalStrings.LizenzNichtMehrGueltig;
								// Cancelling before the break makes the post-loop log show
								// Cancel=True; the engine is stopped by the shutdown code after
								// the loop.
								try { _cts?.Cancel(); } catch {} //fall out of the loop; StopAsync() disposes the engine right after
								break;
							}
						}

						if ( IPCData.GetIsProcessingPaused() )
						{
							// While paused the acknowledgement is rewritten on the first pass and
							// then at least every cPauseAckIntervalMs; with 500 ms polling that
							// means roughly every 2 to 2.5 s.
							if ( !pauseHandled || (DateTime.UtcNow - pauseAckUtc).TotalMilliseconds >= cPauseAckIntervalMs )
							{
								//(re)write the "wait for confirmation" signal at most every N ms. The consumer polls at
								//~2 Hz with a ~30 s timeout, so this interval just needs to stay well below that. This in
								//turn makes ProcessingPauseAcknowledgedUtc a "service alive and paused" indicator.
								IPCData.IsProcessing = false; //ensure - while paused by the consumer the actual work is done
								IPCData.ProcessingPauseAcknowledgedUtc = DateTime.UtcNow; //acknowledge pause to consumer (alive + paused)
								pauseAckUtc = DateTime.UtcNow;
							}
							if ( !pauseHandled )
							{
								Program.LogToFile( "Processing paused (IPCData.ProcessingPaused)" );
								pauseHandled = true;
							}
							Thread.Sleep( cPausePollMilliseconds );
							// continue skips the license re-check bookkeeping and run scheduling;
							// the license check above still runs on each pass, but only acts when
							// it is due.
							continue;
						}
						if ( pauseHandled )
						{
							Program.LogToFile( "Processing resumed" );
							pauseHandled = false;
						}

						if ( !EmailInfos.Instance.EnsurePersistenceAvailable() )
						{
							if ( !persistenceHandled )
							{
								string reason = EmailInfos.Instance.PersistenceUnavailableReason ?? "";
								Program.LogToFile( "Verarbeitung angehalten: Die Persistenz-Datenbank ist nicht verfuegbar: " + reason );
								ErrorLog.Instance.Add( new ErrorLogItem( new Exception( string.Format( SharedGlobalStrings.VerarbeitungDbNichtVerfuegbar, reason ) ) ) );
								IPCData.StatusText = SharedGlobalStrings.VerarbeitungDbAngehaltenStatus;
								IPCData.IsProcessing = false; //monitoring (Master Service / POWERSHELL) must not see a run while blocked
								persistenceHandled = true;
							}
							_engine?.RunProfileInactivityCheckIfDue( _cts.Token ); //housekeeping keeps working while blocked
							Thread.Sleep( cPausePollMilliseconds );
							// Polls every 500 ms until the database is back; the log and ErrorLog
							// entry are written once per outage because persistenceHandled is set.
							continue;
						}
						if ( persistenceHandled )
						{
							Program.LogToFile( "Verarbeitung fortgesetzt: Persistenz-Datenbank wieder verfuegbar." );
							persistenceHandled = false;
						}

						//one-shot manual actions (Run Now / Quick Check / DB reset / drive mapping reload): let an action
						//that is pending at the end of a run be processed BEFORE the quick-check wait - otherwise the
						//request would sit until the next quick check due
						if ( ProcessUserAction() ) continue;

						RefreshDriveMappingsBeforeRun(); //drive/UNC mapping of this *automatic* run, not of a manual user action above

						var autonomousOptions = Options.Instance.Processing;
						DateTime runCycleNowUtc = DateTime.UtcNow;
						bool shouldUseStartupFullCheckNow = ProcessorLoopPolicy.GetShouldUseStartupFullCheckNow(
							shouldDoFullCheckAfterStart,
							isStartupRun );
						ProcessingRunType runType = ProcessingRunScheduler.DetermineRunType(
							shouldUseStartupFullCheckNow,
							autonomousOptions.PerformFullCheck,
							autonomousOptions.FullCheckInterval,
							lastSuccessfulRunUtc,
							runCycleNowUtc );
						// The startup full check is used only once; after that, the run type comes
						// from the FullCheckInterval schedule.
						if ( shouldUseStartupFullCheckNow )
							shouldDoFullCheckAfterStart = false;
						// Cleared after the first pass even when no startup full check was
						// configured, so later passes never count as a startup run.
						isStartupRun = false;

						IPCData.IsProcessing = true;
						IPCData.ExecutionStatus = IPCData.ExecutionStates.StartProcessor;

						//run-cancel signal from X2 Utility: signals only the current Run (cancel run-local token),
						//background compare/housekeeping and idle coordinator keep working
						_runCts = CancellationTokenSource.CreateLinkedTokenSource( _cts.Token );
						// Clears a cancel request that arrived between runs, so it cannot cancel
						// the run that is about to start.
						IPCData.CancelCurrentRun = false;
						// Polls every 200 ms from time zero; a catch-up or DB reset request
						// cancels the current run, so ProcessUserAction can handle it on the next
						// iteration without waiting for the run to finish.
						var runCancelTimer = new Timer( _ =>
						{
							try
							{
								//one-shot: consume the cancel request (the catch-up run of a catalog request must NOT be cancelled)
								if ( IPCData.CancelCurrentRun )
								{
									IPCData.CancelCurrentRun = false;
									Program.Log( "Laufende Existenzpruefung wird abgebrochen" );
									// Must be set before the cancel so the engine sees it when it
									// handles the cancellation.
									_engine.MarkRemainderAsKnownOnCancel = true; //unprocessed rest counts as "already known" (catalog comparison is cancelled anyway)
									_runCts?.Cancel();
								}
								if ( IPCData.RequestPostProcessor || IPCData.RequestLogDbReset )
									_runCts?.Cancel();
							}
							catch ( ObjectDisposedException ) {} //run ended and token source disposed while this callback is still pending
						}, null, 0, 200 );

						try
						{
							try
							{
								try
								{
									var runStartUtc = DateTime.UtcNow;
									// The run gets the linked run token, so CancelCurrentRun,
									// RequestPostProcessor or RequestLogDbReset end only this run;
									// a service cancel on _cts still flows through because the
									// source is linked.
									var result = _engine.ProcessEmailsAsync( runType, _runCts.Token ).GetAwaiter().GetResult();
									if ( ProcessorLoopPolicy.GetIsRunConsideredSuccessful( result ) )
										IPCData.LastSuccessfulRunUtc = DateTime.UtcNow;

									bool hasAccountErrors = result?.AccountErrors?.Count > 0;
									bool hasEmails = (result?.TotalEmailsDiscovered ?? 0) > 0;

									if ( ProcessorLoopPolicy.GetShouldLogRunSummary( runType, hasAccountErrors, hasEmails, loopCount ) )
									{
										var runDuration = (int)(DateTime.UtcNow - runStartUtc).TotalSeconds;
										Program.LogToFile( $"Quick Check #{loopCount} ({runType}) complete: {result?.TotalEmailsDiscovered ?? 0} email(s) found, {result?.AccountErrors?.Count ?? 0} account error(s) - {runDuration}s" );
									}

									// lastSuccessfulRunUtc drives DetermineRunType; only a Full
									// run moves it, so quick runs do not delay the next full
									// check. Because it sits inside the try, a cancelled Full run
									// leaves it unchanged and a full check stays due.
									if ( runType == ProcessingRunType.FullCheck )
									{
										lastSuccessfulRunUtc = DateTime.UtcNow;
										_engine.ClearImmediateCheckRequest();
									}
								}
								catch ( OperationCanceledException ) when ( !_cts.IsCancellationRequested )
								{
									//only the current run was cancelled (not the whole service) - the loop keeps going
									Program.Log( "Verarbeitung wurde abgebrochen." );
									Program.LogToFile( $"Quick Check #{loopCount} ({runType}) gestoppt: Verarbeitung wurde abgebrochen." );
								}
							}
							finally
							{
								// Disposing and nulling here, before housekeeping, keeps the
								// run-cancel timer and ProcessUserAction from cancelling
								// housekeeping or post-run tasks; both use _runCts?.Cancel() and
								// tolerate null, and the timer also swallows
								// ObjectDisposedException from this window.
								_runCts.Dispose();
								_runCts = null;
							}

							//periodic housekeeping (outside the run cancellation), every FullCheckInterval
							if ( ProcessingRunScheduler.IsHousekeepingDue( runType, autonomousOptions.FullCheckInterval, lastHousekeepingUtc, DateTime.UtcNow ) )
							{
								try
								{
									_engine.RunHousekeepingAsync( _cts.Token ).GetAwaiter().GetResult();
									lastHousekeepingUtc = DateTime.UtcNow;
								}
								catch ( Exception ex4 ) { ErrorLog.Instance.Add( new ErrorLogItem( ex4 ) ); }
							}

							//post-run steps (archived DB enrichment + Log database cleanup)
							try { _engine.RunPostRunTasks( _cts.Token ); } catch ( Exception ex3 ) { ErrorLog.Instance.Add( new ErrorLogItem( ex3 ) ); }

							IPCData.ExecutionStatus = IPCData.ExecutionStates.ProcessorFinished;
							IPCData.IsProcessing = false;
							IPCData.ResetLastHeartbeat(); //back to a plain listen-for-command state - not a processing phase anymore

							int quickCheckSeconds = autonomousOptions.QuickCheckInterval;
							WaitWithShutdownCheck( quickCheckSeconds );
						}
						finally
						{
							runCancelTimer.Dispose();
						}
					}
					catch ( OperationCanceledException )
					{
						Program.LogToFile( $"Quick Check #{loopCount} gestoppt: Verarbeitung wurde vom Master Service abgebrochen." );
						break;
					}
					catch ( Exception ex )
					{
						Program.LogToFile( $"Quick Check #{loopCount} error: {ex.GetType().Name}: {ex.Message}" );
						Program.LogToFile( $"Stack: {ex.StackTrace}" );
						ErrorLog.Instance.Add( new ErrorLogItem( ex ) );
						Program.Log( "Service error: " + ex.Message );
						IPCData.IsProcessing = false;
						// Backs off one heartbeat interval after an unexpected error so a
						// repeating failure does not spin the loop.
						Thread.Sleep( HeartbeatIntervalMs );
					}
				}

				Program.LogToFile( $"Quick Check loop exited after {loopCount} iterations. ShutDown={IPCData.ShutDownProcesses} Cancel={_cts.IsCancellationRequested}" );

				//stop the idle coordinator on service shutdown (in service mode EmailWatcher is not Disposed, so the
				//coordinator task would otherwise keep running against a DB context typically disposed at process end)
				try
				{
					// Runs after the loop on every normal exit, before the heartbeat and watchdog
					// stop.
					_engine.StopIdleCoordinatorPublicAsync().GetAwaiter().GetResult();
				}
				catch ( Exception ex5 ) { ErrorLog.Instance.Add( new ErrorLogItem( ex5 ) ); }

				StopHeartbeat();
				StopMalfunctionWatchdog();
				IPCData.IsProcessing = false;
				IPCData.ExecutionStatus = IPCData.ExecutionStates.None;

				try { _cts?.Dispose(); } catch {}
				_cts = null;

				Program.Log( "Autonomous mode stopped." );
			}
			finally
			{
				//flag-check timer: stop + dispose on every exit path (return/throw)
				flagCheckTimer.Dispose();
			}
		}

		private void StartHeartbeat()
		{
			// Stops any earlier heartbeat thread first, so repeated starts from catch-up or
			// reprocess never leave two writers.
			StopHeartbeat();
			_heartbeatStop = false;
			IPCData.ResetLastHeartbeat();
			_heartbeatThread = new Thread( () =>
			{
				while ( !_heartbeatStop )
				{
					try
					{
						// Stamps every 5 s no matter what the processing thread is doing;
						// StopHeartbeat ends the loop through Interrupt, which raises
						// ThreadInterruptedException in Sleep.
						IPCData.LastHeartbeat = DateTime.UtcNow; //IsAlive now means "Ablauf" thread alive (pure thread-liveness signal, no IsProcessing dependency)
						Thread.Sleep( HeartbeatIntervalMs );
					}
					catch ( ThreadInterruptedException )
					{
						break;
					}
					catch ( Exception ex )
					{
						ErrorLog.Instance.Add( new ErrorLogItem( ex ) );
					}
				}
			} );
			_heartbeatThread.IsBackground = true;
			_heartbeatThread.Name = "AEP_HeartbeatThread";
			_heartbeatThread.Start();
		}

		private void StopHeartbeat()
		{
			_heartbeatStop = true;
			var thread = _heartbeatThread;
			if ( thread != null && thread.IsAlive )
			{
				try { thread.Interrupt(); } catch {}
				// Waits at most 1 s; _heartbeatThread is cleared even if the thread has not ended
				// yet.
				try { thread.Join( 1000 ); } catch {}
			}
			_heartbeatThread = null;
		}

		/// <summary>
		/// Starts the local malfunction watchdog when running locally (UseLocalShutdownFlag): the
		/// Service Controller is not available inside the ProcessorGUI, so Still-Stand detection
		/// runs here in its own thread - hard (stale heartbeat while processing) plus soft
		/// (scheduled-run cycle stalled). Same detection as the SC-based ServiceWatchdog.CheckMalfunction.
		/// </summary>
		private void StartMalfunctionWatchdogIfApplicable()
		{
			// Does nothing unless UseLocalShutdownFlag is set.
			if ( !IPCData.UseLocalShutdownFlag ) return; //no SC monitoring inside the ProcessorGUI without SC
			StopMalfunctionWatchdog();
			_malfunctionWatchdogStop = false;
			_inMalfunctionState = false;
			// MinValue makes the first stillstand report due right away.
			_lastMalfunctionEmailSentUtc = DateTime.MinValue; //first report is sent immediately on the first evaluation
			_malfunctionWatchdogStartedUtc = DateTime.UtcNow; //soft-check grace reference
			_malfunctionWatchdogThread = new Thread( MalfunctionWatchdogLoop );
			_malfunctionWatchdogThread.IsBackground = true;
			_malfunctionWatchdogThread.Name = "AEP_MalfunctionWatchdog";
			_malfunctionWatchdogThread.Start();
			Program.LogToFile( "Lokaler Stillstand-Watchdog gestartet (UseLocalShutdownFlag)." );
		}

		private void StopMalfunctionWatchdog()
		{
			_malfunctionWatchdogStop = true;
			var thread = _malfunctionWatchdogThread;
			if ( thread != null && thread.IsAlive )
			{
				try { thread.Interrupt(); } catch {}
				try { thread.Join( 2000 ); } catch {}
			}
			_malfunctionWatchdogThread = null;
		}

		private void MalfunctionWatchdogLoop()
		{
			while ( !_malfunctionWatchdogStop )
			{
				try
				{
					EvaluateMalfunctionWatchdog();
				}
				catch ( ThreadInterruptedException )
				{
					break;
				}
				catch ( Exception ex )
				{
					ErrorLog.Instance.Add( new ErrorLogItem( ex ) );
				}
				try
				{
					Thread.Sleep( MalfunctionWatchdogIntervalMs );
				}
				catch ( ThreadInterruptedException )
				{
					break;
				}
			}
		}

		/// <summary>
		/// One evaluation cycle of the local watchdog: hard (heartbeat stale while IsProcessing) or
		/// soft (scheduled-run cycle stalled); a recovery toast is shown once the processor is healthy
		/// again while still in the malfunction state.
		/// </summary>
		private void EvaluateMalfunctionWatchdog()
		{
			var options = Options.Instance.Processing;
			int minutes = options.MalfunctionMinutes;
			var lastCheck = IPCData.LastCheck;
			var lastSuccessfulRunUtc = IPCData.LastSuccessfulRunUtc;
			var nowUtc = DateTime.UtcNow;
			var result = MalfunctionStillstandDetector.Evaluate( nowUtc,
				lastCheck, lastSuccessfulRunUtc, minutes, _malfunctionWatchdogStartedUtc );
			if ( !result.AnyStillstand )
			{
				//recovery: heartbeat fresh again and no stale run cycle -> fade the malfunction toast back out
				if ( _inMalfunctionState )
				{
					_inMalfunctionState = false;
					// Resetting the send time means a later stillstand is reported again right
					// away, not after the repeat interval.
					_lastMalfunctionEmailSentUtc = DateTime.MinValue;
					MalfunctionNotifier.EmitRecoveryToast( "Processor wieder in Ordnung." );
					Program.LogToFile( "Lokaler Watchdog: Processor wieder in Ordnung (Stillstand beendet)." );
				}
				return;
			}

			bool hardStillstand = result.HardStillstand;
			bool softStillstand = result.SoftStillstand;
			bool enteringMalfunctionState = !_inMalfunctionState;
			// Repeat reports are spaced by MalfunctionMinutes. Example: with 15 minutes and a
			// report at 10:00, the next one comes no earlier than 10:15 if the stillstand
			// continues.
			bool stillStandReportDueAgain = _inMalfunctionState
				&& (nowUtc - _lastMalfunctionEmailSentUtc).TotalMinutes >= minutes;
			if ( !enteringMalfunctionState && !stillStandReportDueAgain )
				return; //already reported this stillstand - wait for the next report interval (or recovery)
			_inMalfunctionState = true;
			_lastMalfunctionEmailSentUtc = nowUtc;
			var sinceUtc = result.ReportSinceUtc;
			Program.LogToFile( $"Lokaler Watchdog: Stillstand erkannt (hart: {hardStillstand}, weich: {softStillstand}) - Verarbeitung hing zuletzt " +
				$"im letzten Lebenszeichen seit {lastCheck:dd.MM.yyyy HH:mm:ss} und letztem erfolgreichen Verarbeitungslauf seit {lastSuccessfulRunUtc:dd.MM.yyyy HH:mm:ss}." );

			var outageDetails = MalfunctionNotifier.BuildOutageDetails();
			//local-only: keep the in-app caches (normally written by the SC heartbeat loop) and the backup desktop toast/warn log
			MalfunctionNotifier.EmitStillstandBackupChannels( minutes,
				"Processor hängt bzw. Verarbeitungslauf nicht abgeschlossen.", outageDetails );

			// The e-mail is sent only when reporting is enabled and recipients are set; the backup
			// channels above fire either way.
			if ( options.ReportMalfunction && !string.IsNullOrWhiteSpace( options.RecipientsOnMalfunction ) )
			{
				try
				{
					new MalfunctionNotificationSender(
						providerType => EmailProviderFactory.CreateSender( providerType ),
						PasswordManager.GetEncryptionPassPhrase() )
							.SendAsync( options.RecipientsOnMalfunction, minutes, sinceUtc, outageDetails, CancellationToken.None )
							.GetAwaiter().GetResult();
				}
				catch ( Exception ex )
				{
					ErrorLog.Instance.Add( new ErrorLogItem( ex ) );
				}
			}
		}

		public void RunOnce( List<string> profileNames )
		{
			// Without persistence the one-time scan does nothing and creates no engine.
			if ( !EmailInfos.Instance.EnsurePersistenceAvailable() )
			{
				Program.Log( "RunOnce abgebrochen: " + EmailInfos.Instance.PersistenceUnavailableReason );
				return;
			}

			_cts = new CancellationTokenSource();
			//-p/-pl: the run is limited to the named profiles
			_engine = CreateEngine( profileNames: profileNames );

			_engine.OnEmailProcessed += OnEmailProcessed;
			_engine.OnStatusChanged += ( status ) => Program.Log( status );

			Program.Log( "Service started (one-time scan)." );
			StartHeartbeat();

			try
			{
				IPCData.IsProcessing = true;
				_engine.ProcessEmailsAsync( ProcessingRunType.FullCheck, _cts.Token ).GetAwaiter().GetResult();
				// Set false on success here and in the catch, but the catch only handles
				// exceptions.
				IPCData.IsProcessing = false;
				Program.Log( "Service finished." );
			}
			catch ( Exception ex )
			{
				ErrorLog.Instance.Add( new ErrorLogItem( ex ) );
				Program.Log( "Service error: " + ex.Message );
				IPCData.IsProcessing = false;
			}
			finally
			{
				StopHeartbeat();
			}
		}

		private void WaitWithShutdownCheck( int initialSeconds )
		{
			var waitFromUtc = DateTime.UtcNow;
			// LastCheck is set once when the wait begins, not on every poll.
			IPCData.LastCheck = waitFromUtc; //heartbeat signal: a completed run + following wait counts as "still alive" even past the timeout
			IPCData.ExecutionStatus = IPCData.ExecutionStates.None;

			int iteration = 0;
			while ( true )
			{
				//quick check interval is re-read live from options so changes take effect during the wait
				int remainingQuickCheckSeconds = Options.Instance.Processing.QuickCheckInterval;
				// A live value of zero or less falls back to initialSeconds; when that is zero
				// too, the wait returns on the first check.
				if ( remainingQuickCheckSeconds <= 0 )
					remainingQuickCheckSeconds = initialSeconds; //fall back to the originally configured interval if not set

				double elapsedSeconds = (DateTime.UtcNow - waitFromUtc).TotalSeconds;
				if ( elapsedSeconds >= remainingQuickCheckSeconds )
					return;

				// The wait ends early on shutdown, pause, a pending user action or an
				// immediate-check request; each is checked every 100 ms.
				if ( IPCData.ShutDownProcesses || _cts.IsCancellationRequested )
					return;

				//stop waiting immediately if processing got paused (so the pause is acknowledged promptly)
				if ( IPCData.GetIsProcessingPaused() )
					return;

				//stop waiting immediately if a manual one-shot action (e.g. a catalog request) is pending
				if ( IPCData.HasAnyPendingUserAction() )
					return;

				//stop waiting immediately if an immediate check was requested by the consumer (e.g. after a profile change)
				if ( _engine != null && _engine.TryConsumeImmediateCheckRequest() )
					return;

				//alive sign roughly every 3 seconds while waiting
				if ( iteration % 30 == 0 )
					IPCData.ResetLastAlive();

				//profile inactivity check while idle
				if ( iteration % 600 == 0 ) //~every 60 seconds while idle
					_engine?.RunProfileInactivityCheckIfDue( _cts.Token );

				Thread.Sleep( 100 );
				iteration++;
			}
		}

		private bool ProcessUserAction()
		{
			bool actionWasProcessed = false;

			// Each request flag is cleared before its action runs, so a request raised again
			// during the action is kept for the next pass. The order is DB reset, catch-up,
			// reprocess, re-index, fully-read pruning, then immediate check.
			if ( IPCData.RequestLogDbReset )
			{
				IPCData.RequestLogDbReset = false;
				Program.Log( "Reset Log Database requested..." );
				RunLogDbReset();
				actionWasProcessed = true;
			}

			if ( IPCData.RequestPostProcessor )
			{
				IPCData.RequestPostProcessor = false;
				Program.Log( "Post-processing requested..." );
				// ProcessUserAction runs only between runs, when _runCts is null; a request during
				// a run is cancelled through the run-cancel timer instead.
				_runCts?.Cancel();
				IPCData.ExecutionStatus = IPCData.ExecutionStates.StartPostProcessor;
				RunPostProcessor();
				IPCData.ExecutionStatus = IPCData.ExecutionStates.PostProcessorFinished;
				IPCData.StatusText = string.Empty;
				actionWasProcessed = true;
			}

			if( IPCData.RequestReprocessEmails )
			{
				IPCData.RequestReprocessEmails = false;
				Program.Log( "User triggered email reprocessing and resorting" );
				RunReprocessRequests();
				actionWasProcessed = true;
			}

			//one-time re-indexation requests (per account Guid) from the consumer: reset FirstTimeCheckAll in AccountConfig so that the
			//next normal full check rebuilds that account's ProcessedMap/DatabaseId from scratch
			var reindexedAccountIds = IPCData.ConsumeReindexAccountRequests();
			if ( reindexedAccountIds.Count > 0 )
			{
				foreach ( var accountId in reindexedAccountIds )
				{
					// _engine must exist here. ProcessUserAction is called only from the
					// autonomous loop after CreateEngine.
					int resetFolders = _engine.ResetFirstTimeIndexingForAccount( accountId );
					Program.Log( $"Re-Indexation requested for account {accountId}: {resetFolders} folder(s) reset." );
				}
				actionWasProcessed = true;
			}

			//remove fully-read folder entries of accounts no longer listed in the current profiles
			//without this, removed sub-mailboxes leave behind stale flags that can misreport account completeness in diagnostics
			if ( IPCData.RequestFullyReadFoldersUpdate )
			{
				IPCData.RequestFullyReadFoldersUpdate = false;

				try
				{
					var currentProfiles = Profiles.LoadCached().List.ToList();
					int removedAccounts = _engine.PruneOrphanedFullyReadFolders( currentProfiles );
					if ( removedAccounts > 0 )
						Program.Log( $"Pruned FullyRead entries of {removedAccounts} removed sub-mailbox(es) from AccountConfig." );
				}
				catch ( Exception ex )
				{
					ErrorLog.Instance.Add( new ErrorLogItem( ex ) );
				}
				actionWasProcessed = true;
			}

			//immediate one-shot check requested by user action (Quick Check button) or profile save
			if( IPCData.RequestImmediateCheck )
			{
				IPCData.RequestImmediateCheck = false;
				Program.Log( "Manual Quick Check requested..." );
				actionWasProcessed = true;
			}

			return actionWasProcessed;
		}

		private void RunLogDbReset()
		{
			try
			{
				// Cleared first and set again in finally, so a waiting consumer always sees the
				// reset end, even when it fails.
				IPCData.LogDbResetFinished = false;

				//clear email db
				EmailInfos.Instance.ClearDatabase();

				//clear scheduled attachment replacements of the engine
				_engine?.ClearScheduledAttachmentReplacements();

				//clear transfer files
				EmailInfosTransferWriter.Instance.ClearTransferFiles();

				Program.Log( "Log Databases cleared." );
			}
			catch ( Exception ex )
			{
				ErrorLog.Instance.Add( new ErrorLogItem( ex ) );
				Program.Log( "Error clearing log databases: " + ex.Message );
			}
			finally
			{
				IPCData.LogDbResetFinished = true;
			}
		}

		private void RunPostProcessor()
		{
			try
			{
				Options.Instance.Reload();

				var catchUpInfo = CatchUpInfo.Load();

				IPCData.PostProcessingFinished = false;
				IPCData.CancelPostProcessing = false;
				IPCData.PostProcessTotalCount = 0;
				IPCData.PostProcessCurrentCount = 0;
				IPCData.PostProcessSuccessCount = 0;
				IPCData.PostProcessNoMatchCount = 0;
				IPCData.PostProcessErrorCount = 0;
				IPCData.PostProcessAccountErrorCount = 0;
				IPCData.PostProcessAccountErrorDetails = string.Empty;
				// -1 means "not determined". Catch-up never counts monitored folders, as the
				// assignment below notes.
				IPCData.PostProcessMonitoredTotalCount = -1;
				IPCData.PostProcessMonitoredOldestUtc = DateTime.MinValue;
				IPCData.PostProcessMonitoredNewestUtc = DateTime.MinValue;
				IPCData.PostProcessSkippedByIgnoreFilter = 0;

				// A separate catch-up engine skips first-time indexing and the duplicate check;
				// the autonomous _engine is left untouched.
				var engine = CreateEngine( isCatchUp: true );

				using ( var cts = new CancellationTokenSource() )
				{
					int successCount = 0;
					int noMatchCount = 0;
					int errorCount = 0;

					engine.OnEmailProcessed += ( emailResult ) =>
					{
						//discard progress callbacks of a stale (already canceled) run - e.g. remainder emails that are still
						//being sent to the DB right after a shutdown request - so the catch-up log reflects what the user sees
						if ( cts.IsCancellationRequested )
							return;

						OnEmailProcessed( emailResult );

						//update catch-up progress
						if ( emailResult != null )
						{
							if ( emailResult.WasProcessedByAnyProfile )
								successCount++;
							else
								noMatchCount++;

							// An email can count as both a success or no-match and an error, so
							// the three counters can sum to more than the emails processed.
							if ( emailResult.HasError || emailResult.ProfileResults.Any( r => r.HasErrors ) )
								errorCount++;

							IPCData.PostProcessSuccessCount = successCount;
							IPCData.PostProcessNoMatchCount = noMatchCount;
							IPCData.PostProcessErrorCount = errorCount;
						}
					};

					engine.OnStatusChanged += ( status ) =>
					{
						Program.Log( status );
						IPCData.ResetLastHeartbeat(); //status messages keep "last alive" fresh during the catch-up run (sub-timeout message phases)
					};
					engine.OnProgress += ( processed, total ) =>
					{
						IPCData.PostProcessCurrentCount = processed;
						IPCData.PostProcessTotalCount = total;
					};

					var flagCheckTimer = new Timer( _ =>
					{
						// This timer watches only CancelPostProcessing; a service shutdown does
						// not cancel catch-up.
						if ( IPCData.CancelPostProcessing )
							try { cts.Cancel(); } catch ( ObjectDisposedException ) {} //callback still pending after the token source was disposed
					}, null, 0, 200 );

					try
					{
						IPCData.IsProcessing = true;
						// StartHeartbeat replaces the autonomous heartbeat thread, which keeps
						// running after the action. The watchdog keeps running too.
						StartHeartbeat();
						RefreshDriveMappingsBeforeRun();

						var result = engine.RunCatchUpAsync( catchUpInfo, cts.Token ).GetAwaiter().GetResult();

						IPCData.PostProcessAccountErrorCount = result.AccountErrors.Count;
						IPCData.PostProcessAccountErrorDetails = result.BuildAccountErrorSummary();
						IPCData.PostProcessMonitoredTotalCount = result.TotalMessagesInMonitoredFolders; //catch-up never counts monitored folders - "not determined"
						IPCData.PostProcessMonitoredOldestUtc = result.OldestMessageInMonitoredFoldersUtc;
						IPCData.PostProcessMonitoredNewestUtc = result.NewestMessageInMonitoredFoldersUtc;
						IPCData.PostProcessSkippedByIgnoreFilter = result.CatchUpSkippedByIgnoreFilter; //Catch up is preload only: these emails are not claimed in ProcessedMap and will be processed by the next regular run

						Program.Log( $"Catch-up complete: {result.TotalEmailsProcessed} processed, {result.AccountErrors.Count} account error(s)" );
					}
					catch ( OperationCanceledException )
					{
						Program.Log( "Catch-up cancelled by user." );
					}
					finally
					{
						flagCheckTimer.Dispose();
						IPCData.IsProcessing = false;
						// PostProcessingFinished is set true on every exit path, including errors
						// raised before the timer starts, through the outer catch.
						IPCData.PostProcessingFinished = true;
					}
				}
			}
			catch ( Exception ex )
			{
				ErrorLog.Instance.Add( new ErrorLogItem( ex ) );
				Program.Log( "Error during catch-up: " + ex.Message );
				IPCData.PostProcessingFinished = true;
			}
		}

		private void RunReprocessRequests()
		{
			try
			{
				IPCData.ReprocessFinished = false;
				IPCData.ReprocessProcessedCount = 0;
				IPCData.ReprocessMatchedCount = 0;
				IPCData.ReprocessNotFoundCount = 0;
				IPCData.ReprocessErrorCount = 0;

				// Requests are deleted as they are loaded, so a failed or cancelled reprocess does
				// not retry them.
				var requests = ReprocessRequests.LoadAndDelete();
				if ( requests.Requests.Count == 0 )
				{
					IPCData.ReprocessFinished = true;
					return;
				}

				Options.Instance.Reload();

				var engine = CreateEngine();
				engine.OnEmailProcessed += OnEmailProcessed;
				engine.OnStatusChanged += ( status ) => { Program.Log( status ); IPCData.ResetLastHeartbeat(); };

				using ( var cts = new CancellationTokenSource() )
				{
					var flagCheckTimer = new Timer( _ =>
					{
						// Reprocess cancels only on service shutdown; no user cancel flag is
						// polled.
						if ( IPCData.ShutDownProcesses )
							try { cts.Cancel(); } catch ( ObjectDisposedException ) {} //callback still pending after the token source was disposed
					}, null, 0, 200 );

					try
					{
						IPCData.IsProcessing = true;
						StartHeartbeat();
						RefreshDriveMappingsBeforeRun();

						var result = engine.RunReprocessAsync( requests.Requests, cts.Token ).GetAwaiter().GetResult();
						IPCData.ReprocessProcessedCount = result.Processed;
						IPCData.ReprocessMatchedCount = result.Matched;
						IPCData.ReprocessNotFoundCount = result.NotFound;
						IPCData.ReprocessErrorCount = result.Errors;

						Program.Log( $"Reprocess finished: {result.Processed} processed, {result.Matched} matched, {result.NotFound} not found, {result.Errors} errors" );
					}
					catch ( OperationCanceledException )
					{
						Program.Log( "Reprocess cancelled by user." );
					}
					finally
					{
						flagCheckTimer.Dispose();
						IPCData.IsProcessing = false;
						IPCData.ReprocessFinished = true;
					}
				}
			}
			catch ( Exception ex )
			{
				ErrorLog.Instance.Add( new ErrorLogItem( ex ) );
				Program.Log( "Error during reprocess: " + ex.Message );
				IPCData.ReprocessFinished = true;
			}
		}

		private void OnEmailProcessed( EmailProcessingResult result )
		{
			// The heartbeat is reset before the null and skip checks, so every callback counts as
			// an alive sign.
			IPCData.ResetLastHeartbeat(); //counts in full Quick Checks and catch-up runs (unaffected by background compares/housekeeping)
			if ( result == null )
				return;

			if ( result.SkipPersistence )
				return;

			//Note: EmailInfo access/create/update for the database is done here and not in EmailProcessingEngine as this class is also used by POWERSHELL.

			//skip email info creation when email is known (i.e. handled already) but no profile matched (AssignToEmail deactivated or no profile match)
			if ( result.ProfileResults.Count == 0 && result.ExistingEmailInfo != null )
				return;

			//Create and save EmailInfo to database
			try
			{
				var emailInfo = EmailInfoFactory.CreateFromProcessingResult( result, EmailInfos.Instance.GetNewId() );
				if ( emailInfo != null ) //create EmailInfo unless it's an already known email without profile matches (AssignToEmail deactivated or no profile match))
					EmailInfos.Instance.AddOrUpdate( emailInfo );
			}
			catch ( Exception ex )
			{
				ErrorLog.Instance.Add( new ErrorLogItem( ex ) );
			}
		}
	}
}
