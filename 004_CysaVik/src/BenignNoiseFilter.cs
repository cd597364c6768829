/*
 * Decides whether an exception or an error message should be treated as expected noise by matching
 * it against known exception types, socket error codes and message markers. IsBenign splits an
 * AggregateException into its inner exceptions and checks each one recursively. For any other
 * exception it walks the InnerException chain, testing each link. IsTransientNetworkNoise checks
 * only a message string, testing groups of markers through the private Contains helper.
 */
using System;

namespace CysaVik;

public static class BenignNoiseFilter
{
    /// <summary>
    /// Returns true as soon as any link in the chain matches. An AggregateException counts only if
    /// all of its inner exceptions match.
    /// </summary>
    public static bool IsBenign(Exception ex)
    {
        if (ex is AggregateException agg)
        {
            // An aggregate with no inner exceptions returns false, so an empty aggregate never
            // counts as noise.
            if (agg.InnerExceptions is null || agg.InnerExceptions.Count == 0)
            {
                return false;
            }

            // A single non-matching inner exception makes the whole aggregate false. For example,
            // a socket OperationAborted error together with a plain InvalidOperationException
            // returns false.
            foreach (Exception inner in agg.InnerExceptions)
            {
                if (!IsBenign(inner))
                {
                    return false;
                }
            }

            return true;
        }

        // Tests from the outer exception inward. An AggregateException met here as an inner
        // exception is not split up; only its first inner exception is followed through
        // InnerException.
        while (ex is not null)
        {
            // This message match is ordinal and case-sensitive, unlike the other message checks.
            if (ex is ObjectDisposedException ode
                && ode.Message is not null
                && ode.Message.IndexOf(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458707154), StringComparison.Ordinal) >= 0)
            {
                return true;
            }

            // Both markers must appear in the message, in any order and any case.
            if (ex.Message is not null
                && ex.Message.IndexOf(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458707183), StringComparison.OrdinalIgnoreCase) >= 0
                && ex.Message.IndexOf(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458707185), StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }

            // TaskCanceledException derives from OperationCanceledException, so a nested
            // cancellation inside it also qualifies.
            if (ex is TaskCanceledException && (ex.InnerException is null || ex.InnerException is OperationCanceledException))
            {
                return true;
            }

            if (ex is System.Net.Sockets.SocketException sock
                && sock.SocketErrorCode == System.Net.Sockets.SocketError.OperationAborted)
            {
                return true;
            }

            ex = ex.InnerException;
        }

        return false;
    }

    /// <summary>
    /// Returns false for a null or empty message. Otherwise the marker groups are tried in order,
    /// and the first hit returns true.
    /// </summary>
    public static bool IsTransientNetworkNoise(string? message)
    {
        if (string.IsNullOrEmpty(message))
        {
            return false;
        }

        if (Contains(message,
                dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458707209),
                dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458707275),
                dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458707332)))
        {
            return true;
        }

        if (Contains(message,
                dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458707388),
                dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458707417),
                dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458714630),
                dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458714659)))
        {
            return true;
        }

        // Needs the first marker together with at least one of the two that follow.
        if (message.IndexOf(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458714696), StringComparison.OrdinalIgnoreCase) >= 0
            && Contains(message, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458714713), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458714745)))
        {
            return true;
        }

        // The first marker here is the same one used in the second message check of IsBenign.
        if (Contains(message,
                dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458707185),
                dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458714771),
                dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458714800),
                dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458714844)))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Case-insensitive search that stops at the first marker found. An empty marker list returns
    /// false.
    /// </summary>
    private static bool Contains(string source, params string[] markers)
    {
        foreach (string marker in markers)
        {
            if (source.IndexOf(marker, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
        }

        return false;
    }
}
