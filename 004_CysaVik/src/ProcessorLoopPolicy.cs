/*
 * Answers the yes/no questions the processing loops ask on each pass: whether to reload changed
 * options, whether the startup full check runs now, whether a run counts as successful, which
 * iterations and license waits to log, and whether a license recheck is due. The methods keep no
 * state and share only the logging constants.
 */
using CysaVik;

namespace CysaVik;

/// <summary>
/// Pure decisions for the GUI and Windows service continuous processing loops (no UI, no file I/O).
/// </summary>
public static class ProcessorLoopPolicy
{
    public const int DetailedLogIterations = 5;

    public const int LogEveryNthIteration = 10;

    public const int LicenseWaitLogEveryNth = 12;

    public static bool GetShouldReloadOptions(
        bool isProcessing,
        DateTime lastSeenChangeUtc,
        DateTime currentChangeUtc)
    {
        // While a run is active the answer is false, so a change is reported on the first call
        // after processing stops, provided the caller still passes the old timestamp.
        if (isProcessing)
        {
            return false;
        }

        return currentChangeUtc != lastSeenChangeUtc;
    }

    public static bool GetShouldUseStartupFullCheckNow(
        bool startupFullCheckPending,
        bool warmupQuickCheckPending)
    {
        return startupFullCheckPending && !warmupQuickCheckPending;
    }

    public static bool GetIsRunConsideredSuccessful(ProcessingRunResult? runResult)
    {
        if (runResult == null)
        {
            return false;
        }

        // Null AccountErrors counts as zero errors; with two account errors but one account
        // succeeding, the run still counts as successful.
        return (runResult.AccountErrors?.Count ?? 0) == 0
            || runResult.AllAccountErrorsAreSuspends
            || runResult.AnyAccountSucceeded;
    }

    public static bool GetShouldLogLoopIteration(int loopIteration)
    {
        // Iterations 1 through 5 are logged, then only 10, 20, 30 and so on.
        return loopIteration <= DetailedLogIterations || loopIteration % LogEveryNthIteration == 0;
    }

    public static bool GetShouldLogRunSummary(
        ProcessingRunType runType,
        bool hasErrors,
        bool hasMails,
        int loopIteration)
    {
        return runType == ProcessingRunType.FullCheck
            || hasErrors
            || hasMails
            || GetShouldLogLoopIteration(loopIteration);
    }

    public static bool GetShouldLogLicenseWait(int waitIteration)
    {
        // Logs on waits 1, 12, 24 and so on.
        return waitIteration == 1 || waitIteration % LicenseWaitLogEveryNth == 0;
    }

    public static bool GetIsLicenseRecheckDue(DateTime lastRecheckUtc, DateTime nowUtc, double intervalHours)
    {
        // A gap exactly equal to intervalHours already counts as due; for example, 6.0 hours
        // elapsed with a 6-hour interval returns true.
        return (nowUtc - lastRecheckUtc).TotalHours >= intervalHours;
    }
}
