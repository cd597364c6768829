using System;
using Microsoft.Win32;

namespace AutomaticEmailProcessor.Services;

/// <summary>
/// Copies registry keys given as full paths ("HKEY_CURRENT_USER\SOFTWARE\...").
/// </summary>
public static class RegistryCopier
{
    /// <summary>
    /// Returns false when the check itself failed (error set); otherwise exists tells whether the
    /// key is there.
    /// </summary>
    public static bool TryGetDestinationExists(string keyPath, out bool exists, out Exception? error)
    {
        exists = false;
        error = null;
        try
        {
            using RegistryKey root = OpenRoot(keyPath, out string subPath);
            using RegistryKey? key = root.OpenSubKey(subPath, false);
            exists = key != null;
            return true;
        }
        catch (Exception ex)
        {
            error = ex;
            return false;
        }
    }

    /// <summary>
    /// Copies the values of the source key into the destination key, creating it; with
    /// enumerateSubKeys the subkeys are copied too. A missing source copies nothing.
    /// </summary>
    public static void CopyKeyByPath(string sourcePath, string destinationPath, bool enumerateSubKeys)
    {
        using RegistryKey sourceRoot = OpenRoot(sourcePath, out string sourceSub);
        using RegistryKey destinationRoot = OpenRoot(destinationPath, out string destinationSub);
        using RegistryKey? source = sourceRoot.OpenSubKey(sourceSub, false);
        if (source == null)
            return;
        using RegistryKey destination = destinationRoot.CreateSubKey(destinationSub);
        CopyKey(source, destination, enumerateSubKeys);
    }

    private static void CopyKey(RegistryKey source, RegistryKey destination, bool enumerateSubKeys)
    {
        foreach (string name in source.GetValueNames())
        {
            destination.SetValue(name, source.GetValue(name, null, RegistryValueOptions.DoNotExpandEnvironmentNames)!,
                source.GetValueKind(name));
        }

        if (!enumerateSubKeys)
            return;

        foreach (string subName in source.GetSubKeyNames())
        {
            using RegistryKey? sourceSub = source.OpenSubKey(subName, false);
            if (sourceSub == null)
                continue;
            using RegistryKey destinationSub = destination.CreateSubKey(subName);
            CopyKey(sourceSub, destinationSub, true);
        }
    }

    private static RegistryKey OpenRoot(string keyPath, out string subPath)
    {
        int separator = keyPath.IndexOf('\\');
        string rootName = separator < 0 ? keyPath : keyPath.Substring(0, separator);
        subPath = separator < 0 ? string.Empty : keyPath.Substring(separator + 1);
        RegistryHive hive = rootName.ToUpperInvariant() switch
        {
            "HKEY_CURRENT_USER" or "HKCU" => RegistryHive.CurrentUser,
            "HKEY_LOCAL_MACHINE" or "HKLM" => RegistryHive.LocalMachine,
            "HKEY_CLASSES_ROOT" or "HKCR" => RegistryHive.ClassesRoot,
            "HKEY_USERS" or "HKU" => RegistryHive.Users,
            _ => throw new ArgumentException("Unknown registry root: " + rootName, nameof(keyPath))
        };
        return RegistryKey.OpenBaseKey(hive, RegistryView.Default);
    }
}
