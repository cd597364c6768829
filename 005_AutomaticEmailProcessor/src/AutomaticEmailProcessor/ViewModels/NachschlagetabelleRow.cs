using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace AutomaticEmailProcessor.ViewModels;

/// <summary>
/// Einzelne Zeile in den Nachschlagetabellen (für DataGrid)
/// </summary>
public class NachschlagetabelleRow : ObservableObject
{
    public ObservableCollection<string> Values { get; } = new();

    /// <summary>
    /// Indexer für Spaltenzugriff - behält Werte als Strings bei, um führende Nullen zu erhalten
    /// </summary>
    public string this[int index]
    {
        // Reading past the end returns an empty string instead of throwing and does not grow the
        // collection.
        get => index < Values.Count ? Values[index] : string.Empty;
        set
        {
            // Sicherstellen, dass die Collection groß genug ist
            while (Values.Count <= index)
            {
                // Writing index 5 into a row of 2 values first pads indexes 2 to 4 with empty
                // strings.
                Values.Add(string.Empty);
            }
            
            if (Values[index] != value)
            {
                Values[index] = value;
                // The name "[index]", e.g. "[3]", matches an indexer binding path so only that
                // column refreshes.
                OnPropertyChanged($"[{index}]");
            }
        }
    }
}
