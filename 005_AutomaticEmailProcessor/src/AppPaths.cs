/// <summary>
/// Holds the app's file and folder paths, set once when the class is first used. Most append a
/// resource-supplied name to _rootFolder, which must stay declared first, while DefaultPath and
/// TempPath stand alone.
/// </summary>
public sealed class AppPaths {
    private static string _rootFolder = ResourceText.AppDataFolder();
    public static string ConfigFilePath = _rootFolder + ResourceText.ConfigFileName();
    public static string RootPath = _rootFolder;
    public static string DefaultPath = ResourceText.DefaultFolder();
    public static string LogFilePath = _rootFolder + ResourceText.LogFileName();
    public static string TempPath = ResourceText.TempFolder();
    public static string PresetsPath = _rootFolder + StringResourceDecoder.GetString(-1819879021);
    public static string CachePath = _rootFolder + ResourceText.CacheFolder();
}
