namespace CysaVik
{
    /// <summary>
    /// Error codes of Graph accounts that need more than a retry. The codes themselves are hidden
    /// strings of the core; this stand-in carries the key as its text.
    /// </summary>
    public static class GraphErrorCategories
    {
        public const string GrantConsentRequired = nameof(GrantConsentRequired);
    }

    /// <summary>File in AppData that records which notifications were already shown.</summary>
    public static class NotificationTracking
    {
        public const string cFileName = "NotificationTracking.json";
    }

    /// <summary>Names of the JSON settings files and folders in AppData.</summary>
    public static class JsonSettingsFile
    {
        public const string SecretsFileName = "Secrets.json";
        public const string LogsSubdirectoryName = "Logs";
        public const string BackupsSubdirectoryName = "Backups";
    }

    /// <summary>File in AppData that holds window positions and sizes.</summary>
    public static class WindowSettings
    {
        public const string FileName = "WindowSettings.json";
    }
}
