using Newtonsoft.Json;

namespace CysaVik;

/// <summary>
/// Konfigurationsdaten des erneuten Postfacheinsammelns
/// </summary>
public class CatchUpInfo
{
	public const string cFileName = "CatchUpInfo.json";
	public const int cRiskyReprocessDays = 7;

	/// <summary>
	/// true wenn "bereits erfolgreich verarbeitet" ignoriert wird UND der Zeitraum größer als
	/// 7  Tage ist (bzw. kein Zeitraum gewählt wurde, was einem unbegrenzten Reach entspricht).
	/// </summary>
	public static bool IsRiskyReprocessSelection(bool ignorePreviouslySuccessfullyProcessed,
	                                             bool limitPeriod,
	                                             DateTime dateFrom,
	                                             DateTime dateTo)
	{
		if (ignorePreviouslySuccessfullyProcessed)
		{
			return false;
		}
		if (!limitPeriod)
		{
			return true;
		}
		// The limit is exclusive and counts fractional days: exactly 7.0 days is not risky, while
		// 7 days and 1 hour is. A reversed range gives a negative span and is not risky.
		return (dateTo - dateFrom).TotalDays > cRiskyReprocessDays;
	}
	/// <summary>
	/// die IDs der Profile, alle Mails dieser Profile sollen erneut berücksichtigt werden
	/// </summary>
	public List<int> ProfileIDs{ get; set; }
	public bool LimitPeriod{ get; set; } = false;
	public DateTime DateFrom { get; set; }
	public DateTime DateTo { get; set; }

	public bool SendAutoReplies { get; set; } = false;
	public bool SendNotifications { get; set; } = false;

	/// <summary>
	/// der Default berücksichtigt EMails, welche evtl. schon in CAEMO verarbeitet wurden und das so im System gespeichert ist
	/// </summary>
	public bool IgnorePreviouslySuccessfullyProcessedItems { get; set; } = true;

	/// <summary>
	/// der Default berücksichtigt EMails, welche evtl. schon in CAEMO verarbeitet wurden, bei der aber nicht alle Profiles verarbeitet werden konnten
	/// </summary>
	public bool IgnoreItemsWithPreviousErrors { get; set; } = false;

	/// <summary>
	/// wenn ein Profil eine Auslöse-Aufschiebung aktiv hat, sollen E-Mails nicht über das Catch-Up-Feature abgearbeitet werden;
	/// sie würden sonst doch wieder aufgeschoben und müssen noch warten, bis die Aufschiebung abgelaufen ist
	/// </summary>
	public bool IgnoreProfilesWithActivePostponements { get; set; } = true;

	/// <summary>
	/// das globale Aufschiebungs-Konto ignorieren? (Profil-Aufschiebungen werden durch "IgnoreProfilesWithActivePostponements" behandelt)
	/// </summary>
	public bool IgnorePostponements { get; set; } = true;

	/// <summary>
	/// The value 0 is the default; this file does not limit it in any way.
	/// </summary>
	public int MaxEmailsToProcess { get; set; } = 0;

	/// <summary>
	/// Beim Start einer Verarbeitung werden alle Backoffs aufgehoben. Das braucht es, sobald ein Konto selbst
	/// einen Backoff gesetzt hat -> sonst sitzt der Task dauerhaft in BackoffWaiting.
	/// </summary>
	[JsonIgnore]
	public bool BypassAccountAuthBackoff { get; set; }

	/// <summary>
	/// nur prüfen, ob das Datum in dem definierten Zeitraum liegt, falls ausgewählt
	/// </summary>
	public bool IsValidDate(DateTime date)
	{
		if (!LimitPeriod)
		{
			return true;
		}
		// Both sides are brought to UTC, so the result does not depend on the Kind of each date.
		// Both limits are inclusive.
		var dateToCheck = date.AsUtc();
		return dateToCheck >= DateFrom.AsUtc() && dateToCheck <= DateTo.AsUtc();
	}

	public static CatchUpInfo Load()
	{
		Serializer serializer = new(AppData.GetAppDataPath(cFileName));
		serializer.Load<CatchUpInfo>(out var data);
		// A missing or unreadable file falls back to the defaults instead of returning null.
		return data ?? new();
	}

	public void Save()
	{
		var path = AppData.GetAppDataPath(cFileName);
		var serializer = new Serializer(path);
		if (!serializer.TrySave(this, out var savedPath))
		{
			// A failed save is reported to the UI and is not thrown, so the caller carries on.
			UINotificationItems.Instance.AddError(string.Format(SharedGlobalStrings.DateiKonnteNichtGespeichertWerden, string.IsNullOrEmpty(savedPath) ? path : savedPath), string.Empty, "SyncFileOperations");
		}
	}
}
