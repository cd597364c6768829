/*
 * Runs the processor once on a worker thread under the generic host, refusing to start when the
 * process count exceeds one or configuration is invalid. It otherwise runs until RunProcessor
 * returns, then sets an exit code and asks the host to stop.
 */
using CysaVik;
using Microsoft.Extensions.Hosting;
using System;
using System.Threading;
using System.Threading.Tasks;
using static AlvoVel.Program;

namespace AlvoVel;

/// <summary>
/// Background service that wraps Program.RunProcessor for Windows Service mode.
/// </summary>
public class AlvoVelService : BackgroundService
{
	private readonly CommandLineArgs _cmdArgs;
	private readonly IHostApplicationLifetime _lifetime;

	public AlvoVelService(IHostApplicationLifetime lifetime, CommandLineArgs cmdArgs = null)
	{
		_lifetime = lifetime;
		// Without injected arguments, it defaults to service mode.
		_cmdArgs = cmdArgs ?? new CommandLineArgs { ServiceMode = true };
	}

	protected override Task ExecuteAsync(CancellationToken stoppingToken)
	{
		return Task.Run(() =>
		{
			try
			{
				ErrorLog.Instance.ApplicationName = ErrorLog.ApplicationNames.Processor;
				Log("=== AEP Processor starting in ServiceMode ===");

				if (AppData.GetProcessCount(AppData.ProcessorProcessName) > 1)
				{
					Log("AEP Processor is already running.");
					// Exit codes: 4 for a duplicate instance, 3 for bad configuration, 1 for an
					// exception, 0 for success.
					ExitWithCode(4);
					return;
				}

				if (!ValidateConfiguration())
				{
					Log("Configuration validation failed. Exiting.");
					ExitWithCode(3);
					return;
				}

				InitializeCulture();
				LogStartupInfo(_cmdArgs);
				RunProcessor(stoppingToken, _cmdArgs);

				Log("=== AEP Processor completed successfully ===");
				ExitWithCode(0);
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
				Log("FATAL ERROR: " + ex.Message);
				ExitWithCode(1);
			}
		}, stoppingToken);
	}

	private void ExitWithCode(int exitCode)
	{
		// Each step is guarded separately, so a failure setting the code still lets the host stop.
		try { Environment.ExitCode = exitCode; } catch { }
		try { _lifetime?.StopApplication(); } catch { }
	}
}
