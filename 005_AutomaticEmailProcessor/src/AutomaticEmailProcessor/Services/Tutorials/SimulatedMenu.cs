using System.Collections.Generic;
using Avalonia;
using AutomaticEmailProcessor.Localization;
using CysaVik;

namespace AutomaticEmailProcessor.Services.Tutorials;

/// <summary>
/// Datenmodell eines Menues fuer Tutorial-Screenshots. Die Eintraege sollen denen im zugehoerigen
/// Programm-Menue moeglichst weitgehend entsprechen - auch in ihrer Reihenfolge.
/// </summary>
public class SimulatedMenu
{
    /// <summary>
    /// Panels are presumably ordered from the top menu to the deepest open submenu.
    /// </summary>
    public List<SimulatedMenuPanel> Panels { get; set; } = new();
    public Point Position { get; set; }

    /// <summary>
    /// Mindestbreite des Menues in Pixeln.
    /// </summary>
    public double MinWidth { get; set; }
}

public class SimulatedMenuItem
{
    /// <summary>
    /// Der Text, der in der Zeile angezeigt wird.
    /// </summary>
    public string Text { get; set; }

    /// <summary>
    /// Trennlinie statt anklickbarer Zeile.
    /// </summary>
    public bool IsSeparator { get; set; }

    /// <summary>
    /// Zeigt am rechten Rand eine Pfeilspitze, wie bei Zeilen, die ein Untermenue aufklappen.
    /// </summary>
    public bool HasSubmenuArrow { get; set; }

    public static SimulatedMenuItem Separator() => new() { IsSeparator = true };
    public static SimulatedMenuItem Leaf(string text) => new() { Text = text };
    public static SimulatedMenuItem Submenu(string text) => new() { Text = text, HasSubmenuArrow = true };
}

public class SimulatedMenuPanel
{
    public List<SimulatedMenuItem> Items { get; set; } = new();
    /// -1 = aktuell keine hervorgehobene Zeile.
    public int HighlightedIndex { get; set; } = -1;
}

/// <summary>
/// Baut die Menue-Panels der Anwendung fuer die Tutorial-Screenshots nach.
/// </summary>
public static class SimulatedMenus
{
    /// <summary>
    /// Eintraege des Platzhalter-Hauptmenues.
    /// </summary>
    public enum PlaceholderTop
    {
        /// <summary>
        /// The order here does not set row positions; that is decided by the Add calls in
        /// BuildPlaceholderTopPanel.
        /// </summary>
        Recipient, Sender, Subject, Body, ReceiptDate, CurrentDate, Attachment, FolderLevel, Other, Mappings
    }

    /// <summary>
    /// Das Menue zum Hinzufuegen einer Aktion; hervorgehoben wird der Eintrag mit dem Text
    /// <paramref name="highlightLabel"/>.
    /// </summary>
    public static SimulatedMenuPanel BuildAddTaskPanel(string highlightLabel)
    {
        SimulatedMenuPanel panel = new();
        // The highlight is matched by display text after each add, so the index counts the
        // separator too. The two entries after it land at 9 and 10. If two labels were equal, the
        // later one would be highlighted.
        void Add(string label) { panel.Items.Add(SimulatedMenuItem.Leaf(label)); if (label == highlightLabel) panel.HighlightedIndex = panel.Items.Count - 1; }
        Add(UIStrings.PS_AnhaengeSpeichern);
        Add(UIStrings.PS_AnhaengeDrucken);
        Add(UIStrings.PS_EMailSpeichern);
        Add(UIStrings.PS_NachrichtDrucken);
        Add(UIStrings.PS_Antworten);
        Add(UIStrings.PS_Herunterladen);
        Add(UIStrings.PS_InDatenbankSpeichern);
        Add(UIStrings.PS_Bestaetigen);
        panel.Items.Add(SimulatedMenuItem.Separator());
        Add(UIStrings.PS_EmailWeiterleiten);
        Add(UIStrings.PS_EmailKopieren);
        return panel;
    }

