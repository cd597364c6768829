/*
 * Holds the settings for a save-email task, including which of five formats the message is written
 * in. The FileFormat setter raises FileFormatChanged so that subscribers learn of a new format
 * choice.
 */
namespace CysaVik;
/// <summary>
/// Settings attributable to the task save email.
/// </summary>
public class TaskSettingsSaveEmail : TaskSettings
{
	public enum EmailFileFormat
	{
		EML,
		MSG,
		HTML,
		TXT,
		PDF
	}
	private EmailFileFormat _fileFormat;
	private EmailHeaderOptions _headerOptions = new();
	public event EventHandler FileFormatChanged;
	public string DestinationFolder { get; set; } = string.Empty;
	public string FileNamePattern { get; set; } = string.Empty;
	public EmailFileFormat FileFormat
	{
		get { return _fileFormat; }
		set
		{
			// Assigning the current value returns early, so the event fires only on a real change:
			// EML to PDF raises it, but PDF to PDF does not.
			if (_fileFormat == value)
				return;
			_fileFormat = value;
			// Raised after the field is updated, so handlers that read FileFormat see the new
			// value.
			FileFormatChanged?.Invoke(this, EventArgs.Empty);
		}
	}
	public FileExistsAction FileExistsAction { get; set; }
	public TextExtractionRules MessageTextExtractionRules { get; set; } = new();
	public bool DestinationFolderMustExist { get; set; }
	public TaskProcessStatus ProcessStatusIfDestinationFolderNotExists { get; set; } = TaskProcessStatus.Error;
	public string ParentFolderNameToStopAt { get; set; } = string.Empty;
	public bool RetainEncryption { get; set; }
	public PdfSaveOptions PdfOptions { get; set; } = new();
	public EmailHeaderOptions HeaderOptions
	{
		get { return _headerOptions; }
		// A null assignment is replaced by a fresh instance, so HeaderOptions never returns null.
		set { _headerOptions = value ?? new EmailHeaderOptions(); }
	}
	public FileCopyOptions FileCopyOptions { get; set; } = new();
	public ExecutionOptions ExecutionOptions { get; set; } = new();
	public ErrorOptionsFolderDidNotExist ErrorOptions { get; set; } = new();
	public override TaskType GetTaskType() => TaskType.SaveEmail;
}
