namespace AutomaticEmailProcessor
{
    /// <summary>License state the start-up check reports to the UI.</summary>
    public enum LicenseStatus
    {
        NoLicense,
        Unregistered,
        Demo,
        Registered,
        Expired
    }

    /// <summary>Kind of hint shown for a registered license close to its end.</summary>
    public enum LicenseExpiryHintKind
    {
        None,
        Upcoming,
        GracePeriod
    }

    /// <summary>Button chosen in the three-way question dialog.</summary>
    public enum YesNoCancelResult
    {
        Yes,
        No,
        Cancel
    }

    /// <summary>Outcome of stopping the processor before files in AppData are touched.</summary>
    public enum ProcessorAccessResult
    {
        NothingRunning,
        Stopped,
        Paused,
        PostponedBusyProcessing,
        Unreachable,
        StopFailed
    }

    /// <summary>State of one step reported by the test-message run.</summary>
    public enum TestStepStatus
    {
        InProgress,
        Success,
        Warning,
        Failed
    }

    /// <summary>Result of the lookup-table preview.</summary>
    public enum PreviewResultState
    {
        None,
        Match,
        Fallback,
        NoMatch
    }

    /// <summary>Which template of another task the placeholder import menu reads.</summary>
    public enum PlaceholderImportField
    {
        DestinationFolder,
        FileName
    }

    /// <summary>Overall state of the processor's Windows service shown on the service page.</summary>
    public enum ServiceOverallState
    {
        OptionOff,
        NoServiceNoProcessing,
        ExternalWithoutService,
        Misconfigured,
        Stopped,
        RunningNoHeartbeat,
        RunningOptionOff,
        RunningHealthy
    }

    /// <summary>Outcome of setting up, repairing or removing the processor's Windows service.</summary>
    public enum ServiceSetupOutcome
    {
        Success,
        Cancelled,
        Failed,
        FailedLogon
    }
}
