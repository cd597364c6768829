/*
 * Keeps one on/off flag as a per-user registry string. Instance reads the flag once when the type
 * initializes; SetEnabled changes it only in memory, and SaveToRegistry writes it back.
 */
using CysaVik;
using Microsoft.Win32;
using System;

public sealed class RegistrySettings
{
  private bool enabled = false;
  private string registryKey = string.Concat("HKEY_CURRENT_USER\\Software\\Zenmevio\\", AppData.AppNamePlusVersion);

  public RegistrySettings()
  {
    RetrieveFromRegistry();
  }

  public static readonly RegistrySettings Instance = new RegistrySettings();

  public bool IsEnabled()
  {
    return this.enabled;
  }

  public void SetEnabled(bool value)
  {
    this.enabled = value;
  }

  private void RetrieveFromRegistry()
  {
    try
    {
      // The flag is stored as bool.ToString text, so only "True" enables it; a missing value gives
      // null and therefore false.
      SetEnabled((string)Registry.GetValue(this.registryKey, "ConvertToEmailAsAttachmentMSG", null) == true.ToString());
    }
    catch (Exception ex)
    {
      // Read failures are logged and swallowed, leaving the flag false.
      ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
    }
  }

  public void SaveToRegistry()
  {
    try
    {
      Registry.SetValue(this.registryKey, "ConvertToEmailAsAttachmentMSG", this.IsEnabled().ToString(), RegistryValueKind.String);
    }
    catch (Exception ex)
    {
      ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
    }
  }
}
