using System;

namespace CysaVik;

/// <summary>
/// Heuristics for identifying Microsoft 365 / modern Azure AD accounts.
/// </summary>
public static class Microsoft365AccountHeuristic
{
  /// <summary>
  /// Returns whether the provided string appears to reference a Microsoft 365 account.
  /// This is implemented using a case-insensitive, ordinal suffix check against "@onmicrosoft.com".
  /// </summary>
  public static bool LooksLikeMicrosoft365Account(string? nameOrAddress)
  {
    // Null or empty input is never treated as a Microsoft 365 account.
    if (string.IsNullOrEmpty(nameOrAddress))
    {
      return false;
    }

    return nameOrAddress.EndsWith(@"@onmicrosoft.com", StringComparison.OrdinalIgnoreCase);
  }
}
