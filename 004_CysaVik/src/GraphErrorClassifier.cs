/*
 * Classifies failures by walking an exception and its InnerException chain and searching each
 * level's text, case-insensitively, for fixed substrings from the string lookup.
 * IsTerminalAccountError reports which substring matched through its out parameter, and
 * BuildUserFriendlyMessage turns such a code into a localized message with a fixed fallback.
 * IsTransientWamBrokerError, IsConditionalAccessBlocked and IsSendAsDeniedException only answer
 * yes or no, and BuildUserFriendlySendError builds its message on top of the send-as check. The
 * class keeps no state between calls, so the methods can be called in any order and from any
 * thread.
 */
using System;
using CysaVik;

namespace CysaVik
{
    /// <summary>
    /// Klassifiziert Fehler von Microsoft Graph als terminal-Account (AADSTS-Werte), 
    /// Conditional-Access-Block oder transient WAM-Fehler.
    /// 
    /// AADSTS-Codes sind offiziell dokumentiert: https://learn.microsoft.com/en-us/azure/active-directory/develop/reference-aadsts-error-codes
    /// </summary>
    public static class GraphErrorClassifier
    {
        // Reason codes EmailWatcher registers for accounts that need a new sign-in.
        public const string DeviceComplianceReason = "DeviceComplianceReason";
        /// <summary>
        /// Like DeviceComplianceReason, the value is the constant's own name, so a stored reason
        /// can be compared with these constants as plain text.
        /// </summary>
        public const string WamReauthReason = "WamReauthReason";
        public const string BrokerReauthReason = "BrokerReauthReason";

