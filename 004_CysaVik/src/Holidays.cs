using System;
using System.Linq;
using Newtonsoft.Json;

namespace CysaVik;

public class Holiday {
    public Holiday() { }
    public enum Types {
        /// <summary>
        /// Feiertage die immer am selben Datum stattfinden
        /// </summary>
        FixedDate,
        /// <summary>
        /// Feiertage mit jährlich wechselndem Datum
        /// </summary>
        VariableDate,
        /// <summary>
        /// Einmaliger Tag der einmalig zu einem bestimmten Zeitpunkt stattfindet
        /// </summary>
        OneTimeDate
    }

    private int month = 1;
    public int Month {
        get { return month; }
        set { month = value; }
    }

    private int day = 1;
    public int Day {
        get { return day; }
        set { day = value; }
    }

    private string name = string.Empty;
    public string Name {
        get { return name; }
        set { name = value; }
    }

    private Holiday.Types type;
    public Holiday.Types Type {
        get { return type; }
        set { type = value; }
    }

    private System.Guid id = System.Guid.NewGuid();
    /// <summary>
    /// Stabile Identität pro Feiertags-Eintrag.
    /// </summary>
    public System.Guid Id {
        get { return id; }
        set { id = value; }
    }

    /// <summary>
    /// Gibt die Beschreibung des Typs zurück.
    /// </summary>
    /// <param name="type">Typ des Feiertages.</param>
    public static string GetTypeDescription(Holiday.Types type) {
        switch (type) {
            case Types.FixedDate:
                // OneTimeDate falls through to default and gets an empty description.
                return SharedGlobalStrings.FestesDatum;
            case Types.VariableDate:
                return SharedGlobalStrings.VariablesDatum;
            default:
                return string.Empty;
        }
    }


    /// <summary>
    /// Gibt den Feiertag als <see cref="DateTime"/> aus.
    /// </summary>
    /// <param name="year">Das zu verwendende Jahr.</param>
    public System.DateTime GetAsDateTime(int year) {
        // Throws ArgumentOutOfRangeException when the day does not exist in that year, for example
        // February 29 in a non-leap year.
        return new System.DateTime(year, this.Month, this.Day);
    }

    /// <summary>
    /// Gibt an, ob die übergebenen Monat/Tag-Kombination ein Feiertag ist.
    /// </summary>
    /// <param name="date">Datum, das verglichen werden soll.</param>
    public bool GetIsHoliday(System.DateTime date) {
        // Only month and day are compared, for every type, so a OneTimeDate entry matches the same
        // day in every year and the Year of the owning list is not consulted.
        return date.Month == this.Month && date.Day == this.Day;
    }
}
/// <summary>
/// Kapselt die Feiertage eines Jahres.
/// </summary>
[Newtonsoft.Json.JsonConverter(typeof(HolidaysJsonConverter))]
public class Holidays {
    public Holidays() { }

    private System.Collections.Generic.List<Holiday> items = new System.Collections.Generic.List<Holiday>();
    /// <summary>
    /// Gibt die Liste mit Feiertagen.
    /// </summary>
    public System.Collections.Generic.List<Holiday> Items {
        get { return items; }
        set { items = value; }
    }

    private int year;
    /// <summary>
    /// Gibt das Jahr für diese Feiertage zurück.
    /// </summary>
    public int Year {
        get { return year; }
        set { year = value; }
    }

    /// <summary>
    /// Gibt an, ob das übergebene Datum auf ein Feiertag fällt.
    /// </summary>
    /// <param name="date">Datum.</param>
    public bool GetIsHoliday(System.DateTime date) {
        // An empty Items list yields false for every date.
        return Items.Any(holiday => holiday.GetIsHoliday(date));
    }

    /// <summary>
    /// Übernimmt die Feiertage aus der Template-Liste in <see cref="Items"/>.
    ///
    /// Pro Template-Eintrag:
    ///   1. Matching in Items über Id.
    ///   2. Treffer        → nur Type, Name, sowie Month/Day (bei FixedDate)
    ///                       aktualisieren, Reihenfolge unverändert.
    ///   3. Kein Treffer   → neuen Eintrag mit kopierter Id anlegen, am
    ///                       Template-Index (höchstens am Listenende) in Items einfügen.
    ///
    /// Danach werden alle nicht-OneTime-Einträge entfernt, deren Id nicht in
    /// der Template-Liste vorkommt.
    /// </summary>
    public void AddOrUpdateHolidaysFromTemplate(System.Collections.Generic.List<Holiday> templates) {
        // A null or empty template list leaves Items untouched; it does not remove anything.
        if (templates == null || templates.Count == 0) {
            return;
        }

        foreach (Holiday template in templates) {
            // Matching is by Id only, so entries with equal name or date but different Ids are
            // treated as distinct.
            var match = Items.FirstOrDefault(item => item.Id == template.Id);
            if (match != null) {
                match.Type = template.Type;
                match.Name = template.Name;
                // For VariableDate matches, Month and Day are kept because the stored date may
                // differ from the template's.
                if (template.Type == Holiday.Types.FixedDate) {
                    match.Month = template.Month;
                    match.Day = template.Day;
                }
            } else {
                // IndexOf returns the first equal element, so a template instance listed twice
                // gets the index of its first occurrence; Math.Min keeps the insert inside the
                // list when Items is shorter than the template list.
                int targetIndex = Math.Min(templates.IndexOf(template), Items.Count);
                Items.Insert(targetIndex, new Holiday() {
                    Id = template.Id,
                    Type = template.Type,
                    Name = template.Name,
                    Month = template.Month,
                    Day = template.Day
                });
            }
        }

        // Walks backwards so that RemoveAt does not shift entries that still have to be checked.
        for (int index = Items.Count - 1; index >= 0; index--) {
            // OneTimeDate entries survive even when absent from the templates, so user-added
            // one-time days are kept across merges.
            if (Items[index].Type != Holiday.Types.OneTimeDate
                && !templates.Any(template => template.Id == Items[index].Id)) {
                Items.RemoveAt(index);
            }
        }
    }
}

/// <summary>
/// JSON-Konverter für <see cref="Holidays"/>.
/// </summary>
public class HolidaysJsonConverter: Newtonsoft.Json.JsonConverter<Holidays> {
    public HolidaysJsonConverter() { }

    /// <summary>
    /// With hasExistingValue the incoming object is filled in place, so list and year properties
    /// not in the JSON keep their old values.
    /// </summary>
    public override Holidays? ReadJson(Newtonsoft.Json.JsonReader reader, System.Type objectType, Holidays? existingValue, bool hasExistingValue, Newtonsoft.Json.JsonSerializer serializer) {
        if (reader.TokenType == Newtonsoft.Json.JsonToken.Null) {
            return null; // Null bleibt Null
        }
        var value = existingValue ?? new Holidays();
        serializer.Populate(reader, value);
        return value;
    }

    public override void WriteJson(Newtonsoft.Json.JsonWriter writer, Holidays value, Newtonsoft.Json.JsonSerializer serializer) {
        if (value == null) {
            writer.WriteNull();
            return;
        }

        writer.WriteStartObject();
        // Property names are written literally and must stay equal to the property names that
        // Populate reads back.
        writer.WritePropertyName("Items");
        serializer.Serialize(writer, value.Items);

        writer.WritePropertyName("Year");
        writer.WriteValue(value.Year);

        writer.WriteEndObject();
    }
}
