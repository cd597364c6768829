using System;

namespace CysaVik;

/// <summary>
/// Zentralisiert die Cooldown-/Backoff-Logik rund um das reaktive Graph-Reauth.
/// Diese Klasse ist nicht statisch — ein geteilter Verwalter kann an mehrere
/// Aufrufer weitergereicht werden.
/// </summary>
public class GraphReauthCooldown {
    private readonly Func<DateTimeOffset> utcNowFunc;
    private readonly TimeSpan minimumAttemptInterval;
    private readonly TimeSpan throttleCooldownDuration;

    public GraphReauthCooldown()
        : this(utcNow: () => DateTimeOffset.UtcNow, minAttemptInterval: TimeSpan.FromSeconds(30), throttleCooldown: TimeSpan.FromMinutes(5)) { }

    public GraphReauthCooldown(Func<DateTimeOffset> utcNow, TimeSpan minAttemptInterval, TimeSpan throttleCooldown) {
        // Only the clock delegate is checked; the intervals are taken as given, so zero disables
        // the spacing or cooldown and a negative value never blocks.
        utcNowFunc = utcNow ?? throw new ArgumentNullException(@"458722696");
        minimumAttemptInterval = minAttemptInterval;
        throttleCooldownDuration = throttleCooldown;
    }

    /// <summary>
    /// MinValue means the first check always passes, since now is never before it.
    /// </summary>
    private DateTimeOffset cooldownUntilUtc = DateTimeOffset.MinValue;
    /// <summary>
    /// Datum, bis zu dem weitere Re-Auth-Versuche unterbleiben sollen (z.B. nach
    /// einem Throttle-Event). <see cref="DateTimeOffset.MinValue"/> = kein
    /// Cooldown aktiv.
    /// </summary>
    public DateTimeOffset CooldownUntilUtc {
        get { return cooldownUntilUtc; }
    }
    private void SetCooldownUntilUtc(DateTimeOffset value) { cooldownUntilUtc = value; }

    /// <summary>
    /// Starting at MinValue makes the first TryBeginAttempt always pass the interval check, because
    /// the gap is then huge.
    /// </summary>
    private DateTimeOffset lastAttemptUtc = DateTimeOffset.MinValue;
    /// <summary>
    /// Datum des letzten Re-Auth-Versuchs.
    /// </summary>
    public DateTimeOffset LastAttemptUtc {
        get { return lastAttemptUtc; }
    }
    private void SetLastAttemptUtc(DateTimeOffset value) { lastAttemptUtc = value; }

    /// <summary>
    /// True, solange ein Throttle-Cooldown aktiv ist.
    /// </summary>
    public bool IsThrottleCooldownActive {
        get { return utcNowFunc() < CooldownUntilUtc; }
    }

    /// <summary>
    /// Prüft ob ein neuer Re-Auth-Versuch überhaupt erlaubt ist (kein Cooldown
    /// aktiv UND min-Intervall abgelaufen). Aktualisiert dabei <see cref="LastAttemptUtc"/>.
    /// </summary>
    public bool TryBeginAttempt() {
        // The clock is read once, so the cooldown check, the interval check and the stored attempt
        // time all use the same instant.
        DateTimeOffset jetzt = utcNowFunc();
        if (jetzt < CooldownUntilUtc) {
            return false;
        }
        // With the default 30 seconds, an attempt at 12:00:00 blocks until 12:00:30; a refused
        // call does not move LastAttemptUtc, so retrying early never extends the wait.
        if (jetzt - LastAttemptUtc < minimumAttemptInterval) {
            return false;
        }
        SetLastAttemptUtc(jetzt);
        return true;
    }

    /// <summary>
    /// Wird aufgerufen, sobald eine Throttle-Antwort gesehen wird. Setzt
    /// den Cooldown-Timer, sodass der nächste Re-Auth-Versuch erst nach Ablauf
    /// wieder erlaubt wird.
    /// </summary>
    public void MarkThrottled() {
        // Each throttle restarts the cooldown from now rather than extending the old end, so two
        // throttles a minute apart with the 5 minute default end 5 minutes after the second.
        SetCooldownUntilUtc(utcNowFunc().Add(throttleCooldownDuration));
    }
}
