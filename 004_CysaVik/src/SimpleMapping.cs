namespace CysaVik;

/// <summary>
/// Einfaches Key-Value-Mapping für GUID ↔ Wert (z.B. IBAN).
/// </summary>
public class SimpleMapping
{
    public SimpleMapping() { }

    public Guid Id { get; set; } = Guid.NewGuid();

    /// <summary>
    /// z.B. "IBAN", "AnkerCode"
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// z.B. eine IBAN
    /// </summary>
    public string Value { get; set; } = string.Empty;

    /// <summary>
    /// Generiert den Platzhalter-String für Template-Suchen.
    /// </summary>
    public string GetAsPlaceholder()
    {
        // A fresh Guid per mapping makes the placeholder unlikely to clash with template text, for
        // example "***0f8fad5b-d9cb-469f-a165-70867728950e***".
        return $"***{Id}***";
    }
}
