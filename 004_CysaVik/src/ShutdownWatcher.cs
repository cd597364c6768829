/*
 * Tracks whether the application is shutting down, set by the OS session ending or by an explicit
 * in-process call, and notifies OnShuttingDown subscribers. Static methods set or clear shutdown
 * flags in IPCData for other processes, logging failures to ErrorLog instead of throwing.
 */
using Microsoft.Win32;

namespace CysaVik;

public class ShutdownWatcher
{
    public ShutdownWatcher()
    {
        // Subscribing here means every instance, including the static Instance, reacts to session
        // end.
        SystemEvents.SessionEnded += Instance_Shutdown;
    }

    public static readonly ShutdownWatcher Instance = new();

    public bool IsShuttingDown { get; private set; }

    private void SetIsShuttingDown(bool value)
    {
        IsShuttingDown = value;
    }

    public EventHandler OnShuttingDown { get; set; }

    ~ShutdownWatcher()
    {
        SystemEvents.SessionEnded -= Instance_Shutdown;
    }

    private void Instance_Shutdown(object sender, SessionEndedEventArgs e)
    {
        SetIsShuttingDown(true);
        OnShuttingDown?.Invoke(sender, e);
    }

    public static void SignalShutDownToAllProcesses()
    {
        try
        {
            IPCData.ShutDownSignal = true;
            IPCData.ShutDownProcesses = true;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    public static void RemoveShutDownSignal()
    {
        try
        {
            IPCData.ResetShutDownSignalAtStartup();
            IPCData.ShutDownProcesses = false;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    public void SignalShutDownToCurrentProcess()
    {
        SetIsShuttingDown(true);
        // Unlike the session-end path, subscribers receive this instance as sender and empty event
        // args.
        OnShuttingDown?.Invoke(this, EventArgs.Empty);
    }
}
