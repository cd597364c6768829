using Newtonsoft.Json;

namespace CysaVik;

/// <summary>
/// Eskalation andauernder Konto-Ausfälle: beobachtet je Konto (Account-Id) die erstmalige
/// Fehler-Zeit und erzeugt eine sichtbare Warnung mit Konto-Name und Dauer des Ausfalls, sobald
/// ein Ausfall länger als <see cref="FailureToleranceWindow"/> andauert (Wiederholung höchstens
/// alle <see cref="EscalationRepeatInterval"/>). Erholt sich das Konto, endet der Vorfall.
/// Dauerhafte Anmeldefehler werden auf einer eigenen Schiene gemeldet.
///
/// Thread-sicher; der Zustand wird in <see cref="cFileName"/> im Anwendungsdatenverzeichnis gespeichert.
/// </summary>
public class AccountOutageEscalation
{
    /// <summary>Datei, in der die Ausfall-Zustände je Konto gespeichert werden.</summary>
    public const string cFileName = "AccountOutages.json";

    /// <summary>
    /// Guards every access to _outages and _lastPersistUtc; all public members take it before
    /// touching state.
    /// </summary>
    private readonly object _lock = new object();
    /// <summary>
    /// Keyed by account id; an entry exists only while an outage is running, and RegisterSuccess
    /// removes it.
    /// </summary>
    private readonly Dictionary<Guid, AccountOutageState> _outages = new Dictionary<Guid, AccountOutageState>();
    private bool _initialized;
    /// <summary>
    /// MinValue makes the first time-based persist check pass at once.
    /// </summary>
    private DateTime _lastPersistUtc = DateTime.MinValue;

    public AccountOutageEscalation()
    {
    }

    private static readonly Lazy<AccountOutageEscalation> _instance = new Lazy<AccountOutageEscalation>(() => new AccountOutageEscalation());

    /// <summary>
    /// An outage must last at least two days before the first general warning is raised.
    /// </summary>
    private static readonly TimeSpan FailureToleranceWindow = TimeSpan.FromDays(2);
    private static readonly TimeSpan EscalationRepeatInterval = TimeSpan.FromHours(24);
    /// <summary>
    /// If more than 48 hours pass between two failures, the old incident counts as over and the
    /// next failure starts a new one.
    /// </summary>
    private static readonly TimeSpan FailureDormantReset = TimeSpan.FromHours(48);
    /// <summary>
    /// Sign-in failures are warned about much earlier, after two hours, on a separate track.
    /// </summary>
    private static readonly TimeSpan AuthFailureEscalationWindow = TimeSpan.FromHours(2);
    private static readonly TimeSpan AuthEscalationRepeatInterval = TimeSpan.FromHours(24);
    /// <summary>
    /// Without a state change, the file is rewritten at most once an hour, so frequent failures do
    /// not write to disk on every call.
    /// </summary>
    private static readonly TimeSpan PersistMinInterval = TimeSpan.FromHours(1);

    /// <summary>Prozessweite Instanz (lazy erzeugt).</summary>
    public static AccountOutageEscalation Instance => _instance.Value;

    /// <summary>Test-seitig überschreibbares Verzeichnis für die Datei; <c>null</c> lässt
    /// <see cref="AppData.GetAppDataPath"/> wirken.</summary>
    public static string? DirectoryOverrideForTesting { get; set; }

    /// <summary>Test-seitig ersetzbare Referenzzeit (UTC) – Standard ist <see cref="DateTime.UtcNow"/>.</summary>
    public Func<DateTime> NowUtcProvider { get; set; } = () => DateTime.UtcNow;

    /// <summary>
    /// All time reads go through the provider so tests can move the clock.
    /// </summary>
    private DateTime NowUtc() => NowUtcProvider();

    private string DataFilePath()
    {
        // A null or empty override both fall back to the application data path.
        if (string.IsNullOrEmpty(DirectoryOverrideForTesting))
        {
            return AppData.GetAppDataPath(cFileName);
        }

        return Path.Combine(DirectoryOverrideForTesting, cFileName);
    }

