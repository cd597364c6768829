/*
 * Settings for moving an email: a base folder, a dynamic subfolder, an account id and rules for a
 * missing destination folder. The constructor sets the inherited ExecuteDeferred to true, so new
 * instances start deferred, and GetTaskType reports TaskType.MoveEmail.
 */
using System;

namespace CysaVik;

public class TaskSettingsMoveEmail : TaskSettings
{
    private bool _destinationFolderMustExist;
    private string _baseFolder = string.Empty;
    private string _dynamicSubFolder = string.Empty;
    private Guid _emailAccountId = Guid.Empty;

    /// <summary>
    /// When the destination folder does not exist, the status defaults to Error. DoNotProcessAgain
    /// starts true, while DestinationFolderMustExist starts false.
    /// </summary>
    private TaskProcessStatus _processStatusIfDestinationFolderNotExists = TaskProcessStatus.Error;

    private bool _doNotProcessAgain = true;

    public TaskSettingsMoveEmail()
    {
        ExecuteDeferred = true;
    }

    public string BaseFolder
    {
        get => _baseFolder;
        set => _baseFolder = value;
    }

    public string DynamicSubFolder
    {
        get => _dynamicSubFolder;
        set => _dynamicSubFolder = value;
    }

    public Guid EmailAccountId
    {
        get => _emailAccountId;
        set => _emailAccountId = value;
    }

    public bool DestinationFolderMustExist
    {
        get => _destinationFolderMustExist;
        set => _destinationFolderMustExist = value;
    }

    public TaskProcessStatus ProcessStatusIfDestinationFolderNotExists
    {
        get => _processStatusIfDestinationFolderNotExists;
        set => _processStatusIfDestinationFolderNotExists = value;
    }

    public bool DoNotProcessAgain
    {
        get => _doNotProcessAgain;
        set => _doNotProcessAgain = value;
    }

    #region Implementation of TaskSettings

    public override TaskType GetTaskType()
    {
        return TaskType.MoveEmail;
    }


    #endregion
}
