/*
 * Holds general application settings and mirrors the start-with-Windows choice into the current
 * user's Run registry key. The start-with-Windows default is computed per instance from the user
 * profile path. Setting StartWithWindows changes nothing outside the object until UpdateRegistry
 * runs.
 */
using System;
using System.Globalization;
using System.IO;
using Microsoft.Win32;

namespace CysaVik;

public class OptionsGeneral
{
  private string _language = string.Empty;
  private AppTheme _theme = AppTheme.Light;

  private bool _startWithWindows = GetDefaultStartWithWindows();
  private bool _startToTray;

  private bool _minimizeToTray = true;

  /// <summary>
  /// Set to true if the option CloseToTray was set
  /// </summary>
  private bool _closeToTray = true;
  public OptionsGeneral()
  {
  }

  /// <summary>
  /// The language used.
  /// System language if empty
  /// </summary>
  public string Language
  {
    get => _language;
    // Normalizes culture names: "en-US" becomes empty, "de-DE" becomes "de", null becomes empty,
    // and any other value such as "fr" is stored unchanged.
    set => _language = value == "en-US" ? "" : value == "de-DE" ? "de" : value ?? string.Empty;
  }
  public AppTheme Theme
  {
    get => _theme;
    set => _theme = value;
  }
  public bool StartWithWindows
  {
    get => _startWithWindows;
    set => _startWithWindows = value;
  }

  public bool StartToTray
  {
    get => _startToTray;
    set => _startToTray = value;
  }

  public bool MinimizeToTray
  {
    get => _minimizeToTray;
    set => _minimizeToTray = value;
  }

  public bool CloseToTray
  {
    get => _closeToTray;
    set => _closeToTray = value;
  }
  public PasswordStorageMode PasswordStorageMode { get; set; }

  public string CentrallyManagedProfileFile
  {
    get;
    set;
  } = string.Empty;

  public bool AllowEditingOfCentrallyManagedProfileFile { get; set; }

  public static string GetSystemLanguage() => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
  private static bool GetDefaultStartWithWindows()
  {
    try
    {
      var userProfile = Environment.GetEnvironmentVariable("USERPROFILE") ?? string.Empty;
      // Profiles under either prefix, compared ignoring case, default to false; an unset
      // USERPROFILE becomes empty and yields true, as does any exception.
      if (userProfile.StartsWith(@"C:\WindowsService.", StringComparison.OrdinalIgnoreCase)
          || userProfile.StartsWith(@"C:\Windows\ServiceProfiles\", StringComparison.OrdinalIgnoreCase))
      {
        return false;
      }
    }
    catch { }

    return true;
  }

  public void UpdateRegistry()
  {
    try
    {
      using RegistryKey runKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);

      if (runKey is null)
      {
        return;
      }

      string appName = AppData.AppNamePlusVersion;
      string executablePath = Environment.ProcessPath ?? string.Empty;

      // When StartWithWindows is true but the process path is unknown, control falls to the else
      // branch, which removes any existing entry instead of writing an empty command.
      if (StartWithWindows && !string.IsNullOrEmpty(executablePath))
      {
        runKey.SetValue(appName, $"\"{executablePath}\"");
      }
      else if (runKey.GetValue(appName) is not null)
      {
        runKey.DeleteValue(appName, false);
      }

      // The legacy Run entry is deleted only when its path resolves to this same executable, so an
      // entry pointing elsewhere is kept.
      if (!string.IsNullOrEmpty(executablePath))
      {
        string legacyAppPath = "PriroRixEmailPlugin.NET";
        if (runKey.GetValue(legacyAppPath) is string legacyRunValue && PointsToCurrentExecutable(legacyRunValue, executablePath))
        {
          runKey.DeleteValue(legacyAppPath, false);
        }
      }
    }
    catch (Exception ex)
    {
      ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
    }
  }

  private static bool PointsToCurrentExecutable(string registryRunValue, string executablePath)
  {
    try
    {
      // Strips surrounding whitespace and quotes, so a value stored as "C:\App\a.exe" with its
      // quotes becomes C:\App\a.exe, then compares full paths ignoring case; an unparsable path
      // returns false.
      string normalized = registryRunValue.Trim().Trim('"');
      return string.Equals(Path.GetFullPath(normalized), Path.GetFullPath(executablePath), StringComparison.OrdinalIgnoreCase);
    }
    catch
    {
      return false;
    }
  }
}
