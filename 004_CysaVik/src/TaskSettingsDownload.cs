/*
 * Settings for a Download task. They hold URL prefixes and excluded URL parts to select links, a
 * destination folder with a file name pattern and an action for existing files, include and
 * exclude filters for file names and extensions, and how a missing destination folder is handled.
 * The nested option objects for execution, file copying and missing-folder errors are created with
 * each instance, so they are not null by default.
 */
namespace CysaVik;

public class TaskSettingsDownload : TaskSettings
{
    /// <summary>
    /// FileExistsAction has no initialiser, so it starts at the enum member whose value is zero.
    /// </summary>
    private FileExistsAction mFileExistsAction;
    private bool mDestinationFolderMustExist;
    /// <summary>
    /// Text settings start as empty strings rather than null.
    /// </summary>
    private string mUrlPrefixes = string.Empty;
    private string mExcludedUrlParts = string.Empty;
    private string mDestinationFolder = string.Empty;
    private string mFileNamePattern = string.Empty;
    private string mFilterFileName = string.Empty;
    private string mFilterFileNameExclude = string.Empty;
    private string mFilterFileExtension = string.Empty;
    private string mFilterFileExtensionExclude = string.Empty;
    /// <summary>
    /// As in the copy settings, a missing destination folder defaults to an Error status.
    /// </summary>
    private TaskProcessStatus mProcessStatusIfDestinationFolderNotExists = TaskProcessStatus.Error;
    private string mParentFolderNameToStopAt = string.Empty;
    /// <summary>
    /// The option objects can be replaced as whole instances through their setters, and assigning
    /// null replaces the default object.
    /// </summary>
    private ExecutionOptions mExecutionOptions = new();
    private FileCopyOptions mFileCopyOptions = new();
    private ErrorOptionsFolderDidNotExist mErrorOptions= new();

    /// <summary>
    /// The constructor leaves every value to the field initialisers.
    /// </summary>
    public TaskSettingsDownload()
    {
    }

    public string UrlPrefixes
    {
        get => mUrlPrefixes;
        set => mUrlPrefixes = value;
    }

    public string ExcludedUrlParts
    {
        get => mExcludedUrlParts;
        set => mExcludedUrlParts = value;
    }

    public string DestinationFolder
    {
        get => mDestinationFolder;
        set => mDestinationFolder = value;
    }

    public string FileNamePattern
    {
        get => mFileNamePattern;
        set => mFileNamePattern = value;
    }

    public FileExistsAction FileExistsAction
    {
        get => mFileExistsAction;
        set => mFileExistsAction = value;
    }

    public string FilterFileName
    {
        get => mFilterFileName;
        set => mFilterFileName = value;
    }

    public string FilterFileNameExclude
    {
        get => mFilterFileNameExclude;
        set => mFilterFileNameExclude = value;
    }

    public string FilterFileExtension
    {
        get => mFilterFileExtension;
        set => mFilterFileExtension = value;
    }

    public string FilterFileExtensionExclude
    {
        get => mFilterFileExtensionExclude;
        set => mFilterFileExtensionExclude = value;
    }

    public bool DestinationFolderMustExist
    {
        get => mDestinationFolderMustExist;
        set => mDestinationFolderMustExist = value;
    }

    public TaskProcessStatus ProcessStatusIfDestinationFolderNotExists
    {
        get => mProcessStatusIfDestinationFolderNotExists;
        set => mProcessStatusIfDestinationFolderNotExists = value;
    }

    public string ParentFolderNameToStopAt
    {
        get => mParentFolderNameToStopAt;
        set => mParentFolderNameToStopAt = value;
    }

    /// <summary>
    /// Returns the held instance, so changing its properties changes these settings in place.
    /// </summary>
    public ExecutionOptions ExecutionOptions
    {
        get => mExecutionOptions;
        set => mExecutionOptions = value;
    }

    public FileCopyOptions FileCopyOptions
    {
        get => mFileCopyOptions;
        set => mFileCopyOptions = value;
    }

    public ErrorOptionsFolderDidNotExist ErrorOptions
    {
        get => mErrorOptions;
        set => mErrorOptions = value;
    }

    public override TaskType GetTaskType()
    {
        return TaskType.Download;
    }
}
