/*
 * Classifies Rebex and socket exceptions by walking each exception's InnerException chain and
 * testing a lower-cased text of each link for fixed substrings. RebexExceptionText builds that
 * text, joining the message with a NetworkSessionException's protocol code and protocol message so
 * that server replies take part in the matching. Some checks also set a fixed error code for the
 * matched group, and two checks skip links whose text hits an exclusion list. Separate helpers
 * render the chain for diagnostics and read an HTTP status code from exception Data.
 */
using System;
using System.Globalization;
using Rebex;
using Rebex.Net;
using System.Net.Sockets;
using static dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd;
namespace CysaVik;

public static class RebexErrorClassifier
{
    /// <summary>
    /// Returns true at the first link whose text matches one of four phrase groups, and sets
    /// errorCode to that group's code; errorCode stays null when false is returned. Groups are
    /// tested in order on each link, so a text matching two groups gets the earlier group's code,
    /// and an outer exception is judged before its inner ones.
    /// </summary>
    public static bool IsTerminalAccountError(Exception ex, out string errorCode)
    {
        errorCode = null;
        if (ex == null)
            return false;

        for (Exception current = ex; current != null; current = current.InnerException)
        {
            var text = RebexExceptionText.Combine(current);
            if (string.IsNullOrEmpty(text))
                continue;

            var lower = text.ToLowerInvariant();
            if (lower.Contains(dje_zDHGKQT3G_ejd(458729085)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458729142)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458729379)))
            {
                errorCode = dje_zDHGKQT3G_ejd(458751063);
                return true;
            }

            if (lower.Contains(dje_zDHGKQT3G_ejd(458647587)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647614)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647635)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647677)))
            {
                errorCode = dje_zDHGKQT3G_ejd(458751094);
                return true;
            }

            if (lower.Contains(dje_zDHGKQT3G_ejd(458647708)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647734)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647758)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647783)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647813)))
            {
                errorCode = dje_zDHGKQT3G_ejd(458751117);
                return true;
            }

            if (lower.Contains(dje_zDHGKQT3G_ejd(458647826)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647862)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647888)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647933)))
            {
                errorCode = dje_zDHGKQT3G_ejd(458750998);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true when a MessageNotFoundException appears anywhere in the chain or a link's text
    /// contains any of three phrases; each link is checked by type first, then by text.
    /// </summary>
    public static bool IsMessageNotFound(Exception ex)
    {
        if (ex == null)
            return false;

        if (ex is MessageNotFoundException)
            return true;

        for (Exception current = ex; current != null; current = current.InnerException)
        {
            if (current is MessageNotFoundException)
                return true;

            var text = RebexExceptionText.Combine(current);
            if (string.IsNullOrEmpty(text))
                continue;

            var lower = text.ToLowerInvariant();
            if (lower.Contains(dje_zDHGKQT3G_ejd(458647963)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647987)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458648009)))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Uses the same chain walk with a single group: the first link containing any of three phrases
    /// returns true with a fixed errorCode, and otherwise the result is false with errorCode null.
    /// </summary>
    public static bool IsPlaintextLoginRejected(Exception ex, out string errorCode)
    {
        errorCode = null;
        if (ex == null)
            return false;

        for (Exception current = ex; current != null; current = current.InnerException)
        {
            var text = RebexExceptionText.Combine(current);
            if (string.IsNullOrEmpty(text))
                continue;

            var lower = text.ToLowerInvariant();
            if (lower.Contains(dje_zDHGKQT3G_ejd(458648046)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647054)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647066)))
            {
                errorCode = dje_zDHGKQT3G_ejd(458751988);
                return true;
            }
        }

        return false;
    }

    public static bool IsLikelySecuritySoftwareInterference(Exception ex, out string errorCode)
    {
        errorCode = null;
        if (ex == null)
            return false;

        for (Exception current = ex; current != null; current = current.InnerException)
        {
            var text = RebexExceptionText.Combine(current);
            if (string.IsNullOrEmpty(text))
                continue;

            var lower = text.ToLowerInvariant();
            // A link containing any of these four phrases is passed over without testing the hit
            // phrases below, so that link never produces a match, though an inner exception still
            // can.
            if (lower.Contains(dje_zDHGKQT3G_ejd(458707943)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458707962)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458707026)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647125)))
            {
                continue;
            }

            if (lower.Contains(dje_zDHGKQT3G_ejd(458647140)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647156)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647176)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647194)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647211)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647232)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647264)))
            {
                errorCode = dje_zDHGKQT3G_ejd(458751028);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true for a SocketException anywhere in the chain, or for a link whose text contains
    /// one of eight phrases and none of the three exclusion phrases. The type test runs before the
    /// exclusion, so a SocketException counts even when its text would be excluded.
    /// </summary>
    public static bool IsLikelyConnectivityFailure(Exception ex)
    {
        if (ex == null)
            return false;

        for (Exception current = ex; current != null; current = current.InnerException)
        {
            if (current is SocketException)
                return true;

            var text = RebexExceptionText.Combine(current);
            if (string.IsNullOrEmpty(text))
                continue;

            var lower = text.ToLowerInvariant();
            // These are three of the same keys that count as a hit in
            // IsLikelySecuritySoftwareInterference, so a link matching them is not reported here
            // as a connectivity failure.
            if (lower.Contains(dje_zDHGKQT3G_ejd(458647140)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647176)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647194)))
            {
                continue;
            }

            if (lower.Contains(dje_zDHGKQT3G_ejd(458647291)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647334)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647359)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647382)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647393)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647422)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647446)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647467)))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Works like IsLikelyConnectivityFailure but has no exclusion list: any SocketException in the
    /// chain, or any of eight phrases in a link's text, returns true. A SocketException therefore
    /// satisfies both methods.
    /// </summary>
    public static bool IsLikelyConnectionLost(Exception ex)
    {
        if (ex == null)
            return false;

        for (Exception current = ex; current != null; current = current.InnerException)
        {
            if (current is SocketException)
                return true;

            var text = RebexExceptionText.Combine(current);
            if (string.IsNullOrEmpty(text))
                continue;

            var lower = text.ToLowerInvariant();
            if (lower.Contains(dje_zDHGKQT3G_ejd(458647490)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647518)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458647538)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458692702)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458692767)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458692823)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458692864)) ||
                lower.Contains(dje_zDHGKQT3G_ejd(458646549)))
            {
                return true;
            }
        }

        return false;
    }
}

