/*
 * Turns a profile's filter criteria into grid rows and one-line summaries, and copies criteria
 * from other profiles into the current one. BuildRows maps each criterion to a FilterCriteriaRow
 * with localized property, operator and value texts and a group index taken from
 * FilterEvaluator.CalculateGroupIndices. Each row keeps a reference to its criterion and writes
 * Active and connector changes straight back to it. The import helpers build FilterImportSource
 * entries from other profiles, using summaries made from BuildRows, and narrow them by search
 * words. They also keep a most-recent id list capped at cMaxRecent, and append a copy of the
 * chosen set after MigrateLogicMode and with fresh criterion ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

/// <summary>
/// Lokales Anzeigemodell für eine Filterkriterium-Zeile im Grid.
/// </summary>
public class FilterCriteriaRow
{
	/// <summary>Referenz auf das Source-Kriterium</summary>
	public CysaVik.FilterCriteria Source
	{
		// Holds the criterion itself, not a copy, so the Active and ConnectorIndex setters change
		// the profile's data directly; when null, only the row's own fields change.
		get;
		set;
	}

	/// <summary>Checkbox: Filter aktiv</summary>
	public bool Active
	{
		get => _active;
		// An unchanged value returns early, so Source is written only on a real change; a row
		// freshly built from a criterion with Active false never touches it.
		set
		{
			if (_active == value) return;
			_active = value;
			if (Source != null)
				Source.Active = value;
		}
	}
	private bool _active;

	/// <summary>Anzeigename der Eigenschaft</summary>
	public string Property
	{
		get;
		set;
	}

	/// <summary>Anzeigename des Operators</summary>
	public string Operator
	{
		get;
		set;
	}

	/// <summary>Anzeige des Wertes / der Vergleichswerte</summary>
	public string ValueDisplay
	{
		get;
		set;
	}

	/// <summary>Gruppenindex für farbige Gruppierung (0, 1, 2, ...)</summary>
	public int GroupIndex
	{
		get;
		set;
	}

	/// <summary>true für die erste Zeile — ComboBox-Spalte bleibt leer (Platzhalter)</summary>
	public bool IsFirstRow
	{
		get;
		set;
	}

	/// <summary>Callback wird nach Änderung im Grid aufgerufen (Toggle/ComboBox)</summary>
	public Action OnConnectorChanged
	{
		// Stays null in rows made by BuildRows, so setting ConnectorIndex there during
		// initialization fires no callback.
		get;
		set;
	}

	/// <summary>
	/// ConnectorIndex zum Binden der ComboBox im Grid (0=UND, 1=ODER).
	/// Setter schreibt direkt in Source.Connector, ohne Combo-Sync-Flanke.
	/// Rückmeldung an UI erfolgt über OnConnectorChanged.
	/// </summary>
	public int ConnectorIndex
	{
		get => _connectorIndex;
		// Only 1 maps to Or; 0 and any other value such as 2 map to And. The callback runs after
		// the write even when Source is null.
		set
		{
			if (_connectorIndex == value) return;
			_connectorIndex = value;
			if (Source != null)
				Source.Connector = (value == 1) ? FilterLogicConnector.Or : FilterLogicConnector.And;
			OnConnectorChanged?.Invoke();
		}
	}
	private int _connectorIndex;
}

/// <summary>
/// Helper für Filter-Anzeige in der UI.
/// </summary>
public static class FilterDisplayHelper
{
	public static string GetPropertyName(CysaVik.FilterProperty prop)
	{
		// Enum values without a case fall back to the enum member name.
		return prop switch
		{
			CysaVik.FilterProperty.Subject => UIStrings.FP_Betreff,
			CysaVik.FilterProperty.SenderName => UIStrings.FP_Absendername,
			CysaVik.FilterProperty.SenderAddress => UIStrings.FP_Absenderadresse,
			CysaVik.FilterProperty.RecipientName => UIStrings.FP_Empfaengername,
			CysaVik.FilterProperty.RecipientAddress => UIStrings.FP_Empfaengeradresse,
			CysaVik.FilterProperty.Body => UIStrings.FP_Nachrichtentext,
			CysaVik.FilterProperty.MessageHeader => UIStrings.FP_Nachrichtenkopf,
			CysaVik.FilterProperty.AttachmentName => UIStrings.FP_Anhangname,
			CysaVik.FilterProperty.FolderPath => UIStrings.FP_Ordnerpfad,
			CysaVik.FilterProperty.AttachmentSize => UIStrings.FP_Anhanggroesse,
			CysaVik.FilterProperty.AttachmentCount => UIStrings.FP_Anhanganzahl,
			CysaVik.FilterProperty.Date => UIStrings.FP_Eingangsdatum,
			CysaVik.FilterProperty.Importance => UIStrings.FP_Wichtigkeit,
			CysaVik.FilterProperty.ReadStatus => UIStrings.FP_Gelesen,
			CysaVik.FilterProperty.RepliedStatus => UIStrings.FP_Beantwortet,
			CysaVik.FilterProperty.FlaggedStatus => UIStrings.FP_Markiert,
			CysaVik.FilterProperty.RecipientType => UIStrings.FP_Empfaengertyp,
			CysaVik.FilterProperty.Category => UIStrings.FP_Kategorie,
			CysaVik.FilterProperty.HasAttachments => UIStrings.FP_HatAnhaenge,
			CysaVik.FilterProperty.IsSigned => UIStrings.FP_Signiert,
			CysaVik.FilterProperty.IsEncrypted => UIStrings.FP_Verschluesselt,
			CysaVik.FilterProperty.IsSignatureValid => UIStrings.FP_SignaturGueltig,
			CysaVik.FilterProperty.IsSignatureChainTrusted => UIStrings.FP_SignaturVertrauenskette,
			CysaVik.FilterProperty.EInvoiceType => UIStrings.FP_ERechnungstyp,
			CysaVik.FilterProperty.MailType => UIStrings.FP_Mailtyp,
			_ => prop.ToString()
		};
	}

	/// <summary>Anzeigename für ein Kriterium — berücksichtigt Betreff-nach-Verzögerung-Bearbeitung</summary>
	public static string GetPropertyName(CysaVik.FilterCriteria c)
	{
		// The flag only changes the label for Subject; for every other property it is ignored here
		// and the plain property name is used.
		if (c.Property == CysaVik.FilterProperty.Subject && c.EvaluateValueAfterPostponement)
			 return  UIStrings.FP_BetreffNachVerzoegerung;
		return GetPropertyName(c.Property);
	}

	public static string GetOperatorName(CysaVik.FilterOperator op)
	{
		// IsEqualTo and Equals get different labels, while Between and DateBetween share
		// FO_IstZwischen.
		return op switch
		{
			CysaVik.FilterOperator.Contains => UIStrings.FO_Enthaelt,
			CysaVik.FilterOperator.DoesNotContain => UIStrings.FO_EnthaeltNicht,
			CysaVik.FilterOperator.IsEqualTo => UIStrings.FO_Entspricht,
			CysaVik.FilterOperator.DoesNotEqual => UIStrings.FO_EntsprichtNicht,
			CysaVik.FilterOperator.StartsWith => UIStrings.FO_BeginntMit,
			CysaVik.FilterOperator.DoesNotStartWith => UIStrings.FO_BeginntNichtMit,
			CysaVik.FilterOperator.EndsWith => UIStrings.FO_EndetMit,
			CysaVik.FilterOperator.DoesNotEndWith => UIStrings.FO_EndetNichtMit,
			CysaVik.FilterOperator.Equals => UIStrings.FO_Gleich,
			CysaVik.FilterOperator.NotEquals => UIStrings.FO_Ungleich,
			CysaVik.FilterOperator.LessThan => UIStrings.FO_KleinerAls,
			CysaVik.FilterOperator.GreaterThan => UIStrings.FO_GroesserAls,
			CysaVik.FilterOperator.Between => UIStrings.FO_IstZwischen,
			CysaVik.FilterOperator.OlderThan => UIStrings.FO_IstAelterAls,
			CysaVik.FilterOperator.NewerThan => UIStrings.FO_IstNeuerAls,
			CysaVik.FilterOperator.DateBetween => UIStrings.FO_IstZwischen,
			CysaVik.FilterOperator.IsTrue => UIStrings.FO_Ja,
			CysaVik.FilterOperator.IsFalse => UIStrings.FO_Nein,
			CysaVik.FilterOperator.InList => UIStrings.FO_InListe,
			CysaVik.FilterOperator.NotInList => UIStrings.FO_NichtInListe,
			_ => op.ToString()
		};
	}

	/// <summary>
	/// Liefert den <see cref="FilterOperator"/>, der für die Anzeige verwendet wird.
	/// Spezialfall E-Rechnungstyp: <see cref="FilterOperator.Contains"/> wird als
	/// <see cref="UIStrings.FO_Entspricht"/>, <see cref="FilterOperator.DoesNotContain"/>
	/// als <see cref="UIStrings.FO_EntsprichtNicht"/> angezeigt.
	/// </summary>
	public static CysaVik.FilterOperator GetDisplayOperator(CysaVik.FilterCriteria c)
	{
		// Only EInvoiceType criteria are remapped; all others show their stored operator.
		if (c.Property != CysaVik.FilterProperty.EInvoiceType)
			return c.Operator;

		// Example: an EInvoiceType criterion stored with Contains is shown as Equals, which
		// GetOperatorName turns into FO_Gleich; other operators pass through unchanged.
		return c.Operator switch
		{
			CysaVik.FilterOperator.Contains => CysaVik.FilterOperator.Equals,
			CysaVik.FilterOperator.DoesNotContain => CysaVik.FilterOperator.NotEquals,
			_ => c.Operator
		};
	}

	/// <summary>
	/// filterSet must not be null; rows are in criterion order, one per criterion, and an empty
	/// list gives no rows.
	/// </summary>
	public static List<FilterCriteriaRow> BuildRows(CysaVik.FilterSet filterSet)
	{
		var criteria = filterSet.Criteria;
		var groupIndices = CalculateVisualGroupIndices(criteria);

		// Source is listed first in the initializer, so the Active and ConnectorIndex setters
		// already write back to the criterion. Criteria with FlagSettings get an empty value
		// column even though GetValueDisplay would give a yes/no text. If the group list is
		// shorter than the criteria, the missing rows use group 0.
		return criteria.Select((c, index) => new FilterCriteriaRow
		{
			Source = c,
			Active = c.Active,
			Property = GetPropertyName(c),
			Operator = GetOperatorName(GetDisplayOperator(c)),
			ValueDisplay = (c.FlagSettings != null) ? string.Empty : GetValueDisplay(c),
			GroupIndex = (index < groupIndices.Count) ? groupIndices[index] : 0,
			IsFirstRow = index == 0,
			ConnectorIndex = c.Connector == CysaVik.FilterLogicConnector.Or ? 1 : 0
		}).ToList();
	}

	public static List<int> CalculateVisualGroupIndices(List<CysaVik.FilterCriteria> criteria)
	{
		// Null or empty input returns an empty list without calling the evaluator.
		if (criteria == null || criteria.Count == 0) return new List<int>();
		return CysaVik.FilterEvaluator.CalculateGroupIndices(criteria);
	}

	public static int GetVisualGroupCount(List<CysaVik.FilterCriteria> criteria)
	{
		if (criteria == null || criteria.Count == 0) return 0;
		var indices = CalculateVisualGroupIndices(criteria);
		// The count is the highest index plus one, e.g. indices [0, 0, 1, 2] give 3; an empty
		// index list gives 1.
		return indices.DefaultIfEmpty(0).Max() + 1;
	}

	public static string GetValueDisplay(CysaVik.FilterCriteria c)
	{
		// The first non-null settings object wins, checked in the order date, size, flag,
		// importance, e-invoice, mail type; only then are the text-based cases used.
		if (c.DateSettings != null)
			return GetDateDisplay(c.DateSettings);
		if (c.SizeSettings != null)
			return GetSizeDisplay(c.SizeSettings);
		if (c.FlagSettings != null)
			return c.FlagSettings.ExpectedValue ? UIStrings.FC_JaWert : UIStrings.FC_NeinWert;
		if (c.ImportanceSettings != null)
			return GetImportanceName(c.ImportanceSettings.Importance);
		if (c.EInvoiceSettings != null)
			return GetEInvoiceTypeName(c.EInvoiceSettings.Type);
		if (c.MailTypeSettings != null)
			return GetMailTypeName(c.MailTypeSettings.Type);
		if (c.Property == CysaVik.FilterProperty.RecipientType && !string.IsNullOrWhiteSpace(c.TextValue))
		{
			// Splits on semicolons, trims each part and drops empty ones, e.g. "a; b;; c " becomes
			// "a, b, c".
			var parts = c.TextValue.Split(';').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
			return string.Join(", ", parts);
		}
		return c.GetValueDisplayText();
	}

	private static string GetDateDisplay(CysaVik.FilterDateSettings ds)
	{
		if (ds == null) return string.Empty;
		// Unknown periods fall back to the enum member name.
		var periodName = ds.Period switch
		{
			CysaVik.FilterDateSettings.DatePeriod.Days => UIStrings.FC_Tage,
			CysaVik.FilterDateSettings.DatePeriod.Weeks => UIStrings.FC_Wochen,
			CysaVik.FilterDateSettings.DatePeriod.Months => UIStrings.FC_Monate,
			CysaVik.FilterDateSettings.DatePeriod.Years => UIStrings.FC_Jahre,
			_ => ds.Period.ToString()
		};
		// Example: Value 3 with Period Days gives "3 " followed by FC_Tage.
		return $"{ds.Value} {periodName}";
	}

	private static string GetSizeDisplay(CysaVik.FilterSizeSettings ss)
	{
		if (ss == null) return string.Empty;
		// Only Value1 and Unit1 appear in the text; Unit1 is rendered through its ToString.
		return $"{ss.Value1} {ss.Unit1}";
	}

	private static string GetEInvoiceTypeName(CysaVik.FilterEInvoiceSettings.EInvoiceType type)
	{
		// Every type other than the two named ones shows the combined label.
		return type switch
		{
			CysaVik.FilterEInvoiceSettings.EInvoiceType.ZUGFeRD => UIStrings.FC_ZUGFeRDRechnung,
			CysaVik.FilterEInvoiceSettings.EInvoiceType.XRechnung => UIStrings.FC_XRechnung,
			_ => UIStrings.FC_ZUGFeRDOderXRechnung
		};
	}

	/// <summary>
	/// Alle Mail-Typ-Klassifikationen in UI-Reihenfolge mit Titel und Beschreibung.
	/// Single-source: Werte stammen aus den UIStrings-Konstanten.
	/// </summary>
	public static IReadOnlyList<(CysaVik.FilterMailTypeSettings.MailTypeClassification Type, string DisplayName, string Description)> GetAllMailTypesForUI()
	{
		// A new array is built on every call; its order is both the UI order and the search order
		// used by GetMailTypeName and GetMailTypeDescription.
		return new (CysaVik.FilterMailTypeSettings.MailTypeClassification, string, string)[]
		{
			(CysaVik.FilterMailTypeSettings.MailTypeClassification.Normal,
				UIStrings.FC_MT_Normal, UIStrings.FC_MT_Normal_Desc),
			(CysaVik.FilterMailTypeSettings.MailTypeClassification.ReadReceipt,
				UIStrings.FC_MT_Lesebestaetigung, UIStrings.FC_MT_Lesebestaetigung_Desc),
			(CysaVik.FilterMailTypeSettings.MailTypeClassification.DeliveryReport,
				UIStrings.FC_MT_Zustellbestaetigung, UIStrings.FC_MT_Zustellbestaetigung_Desc),
			(CysaVik.FilterMailTypeSettings.MailTypeClassification.AutoReply,
				UIStrings.FC_MT_AutoAntwort, UIStrings.FC_MT_AutoAntwort_Desc),
			(CysaVik.FilterMailTypeSettings.MailTypeClassification.CalendarInvitation,
				UIStrings.FC_MT_Kalendereinladung, UIStrings.FC_MT_Kalendereinladung_Desc),
			(CysaVik.FilterMailTypeSettings.MailTypeClassification.CalendarResponse,
				UIStrings.FC_MT_Kalenderantwort, UIStrings.FC_MT_Kalenderantwort_Desc),
			(CysaVik.FilterMailTypeSettings.MailTypeClassification.Newsletter,
				UIStrings.FC_MT_Newsletter, UIStrings.FC_MT_Newsletter_Desc),
			(CysaVik.FilterMailTypeSettings.MailTypeClassification.Spam,
				UIStrings.FC_MT_Spam, UIStrings.FC_MT_Spam_Desc),
		};
	}

	/// <summary>Anzeigename einer Mail-Typ-Klassifikation.</summary>
	public static string GetMailTypeName(CysaVik.FilterMailTypeSettings.MailTypeClassification type)
	{
		// Linear search through the list; a type missing from it shows its enum member name.
		foreach (var (t, name, _) in GetAllMailTypesForUI())
			if (t == type)
				return name;
		return type.ToString();
	}

	/// <summary>Beschreibung einer Mail-Typ-Klassifikation.</summary>
	public static string GetMailTypeDescription(CysaVik.FilterMailTypeSettings.MailTypeClassification type)
	{
		// A type missing from the list gets an empty description rather than the enum name.
		foreach (var (t, _, description) in GetAllMailTypesForUI())
			if (t == type)
				return description;
		return string.Empty;
	}

	private static string GetImportanceName(CysaVik.EmailImportance imp)
	{
		// Unmapped importance values show the enum member name.
		return imp switch
		{
			CysaVik.EmailImportance.High => UIStrings.FC_Hoch,
			CysaVik.EmailImportance.Normal => UIStrings.FC_Normal,
			CysaVik.EmailImportance.Low => UIStrings.FC_Niedrig,
			_ => imp.ToString()
		};
	}

	public static int GetTotalGroupCount(List<CysaVik.FilterCriteria> criteria)
	{
		// Passes the list straight to the evaluator, without the null or empty check done in
		// GetVisualGroupCount.
		return CysaVik.FilterEvaluator.GetTotalGroupCount(criteria);
	}

	/// <summary>
	/// Migriert alten LogicMode=Or in neue Darstellung: setzt Connectors einzeln (Connector[1..n] = Or).
	/// Wird beim Laden eines Profils aufgerufen.
	/// </summary>
	public static void MigrateLogicMode(CysaVik.FilterSet filterSet)
	{
		// Example: Logic Or with three criteria sets the connectors of criteria 1 and 2 to Or,
		// leaves criterion 0 untouched and switches Logic to And. With zero or one criterion
		// nothing changes and Logic stays Or. filterSet must not be null.
		if (filterSet.Logic == CysaVik.FilterSet.LogicMode.Or && filterSet.Criteria.Count > 1)
		{
			for (int i = 1; i < filterSet.Criteria.Count; i++)
				filterSet.Criteria[i].Connector = CysaVik.FilterLogicConnector.Or;
			filterSet.Logic = CysaVik.FilterSet.LogicMode.And;
		}
	}
}

/// <summary>
/// Reine Logik für den "Filter übernehmen"-Dialog.
/// </summary>
public static class FilterImportHelper
{
	/// <summary>Anzahl der im Dialog sichtbaren Schnellzugriff-Slots.</summary>
	public const int cMaxRecent = 3;

	/// <summary>Anzahl der Kriterienzeilen pro Eintrag in der Zusammenfassung.</summary>
	public const int cSummaryRows = 3;

	/// <summary>Summary-Zeile: Property(Operator?Value);…; bestehende Row-Anzeigewerte wiederverwendet.</summary>
	public static string BuildSummary(CysaVik.FilterSet filterSet)
	{
		// A null set, null criteria list or no criteria gives an empty string.
		if (filterSet?.Criteria == null || filterSet.Criteria.Count == 0)
			return string.Empty;

		var rows = FilterDisplayHelper.BuildRows(filterSet);
		// Each of the first three rows becomes its non-blank parts joined by spaces, so a flag row
		// with its empty value gives only property and operator. Example: five criteria give three
		// row texts joined by FI_SummaryRowSep plus FI_SummaryMore.
		var shown = rows.Take(cSummaryRows)
			.Select(r => string.Join(" ", new[] { r.Property, r.Operator, r.ValueDisplay }
				.Where(s => !string.IsNullOrWhiteSpace(s))))
			.ToList();
		var summary = string.Join(UIStrings.FI_SummaryRowSep, shown);
		if (rows.Count > cSummaryRows)
			summary += UIStrings.FI_SummaryMore;
		return summary;
	}

	/// <summary>
	/// Sortiert alphabetisch nach ProfileName (CurrentCultureIgnoreCase).
	/// </summary>
	public static System.Collections.Generic.List<FilterImportSource> CollectSources(
		IEnumerable<CysaVik.Profile> profiles, int currentProfileId)
	{
		var result = new List<FilterImportSource>();
		if (profiles == null) return result;

		// Skips null profiles, profiles without General, the current profile and profiles with no
		// criteria; a null name sorts as an empty string.
		foreach (var p in profiles
			.Where(p => p?.General != null
				&& p.General.Id != currentProfileId
				&& p.Filter?.Criteria != null && p.Filter.Criteria.Count > 0)
			.OrderBy(p => p.General.Name ?? string.Empty, StringComparer.CurrentCultureIgnoreCase))
		{
			// FilterSet is the profile's own set, not a copy; AppendTo makes the copy when a
			// source is applied.
			result.Add(new FilterImportSource
			{
				ProfileId = p.General.Id,
				ProfileName = p.General.Name ?? string.Empty,
				FilterSet = p.Filter,
				Summary = BuildSummary(p.Filter)
			});
		}

		return result;
	}

	/// <summary>CurrentCultureIgnoreCase-Suche über Profilname + Summary.</summary>
	public static System.Collections.Generic.List<FilterImportSource> Filter(
		IEnumerable<FilterImportSource> sources, string query)
	{
		var list = sources?.ToList() ?? new List<FilterImportSource>();
		// A null separator array splits on whitespace, so "foo  bar" gives two words and a blank
		// query returns all sources as a new list.
		var words = (query ?? string.Empty).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return list;

		// Every word must occur, ignoring case, in the profile name or in the summary. Example:
		// "foo bar" matches a source whose name contains "foo" and whose summary contains "bar".
		return list.Where(s => words.All(w =>
			(s.ProfileName ?? string.Empty).Contains(w, StringComparison.CurrentCultureIgnoreCase)
			|| (s.Summary ?? string.Empty).Contains(w, StringComparison.CurrentCultureIgnoreCase))).ToList();
	}

	/// <summary>
	/// Ordnet recentIds den verfügbaren Sources zu (L-to-R-Reihenfolge erhalten).
	/// Unbekannte IDs werden übersprungen; capped auf cMaxRecent.
	/// </summary>
	public static System.Collections.Generic.List<FilterImportSource> ResolveRecent(
		IEnumerable<int> recentIds, IEnumerable<FilterImportSource> sources)
	{
		// ToDictionary throws if two sources share a ProfileId.
		var byId = (sources ?? Enumerable.Empty<FilterImportSource>()).ToDictionary(s => s.ProfileId, s => s);
		var result = new List<FilterImportSource>();
		foreach (var id in recentIds ?? Enumerable.Empty<int>())
		{
			// Unknown ids and repeats are skipped while the recent-list order is kept. Example:
			// recent [7, 9, 7, 4, 5], all known, gives [7, 9, 4].
			if (byId.TryGetValue(id, out var src) && !result.Contains(src))
				result.Add(src);
			if (result.Count >= cMaxRecent)
				break;
		}
		return result;
	}

	/// <summary>
	/// profileId an den Anfang der Liste; existierende Duplikate entfernen; cap auf cMaxRecent.
	/// </summary>
	public static System.Collections.Generic.List<int> RegisterRecent(
		IEnumerable<int> recentIds, int profileId)
	{
		// The new id always comes first. Example: recent [4, 9, 7] registering 9 gives [9, 4, 7];
		// registering 5 gives [5, 4, 9] and 7 drops out.
		var result = new List<int> { profileId };
		foreach (var id in recentIds ?? Enumerable.Empty<int>())
		{
			if (!result.Contains(id))
			{
				result.Add(id);
				if (result.Count >= cMaxRecent)
					break;
			}
		}
		return result;
	}

	/// <summary>
	/// Append-Semantik: nie ersetzen. Jeder Source-Eintrag bekommt eine FRISCHE Guid.NewGuid
	/// (keine geteilte Datenstruktur zwischen verschiedenen Profilen).
	/// </summary>
	public static int AppendTo(CysaVik.FilterSet target, CysaVik.FilterSet source)
	{
		// Returns 0 and leaves target unchanged when either side is missing; target.Criteria
		// itself must not be null.
		if (target == null || source?.Criteria == null)
			return 0;

		// Tiefe Kopie: keine geteilte Datenstruktur zwischen Profilen
		var copy = CysaVik.Serializer.GetObjectCopy(source)!;
		// Runs on the copy, so the source profile keeps its stored Logic while the copied criteria
		// carry the old Or setting as connectors; the first appended criterion keeps its own
		// connector, and target.Logic is not changed.
		FilterDisplayHelper.MigrateLogicMode(copy);

		int appended = 0;
		foreach (var c in copy.Criteria)
		{
			// Null entries are skipped and not counted in the returned number.
			if (c == null) continue;
			// A fresh id keeps appended criteria from sharing ids with the source profile's
			// criteria.
			c.Id = Guid.NewGuid();
			target.Criteria.Add(c);
			appended++;
		}
		return appended;
	}
}

/// <summary>
/// Datenzeile für die Quell-Liste (Übernahme-Dialog). Init-Only-Properties für AOT/XAML-Binding.
/// </summary>
public sealed class FilterImportSource
{
	public int ProfileId { get; init; }
	public string ProfileName { get; init; } = string.Empty;
	public CysaVik.FilterSet? FilterSet { get; init; }
	public string Summary { get; init; } = string.Empty;
	/// <summary>
	/// Computed on each read from FilterSet; 0 when there is no set or no criteria list.
	/// </summary>
	public int CriteriaCount => FilterSet?.Criteria?.Count ?? 0;
	/// <summary>
	/// Exactly one criterion uses the singular text; any other count, including 0, is formatted
	/// into FI_Kriterien.
	/// </summary>
	public string CountText => CriteriaCount == 1 ? UIStrings.FI_EinKriterium : string.Format(UIStrings.FI_Kriterien, CriteriaCount);
}
