/*
 * An immutable description of a Windows service's settings for display. The name and start mode
 * must be set at creation; the remaining properties are optional.
 */
namespace CysaVik;

/// <summary>
/// Display-only info about the Windows service configuration.
/// </summary>
public sealed class ProcessorServiceInfo
{
    public required string ServiceName
    {
        get;
        init;
    }
    public required ProcessorServiceStartMode StartMode
    {
        get;
        init;
    }
    public string? ImagePath
    {
        get;
        init;
    }
    public ProcessorServiceConfigState ConfigState
    {
        get;
        init;
    }
    public string? Account
    {
        get;
        init;
    }
    public bool DelayedAutoStart
    {
        get;
        init;
    }
}
