using System;

namespace CysaVik;

/// <summary>
/// Detects error messages that indicate a non-resolvable folder path.
/// </summary>
public static class MissingFolderErrorDetector
{
  /// <summary>
  /// Returns <c>true</c> when the message looks like an error about a folder that cannot be resolved.
  /// </summary>
  public static bool LooksLikeMissingFolderError(string? message)
  {
    if (string.IsNullOrEmpty(message))
    {
      return false;
    }

    // Lower-casing once lets every pattern below be written in lower case and matched with a plain
    // ordinal Contains.
    var lowered = message.ToLowerInvariant();
    // Any one of these fragments counts on its own; they are matched verbatim, spelling included,
    // so edit them only to match the messages actually received.
    if (lowered.Contains(@"0x80040115") ||
        lowered.Contains(@"multimailbox") ||
        lowered.Contains(@"mulimailbox") ||
        lowered.Contains(@"--mailboxreadfailed") ||
        lowered.Contains(@"msginfo::") ||
        lowered.Contains(@"invalidmailbox") ||
        lowered.Contains(@"(folder: items") ||
        lowered.Contains(@"(folder: jouranl") ||
        lowered.Contains(@"(folder: crrespondance") ||
        lowered.Contains(@"(native: x) (folder: rss") ||
        lowered.Contains(@"not found in") ||
        lowered.Contains(@"couldn't be found") ||
        lowered.Contains(@"existiert nicht") ||
        lowered.Contains(@"nicht gefunden"))
    {
      return true;
    }

    // The offset patterns below are accepted only together with one of these native error codes,
    // so a bare "maximum value" text alone returns false.
    if (!(lowered.Contains(@"nativeerror: 1091") ||
          lowered.Contains(@"nativeerror: 0") ||
          lowered.Contains(@"nativeerror 0") ||
          lowered.Contains(@"nativeerror1091")))
    {
      return false;
    }

    // Reached only when a native error code was found; any one offset-related fragment then
    // confirms the folder error.
    return lowered.Contains(@"pad back after") ||
           lowered.Contains(@"padback") ||
           lowered.Contains(@"maximal-wert") ||
           lowered.Contains(@"maximum value") ||
           lowered.Contains(@"maximum offset") ||
           lowered.Contains(@"maximal offset") ||
           lowered.Contains(@"(off=") ||
           lowered.Contains(@"(off =") ||
           lowered.Contains(@"(off;=");
  }

  /// <summary>
  /// Builds a translated UI-friendly message for an unreadable folder. Appends the
  /// inbox hint when the raw message refers to an inbox folder.
  /// </summary>
  public static string BuildFriendlyMessage(string? rawMessage)
  {
    // The short text is always returned; the inbox hint is only ever appended to it.
    var friendly = SharedGlobalStrings.OrdnerNichtErreichbarKurz;
    if (string.IsNullOrEmpty(rawMessage))
    {
      return friendly;
    }

    // Both markers must appear, case-insensitively; "Inbox$" includes the dollar sign, so "Inbox"
    // alone does not trigger the hint.
    if (rawMessage.IndexOf(@"folder:", StringComparison.OrdinalIgnoreCase) >= 0 &&
        rawMessage.IndexOf(@"Inbox$", StringComparison.OrdinalIgnoreCase) >= 0)
    {
      friendly += ":\r\n" + SharedGlobalStrings.OrdnerNichtErreichbarHinweisInboxPraefix;
    }

    return friendly;
  }
}