    /// <summary>
    /// Registriert einen Fehler für ein Konto. Bei Erstbeobachtung (bzw. nach langer Ruhephase)
    /// beginnt ein neuer Ausfall: <c>FirstSeenUtc</c> wird auf „jetzt" gesetzt. Dauert der Ausfall
    /// mindestens <see cref="FailureToleranceWindow"/>, wird eine Warnung ausgelöst, höchstens
    /// alle <see cref="EscalationRepeatInterval"/>.
    /// </summary>
    /// <param name="accountId">Konto-Kennung (<see cref="EmailAccountSettings.Id"/>).</param>
    /// <param name="accountName">Anzeigename des Kontos (für die Warnmeldung).</param>
    /// <param name="lastError">Letzte Fehlermeldung (für den Kurzgrund in der Warnmeldung/Summary).</param>
    /// <param name="isAuthFailure">Fehler ist ein dauerhafter Anmeldungsfehler — löst nach
    /// <see cref="AuthFailureEscalationWindow"/> eine zusätzliche, gesondert wiederholbare Meldung aus.</param>
    /// <param name="authHint">Zusätzlicher Hinweis, der an die Anmelde-Meldung angehängt wird.</param>
    public void RegisterFailure(Guid accountId, string accountName, string lastError,
        bool isAuthFailure = false, string? authHint = null)
    {
        // Guid.Empty is treated as "no account" and is never tracked.
        if (accountId == Guid.Empty)
        {
            return;
        }

        lock (_lock)
        {
            // Loads the file lazily on first use inside the lock, so a saved outage keeps its
            // original start time across restarts.
            EnsureLoaded();

            DateTime nowUtc = NowUtc();
            bool modified = false;

            if (!_outages.TryGetValue(accountId, out AccountOutageState? state))
            {
                state = new AccountOutageState { FirstSeenUtc = nowUtc };
                _outages[accountId] = state;
                modified = true;
            }
            else if (state.LastSeenUtc != default && (nowUtc - state.LastSeenUtc) > FailureDormantReset)
            {
                // Lange Ruhephase seit dem letzten Fehler – ein neuer Ausfall-Vorfall beginnt.
                state.FirstSeenUtc = nowUtc;
                // Resets the general warning so the new incident waits out the full tolerance
                // window again. LastAuthEscalationUtc is not reset here.
                state.LastEscalationUtc = default;
                modified = true;
            }

            // The name, error and auth flag are overwritten on every call, so warnings always show
            // the latest values.
            state.LastSeenUtc = nowUtc;
            state.AccountName = accountName ?? string.Empty;
            state.LastError = lastError ?? string.Empty;
            state.IsAuthFailure = isAuthFailure;
            state.AuthHint = authHint ?? string.Empty;

            // Example: the first failure at day 0, 10:00 gives the first warning at day 2, 10:00
            // or later; after that, one warning at most every 24 h while failures keep coming.
            if (nowUtc - state.FirstSeenUtc >= FailureToleranceWindow
                && (state.LastEscalationUtc == default || (nowUtc - state.LastEscalationUtc) >= EscalationRepeatInterval))
            {
                state.LastEscalationUtc = nowUtc;
                modified = true;
                RaiseEscalation(accountId, state, nowUtc);
            }

            // This uses the same FirstSeenUtc as the general warning but has its own repeat
            // timestamp, so both warnings can fire on the same call.
            if (state.IsAuthFailure
                && (nowUtc - state.FirstSeenUtc >= AuthFailureEscalationWindow)
                && (state.LastAuthEscalationUtc == default || (nowUtc - state.LastAuthEscalationUtc) >= AuthEscalationRepeatInterval))
            {
                state.LastAuthEscalationUtc = nowUtc;
                modified = true;
                RaiseAuthEscalation(accountId, state, nowUtc);
            }

            // Failures that change nothing are only persisted when the hourly interval has passed,
            // so LastSeenUtc on disk can lag by up to an hour.
            if (modified || nowUtc - _lastPersistUtc >= PersistMinInterval)
            {
                Persist(nowUtc);
            }
        }
    }

    /// <summary>
    /// Registriert einen erfolgreichen Sync für ein Konto: der laufende Ausfall-Vorfall endet (das
    /// Konto ist erholt) und wird verworfen — der nächste Fehler beginnt einen neuen Vorfall.
    /// </summary>
    public void RegisterSuccess(Guid accountId)
    {
        if (accountId == Guid.Empty)
        {
            return;
        }

        lock (_lock)
        {
            EnsureLoaded();

            // The file is only rewritten when an entry was actually removed.
            if (_outages.Remove(accountId))
            {
                Persist(NowUtc());
            }
        }
    }

    /// <summary>Ausfall-Dauer eines Kontos (Zeitspanne seit erstmaligem Beobachten des aktuellen
    /// Ausfalls); <see cref="TimeSpan.Zero"/> wenn kein aktueller Ausfall bekannt ist.</summary>
    public TimeSpan GetOutageDuration(Guid accountId)
    {
        lock (_lock)
        {
            EnsureLoaded();
            if (!_outages.TryGetValue(accountId, out AccountOutageState? state))
            {
                return TimeSpan.Zero;
            }

            TimeSpan duration = NowUtc() - state.FirstSeenUtc;
            // A start time in the future, for example from a clock moved backwards, gives zero.
            return duration > TimeSpan.Zero ? duration : TimeSpan.Zero;
        }
    }