        /// <summary>
        /// Prüft ob die Exception auf einen terminalen Account-Fehler hinweist.
        /// Walkt die Exception-Kette (InnerException) und prueft den kombinierten 
        /// Fehlertext auf die bekannten Codes.
        /// 
        /// Returns: true wenn der Account dauerhaft nicht syncbar ist; 
        /// false fuer alle anderen Fehler.
        /// </summary>
        public static bool IsTerminalAccountError(Exception ex, out string errorCode)
        {
            // The out parameter is cleared first, so every false return leaves errorCode null.
            errorCode = null;
            // A null exception counts as not terminal rather than throwing.
            if (ex == null) return false;
            // Levels are searched from the outermost exception inward, and the first level that
            // matches anything decides. Within one level the checks run in the order written, so
            // if a text holds several codes, the earliest check below wins.
            for (Exception inner = ex; inner != null; inner = inner.InnerException)
            {
                // Only this one level's combined text is searched here; deeper levels are handled
                // by later passes of the loop.
                string combined = RebexExceptionText.Combine(inner);
                // A level with null or empty text is skipped, and the walk goes on to its inner
                // exception.
                if (string.IsNullOrEmpty(combined)) continue;
                // The match is a case-insensitive substring search, and errorCode is set from the
                // same lookup, so the reported code is the lookup value itself, not the casing
                // found in the message.
                if (combined.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751639), StringComparison.OrdinalIgnoreCase))
                {
                    errorCode = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751639);
                    return true;
                }
                if (combined.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751665), StringComparison.OrdinalIgnoreCase))
                {
                    errorCode = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751665);
                    return true;
                }
                if (combined.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751703), StringComparison.OrdinalIgnoreCase))
                {
                    errorCode = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751703);
                    return true;
                }
                if (combined.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751713), StringComparison.OrdinalIgnoreCase))
                {
                    errorCode = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751713);
                    return true;
                }
                // This code alone does not classify the error: at least one of the two further
                // substrings must also be present in the same level's text. The reported code is
                // still the first substring.
                if (combined.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751731), StringComparison.OrdinalIgnoreCase)
                    && (combined.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751773), StringComparison.OrdinalIgnoreCase)
                        || combined.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751779), StringComparison.OrdinalIgnoreCase)))
                {
                    errorCode = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751731);
                    return true;
                }
                if (combined.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751800), StringComparison.OrdinalIgnoreCase))
                {
                    errorCode = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751800);
                    return true;
                }
                if (combined.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751818), StringComparison.OrdinalIgnoreCase))
                {
                    errorCode = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751818);
                    return true;
                }
                if (combined.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751844), StringComparison.OrdinalIgnoreCase))
                {
                    errorCode = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751844);
                    return true;
                }
                if (combined.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751862), StringComparison.OrdinalIgnoreCase))
                {
                    errorCode = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751862);
                    return true;
                }
                if (combined.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751872), StringComparison.OrdinalIgnoreCase))
                {
                    errorCode = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751872);
                    return true;
                }
                if (combined.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751890), StringComparison.OrdinalIgnoreCase))
                {
                    errorCode = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751890);
                    return true;
                }
                if (combined.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751917), StringComparison.OrdinalIgnoreCase))
                {
                    errorCode = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751917);
                    return true;
                }
                // All three substrings must appear in the same level's text. The reported code
                // comes from a fourth lookup key rather than from any of the searched texts, and
                // BuildUserFriendlyMessage maps that key to the missing-default-folder message.
                if (combined.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458743720), StringComparison.OrdinalIgnoreCase) && combined.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458745469), StringComparison.OrdinalIgnoreCase) && combined.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751929), StringComparison.OrdinalIgnoreCase))
                {
                    errorCode = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751945);
                    return true;
                }
            }
            // No level matched any check, so the error is not terminal and errorCode stays null.
            return false;
        }
        /// <summary>
        /// Baut eine benutzer-freundliche Fehlermeldung aus dem errorCode. 
        /// Faellt auf einen festen Text zurueck, wenn der lokalisierte 
        /// SharedGlobalStrings-Wert fehlt.
        /// </summary>
        public static string BuildUserFriendlyMessage(string errorCode)
        {
            // A null code skips every comparison and gets the generic unreachable-account message.
            if (errorCode != null)
            {
                // The == comparisons are ordinal and case-sensitive. A code must therefore match
                // the lookup value exactly, as IsTerminalAccountError hands it out; any other
                // casing falls through to the generic message.
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751639))
                {
                    // The ?? fallback applies only when the localized property is null, so an
                    // empty localized string would be returned as it is.
                    return SharedGlobalStrings.UA_PostfachNichtInCloud ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751136);
                }
                // Several codes share one message, so the caller cannot tell these two apart from
                // the text alone; errorCode still holds the exact code.
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751665)
                    || errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751703))
                {
                    return SharedGlobalStrings.UA_TenantNichtGefunden ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751313);
                }
                // This pairs the code from the compound check in IsTerminalAccountError with a
                // separately detected code under one message.
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751731)
                    || errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751713))
                {
                    return SharedGlobalStrings.UA_BenutzerExistiertNicht ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751448);
                }
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751800))
                {
                    return SharedGlobalStrings.UA_BerechtigungFehltOderWiderrufen ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458750567);
                }
                // Two distinct codes both lead to the admin-consent message.
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751818)
                    || errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751844))
                {
                    return SharedGlobalStrings.UA_AdminFreigabeErforderlich ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458750765);
                }
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751862))
                {
                    return SharedGlobalStrings.UA_ZustimmungAbgelehnt ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458749989);
                }
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751872))
                {
                    return SharedGlobalStrings.UA_BenutzerNichtBerechtigt ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458750260);
                }
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751890))
                {
                    return SharedGlobalStrings.UA_AppNichtRegistriert ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458750427);
                }
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751917))
                {
                    return SharedGlobalStrings.UA_AnwendungInOrganisationDeaktiviert ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458749694);
                }
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751945))
                {
                    return SharedGlobalStrings.UA_PostfachStandardordnerNichtGefunden ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458748946);
                }
                // The keys from here on are not among those IsTerminalAccountError assigns, so
                // these branches only serve codes that callers obtain some other way.
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751063))
                {
                    return SharedGlobalStrings.UA_RebexPostfachExistiertNicht ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458749373);
                }
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751094))
                {
                    return SharedGlobalStrings.UA_RebexBenutzerUnbekannt ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458748488);
                }
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751117))
                {
                    return SharedGlobalStrings.UA_RebexKontoDeaktiviert ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458748618);
                }
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458750998))
                {
                    return SharedGlobalStrings.UA_RebexDienstNichtVerfuegbar ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458748732);
                }
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751988))
                {
                    return SharedGlobalStrings.UA_RebexUnverschluesselteAnmeldungAbgelehnt ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458747991);
                }
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751028))
                {
                    return SharedGlobalStrings.UA_SichereVerbindungBlockiert ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458748214);
                }
                // The last two branches cover policy-blocked and renew-sign-in codes, and they are
                // compared in the same exact way as the others.
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458702136))
                {
                    return SharedGlobalStrings.UA_AnmeldungDurchRichtlinieBlockiert ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458722927);
                }
                if (errorCode == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458702106))
                {
                    return SharedGlobalStrings.UA_AnmeldungMussErneuertWerden ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458723205);
                }
            }
            // Reached for a null code and for any code that none of the branches above recognize.
            return SharedGlobalStrings.UA_KontoNichtErreichbarGeneric ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458722337);
        }
        /// <summary>
        /// Erkennt transiente WAM-Broker-Fehler anhand der Exception-Messages. 
        /// Das ist NICHT terminal - der Caller soll mit Backoff retryen, nicht 
        /// unmittelbar in den Account-Disable-Pfad gehen.
        /// </summary>
        public static bool IsTransientWamBrokerError(Exception ex)
        {
            // There is no separate null check: a null ex fails the loop condition at once, and the
            // method returns false.
            for (Exception inner = ex; inner != null; inner = inner.InnerException)
            {
                // Unlike the other classifiers, this one reads Exception.Message directly rather
                // than RebexExceptionText.Combine, so only each level's own message is searched.
                string msg = inner.Message;
                // Levels with an empty message are skipped, not treated as a stop.
                if (string.IsNullOrEmpty(msg)) continue;
                // Any one of the three substrings at any level is enough; no code is reported,
                // only the yes/no answer.
                if (msg.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458722389), StringComparison.OrdinalIgnoreCase)) return true;
                if (msg.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458722404), StringComparison.OrdinalIgnoreCase)) return true;
                if (msg.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458722411), StringComparison.OrdinalIgnoreCase)) return true;
            }
            // Nothing here excludes the other classifiers: the same exception could also satisfy
            // IsTerminalAccountError, and the caller decides which check takes precedence.
            return false;
        }
        /// <summary>
        /// Prueft ob die Exception-Kette auf eine Blockierung der Anmeldung 
        /// durch Conditional Access hinweist.
        /// </summary>
        public static bool IsConditionalAccessBlocked(Exception ex)
        {
            // Same chain walk as IsTerminalAccountError, with a null exception simply producing
            // false.
            for (Exception inner = ex; inner != null; inner = inner.InnerException)
            {
                // The combined text is used, so the marker is found wherever
                // RebexExceptionText.Combine places it for this level.
                string msg = RebexExceptionText.Combine(inner);
                if (string.IsNullOrEmpty(msg)) continue;
                // A single case-insensitive substring at any level marks the sign-in as blocked.
                if (msg.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458722432), StringComparison.OrdinalIgnoreCase)) return true;
            }
            // No level carried the marker.
            return false;
        }
        /// <summary>
        /// Erkennt Sendefehler die aus einer fehlenden SendAs-Berechtigung resultieren. 
        /// Der Code wird ueber den kombinierten Fehlertext der Exception-Kette erkannt.
        /// </summary>
        public static bool IsSendAsDeniedException(Exception ex)
        {
            // Walks the chain outermost first and stops at the first level whose combined text has
            // the send-as marker.
            for (Exception inner = ex; inner != null; inner = inner.InnerException)
            {
                string msg = RebexExceptionText.Combine(inner);
                // Empty levels are skipped so the inner exceptions still get checked.
                if (string.IsNullOrEmpty(msg)) continue;
                // One substring match at any depth is enough; the method does not look at the
                // other classifiers' codes.
                if (msg.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458722450), StringComparison.OrdinalIgnoreCase)) return true;
            }
            // No level matched, so the exception is not treated as a send-as denial.
            return false;
        }
        /// <summary>
        /// Baut eine benutzer-freundliche Meldung fuer einen Sendefehler. 
        /// Erkennt gezielt den SendAs-denied-Fall und gibt eine Anweisungs-Meldung 
        /// zurueck statt der Graph-Rohmeldung. 
        /// Fuer alle anderen Fehlermeldungen wird null retourniert, damit der Caller 
        /// seine normale Fehlermeldungslogik weiterfuehren kann.
        /// </summary>
        public static string BuildUserFriendlySendError(Exception ex)
        {
            // Detection is delegated to IsSendAsDeniedException, so the message and the yes/no
            // check always agree on which exceptions count.
            if (IsSendAsDeniedException(ex))
            {
                // As elsewhere, the fixed text is used only when the localized string is null.
                return SharedGlobalStrings.UA_SendenAlsVerweigert ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458722474);
            }
            // Null rather than a generic text, so the caller can tell "not a send-as case" apart
            // from a real message.
            return null;
        }
    }
}
