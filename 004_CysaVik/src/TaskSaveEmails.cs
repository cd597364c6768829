/*
 * Holds the settings of a task that saves emails to files: a target format plus storage,
 * execution, file-copy, missing-folder and PDF option objects. The constructor creates every
 * option object, so none starts null. A static list of offered formats is built once, when the
 * type is first used. That list drops PDF when a COM ProgID from the string table cannot be
 * resolved. Two static lookups turn a format into a file extension or a localized caption.
 */
using System;
using System.Collections.Generic;
namespace CysaVik
{
  public class TaskSaveEmails : Task
  {
    /// <summary>
    /// Event data carrying one FileTypes value; the setter is public, so a receiver of the
    /// arguments can replace the format as well as read it.
    /// </summary>
    public class MessageFileTypeEventArgs : EventArgs {
      private TaskSaveEmails.FileTypes fileType;
      
      public TaskSaveEmails.FileTypes FileType {
        get {
          return this.fileType;
        }
        set {
          this.fileType = value;
        }
      }
    }
    /// <summary>
    /// The allowed list, the extension lookup and the caption lookup each cover a different subset
    /// of these values; olVCard, olVCal and olICal get an empty extension and an empty caption.
    /// </summary>
    public enum FileTypes {
      olTXT,olRTF,olTemplate,olMSG,olDoc,olHTML,olVCard,olVCal,olICal,olMSGUnicode,olMHTML,olPdf,olOriginal,olMSGEncryptionRetained,olMSGUnicodeEncryptionRetained,olRFC822,olRFC822EncryptionRetained
    }
    private TaskSaveEmails.FileTypes fileType;
    private StorageOptions storageOptions;
    private ExecutionOptions executionOptions;
    private FileCopyOptions fileCopyOptions;
    private ErrorOptionsFolderDidNotExist errorOptionsFolderDidNotExist;
    private PDFOptions pdfOptions;
    /// <summary>
    /// Built with the type's static state, so the ProgID probe runs a single time and a later
    /// change in what is registered is not picked up.
    /// </summary>
    public static List<TaskSaveEmails.FileTypes> AllowedFileTypes = GetAllowedFileTypes(
    );
    
    public TaskSaveEmails()
    {
      // New tasks default to olOriginal, which stays in AllowedFileTypes whatever the probe finds.
      this.fileType = TaskSaveEmails.FileTypes.olOriginal;
      this.storageOptions = new StorageOptions(){ ObjectType = StorageOptions.StorageObjectType.EMail};
      this.executionOptions = new ExecutionOptions();
      this.fileCopyOptions = new FileCopyOptions();
      this.errorOptionsFolderDidNotExist = new ErrorOptionsFolderDidNotExist();
      this.pdfOptions = new PDFOptions();
    }
    
    
    /// <summary>
    /// Starts from ten formats and removes olPdf when the ProgID lookup yields no type. For
    /// example, if the lookup throws, the error is logged, the type stays null and nine formats
    /// remain. olTemplate, the vCard and calendar formats and the EncryptionRetained variants are
    /// never offered.
    /// </summary>
    private static List<TaskSaveEmails.FileTypes> GetAllowedFileTypes()
    {
      List<TaskSaveEmails.FileTypes> fileTypes = new List<TaskSaveEmails.FileTypes>()
      {
        TaskSaveEmails.FileTypes.olTXT,
        TaskSaveEmails.FileTypes.olRTF,
        TaskSaveEmails.FileTypes.olDoc,
        TaskSaveEmails.FileTypes.olHTML,
        TaskSaveEmails.FileTypes.olMHTML, 
        TaskSaveEmails.FileTypes.olMSGUnicode,
        TaskSaveEmails.FileTypes.olMSG,
        TaskSaveEmails.FileTypes.olRFC822,
        TaskSaveEmails.FileTypes.olPdf,
        TaskSaveEmails.FileTypes.olOriginal
      };
      Type pdfConverterType = null;
      try
      {
        // GetTypeFromProgID returns null for an unregistered ProgID rather than throwing, so a
        // null result and a caught exception both lead to the same removal below.
        pdfConverterType = Type.GetTypeFromProgID(StringTable.Get(2049789814));
      }
      catch(Exception ex)
      {
        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
      }
      if(pdfConverterType == null)
      {
        fileTypes.Remove(TaskSaveEmails.FileTypes.olPdf);
      }
      return fileTypes;
    }
    
    public TaskSaveEmails.FileTypes FileType
    {
      get
      {
        return this.fileType;
      }
      set
      {
        this.fileType = value;
      }
    }
    public StorageOptions StorageOptions
    {
      get
      {
        return this.storageOptions;
      }
      set
      {
        this.storageOptions = value;
      }
    }
    public ExecutionOptions ExecutionOptions
    {
      get
      {
        return this.executionOptions;
      }
      set
      {
        this.executionOptions = value;
      }
    }
    public FileCopyOptions FileCopyOptions
    {
      get
      {
        return this.fileCopyOptions;
      }
      set
      {
        this.fileCopyOptions = value;
      }
    }
    public ErrorOptionsFolderDidNotExist ErrorOptionsFolderDidNotExist
    {
      get
      {
        return this.errorOptionsFolderDidNotExist;
      }
      set
      {
        this.errorOptionsFolderDidNotExist = value;
      }
    }
    public PDFOptions PDFOptions
    {
      get
      {
        return this.pdfOptions;
      }
      set
      {
        this.pdfOptions = value;
      }
    }
    
