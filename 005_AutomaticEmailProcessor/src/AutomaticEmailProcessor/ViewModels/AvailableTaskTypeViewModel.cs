/*
 * Wraps a TaskType with the name shown for it in selection lists. ToString returns that name, so a
 * control without a template displays it.
 */
using CysaVik;

namespace AutomaticEmailProcessor.ViewModels;

public class AvailableTaskTypeViewModel
{
    public AvailableTaskTypeViewModel(TaskType taskType, string displayName)
    {
        TaskType = taskType;
        DisplayName = displayName;
    }

    public TaskType TaskType { get; }
    public string DisplayName { get; }

    public override string ToString() => DisplayName;
}
