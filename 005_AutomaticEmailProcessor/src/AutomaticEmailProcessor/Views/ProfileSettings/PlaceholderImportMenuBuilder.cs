/*
 * Builds an Avalonia menu that copies a destination folder or file name pattern from the tasks of
 * any profile into a text box. Build calls CollectSources to gather the non-empty values of the
 * requested field and resolves the stored recent keys against them with ResolveRecent. It then
 * adds a recent submenu, plus a submenu per profile headed by a search entry that opens a dialog.
 * Picking an entry, from the menu or from the dialog, goes through ApplySource, which writes the
 * value into the box. ApplySource also moves the source's key to the front of the recent list in
 * Settings via RegisterRecent and saves. Filter matches sources against a whitespace-separated
 * search text.
 */
using Avalonia.Controls;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

/// <summary>
/// Baut das Menue zum Uebernehmen von Speicherpfad und Dateinamen aus Profilen:
/// zuletzt verwendet und alle Profile, je nach Feld.
/// </summary>
public static class PlaceholderImportMenuBuilder
{
    /// <summary>Maximale Anzahl der Eintraege im Menue "zuletzt verwendet"</summary>
    public const int cMaxRecent = 10;

    /// <summary>
    /// Horizontal 8 and vertical 2; shared by every item created here so that all entries look the
    /// same height.
    /// </summary>
    private static readonly Avalonia.Thickness CompactMenuPadding = new(8, 2);

    /// <summary>
    /// Liefert den Wert eines Aufgabentyps mit seiner Vorlage im angefragten Feld.
    /// Aufgabentypen ohne diese Vorlagen liefern null.
    /// </summary>
    public static string? GetValue( TaskSettings task, PlaceholderImportField field )
    {
        // A request for DestinationFolder returns that property; any other field value returns
        // FileNamePattern. Task types other than these three return null, and CollectSources then
        // skips them.
        return task switch
        {
            TaskSettingsSaveAttachments a => field == PlaceholderImportField.DestinationFolder
                ? a.DestinationFolder : a.FileNamePattern,
            TaskSettingsSaveEmail e => field == PlaceholderImportField.DestinationFolder
                ? e.DestinationFolder : e.FileNamePattern,
            TaskSettingsDownload d => field == PlaceholderImportField.DestinationFolder
                ? d.DestinationFolder : d.FileNamePattern,
            _ => null
        };
    }

    /// <summary>
    /// Sammelt alle belegten Vorlagen ueber alle Profile, sortiert nach Profilname.
    /// </summary>
    public static List<PlaceholderImportSource> CollectSources(
        IEnumerable<Profile>? profiles, PlaceholderImportField field,
        Func<TaskType, string> taskTypeName )
    {
        List<PlaceholderImportSource> result = [];
        // A null profile list gives an empty result, so Build shows the disabled "no entries" item
        // in both submenus.
        if( profiles == null )
        {
            return result;
        }

        // Profiles without General or a task list are skipped. The rest are sorted by name using
        // current culture, ignoring case, with null names sorting as empty; OrderBy is stable, so
        // equal names keep their input order.
        foreach( Profile profile in profiles
            .Where( p => p?.General != null && p.Tasks?.List != null )
            .OrderBy( p => p.General.Name ?? string.Empty, StringComparer.CurrentCultureIgnoreCase ) )
        {
            // Null tasks are dropped before counting, so they never take up a number in the
            // labels.
            List<TaskSettings> tasks = profile.Tasks.List.Where( t => t != null ).ToList();
            // The count covers every task of a type, including those whose value is empty, so the
            // "#n" suffix reflects the task's position among all tasks of that type.
            Dictionary<TaskType, int> typeCounts = tasks
                .GroupBy( t => t.GetTaskType() )
                .ToDictionary( g => g.Key, g => g.Count() );

            Dictionary<TaskType, int> occurrences = [];
            foreach( TaskSettings task in tasks )
            {
                TaskType type = task.GetTaskType();
                // The occurrence is counted before the empty-value check. Example: two attachment
                // tasks, the first with no folder, give only one entry for the second, labelled
                // "#2".
                occurrences[type] = occurrences.TryGetValue( type, out int seen ) ? seen + 1 : 1;

                string? value = GetValue( task, field );
                if( string.IsNullOrWhiteSpace( value ) )
                {
                    continue;
                }

                // Falls back to the enum name when the display-name delegate returns null.
                string label = taskTypeName( type ) ?? type.ToString();
                // The suffix is only added when the type occurs more than once in this profile, so
                // single tasks keep a plain label.
                if( typeCounts[type] > 1 )
                {
                    label = $"{label} #{occurrences[type]}";
                }

                result.Add( new PlaceholderImportSource
                {
                    ProfileId = profile.General.Id,
                    ProfileName = profile.General.Name ?? string.Empty,
                    TaskId = task.Id,
                    TaskLabel = label,
                    Value = value!
                } );
            }
        }

        return result;
    }

