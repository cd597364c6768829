/*
 * Holds the settings for a save-attachments task. These include where and under what name files
 * are written, how name, extension, size, image-dimension and e-invoice filters select
 * attachments, and nested option objects for PDF conversion, zipping, copying and text extraction.
 * GetTaskType identifies the settings as TaskType.SaveAttachments.
 */
namespace CysaVik;
/// <summary>
/// Settings for saving attachments to disk.
/// </summary>
public class TaskSettingsSaveAttachments : TaskSettings
{
	/// <summary>
	/// String settings start as string.Empty rather than null, so an unset value reads as an empty
	/// string.
	/// </summary>
	public string DestinationFolder { get; set; } = string.Empty;
	public string FileNamePattern { get; set; } = string.Empty;
	public bool ProcessInlineAttachments { get; set; }
	public FileExistsAction FileExistsAction { get; set; }
	public bool DestinationFolderMustExist { get; set; }
	/// <summary>
	/// Initialized to Error, so a new instance reports Error for a missing destination folder
	/// unless this is changed.
	/// </summary>
	public TaskProcessStatus ProcessStatusIfDestinationFolderNotExists { get; set; } = TaskProcessStatus.Error;
	public string ParentFolderNameToStopAt { get; set; } = string.Empty;
	public string FilterAttachmentName { get; set; } = string.Empty;
	public string FilterAttachmentNameExclude { get; set; } = string.Empty;
	public string FilterFileExtension { get; set; } = string.Empty;
	public string FilterFileExtensionExclude { get; set; } = string.Empty;
	/// <summary>
	/// Filter objects are created with each instance, so a new one never holds null here.
	/// </summary>
	public FileSizeFilter FilterFileSize { get; set; } = new();
	public NumberFilter FilterImageWidth { get; set; } = new();
	public NumberFilter FilterImageHeight { get; set; } = new();
	/// <summary>
	/// Unlike most nested settings, this and PdfConversionOptions have no initializer and start at
	/// their type's default value.
	/// </summary>
	public FilterEInvoiceSettings FilterEInvoiceType { get; set; }
	public bool EvaluateLeadingAndTrailingSpaces { get; set; }
	public AttachmentFilterSettings InlineAttachmentFilter { get; set; } = new();
	public PdfConversionOptions PdfConversionOptions { get; set; }
	public ZipOptions ZipOptions { get; set; } = new();
	public FileCopyOptions FileCopyOptions { get; set; } = new();
	public TextExtractionRules FileContentExtractionRules { get; set; } = new();
	public ExecutionOptions ExecutionOptions { get; set; } = new();
	public bool ReplaceExtractedAttachments { get; set; }
	public int ReplacementPostponementDays { get; set; }
	public ErrorOptionsFolderDidNotExist ErrorOptions { get; set; } = new();
	public override TaskType GetTaskType() => TaskType.SaveAttachments;
}
