/*
 * Turns a service snapshot and runtime flags into one display state plus action and hint flags.
 * Evaluate checks in a fixed priority order: no service installed, configuration not OK, service
 * not running, then the running variants. The account helpers supply the LocalSystem warning and
 * the account-mismatch hint.
 */
using System;
using CysaVik;

namespace AutomaticEmailProcessor.Services;

/// <summary>
/// Pure presentation logic that turns a <see cref="ProcessorServiceInfo"/> snapshot plus the
/// current runtime state into the status shown on the AEP process page.
/// </summary>
public static class ServiceStatusEvaluator
{
    public static ServiceStatusResult Evaluate(bool optionOn, ProcessorServiceInfo? service,
        bool serviceRunning, bool heartbeatFresh, string currentUserAccount, string machineName)
    {
        // Without an installed service only setup is offered; option off takes precedence,
        // otherwise a fresh heartbeat selects ExternalWithoutService.
        if (service == null)
        {
            if (!optionOn)
            {
                return new ServiceStatusResult { State = ServiceOverallState.OptionOff, CanSetup = true };
            }

            return heartbeatFresh
                ? new ServiceStatusResult { State = ServiceOverallState.ExternalWithoutService, CanSetup = true }
                : new ServiceStatusResult { State = ServiceOverallState.NoServiceNoProcessing, CanSetup = true };
        }

        // A blank account counts as LocalSystem, so accountMismatch is false for it.
        var localSystem = IsLocalSystemAccount(service.Account);
        var accountMismatch = !localSystem && !AccountsEqual(service.Account, currentUserAccount, machineName);
        var autostart = service.StartMode == ProcessorServiceStartMode.Automatic;

        // This check comes before the running check, so a running but misconfigured service
        // reports Misconfigured and offers no stop action.
        if (service.ConfigState != ProcessorServiceConfigState.Ok)
        {
            return new ServiceStatusResult
            {
                State = ServiceOverallState.Misconfigured,
                CanRepair = true,
                CanRemove = true,
                ShowLocalSystemWarning = localSystem
            };
        }

        if (!serviceRunning)
        {
            return new ServiceStatusResult
            {
                State = ServiceOverallState.Stopped,
                CanStart = true,
                CanRemove = true,
                ShowLocalSystemWarning = localSystem,
                ShowAutostartHint = autostart
            };
        }

        // For example, optionOn true and heartbeatFresh false give RunningNoHeartbeat; optionOn
        // false gives RunningOptionOff regardless of the heartbeat.
        var state = !optionOn
            ? ServiceOverallState.RunningOptionOff
            : heartbeatFresh
                ? ServiceOverallState.RunningHealthy
                : ServiceOverallState.RunningNoHeartbeat;

        // The mismatch hint is set only in the RunningNoHeartbeat state; in every other running
        // state it stays false.
        return new ServiceStatusResult
        {
            State = state,
            CanStop = true,
            CanRemove = true,
            ShowLocalSystemWarning = localSystem,
            ShowAccountMismatchHint = state == ServiceOverallState.RunningNoHeartbeat && accountMismatch
        };
    }

    /// <summary>
    /// True when the SCM account denotes the LocalSystem account (empty or one of its well-known forms).
    /// </summary>
    public static bool IsLocalSystemAccount(string? account)
    {
        // Null, empty or whitespace-only accounts return true.
        if (string.IsNullOrWhiteSpace(account))
        {
            return true;
        }

        var normalized = account.Trim();
        return normalized.Equals(@"LocalSystem", StringComparison.OrdinalIgnoreCase)
               || normalized.Equals(@"NT AUTHORITY\SYSTEM", StringComparison.OrdinalIgnoreCase)
               || normalized.Equals(@".\LocalSystem", StringComparison.OrdinalIgnoreCase);
    }

    public static bool AccountsEqual(string? serviceAccount, string currentUserAccount, string machineName)
    {
        // Returns false if either side is blank, so two blank accounts never compare equal.
        if (string.IsNullOrWhiteSpace(serviceAccount) || string.IsNullOrWhiteSpace(currentUserAccount))
        {
            return false;
        }

        return string.Equals(NormalizeAccount(serviceAccount, machineName), NormalizeAccount(currentUserAccount, machineName),
            StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Only the ".\" prefix is rewritten; other forms are returned trimmed and unchanged.
    /// </summary>
    private static string NormalizeAccount(string account, string machineName)
    {
        var trimmed = account.Trim();
        // An account of the form ".\User" is expanded to "MACHINE\User".
        if (trimmed.StartsWith(@".\", StringComparison.Ordinal))
        {
            // Substring(1) keeps the backslash, so ".\alice" with machine "PC1" becomes
            // "PC1\alice"; a null machineName leaves ".\alice".
            return (machineName ?? ".") + trimmed.Substring(1);
        }

        return trimmed;
    }
}

/// <summary>
/// Flags not set by Evaluate keep their default false.
/// </summary>
public sealed class ServiceStatusResult
{
    public ServiceOverallState State { get; init; }
    public bool CanSetup { get; init; }
    public bool CanStart { get; init; }
    public bool CanStop { get; init; }
    public bool CanRepair { get; init; }
    public bool CanRemove { get; init; }
    public bool ShowLocalSystemWarning { get; init; }
    public bool ShowAccountMismatchHint { get; init; }
    public bool ShowAutostartHint { get; init; }
}
