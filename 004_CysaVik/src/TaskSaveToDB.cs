/*
 * Holds the settings of a task that stores emails in a database: storage and attachment-filter
 * option objects, three flags, and a choice for when an entry already exists. The constructor
 * creates the option objects, the flags start false, and the existing-entry choice starts as
 * Cancel. A static lookup turns that choice into localized text.
 */
namespace CysaVik
{
  public class TaskSaveToDB : Task
  {
    public enum EntryExistsOptions {
      Overwrite,Cancel
    }
    private bool processInlineAttachments;
    private bool primaryAttachmentIsOptional;
    private bool removeHeaderFromMessageText;
    private DBStorageOptions dbStorageOptions;
    private AttachmentFilters attachmentFilters;
    private TaskSaveToDB.EntryExistsOptions entryExistsOption;
    
    public TaskSaveToDB()
    {
      this.dbStorageOptions = new DBStorageOptions();
      this.attachmentFilters = new AttachmentFilters();
      // Set explicitly because Cancel is the second enum value; without this line the field would
      // hold Overwrite, the zero value.
      this.entryExistsOption = TaskSaveToDB.EntryExistsOptions.Cancel;
    }
    
    public DBStorageOptions DBStorageOptions
    {
      get
      {
        return this.dbStorageOptions;
      }
      set
      {
        this.dbStorageOptions = value;
      }
    }
    public AttachmentFilters AttachmentFilters
    {
      get
      {
        return this.attachmentFilters;
      }
      set
      {
        this.attachmentFilters = value;
      }
    }
    public bool ProcessInlineAttachments
    {
      get
      {
        return this.processInlineAttachments;
      }
      set
      {
        this.processInlineAttachments = value;
      }
    }
    public bool PrimaryAttachmentIsOptional
    {
      get
      {
        return this.primaryAttachmentIsOptional;
      }
      set
      {
        this.primaryAttachmentIsOptional = value;
      }
    }
    public bool RemoveHeaderFromMessageText
    {
      get
      {
        return this.removeHeaderFromMessageText;
      }
      set
      {
        this.removeHeaderFromMessageText = value;
      }
    }
    public TaskSaveToDB.EntryExistsOptions EntryExistsOption
    {
      get
      {
        return this.entryExistsOption;
      }
      set
      {
        this.entryExistsOption = value;
      }
    }
    
    /// <summary>
    /// Returns the localized description for a choice; a value outside the two defined names, such
    /// as one cast from an int, yields an empty string.
    /// </summary>
    public static string GetEntryExistsOptionDescription(
    TaskSaveToDB.EntryExistsOptions existsOption)
    {
      switch(existsOption)
      {
        case TaskSaveToDB.EntryExistsOptions.Overwrite:
        {
          return LocalizedTexts.EntryExistsOverwriteDescription();
        }
        case TaskSaveToDB.EntryExistsOptions.Cancel:
        {
          return LocalizedTexts.EntryExistsCancelDescription();
        }
        default:
        {
          return string.Empty;
        }
      }
    }
  }
}