    /// <summary>
    /// Das Hauptmenue des Platzhalter-Buttons. Der Ordner-Eintrag ist optional und hat kein Untermenue.
    /// </summary>
    public static SimulatedMenuPanel BuildPlaceholderTopPanel(PlaceholderTop highlight, bool includeFolderLevel = true)
    {
        SimulatedMenuPanel panel = new();
        void Add(string text, PlaceholderTop entry, bool submenu = true)
        {
            panel.Items.Add(submenu ? SimulatedMenuItem.Submenu(text) : SimulatedMenuItem.Leaf(text));
            // The highlight index is taken after the row is added, so it follows the actual row
            // position. When the folder entry is left out, Other and Mappings shift up by one.
            if (entry == highlight) panel.HighlightedIndex = panel.Items.Count - 1;
        }
        Add(UIStrings.PH_Empfaenger, PlaceholderTop.Recipient);
        Add(UIStrings.PH_Absender, PlaceholderTop.Sender);
        Add(UIStrings.PH_Betreff, PlaceholderTop.Subject);
        Add(UIStrings.PH_Nachrichtentext, PlaceholderTop.Body);
        Add(UIStrings.PH_Eingangsdatum, PlaceholderTop.ReceiptDate);
        Add(UIStrings.PH_AktuellesDatum, PlaceholderTop.CurrentDate);
        Add(UIStrings.PH_Anhang, PlaceholderTop.Attachment);
        // The folder entry is a plain row without a submenu arrow, and it sits between Attachment
        // and Other.
        if (includeFolderLevel) Add(UIStrings.PH_NameEmailOrdner, PlaceholderTop.FolderLevel, submenu: false);
        Add(UIStrings.PH_Sonstige, PlaceholderTop.Other);
        Add(UIStrings.PH_Zuordnungen, PlaceholderTop.Mappings);
        return panel;
    }

    /// <summary>
    /// Untermenue "Absender": "Name" und "E-Mail-Adresse".
    /// </summary>
    public static SimulatedMenuPanel BuildSenderPanel(int highlightedIndex)
    {
        // The index is used as given, with no range check.
        return new SimulatedMenuPanel
        {
            Items = { SimulatedMenuItem.Submenu(UIStrings.PH_Name), SimulatedMenuItem.Submenu(UIStrings.PH_EmailAdresse) },
            HighlightedIndex = highlightedIndex,
        };
    }

    /// <summary>
    /// "Komplett", "Initialen", Trenner, "Teil relativ zum Anfang/Ende".
    /// </summary>
    public static SimulatedMenuPanel BuildNamePanel(int highlightedIndex)
    {
        return new SimulatedMenuPanel
        {
            Items =
            {
                SimulatedMenuItem.Leaf(UIStrings.PH_Komplett), SimulatedMenuItem.Leaf(UIStrings.PH_Initialen),
                SimulatedMenuItem.Separator(),
                SimulatedMenuItem.Leaf(UIStrings.PH_TeilRelativZumAnfang), SimulatedMenuItem.Leaf(UIStrings.PH_TeilRelativZumEnde),
            },
            HighlightedIndex = highlightedIndex,
        };
    }

    /// <summary>
    /// "Komplett", "Teil relativ zum Anfang/Ende", Trenner, "Teil (Regex)".
    /// Ein Index ab 3 markiert die Regex-Zeile hinter dem Trenner.
    /// </summary>
    public static SimulatedMenuPanel BuildSubjectPanel(int highlightedIndex)
    {
        return new SimulatedMenuPanel
        {
            Items =
            {
                SimulatedMenuItem.Leaf(UIStrings.PH_Komplett),
                SimulatedMenuItem.Leaf(UIStrings.PH_TeilRelativZumAnfang), SimulatedMenuItem.Leaf(UIStrings.PH_TeilRelativZumEnde),
                SimulatedMenuItem.Separator(),
                SimulatedMenuItem.Leaf(UIStrings.PH_TeilRegex),
            },
            HighlightedIndex = highlightedIndex >= 3 ? 4 : highlightedIndex,
        };
    }

