using System;

namespace CysaVik;

/// <summary>
/// Provides the automation-test marker that tags messages created by the unit-integration
/// pipeline, allowing test data to be identified (and removed) later without touching
/// production messages.
/// </summary>
/// <remarks>
/// The marker is stored in the RFC 5322 <c>Message-Id</c> header, so test-data filtering
/// stays a plain header operation.
/// </remarks>
public static class TestMessageMarker
{
    /// <summary>
    /// The domain segment used for automation-test markers.
    /// </summary>
    public const string cDomain = "aep4-test";

    /// <summary>
    /// Creates a unique test marker Message-Id.
    /// </summary>
    /// <returns>An angle-bracketed Message-Id such as <c>&lt;{guid}.aep4-test&gt;</c>.</returns>
    public static string CreateMessageId()
    {
        // The "N" format gives 32 hex digits without hyphens, so each call yields a new id such as
        // "<{32 hex}.aep4-test>".
        return $"<{Guid.NewGuid():N}.{cDomain}>";
    }

    /// <summary>
    /// Determines whether the given Message-Id carries the automation-test marker.
    /// </summary>
    /// <param name="messageId">The Message-Id header value, same as <see cref="Components.MessageInfo.HeaderMessageId"/> or <see cref="Components.MessageInfo.ID"/>.</param>
    /// <returns>True when the Message-Id carries the marker domain; otherwise false.</returns>
    /// <remarks>
    /// The domain suffix match is case-insensitive and ignores surrounding whitespace and a
    /// trailing '&gt;', so a lowercased or angle-bracketed identifier still matches.
    /// </remarks>
    public static bool IsTestMessage(string messageId)
    {
        // Null, empty or whitespace ids are never treated as test messages.
        if (string.IsNullOrWhiteSpace(messageId))
        {
            return false;
        }

        // Strip outer whitespace and any trailing '>' so "<x.aep4-test>" and "x.aep4-test" both
        // match; a leading '<' does not matter for a suffix test.
        var vCore = messageId.Trim().TrimEnd('>');
        // The leading dot is required, so an id ending in "fooaep4-test" does not match.
        return vCore.EndsWith("." + cDomain, StringComparison.OrdinalIgnoreCase);
    }
}
