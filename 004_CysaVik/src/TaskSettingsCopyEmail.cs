/*
 * Settings for a CopyEmail task, kept as plain properties over private fields. They cover the
 * target base folder plus a dynamic subfolder, the account that holds the target, how a missing
 * target folder is handled, and what is done to the copy: prefix, read mark, flag, categories and
 * decryption. Defaults do nothing extra: flags are false, strings are empty, the category list is
 * empty and the account is Guid.Empty.
 */
using System;
using System.Collections.Generic;

namespace CysaVik;

public class TaskSettingsCopyEmail : TaskSettings
{
    private string mBaseFolder = string.Empty;
    /// <summary>
    /// DestinationFolderMustExist and ProcessStatusIfDestinationFolderNotExists together describe
    /// how a missing target folder is treated, and the flag defaults to false.
    /// </summary>
    private bool mDestinationFolderMustExist;
    private string mDynamicSubFolder = string.Empty;
    /// <summary>
    /// A missing destination folder defaults to an Error status unless it is configured otherwise.
    /// </summary>
    private TaskProcessStatus mProcessStatusIfDestinationFolderNotExists = TaskProcessStatus.Error;
    private bool mAddSubjectPrefix;
    private string mSubjectPrefix = string.Empty;
    private bool mMarkCopyAsRead = false;
    private bool mFlagCopy = false;
    private bool mAssignCategoriesToCopy = false;
    /// <summary>
    /// Starts as an empty list, so CopyCategories is not null unless a caller assigns null through
    /// the setter.
    /// </summary>
    private List<string> mCopyCategories = new();
    private bool mDecryptCopy;

    /// <summary>
    /// Email-Account in dem der Kopier-Zielordner liegt. Guid.Empty = Default-Account.
    /// </summary>
    private Guid mEmailAccountId = Guid.Empty;

    private bool mCreateCopyAfterAttachmentReplace;

    /// <summary>
    /// The constructor sets nothing, and all defaults come from the field initialisers.
    /// </summary>
    public TaskSettingsCopyEmail()
    {
    }

    public string BaseFolder
    {
        get => mBaseFolder;
        set => mBaseFolder = value;
    }

    public string DynamicSubFolder
    {
        get => mDynamicSubFolder;
        set => mDynamicSubFolder = value;
    }

    /// <summary>Guid.Empty = Default-Account. Andere Guid = spezifischer EmailAccount des Processes.</summary>
    public Guid EmailAccountId
    {
        get => mEmailAccountId;
        set => mEmailAccountId = value;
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

    public bool AddSubjectPrefix
    {
        get => mAddSubjectPrefix;
        set => mAddSubjectPrefix = value;
    }

    public string SubjectPrefix
    {
        get => mSubjectPrefix;
        set => mSubjectPrefix = value;
    }

    public bool MarkCopyAsRead
    {
        get => mMarkCopyAsRead;
        set => mMarkCopyAsRead = value;
    }

    public bool FlagCopy
    {
        get => mFlagCopy;
        set => mFlagCopy = value;
    }
    
     public bool AssignCategoriesToCopy
    {
        get => mAssignCategoriesToCopy;
        set => mAssignCategoriesToCopy = value;
    }

    /// <summary>
    /// Returns the stored list itself, not a copy, so a caller who changes it changes these
    /// settings directly.
    /// </summary>
    public List<string> CopyCategories
    {
        get => mCopyCategories;
        set => mCopyCategories = value;
    }

    /// <summary>
    /// Wenn true: nach dem Kopieren wird die Kopie entschlüsselt.
    /// </summary>
    public bool DecryptCopy
    {
        get => mDecryptCopy;
        set => mDecryptCopy = value;
    }

    /// <summary>
    /// Wenn true: die Originalmail bleibt unverändert, nach einer Attachment-Ersetzung
    /// wird eine separate Kopie im Zielordner abgelegt.
    /// </summary>
    public bool CreateCopyAfterAttachmentReplace
    {
        get => mCreateCopyAfterAttachmentReplace;
        set => mCreateCopyAfterAttachmentReplace = value;
    }

    public override TaskType GetTaskType()
    {
        return TaskType.CopyEmail;
    }
}