    /// <summary>Liefert einen Snapshot (Kopie) des letzten erfassten States eines Kontos –
    /// nicht die Live-Referenz.</summary>
    public AccountOutageState? GetState(Guid accountId)
    {
        lock (_lock)
        {
            EnsureLoaded();
            // A copy is returned so callers cannot change the live state outside the lock.
            return _outages.TryGetValue(accountId, out AccountOutageState? state) ? state.Clone() : null;
        }
    }

    /// <summary>Testhilfe: löscht alle Zustände und setzt die Referenzzeit zurück.</summary>
    public void ResetForTests()
    {
        lock (_lock)
        {
            _outages.Clear();
            // Marking the store as loaded stops a later EnsureLoaded from reloading the old file
            // into the cleared state.
            _initialized = true;
            _lastPersistUtc = DateTime.MinValue;
            NowUtcProvider = () => DateTime.UtcNow;
        }
    }

    /// <summary>Warnung für einen Ausfall, der länger als <see cref="FailureToleranceWindow"/>
    /// andauert: Eintrag im Fehlerprotokoll, dauerhafte Benachrichtigung und Diagnose-Log.</summary>
    private void RaiseEscalation(Guid accountId, AccountOutageState state, DateTime nowUtc)
    {
        // Whole days are truncated and never less than 1. Example: 2 days and 23 h shows as 2.
        int days = Math.Max(1, (int)(nowUtc - state.FirstSeenUtc).TotalDays);

        string displayName = string.IsNullOrWhiteSpace(state.AccountName) ? "(unnamed)" : state.AccountName;
        string inTime = string.Format(SharedGlobalStrings.KontoDauerausfallWarnung, displayName, days, GraphEmailProvider.ShortReason(state.LastError));

        try
        {
            // Reporting failures are swallowed one channel at a time, so a broken error log still
            // lets the notification through.
            ErrorLog.Instance.Add(new ErrorLogItem { ExceptionMessage = inTime });
        }
        catch
        {
            // Die Eskalation darf den Aufrufer nicht unterbrechen.
        }

        try
        {
            // The key contains the account id, one per account and kind of warning.
            UINotificationItems.Instance.AddWarningPersistent(inTime, string.Empty, $"KontoAusfall-{accountId}");
        }
        catch
        {
        }

        DiagnosticsLog.WriteLine($"AccountOutageEscalation: Konto {displayName} (Ausfall >= {days} Tag(e))" + $" – Wiederholung mindestens alle {EscalationRepeatInterval.TotalDays:0} Tag(e) je Konto.");
    }

    /// <summary>Gesondert wiederholbare Meldung für dauerhafte Anmeldefehler, unabhängig von der
    /// Wiederholungssperre der Ausfall-Warnung.</summary>
    private void RaiseAuthEscalation(Guid accountId, AccountOutageState state, DateTime nowUtc)
    {
        // Whole hours are truncated and never less than 1. Example: 2 h 50 min shows as 2.
        int hours = Math.Max(1, (int)(nowUtc - state.FirstSeenUtc).TotalHours);

        string displayName = string.IsNullOrWhiteSpace(state.AccountName) ? "(unnamed)" : state.AccountName;
        string inTime = string.Format(SharedGlobalStrings.KontoAnmeldungDauerhaftFehlgeschlagen, displayName, hours, GraphEmailProvider.ShortReason(state.LastError));
        if (!string.IsNullOrWhiteSpace(state.AuthHint))
        {
            inTime += " " + state.AuthHint;
        }

        try
        {
            ErrorLog.Instance.Add(new ErrorLogItem { ExceptionMessage = inTime });
        }
        catch
        {
        }

        try
        {
            UINotificationItems.Instance.AddWarningPersistent(inTime, string.Empty, $"KontoAnmeldungDauerhaftFehlgeschlagen-{accountId}");
        }
        catch
        {
        }

        DiagnosticsLog.WriteLine($"AccountOutageEscalation: dauerhaftes Anmeldeproblem für Konto {displayName} (Ausfall >= {hours} Stunden)" + $" – Wiederholung mindestens alle {AuthEscalationRepeatInterval.TotalDays:0} Tag(e) je Konto.");
    }

