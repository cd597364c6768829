using System.Threading;

namespace CysaVik;

/// <summary>Named mutex: at most one continuous processing loop per machine (GUI and/or service).</summary>
public sealed class ProcessingSingleInstanceLock : IDisposable
{
    /// <summary>Named mutex used by the continuous processing loop.</summary>
    public const string DefaultMutexName = "Global\\AutomaticEmailProcessor4_ProcessingLoop";

    private readonly string mutexName;
    private Mutex? mutex;
    private bool ownsMutex;

    private ProcessingSingleInstanceLock(string name)
    {
        // A null or empty name falls back to the default, so every caller contends on the same
        // mutex.
        mutexName = string.IsNullOrEmpty(name) ? DefaultMutexName : name;
    }

    /// <summary>True if the lock object was produced (normal acquisition or graceful open failure).</summary>
    public bool IsHeld { get; private set; }

    /// <summary>Short detail for diagnostics (for example the underlying exception type and message).</summary>
    public string AcquireDetail { get; private set; }

    /// <summary>
    /// Always returns an instance that the caller must dispose. acquired is false only when another
    /// holder is detected, and failedOpen means the loop may run without mutual exclusion.
    /// </summary>
    public static ProcessingSingleInstanceLock TryAcquire(
        out bool acquired,
        out bool failedOpen,
        string mutexName = DefaultMutexName)
    {
        var instanceLock = new ProcessingSingleInstanceLock(mutexName);
        instanceLock.Acquire(out acquired, out failedOpen);
        return instanceLock;
    }

    /// <summary>
    /// Would a <see cref="TryAcquire"/> for the same mutex name fail because another handle is currently held?
    /// <para>
    /// Uses <see cref="Mutex.OpenExisting(string)"/> so the mutex is never created and we do not hold ownership.
    /// This is only an observation: another process can grab the mutex immediately afterwards (TOCTOU),
    /// so callers must still treat "busy" as a retry condition, not an exclusive-access guarantee.
    /// </para>
    /// </summary>
    /// <param name="couldNotEvaluate">True when the probe itself failed (broken path, permissions, etc.) – not "busy".</param>
    public static bool GetIsProcessingElsewhere(out bool couldNotEvaluate,
        string mutexName = DefaultMutexName)
    {
        couldNotEvaluate = false;

        try
        {
            using var existing =
                Mutex.OpenExisting(string.IsNullOrEmpty(mutexName) ? DefaultMutexName : mutexName);
            return true;
        }
        catch (WaitHandleCannotBeOpenedException)
        {
            // No mutex object exists yet — nothing to contend on.
            return false;
        }
        catch (UnauthorizedAccessException)
        {
            // ACL blocked our probe but the mutex exists: a real holder is almost certainly
            // present under a different security token. Treat it as busy so callers keep
            // retrying (and logging) rather than starting a second loop.
            return true;
        }
        catch
        {
            couldNotEvaluate = true;
            return false;
        }
    }

    private void Acquire(out bool acquired, out bool failedOpen)
    {
        failedOpen = false;

        try
        {
            // initiallyOwned is false so ownership is decided only by the zero-timeout WaitOne
            // below, which never blocks.
            mutex = new(false, mutexName);
        }
        catch (UnauthorizedAccessException accessException)
        {
            mutex = null;
            ownsMutex = false;
            // ACL failure does NOT mean "everything is free": an existing holder running under a
            // different security token (service vs interactive vs unelevated) also surfaces as
            // UnauthorizedAccessException. Probe with OpenExisting before degrading to "no
            // mutual exclusion".
            bool couldNotEvaluate;
            // Only a confirmed existing mutex counts as busy; if the probe itself failed, this
            // falls through to running without the lock.
            if (GetIsProcessingElsewhere(out couldNotEvaluate, mutexName) && !couldNotEvaluate)
            {
                IsHeld = false;
                acquired = false;
                AcquireDetail = "MutexHeldByOtherAccount";
            }
            else
            {
                // IsHeld is true while mutex is null, so Dispose has nothing to release and the
                // loop runs unprotected.
                IsHeld = true;
                acquired = true;
                failedOpen = true;
                AcquireDetail = accessException.GetType().Name + ": " + accessException.Message;
            }

            return;
        }
        catch (Exception ex)
        {
            // Any other creation failure degrades to "acquired without exclusion" rather than
            // blocking processing.
            mutex = null;
            ownsMutex = false;
            IsHeld = true;
            acquired = true;
            failedOpen = true;
            AcquireDetail = ex.GetType().Name + ": " + ex.Message;
            return;
        }

        try
        {
            // A zero timeout returns false immediately when another handle owns the mutex.
            ownsMutex = mutex.WaitOne(TimeSpan.Zero);
        }
        catch (AbandonedMutexException)
        {
            // Previous owner ended without releasing; we now own the mutex.
            ownsMutex = true;
        }
        catch (Exception ex)
        {
            ownsMutex = false;
            IsHeld = true;
            acquired = true;
            failedOpen = true;
            AcquireDetail = ex.GetType().Name + ": " + ex.Message;
            return;
        }

        // When another process owns the mutex, both stay false and AcquireDetail is left unset.
        IsHeld = ownsMutex;
        acquired = ownsMutex;
    }

    public void Dispose()
    {
        try
        {
            // ReleaseMutex throws if this thread does not own the mutex, so it is only called when
            // ownership was obtained; Dispose must run on the acquiring thread.
            if (
                ownsMutex
                && mutex != null)
            {
                mutex.ReleaseMutex();
            }
        }
        catch
        {
            // Ignore release failures on shutdown.
        }
        finally
        {
            try
            {
                mutex?.Dispose();
            }
            catch
            {
            }

            // Clearing the state makes a second Dispose a no-op.
            mutex = null;
            ownsMutex = false;
            IsHeld = false;
        }
    }
}