    /// <summary>
    /// Loest gespeicherte Eintrags-Schluessel gegen bekannte Quellen auf (Reihenfolge erhalten).
    /// Eintraege, deren Profil oder Aufgabe nicht mehr existiert, entfallen.
    /// </summary>
    public static List<PlaceholderImportSource> ResolveRecent(
        IEnumerable<string>? recentKeys, IEnumerable<PlaceholderImportSource>? sources )
    {
        // An ordinal lookup by Key; TryAdd keeps the first source for a key and ignores later
        // duplicates.
        Dictionary<string, PlaceholderImportSource> lookup = new( StringComparer.Ordinal );
        foreach( PlaceholderImportSource source in sources ?? Enumerable.Empty<PlaceholderImportSource>() )
        {
            lookup.TryAdd( source.Key, source );
        }

        List<PlaceholderImportSource> result = [];
        foreach( string key in recentKeys ?? Enumerable.Empty<string>() )
        {
            // Null keys are looked up as empty strings, and keys with no source among the ones
            // passed in are dropped. A source already taken is not added twice, and the order of
            // recentKeys is kept.
            if( lookup.TryGetValue( key ?? string.Empty, out PlaceholderImportSource? source ) && !result.Contains( source ) )
            {
                result.Add( source );
            }

            // Stops once cMaxRecent entries are resolved, even if more keys follow.
            if( result.Count >= cMaxRecent )
            {
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Traegt einen Schluessel an die Spitze der Liste ein (keine Duplikate, max. cMaxRecent).
    /// </summary>
    public static List<string> RegisterRecent( IEnumerable<string>? recentKeys, string key )
    {
        // The new key starts the list, and existing keys follow in their old order, skipping empty
        // ones and the key itself. Example: [A, B, C] with key B gives [B, A, C].
        List<string> result = [key];
        foreach( string? existing in recentKeys ?? Enumerable.Empty<string>() )
        {
            if( !string.IsNullOrEmpty( existing ) && !result.Contains( existing ) )
            {
                result.Add( existing );
                // Checked only after an add, so the result never exceeds cMaxRecent, including the
                // new key.
                if( result.Count >= cMaxRecent )
                {
                    break;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Filtert Quellen mit einem Suchtext: jedes eingegebene Wort muss im Profilnamen,
    /// (Aufgaben-)Titel oder Wert vorkommen (alle Teile der Eingabe muessen passen). Ein leerer
    /// Suchtext liefert alle Quellen unveraendert. Vergleich ohne Gross/Klein-Beachtung.
    /// </summary>
    public static List<PlaceholderImportSource> Filter( IEnumerable<PlaceholderImportSource>? sources, string? query )
    {
        List<PlaceholderImportSource> all = sources?.ToList() ?? [];
        // A null separator array splits on whitespace, so "customer pdf" becomes two words. Each
        // word must occur in at least one of the three fields.
        string[] words = (query ?? string.Empty).Split( (char[]?)null, StringSplitOptions.RemoveEmptyEntries );
        if( words.Length == 0 )
        {
            return all;
        }

        return all.Where( s => words.All( w =>
            (s.ProfileName ?? string.Empty).Contains( w, StringComparison.CurrentCultureIgnoreCase ) ||
            (s.TaskLabel ?? string.Empty).Contains( w, StringComparison.CurrentCultureIgnoreCase ) ||
            (s.Value ?? string.Empty).Contains( w, StringComparison.CurrentCultureIgnoreCase ) ) )
            .ToList();
    }

    /// <summary>
    /// Erstellt das Menue "Aus Profil uebernehmen" fuer das angegebene Textfeld.
    /// </summary>
    public static MenuItem Build( TextBox target, PlaceholderImportField field, IEnumerable<Profile>? profiles )
    {
        // Labels come from the default display names of the task types.
        List<PlaceholderImportSource> sources = CollectSources(
            profiles, field, ProfileSettingsTaskViewModel.GetDefaultDisplayName );

        MenuItem root = PlaceholderMenuBuilder.CreateParent( UIStrings.PH_AusProfilUebernehmen );

        // Zuletzt verwendet (Persistenz erfolgt durch ApplySource, gespeichert in Settings)
        MenuItem recentMenu = PlaceholderMenuBuilder.CreateParent( UIStrings.PH_ZuletztVerwendet );
        // Keys are resolved only against the sources of this field, so entries with no matching
        // source here do not appear.
        List<PlaceholderImportSource> recent = ResolveRecent( Settings.Instance.RecentPlaceholderImports, sources );
        if( recent.Count == 0 )
        {
            recentMenu.Items.Add( CreateDisabledItem( UIStrings.PH_KeineEintraege ) );
        }
        else
        {
            foreach( PlaceholderImportSource source in recent )
            {
                recentMenu.Items.Add( CreateSourceItem( $"{source.ProfileName} - {source.TaskLabel}", source, target ) );
            }
        }
        root.Items.Add( recentMenu );

        // Alle Profile
        MenuItem groupRoot = PlaceholderMenuBuilder.CreateParent( UIStrings.PH_AlleProfile );
        // GroupBy keeps first-appearance order, so the profile submenus follow the name order from
        // CollectSources. Grouping is by id, so two profiles with the same name stay separate.
        List<IGrouping<int, PlaceholderImportSource>> byProfile = sources.GroupBy( s => s.ProfileId ).ToList();
        if( byProfile.Count == 0 )
        {
            groupRoot.Items.Add( CreateDisabledItem( UIStrings.PH_KeineEintraege ) );
        }
        else
        {
            // Suchfunktion oben in der Liste
            MenuItem searchItem = new()
            {
                Header = UIStrings.PH_Suchen,
                Padding = CompactMenuPadding
            };
            // The handler uses the list built at this moment, so the dialog shows the sources as
            // they were when the menu was opened.
            List<PlaceholderImportSource> capturedSources = sources;
            searchItem.Click += async( _, _ ) =>
            {
                // Does nothing when the text box is not hosted in a Window, because the dialog
                // needs an owner.
                if( Avalonia.Controls.TopLevel.GetTopLevel( target ) is not Window owner )
                {
                    return;
                }

                PlaceholderImportSearchWindow window = new();
                window.SetSources( capturedSources );
                // Only an explicit true counts as a choice; false or null is treated as cancel.
                bool ok = await window.ShowDialog<bool?>( owner ) == true;
                if( ok && window.SelectedSource != null )
                {
                    ApplySource( target, window.SelectedSource );
                }
            };
            groupRoot.Items.Add( searchItem );
            groupRoot.Items.Add( new Separator() );

            if( byProfile.Count > 0 )
            {
                foreach( IGrouping<int, PlaceholderImportSource> profileGroup in byProfile )
            {
                // Every group has at least one source, so First() is safe to call; its name serves
                // as the submenu header.
                MenuItem profileMenu = PlaceholderMenuBuilder.CreateParent( profileGroup.First().ProfileName );
                foreach( PlaceholderImportSource source in profileGroup )
                {
                    profileMenu.Items.Add( CreateSourceItem( source.TaskLabel, source, target ) );
                }

                groupRoot.Items.Add( profileMenu );
            }
            }
        }
        root.Items.Add( groupRoot );

        return root;
    }

    /// <summary>
    /// Used as the only entry of a submenu that has nothing to offer, so the submenu is still shown
    /// but cannot be used.
    /// </summary>
    private static MenuItem CreateDisabledItem( string header )
    {
        return new MenuItem
        {
            Header = header,
            IsEnabled = false,
            Padding = CompactMenuPadding
        };
    }

    /// <summary>
    /// The header carries only profile and task labels; the full value is shown as a tooltip.
    /// </summary>
    private static MenuItem CreateSourceItem( string header, PlaceholderImportSource source, TextBox target )
    {
        MenuItem item = new()
        {
            Header = header,
            Padding = CompactMenuPadding
        };
        ToolTip.SetTip( item, source.Value );
        item.Click += ( _, _ ) => ApplySource( target, source );
        return item;
    }

    /// <summary>
    /// Uebernimmt einen Quellwert in das Textfeld und merkt den Eintrag als zuletzt verwendet.
    /// </summary>
    public static void ApplySource( TextBox target, PlaceholderImportSource source )
    {
        // The caret goes to the end of the new text and the box gets focus, so the user can
        // continue typing there directly.
        target.Text = source.Value;
        target.CaretIndex = source.Value.Length;
        target.Focus();

        // Errors from storing or saving the recent list are written to the error log with an empty
        // text. The value already written into the text box stays in place.
        try
        {
            CysaVik.Settings.Instance.RecentPlaceholderImports =
                RegisterRecent( CysaVik.Settings.Instance.RecentPlaceholderImports, source.Key );
            CysaVik.Settings.Instance.Save();
        }
        catch( Exception exception )
        {
            CysaVik.ErrorLog.Instance.Add( new CysaVik.ErrorLogItem( exception, string.Empty ) );
        }
    }
}
