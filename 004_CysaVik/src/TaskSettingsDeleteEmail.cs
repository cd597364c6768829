/*
 * Settings for a DeleteEmail task: a trash folder, optional permanent deletion after a number of
 * days, and a retained MoveToTrash value. Deferred execution is switched on for every new
 * instance.
 */
using System;

namespace CysaVik;

public class TaskSettingsDeleteEmail : TaskSettings
{
    private bool mEnablePermanentDelete;
    private string mTrashFolder = string.Empty;
    /// <summary>
    /// Defaults to 30 days, and the setter accepts any int unchanged, including zero or negative
    /// values.
    /// </summary>
    private int mPermanentDeleteAfterDays = 30;
    private bool mMoveToTrash = true; // Veraltet, wird nicht mehr verwendet, aber für alte Einstellungen beibehalten

    public TaskSettingsDeleteEmail()
    {
        // Overrides the base default of false.
        ExecuteDeferred = true;
    }

    public string TrashFolder
    {
        get => mTrashFolder;
        set => mTrashFolder = value;
    }

    public bool EnablePermanentDelete
    {
        get => mEnablePermanentDelete;
        set => mEnablePermanentDelete = value;
    }

    public int PermanentDeleteAfterDays
    {
        get => mPermanentDeleteAfterDays;
        set => mPermanentDeleteAfterDays = value;
    }

    [Obsolete("Wird nicht mehr verwendet. E-Mails werden immer in den Papierkorb verschoben.")]
    public bool MoveToTrash
    {
        get => mMoveToTrash;
        set => mMoveToTrash = value;
    }

    public override TaskType GetTaskType()
    {
        return TaskType.DeleteEmail;
    }
}
