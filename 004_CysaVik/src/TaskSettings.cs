/*
 * Base settings shared by every task type: an Active switch with a change event, a Guid created
 * per instance, a deferred-execution flag, and a virtual GetTaskType that subclasses override and
 * that returns None here.
 */
using System;

namespace CysaVik;

public class TaskSettings
{
    private bool mActive;
    private event EventHandler _ActiveChanged;
    private Guid mTaskSettingsId = Guid.NewGuid();
    private bool mExecuteDeferred;

    public TaskSettings()
    {
    }

    public event EventHandler ActiveChanged
    {
        add => _ActiveChanged += value;
        remove => _ActiveChanged -= value;
    }

    public bool Active
    {
        get => mActive;
        set
        {
            // Returning early on an unchanged value means ActiveChanged fires only on a real
            // transition.
            if (mActive == value)
            {
                return;
            }

            mActive = value;

            _ActiveChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public Guid Id
    {
        get => mTaskSettingsId;
        set => mTaskSettingsId = value;
    }

    public bool ExecuteDeferred
    {
        get => mExecuteDeferred;
        set => mExecuteDeferred = value;
    }

    public virtual TaskType GetTaskType()
    {
        return TaskType.None;
    }

    public override string ToString()
    {
        // Shows a checked or empty box symbol followed by the task type.
        return $"{(Active ? "☑️" : "☐")} {GetTaskType()}";
    }
}
