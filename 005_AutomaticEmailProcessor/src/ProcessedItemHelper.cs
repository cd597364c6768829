/*
 * Static helpers for processed items in the log. Two methods open an item's first storage path,
 * either selected in Explorer or as the file itself. One asks the processor through the IPC
 * monitor to show the log. GetStatusColor maps an item's process status to a display color.
 */
using CysaVik;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using static CysaVik.TaskData;

public sealed class ProcessedItemHelper
{
    public static void OpenFileLocation(ProcessedItem item)
    {
        if (item == null) { return; }
        // LINQ First throws when the item has no storage paths; only the first path is used.
        string path = item.GetStoragePaths().First();
        if (File.Exists(path))
        {
            // The /select argument makes Explorer open the containing folder with the file
            // highlighted. The quotes keep paths with spaces intact.
            Process.Start(@"explorer.exe", string.Format(@"/select,""{0}""", path));
        }
    }

    public static void OpenFile(ProcessedItem item)
    {
        if (item == null) { return; }
        string path = item.GetStoragePaths().First();
        if (File.Exists(path))
        {
            // Missing files are silently skipped, as in OpenFileLocation.
            Process.Start(path);
        }
    }

    public static void ApplyDefaultView()
    {
        // Only queues the command; the view changes when the monitor processes it.
        IpcProcessMonitor.Instance.EnqueueCommand(IpcProcessMonitor.ProcessorCommand.ViewLog);
    }

    /// <summary>
    /// Get the color based on a data item's most important status
    /// </summary>
    public static Color GetStatusColor(ProcessedItem item)
    {
        // Gray is returned only for a null item; every other item gets a status color below.
        Color color = Color.Gray;

        if (item == null)
        {
            return color;
        }

        switch (item.GetProcessStatus())
        {
            case TaskProcessStatus.Completed:
                color = Color.FromArgb(0, 130, 0);
                break;
            case TaskProcessStatus.Error:
                color = Color.FromArgb(180, 0, 0);
                break;
            case TaskProcessStatus.Ignored:
                color = Color.FromArgb(160, 110, 0);
                break;
            case TaskProcessStatus.Empty:
            case TaskProcessStatus.Processing:
            case TaskProcessStatus.Queued:
            case TaskProcessStatus.Running:
            default:
                color = Color.FromArgb(16, 16, 16);
                break;
        }

        // A task-level general notification overrides the status color. For example, a Completed
        // item with such a notification in Error status turns red. A Completed notification gives
        // purple instead.
        TaskDataNotify notify = item.DataListNotify
            .FirstOrDefault(n =>
                n.Type == TaskDataNotify.Types.Task &&
                n.NotificationType == TaskDataNotify.NotificationTypes.GeneralNotification);

        if (notify != null)
        {
            color = notify.ProcessStatus == TaskProcessStatus.Completed
                ? Color.FromArgb(136, 65, 140)
                : Color.FromArgb(180, 0, 0);
        }

        return color;
    }

}
