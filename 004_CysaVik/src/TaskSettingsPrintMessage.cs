/*
 * Settings for a task that prints only the message: a printer id, print settings, optional custom
 * font settings and a header flag. GetTaskType reports TaskType.PrintMessage.
 */
using System;

namespace CysaVik;

public class TaskSettingsPrintMessage : TaskSettings
{
    private bool _useCustomMessageFontSettings;
    private Guid _printerDefinitionId = Guid.Empty;
    /// <summary>
    /// Unlike the other print settings classes, these message print settings start with
    /// PrintToFileNamePattern set to a shared default pattern.
    /// </summary>
    private PrintSettings _messagePrintSettings = new PrintSettings
    {
        PrintToFileNamePattern = SharedGlobalStrings.PrintToFileNamePatternDefault
    };
    private BasicFontSettings _messageFontSettings = new BasicFontSettings();
    /// <summary>
    /// The header flag starts true, while the custom font flag starts false.
    /// </summary>
    private bool _printMessageHeader = true;

    public Guid PrinterDefinitionId
    {
        get => _printerDefinitionId;
        set => _printerDefinitionId = value;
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

    public bool PrintMessageHeader
    {
        get => _printMessageHeader;
        set => _printMessageHeader = value;
    }

    #region Implementation of TaskSettings

    public override TaskType GetTaskType()
    {
        return TaskType.PrintMessage;
    }

    #endregion
}