    /// <summary>
    /// Returns the extension text for a format from the string table, or an empty string for
    /// formats without a case, so callers never receive null. All four MSG values share one
    /// extension, and so do both RFC822 values.
    /// </summary>
    public static string GetFileTypeAsFileExtension(TaskSaveEmails.FileTypes fileType)
    {
      string extension = string.Empty;
      switch(fileType)
      {
        case TaskSaveEmails.FileTypes.olTXT:
        {
          extension = StringTable.Get(2049792382);
          break;
        }
        case TaskSaveEmails.FileTypes.olRTF:
        {
          extension = StringTable.Get(2049788615);
          break;
        }
        case TaskSaveEmails.FileTypes.olTemplate:
        {
          extension = StringTable.Get(2049770815);
          break;
        }
        case TaskSaveEmails.FileTypes.olDoc:
        {
          extension = StringTable.Get(2049788467);
          break;
        }
        case TaskSaveEmails.FileTypes.olHTML:
        {
          extension = StringTable.Get(2049788657);
          break;
        }
        case TaskSaveEmails.FileTypes.olOriginal:
        {
          // The original-format extension is two parts joined: a string-table prefix followed by
          // localized text, so the result depends on the UI language.
          extension = StringTable.Get(2049792774) + LocalizedTexts.OriginalExtension();
          break;
        }
        case TaskSaveEmails.FileTypes.olMSG:
        case TaskSaveEmails.FileTypes.olMSGEncryptionRetained:
        case TaskSaveEmails.FileTypes.olMSGUnicode:
        case TaskSaveEmails.FileTypes.olMSGUnicodeEncryptionRetained:
        {
          extension = StringTable.Get(2049793463);
          break;
        }
        case TaskSaveEmails.FileTypes.olMHTML:
        {
          extension = StringTable.Get(2049770786);
          break;
        }
        case TaskSaveEmails.FileTypes.olPdf:
        {
          extension = StringTable.Get(2049796540);
          break;
        }
        case TaskSaveEmails.FileTypes.olRFC822:
        case TaskSaveEmails.FileTypes.olRFC822EncryptionRetained:
        {
          extension = StringTable.Get(2049792807);
          break;
        }
        default:
        {
          extension = string.Empty;
          break;
        }
      }
      return extension;
    }
    /// <summary>
    /// Returns the localized display name for a format, or an empty string when none is defined.
    /// Each EncryptionRetained value shows the caption of its plain counterpart, while plain MSG
    /// and Unicode MSG keep distinct captions even though they share an extension.
    /// </summary>
    public static string GetFileTypeCaption(TaskSaveEmails.FileTypes fileType)
    {
      string caption = string.Empty;
      switch(fileType)
      {
        case TaskSaveEmails.FileTypes.olTXT:
        {
          caption = LocalizedTexts.FileTypeTextCaption();
          break;
        }
        case TaskSaveEmails.FileTypes.olRTF:
        {
          caption = LocalizedTexts.FileTypeRtfCaption();
          break;
        }
        case TaskSaveEmails.FileTypes.olTemplate:
        {
          caption = LocalizedTexts.FileTypeTemplateCaption();
          break;
        }
        case TaskSaveEmails.FileTypes.olMSG:
        case TaskSaveEmails.FileTypes.olMSGEncryptionRetained:
        {
          caption = LocalizedTexts.FileTypeMsgCaption();
          break;
        }
        case TaskSaveEmails.FileTypes.olDoc:
        {
          caption = LocalizedTexts.FileTypeDocCaption();
          break;
        }
        case TaskSaveEmails.FileTypes.olHTML:
        {
          caption = LocalizedTexts.FileTypeHtmlCaption();
          break;
        }
        case TaskSaveEmails.FileTypes.olMSGUnicode:
        case TaskSaveEmails.FileTypes.olMSGUnicodeEncryptionRetained:
        {
          caption = LocalizedTexts.FileTypeMsgUnicodeCaption();
          break;
        }
        case TaskSaveEmails.FileTypes.olMHTML:
        {
          caption = LocalizedTexts.FileTypeMhtmlCaption();
          break;
        }
        case TaskSaveEmails.FileTypes.olOriginal:
        {
          caption = LocalizedTexts.FileTypeOriginalCaption();
          break;
        }
        case TaskSaveEmails.FileTypes.olPdf:
        {
          caption = LocalizedTexts.FileTypePdfCaption();
          break;
        }
        case TaskSaveEmails.FileTypes.olRFC822:
        case TaskSaveEmails.FileTypes.olRFC822EncryptionRetained:
        {
          caption = LocalizedTexts.FileTypeRfc822Caption();
          break;
        }
        default:
        {
          caption = string.Empty;
          break;
        }
      }
      return caption;
    }
  }
}