    /// <summary>Zusammenfassung aller Konten, deren Ausfall mindestens <paramref name="minDuration"/>
    /// andauert; liefert <see cref="string.Empty"/>, wenn kein Konto betroffen ist.</summary>
    public string BuildOutageSummary(TimeSpan minDuration)
    {
        Dictionary<Guid, AccountOutageState> snapshot;
        DateTime now;

        lock (_lock)
        {
            // The file is read as well as the memory, so outages saved by another process are
            // included; for the same id, the in-memory entry wins because it is written last.
            EnsureLoaded();
            snapshot = new Dictionary<Guid, AccountOutageState>();

            Dictionary<Guid, AccountOutageState>? fileState = ReadFile();
            if (fileState != null)
            {
                foreach (KeyValuePair<Guid, AccountOutageState> kvp in fileState)
                {
                    snapshot[kvp.Key] = kvp.Value;
                }
            }

            foreach (KeyValuePair<Guid, AccountOutageState> kvp in _outages)
            {
                snapshot[kvp.Key] = kvp.Value.Clone();
            }
        }

        // Formatting happens outside the lock, on copies only.
        now = NowUtc();
        List<string> lines = new List<string>();
        foreach (AccountOutageState state in snapshot.Values)
        {
            // Entries read from the file can be null when the JSON holds null values.
            if (state == null)
            {
                continue;
            }

            TimeSpan duration = now - state.FirstSeenUtc;
            if (duration < minDuration)
            {
                continue;
            }

            // The same dormancy rule as in RegisterFailure, so incidents that have ended quietly
            // are not listed.
            if (state.LastSeenUtc != default && (now - state.LastSeenUtc) > FailureDormantReset)
            {
                // Lange Ruhephase: der Ausfall gilt als beendet.
                continue;
            }

            string displayName = string.IsNullOrWhiteSpace(state.AccountName) ? "(unnamed)" : state.AccountName;
            // Duration in whole hours, at least 1.
            lines.Add(string.Format(SharedGlobalStrings.MalfunctionKontoAusfallZeile, displayName, Math.Max(1, (int)duration.TotalHours), GraphEmailProvider.ShortReason(state.LastError)));
        }

        if (lines.Count == 0)
        {
            return string.Empty;
        }

        return SharedGlobalStrings.MalfunctionKontoAusfallEinleitung
            + Environment.NewLine
            + string.Join(Environment.NewLine, lines);
    }

    /// <summary>
    /// Any read or parse error gives null, which the summary treats like a missing file.
    /// </summary>
    private Dictionary<Guid, AccountOutageState>? ReadFile()
    {
        try
        {
            string path = DataFilePath();
            if (!File.Exists(path))
            {
                return null;
            }

            return JsonConvert.DeserializeObject<Dictionary<Guid, AccountOutageState>>(File.ReadAllText(path, System.Text.Encoding.UTF8), Serializer.JsonSettings);
        }
        catch
        {
            return null;
        }
    }

    private void EnsureLoaded()
    {
        if (_initialized)
        {
            return;
        }

        // Set before reading, so a corrupt file is tried once and the store then starts empty
        // instead of retrying on every call.
        _initialized = true;
        string filePath = DataFilePath();
        if (!File.Exists(filePath))
        {
            return;
        }

        try
        {
            string raw = File.ReadAllText(filePath, System.Text.Encoding.UTF8);
            Dictionary<Guid, AccountOutageState>? data = JsonConvert.DeserializeObject<Dictionary<Guid, AccountOutageState>>(raw, Serializer.JsonSettings);
            if (data == null)
            {
                return;
            }

            foreach (KeyValuePair<Guid, AccountOutageState> kvp in data)
            {
                // Entries from the file are added to whatever is already in memory; existing ids
                // are replaced.
                _outages[kvp.Key] = kvp.Value;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    private void Persist(DateTime nowUtc)
    {
        string target = DataFilePath();
        try
        {
            // Path.GetDirectoryName can return null for a bare file name; "." then means the
            // current directory.
            Directory.CreateDirectory(Path.GetDirectoryName(target) ?? ".");
            string json = JsonConvert.SerializeObject(_outages, Formatting.Indented, Serializer.JsonSettings);
            // The data is written to a temporary file first and then moved over the target, so an
            // interrupted write does not leave a half-written data file.
            string temp = target + ".tmp";
            FileHelper.WriteAllTextFlushed(temp, json, System.Text.Encoding.UTF8);
            FileHelper.TryMoveFile(temp, target, overwrite: true, out Exception? replaceFailure);
            _lastPersistUtc = nowUtc;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }
}
