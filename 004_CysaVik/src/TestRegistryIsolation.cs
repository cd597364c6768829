using System;
using Microsoft.Win32;

namespace CysaVik;

/// <summary>
/// Redirects AEP registry storage into a throwaway sub-key for isolated test runs.
/// </summary>
/// <remarks>
/// Usage pattern for test code:
/// 1. Call <see cref="Activate(string)"/> before loading settings — it sets the environment
///    variable and returns a unique sub-key path.
/// 2. Call <see cref="Deactivate(string)"/> when done to remove the environment variable and
///    delete the sub-key tree.
/// </remarks>
public static class TestRegistryIsolation
{
    const string cEnvVariableName = "AEP4_TEST_REGISTRY_PATH";
    const string cRegistryRoot = @"Software\ArchiveEmailPro20";
    const string cHklmRegistryPrefix = @"HKEY_CURRENT_USER\";

    /// <summary>
    /// Activates registry isolation for this process (and any child processes it spawns).
    /// Sets AEP4_TEST_REGISTRY_PATH to a unique sub-key and returns that sub-key.
    /// </summary>
    /// <param name="prefix">A human-readable prefix for the sub-key (e.g. a test class name) to make registry entries identifiable when debugging.</param>
    /// <returns>The registry sub-key path, suitable as a fixture for later cleanup via <see cref="Deactivate(string)"/>.</returns>
    public static string Activate(string prefix)
    {
        // The random GUID suffix keeps parallel or repeated runs with the same prefix in separate
        // sub-keys.
        var key = cRegistryRoot + @"\" + prefix + "-" + Guid.NewGuid().ToString("N");
        // This sets the variable for the current process only; child processes started afterwards
        // inherit it.
        Environment.SetEnvironmentVariable(cEnvVariableName, key);
        return key;
    }

    /// <summary>
    /// Deactivates registry isolation: removes AEP4_TEST_REGISTRY_PATH and deletes the given sub-key tree under HKCU.
    /// </summary>
    /// <param name="keyPath">The registry sub-key path returned by <see cref="Activate(string)"/>, or null to only remove the environment variable.</param>
    public static void Deactivate(string keyPath)
    {
        // The variable is cleared first, so it is removed even when no key is deleted below.
        Environment.SetEnvironmentVariable(cEnvVariableName, null);

        if (string.IsNullOrEmpty(keyPath))
        {
            return;
        }

        // The tree is deleted only for a path that begins with the HKEY_CURRENT_USER\ prefix or a
        // relative path under the AEP registry root as returned by Activate; any other path leaves
        // the registry untouched.
        if (!keyPath.StartsWith(cHklmRegistryPrefix, StringComparison.OrdinalIgnoreCase))
        {
            if (!keyPath.StartsWith(cRegistryRoot + @"\", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            keyPath = cHklmRegistryPrefix + keyPath;
        }

        try
        {
            // The prefix is removed because DeleteSubKeyTree expects a path relative to HKCU; a
            // missing key is not an error.
            Registry.CurrentUser.DeleteSubKeyTree(keyPath.Substring(cHklmRegistryPrefix.Length), throwOnMissingSubKey: false);
        }
        catch
        {
            // Cleanup must never fail a test run
        }
    }
}
