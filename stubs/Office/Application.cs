// Plain stand-in for the Office host's automation types (Word, Excel and PowerPoint Application), written from their callers
// (005 Classes/ProcessMonitor, Classes/TrustedLocationsUpdater): only the members called. Office is a host program, not a library;
// these are interfaces as in the interop assemblies, so without Office no object implements them and the callers' COM lookups fail
// as they do on a machine without Office.
namespace Microsoft.Office.Interop.Word
{
    public enum WdAlertLevel
    {
        wdAlertsNone = 0,
        wdAlertsMessageBox = -2,
        wdAlertsAll = -1
    }

    public interface Application
    {
        bool Visible { get; set; }
        WdAlertLevel DisplayAlerts { get; set; }
        string Version { get; }
        void Quit();
    }
}

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        string Version { get; }
        void Quit();
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Application
    {
        string Version { get; }
        void Quit();
    }
}