    /// <summary>
    /// "Dateiname", Trenner, "Anzahl Anhänge".
    /// </summary>
    public static SimulatedMenuPanel BuildAttachmentPanel(bool highlightFileName)
    {
        return new SimulatedMenuPanel
        {
            Items = { SimulatedMenuItem.Submenu(UIStrings.PH_Dateiname), SimulatedMenuItem.Separator(), SimulatedMenuItem.Leaf(UIStrings.PH_AnzahlAnhaenge) },
            HighlightedIndex = highlightFileName ? 0 : -1,
        };
    }

    public static SimulatedMenuPanel BuildFileNamePanel(int highlightedIndex)
    {
        return new SimulatedMenuPanel
        {
            Items = { SimulatedMenuItem.Leaf(UIStrings.PH_Komplett), SimulatedMenuItem.Leaf(UIStrings.PH_TeilRelativZumAnfang), SimulatedMenuItem.Leaf(UIStrings.PH_TeilRelativZumEnde) },
            HighlightedIndex = highlightedIndex,
        };
    }

    /// <summary>
    /// Zuordnungen-Untermenue mit den realen Tabellennamen (Options.Instance.CSVMappings.Items/
    /// SimpleMappings.Items): erst die CSV-Tabellen, dann die einfachen Zuordnungen, dazwischen
    /// ein Trenner, wenn es beide gibt.
    /// </summary>
    public static SimulatedMenuPanel BuildMappingsPanel(string highlightName)
    {
        SimulatedMenuPanel panel = new();
        List<CSVMapping> csv = Options.Instance.CSVMappings.Items;
        List<SimpleMapping> simple = Options.Instance.SimpleMappings.Items;
        // A name appears in both lists only once per entry, but the highlight goes to the last
        // matching row, so a simple mapping with the same name as a CSV table wins.
        foreach (CSVMapping m in csv) { panel.Items.Add(SimulatedMenuItem.Leaf(m.Name)); if (m.Name == highlightName) panel.HighlightedIndex = panel.Items.Count - 1; }
        // The separator is added only when both lists are non-empty, so an empty side never
        // produces a leading or trailing divider. With no mappings at all, the panel stays empty
        // and nothing is highlighted.
        if (csv.Count > 0 && simple.Count > 0) panel.Items.Add(SimulatedMenuItem.Separator());
        foreach (SimpleMapping m in simple) { panel.Items.Add(SimulatedMenuItem.Leaf(m.Name)); if (m.Name == highlightName) panel.HighlightedIndex = panel.Items.Count - 1; }
        return panel;
    }

    /// <summary>
    /// "Jahr (4-stellig)", "Jahr (2-stellig)", "Monat", "Monatsname", "Monatsname (kurz)", "Tag",
    /// Trenner, "Vormonat", "Vortag", Trenner, "Stunde", "Minute", "Sekunde".
    /// </summary>
    public static SimulatedMenuPanel BuildReceiptDatePanel(int highlightedIndex)
    {
        return new SimulatedMenuPanel
        {
            Items =
            {
                SimulatedMenuItem.Leaf(UIStrings.PH_Jahr4), SimulatedMenuItem.Leaf(UIStrings.PH_Jahr2), SimulatedMenuItem.Leaf(UIStrings.PH_Monat),
                SimulatedMenuItem.Leaf(UIStrings.PH_MonatName), SimulatedMenuItem.Leaf(UIStrings.PH_MonatNameKurz), SimulatedMenuItem.Leaf(UIStrings.PH_Tag),
                SimulatedMenuItem.Separator(),
                SimulatedMenuItem.Submenu(UIStrings.PH_Vormonat), SimulatedMenuItem.Leaf(UIStrings.PH_Vortag),
                SimulatedMenuItem.Separator(),
                SimulatedMenuItem.Leaf(UIStrings.PH_Stunde), SimulatedMenuItem.Leaf(UIStrings.PH_Minute), SimulatedMenuItem.Leaf(UIStrings.PH_Sekunde),
            },
            HighlightedIndex = highlightedIndex,
        };
    }
}
