namespace CysaVik {

    /// <summary>
    /// Wird verwendet für:
    /// - Im Status-Fenster eine Liste der Profile zu zeigen, die den Ordner überwachen oder als Ziel verwenden.
    /// - Das Profil/Konto/den lokalen Ordner auszuwählen, wenn der Benutzer auf "Zu den betroffenen Profilen wechseln" klickt.
    /// </summary>
public class FolderUsage {
    private readonly Profile profile;
    private readonly string profileName;
    private readonly UnreachableFolderType type;
    private readonly Guid accountId;
    private readonly string folderPath;

    /// <summary>
    /// Keeps null profile name and folder path as empty strings, so the status window and the
    /// profile switch never see null for these two.
    /// </summary>
    public FolderUsage(Profile profile, string profileName, UnreachableFolderType type, Guid accountId, string folderPath) {
        this.profile = profile;
        this.profileName = profileName ?? string.Empty;
        this.type = type;
        this.accountId = accountId;
        this.folderPath = folderPath ?? string.Empty;
    }

    /// <summary>
    /// Profile is passed through as given and may be null; only the two string values are
    /// normalized.
    /// </summary>
    public Profile Profile => this.profile;
    public string ProfileName => this.profileName;
    public UnreachableFolderType Type => this.type;
    public Guid AccountId => this.accountId;
    public string FolderPath => this.folderPath;
}
}
