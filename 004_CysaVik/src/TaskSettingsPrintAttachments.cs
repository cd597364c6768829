/*
 * Settings for a task that prints only attachments, the attachment half of the combined print
 * settings without any message options. It keeps one PrintSettings for attachments, plain text
 * font settings, separate filters for normal and inline attachments, and ZIP options. GetTaskType
 * reports TaskType.PrintAttachments.
 */
using System;

namespace CysaVik;

public class TaskSettingsPrintAttachments : TaskSettings
{
    /// <summary>
    /// This flag starts false, so inline attachment processing is off on a new instance. Every
    /// reference-typed field below starts as a fresh object.
    /// </summary>
    private bool _processInlineAttachments;
    private Guid _printerDefinitionId = Guid.Empty;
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
        return TaskType.PrintAttachments;
    }

    #endregion
}
