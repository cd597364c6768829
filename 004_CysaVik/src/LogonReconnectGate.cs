namespace CysaVik;

/// <summary>
/// Decides whether a failed reconnect may be tried again: only after a transient interruption
/// or a server-side rate limit, and only after a pause, so a failing server is not flooded with
/// logons.
/// </summary>
public static class LogonReconnectGate
{
    private static readonly TimeSpan RetryAfter = TimeSpan.FromSeconds(5);

    public static async Task<bool> TryWaitForRetryAfterAsync(Exception ex, CancellationToken ct, string context, string accountLabel)
    {
        if (!EmailResponseInterruption.IsTransientInterruption(ex) && !AccountAuthBackoff.LooksLikeRateLimit(ex))
            return false;

        DiagnosticsLog.WriteLine(accountLabel + ": " + context + ": retry after " + RetryAfter.TotalSeconds + " s");
        await Task.Delay(RetryAfter, ct).ConfigureAwait(false);
        return true;
    }
}
