namespace CysaVik;

public enum UnreachableFolderType
{
    /// <summary>
    /// The primary monitored folder could not be opened.
    /// </summary>
    MonitoredFolder,

    /// <summary>
    /// A MoveEmail operation's destination folder could not be opened or created.
    /// </summary>
    MoveDestination,

    /// <summary>
    /// A CopyEmail operation's destination folder could not be opened or created.
    /// </summary>
    CopyDestination
}
