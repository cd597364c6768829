/*
 * Copies the older version's user data into the current store without overwriting anything already
 * there. Each listed file is copied only when its target does not exist. On Windows, and only when
 * asked, the older registry key is copied if the newer key is missing, and the two
 * InitialUserSettingsDate values are merged so the earlier one is kept. Each step catches its own
 * exceptions into the result, so one failure does not stop the steps after it. The key override
 * parameters let the registry steps run against other key paths.
 */
using System.Text;
using CysaVik;
using Microsoft.Win32;

namespace AutomaticEmailProcessor.Services;

/// <summary>
/// Copies the v3 user data files and the shared InitialUserSettingsDate
/// into the v4 store - non-destructively, never overwriting existing v4 files.
/// </summary>
public static class V3AppDataMigrator
{
    private const string V3AppDataSubFolder = "Automatic Email Processor 3";
    /// <summary>
    /// A full path starting with the hive name, the form that Registry.GetValue and SetValue
    /// expect.
    /// </summary>
    private const string V3RegistryKey = "HKEY_CURRENT_USER\\SOFTWARE\\Ixvidex Software\\Automatic Email Processor 3";
    /// <summary>
    /// Date-only format, parsed and written with the invariant culture, so the stored text does not
    /// depend on user locale.
    /// </summary>
    private const string DemoTimerDateFormat = "yyyy-MM-dd";

    /// <summary>
    /// Only these three files are migrated. Any other file in the older folder is left alone.
    /// </summary>
    private static readonly string[] FilesToMigrate =
    [
        AppData.ActiveProfilesFileName,
        SharedGlobalStrings.AccountsFileName,
        AppData.SettingsFileName
    ];

