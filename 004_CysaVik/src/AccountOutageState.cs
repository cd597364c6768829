namespace CysaVik;

/// <summary>Zustand einer Fehlerserie eines Kontos.</summary>
public class AccountOutageState
{
    /// <summary>Konto-Name für die Meldungen.</summary>
    public string AccountName { get; set; } = string.Empty;

    /// <summary>Letzte Fehlermeldung (Grundlage des Kurzgrunds in den Meldungen).</summary>
    public string LastError { get; set; } = string.Empty;

    /// <summary>Hinweistext, der an die Meldung für dauerhafte Anmeldefehler angehängt wird.</summary>
    public string AuthHint { get; set; } = string.Empty;

    public AccountOutageState()
    {
    }

    /// <summary>
    /// A member-wise copy. All fields are strings, value types or DateTimes, so the copy shares no
    /// mutable state.
    /// </summary>
    internal AccountOutageState Clone()
    {
        return new AccountOutageState
        {
            FirstSeenUtc = FirstSeenUtc,
            LastSeenUtc = LastSeenUtc,
            LastEscalationUtc = LastEscalationUtc,
            AccountName = AccountName,
            LastError = LastError,
            IsAuthFailure = IsAuthFailure,
            AuthHint = AuthHint,
            LastAuthEscalationUtc = LastAuthEscalationUtc,
        };
    }

    /// <summary>Zeitpunkt (UTC), an dem der Ausfall erstmals beobachtet wurde.</summary>
    public DateTime FirstSeenUtc { get; set; }

    /// <summary>Zeitpunkt (UTC) der letztmaligen Fehlermeldung.</summary>
    public DateTime LastSeenUtc { get; set; }

    /// <summary>Zeitpunkt (UTC) der letzten Eskalation (Warnung); der Standardwert bedeutet
    /// „noch nicht eskaliert". Ein neuer Ausfall-Vorfall setzt diesen Wert zurück.</summary>
    public DateTime LastEscalationUtc { get; set; }

    /// <summary>Der letzte Fehler war ein dauerhafter Anmeldefehler.</summary>
    public bool IsAuthFailure { get; set; }

    /// <summary>Zeitpunkt (UTC) der letzten Meldung eines dauerhaften Anmeldefehlers.</summary>
    public DateTime LastAuthEscalationUtc { get; set; }
}