/// <summary>
/// Builds the text that the classifiers match against, plus diagnostic and status-code helpers that
/// walk the same InnerException chain.
/// </summary>
public static class RebexExceptionText
{
    /// <summary>
    /// Returns Message, followed for a NetworkSessionException by the protocol code and then the
    /// protocol message, each preceded by the same separator and left out when it converts to
    /// empty. A null exception gives an empty string. For example, message M with code 550 and an
    /// empty protocol message yields M, the separator, then 550.
    /// </summary>
    public static string Combine(Exception ex)
    {
        if (ex == null)
            return string.Empty;

        var text = ex.Message ?? string.Empty;
        if (ex is NetworkSessionException nse)
        {
            var code = System.Convert.ToString(nse.ProtocolCode, CultureInfo.InvariantCulture);
            if (!string.IsNullOrEmpty(code))
                text = text + dje_zDHGKQT3G_ejd(458715271) + code;

            var message = System.Convert.ToString(nse.ProtocolMessage, CultureInfo.InvariantCulture);
            if (!string.IsNullOrEmpty(message))
                text = text + dje_zDHGKQT3G_ejd(458715271) + message;
        }

        return text;
    }

    /// <summary>
    /// Type and combined text of each exception in the chain, on one line, for diagnostics.
    /// </summary>
    public static string Describe(Exception ex)
    {
        var parts = new System.Collections.Generic.List<string>();
        for (Exception current = ex; current != null; current = current.InnerException)
            parts.Add(current.GetType().Name + ": " + Combine(current));
        // With a null exception the list stays empty and the result is an empty string.
        return string.Join(" -> ", parts);
    }

    /// <summary>
    /// Looks up one fixed key in each link's Data and returns the first value that converts to an
    /// int, such as the string "503" giving 503. A null value or a failed conversion is ignored, so
    /// a bad entry does not hide a valid code deeper in the chain; when no link yields a number,
    /// the result is null.
    /// </summary>
    public static int? GetHttpStatusCode(Exception ex)
    {
        for (Exception current = ex; current != null; current = current.InnerException)
        {
            var data = current.Data;
            if (data == null || !data.Contains(dje_zDHGKQT3G_ejd(458646598)))
                continue;

            var value = data[dje_zDHGKQT3G_ejd(458646598)];
            if (value == null)
                continue;

            try
            {
                return System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            catch
            {
            }
        }

        return null;
    }
}