    public static string GetV3AppDataDirectory()
    {
        return Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            V3AppDataSubFolder);
    }

    /// <summary>
    /// True when <paramref name="directory"/> is the standard v3 folder.
    /// </summary>
    public static bool IsStandardV3AppDataDirectory(string? directory)
    {
        if (string.IsNullOrEmpty(directory))
        {
            return false;
        }

        try
        {
            // Both sides are made absolute and stripped of trailing separators, then compared
            // ignoring case, so a path with a trailing backslash still matches.
            return Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar)
                .Equals(Path.GetFullPath(GetV3AppDataDirectory()).TrimEnd(Path.DirectorySeparatorChar),
                    StringComparison.OrdinalIgnoreCase);
        }
        catch
        {
            // Invalid path text makes GetFullPath throw, and that is treated as not matching.
            return false;
        }
    }

    /// <summary>Migrates from the standard v3 AppData path, including the registry key.</summary>
    public static V3MigrationResult MigrateFromStandardPath()
    {
        return Migrate(GetV3AppDataDirectory(), AppData.GetAppDataDirectory(), copyRegistry: true);
    }

    /// <summary>
    /// Core migration: copies each v3 source file whose v4 target is absent.
    /// With <paramref name="copyRegistry"/> the v3 registry key is copied when the
    /// v4 key does not exist yet, and the InitialUserSettingsDate is set to the
    /// earlier of the v3 and v4 dates.
    /// <paramref name="v3RegistryKeyOverride"/>/<paramref name="v4RegistryKeyOverride"/>
    /// replace the registry keys; null uses the real keys.
    /// </summary>
    public static V3MigrationResult Migrate(string v3Dir, string v4Dir, bool copyRegistry,
        string? v3RegistryKeyOverride = null, string? v4RegistryKeyOverride = null)
    {
        var result = new V3MigrationResult();
        // With no source folder, the registry and date steps are skipped too, and an empty result
        // comes back.
        if (string.IsNullOrEmpty(v3Dir) || !Directory.Exists(v3Dir))
        {
            return result;
        }

        try
        {
            Directory.CreateDirectory(v4Dir);
        }
        catch (Exception ex)
        {
            // If the target folder cannot be created, the whole migration stops, including the
            // registry steps.
            result.Errors.Add(SharedGlobalStrings.V3MigrationZielverzeichnis + ex.Message);
            return result;
        }

        foreach (string fileName in FilesToMigrate)
        {
            try
            {
                string source = Path.Combine(v3Dir, fileName);
                string target = Path.Combine(v4Dir, fileName);
                // overwrite false also makes the copy throw if the target appeared after the
                // check. That is recorded as an error for that file.
                if (File.Exists(source) && !File.Exists(target))
                {
                    File.Copy(source, target, overwrite: false);
                    result.CopiedFiles.Add(fileName);
                }
            }
            catch (Exception ex)
            {
                result.Errors.Add(fileName + SharedGlobalStrings.V3MigrationFehler + ex.Message);
            }
        }

        // The OperatingSystem check also lets the Windows-only helpers below be called without
        // platform warnings.
        if (copyRegistry && OperatingSystem.IsWindows())
        {
            string v3RegistryKey = v3RegistryKeyOverride ?? V3RegistryKey;
            string v4RegistryKey = v4RegistryKeyOverride ?? AppData.RegistryKeyName;
            try
            {
                // If it cannot be determined whether the target key exists, the copy is skipped
                // without an error. An existing key is never replaced.
                if (RegistryCopier.TryGetDestinationExists(v4RegistryKey, out bool targetExists, out _))
                {
                    if (!targetExists)
                    {
                        RegistryCopier.CopyKeyByPath(v3RegistryKey, v4RegistryKey, enumerateSubKeys: false);
                        result.RegistryMigrated = true;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Errors.Add(SharedGlobalStrings.V3MigrationRegistry + ex.Message);
            }

            // Runs in its own try, independent of whether the key copy succeeded.
            try
            {
                DateTime? v3Date = ReadInitialUserSettingsDate(v3RegistryKey);
                DateTime? v4Date = ReadInitialUserSettingsDate(v4RegistryKey);
                if (v3Date.HasValue)
                {
                    // The earlier first-use date wins; a later v4 date is replaced.
                    DateTime effective = v4Date.HasValue && v4Date.Value < v3Date.Value
                        ? v4Date.Value
                        : v3Date.Value;
                    // If the older date is earlier, it becomes effective and is written. If the
                    // newer date is earlier, effective equals it and nothing is written. With no
                    // newer date, the older date is written; with no older date, nothing happens.
                    if (!v4Date.HasValue || effective < v4Date.Value)
                    {
                        WriteInitialUserSettingsDate(v4RegistryKey, effective);
                    }
                }
            }
            catch (Exception ex)
            {
                result.Errors.Add(SharedGlobalStrings.V3MigrationLaufzeitdatum + ex.Message);
            }
        }

        return result;
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static DateTime? ReadInitialUserSettingsDate(string registryKeyPath)
    {
        try
        {
            // A missing key or a non-string value gives null here, which means no date.
            string? base64 = Registry.GetValue(registryKeyPath, SharedGlobalStrings.InitialUserSettingsDateValue, null) as string;
            if (string.IsNullOrEmpty(base64))
            {
                return null;
            }

            // Invalid Base64 throws and is caught below. Text that does not exactly match the
            // format also gives null.
            string value = Encoding.UTF8.GetString(Convert.FromBase64String(base64));
            return DateTime.TryParseExact(value, DemoTimerDateFormat,
                System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime date)
                ? date
                : null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>Stores the date Base64-encoded.</summary>
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private static void WriteInitialUserSettingsDate(string registryKeyPath, DateTime date)
    {
        string text = date.ToString(DemoTimerDateFormat, System.Globalization.CultureInfo.InvariantCulture);
        string base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        // SetValue creates the key if it does not exist yet.
        Registry.SetValue(registryKeyPath, SharedGlobalStrings.InitialUserSettingsDateValue, base64, RegistryValueKind.String);
    }
}
