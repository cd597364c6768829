/*
 * Settings for a print task that covers both the message and its attachments on one printer
 * definition id. The message and the attachments each get their own PrintSettings instance.
 * Attachments and inline attachments each have their own filter, so changing one leaves the other
 * untouched. Plain text font settings, ZIP options and an inline-attachment flag complete the
 * attachment side, and GetTaskType reports TaskType.Print.
 */
using System;

namespace CysaVik;

public class TaskSettingsPrint : TaskSettings
{
    /// <summary>
    /// These two flags start false while PrintMessage and PrintAttachments start true, so a new
    /// instance has both print flags on and both of these off.
    /// </summary>
    private bool _useCustomMessageFontSettings;

    private bool _processInlineAttachments;
    private Guid _printerDefinitionId = Guid.Empty;
    private bool _printMessage = true;
    /// <summary>
    /// Each field gets its own new instance, so message and attachment settings share an object
    /// only if a setter assigns the same one to both.
    /// </summary>
    private PrintSettings _messagePrintSettings = new PrintSettings();
    private BasicFontSettings _messageFontSettings = new BasicFontSettings();
    private bool _printAttachments = true;
    private PrintSettings _attachmentPrintSettings = new PrintSettings();
    private BasicFontSettings _plainTextFontSettings = new BasicFontSettings();
    private AttachmentFilterSettings _attachmentFilter = new AttachmentFilterSettings();
    private AttachmentFilterSettings _inlineAttachmentFilter = new AttachmentFilterSettings();
    private ZipOptions _zipOptions = new ZipOptions();

    public Guid PrinterDefinitionId
    {
        get => _printerDefinitionId;
        set => _printerDefinitionId = value;
    }

    public bool PrintMessage
    {
        get => _printMessage;
        set => _printMessage = value;
    }

    public PrintSettings MessagePrintSettings
    {
        get => _messagePrintSettings;
        set => _messagePrintSettings = value;
    }

    public bool UseCustomMessageFontSettings
    {
        get => _useCustomMessageFontSettings;
        set => _useCustomMessageFontSettings = value;
    }

    public BasicFontSettings MessageFontSettings
    {
        get => _messageFontSettings;
        set => _messageFontSettings = value;
    }

    public bool PrintAttachments
    {
        get => _printAttachments;
        set => _printAttachments = value;
    }

    /// <summary>
    /// Print settings used on attachments
    /// </summary>
    public PrintSettings AttachmentPrintSettings
    {
        get => _attachmentPrintSettings;
        set => _attachmentPrintSettings = value;
    }

    public BasicFontSettings PlainTextFontSettings
    {
        get => _plainTextFontSettings;
        set => _plainTextFontSettings = value;
    }

    public AttachmentFilterSettings AttachmentFilter
    {
        get => _attachmentFilter;
        set => _attachmentFilter = value;
    }

    public AttachmentFilterSettings InlineAttachmentFilter
    {
        get => _inlineAttachmentFilter;
        set => _inlineAttachmentFilter = value;
    }

    public ZipOptions ZipOptions
    {
        get => _zipOptions;
        set => _zipOptions = value;
    }

    public bool ProcessInlineAttachments
    {
        get => _processInlineAttachments;
        set => _processInlineAttachments = value;
    }

    #region Implementation of TaskSettings

    public override TaskType GetTaskType()
    {
        return TaskType.Print;
    }

    #endregion
}
