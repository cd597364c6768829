namespace CysaVik;

/// <summary>
/// Faltet die frueheren, je Profil hinterlegten Keine-Treffer-Benachrichtigungen
/// einmalig in die zentralen Optionen um.
/// Nach einem erfolgreichen Lauf werden die Profilwerte geleert und
/// <see cref="OptionsProcessing.NoMatchNotificationMigrated"/> gesetzt.
/// </summary>
public static class NoMatchNotificationMigration
{
    /// <summary>
    /// Uebernimmt die Keine-Treffer-Benachrichtigung aller Profile, bei denen sie
    /// eingeschaltet ist, und liefert deren Anzahl.
    /// </summary>
    public static int FoldIntoOptions(IEnumerable<Profile>? profiles, OptionsProcessing? processing)
    {
        // Missing input counts as nothing folded, so the caller does not set the migrated flag.
        if (profiles == null || processing == null)
        {
            return 0;
        }

        var folded = 0;
        foreach (var profile in profiles)
        {
            // Null profiles and profiles without settings are skipped.
            var notify = profile?.NotificationSettings;
            if (notify is not { NotifyOnNoMatch: true })
            {
                continue;
            }

            folded++;
            // Central notification is only ever switched on here, never off.
            processing.NotifyOnNoMatch = true;
            processing.RecipientsOnNoMatch = MergeRecipients(processing.RecipientsOnNoMatch, notify.RecipientsOnNoMatch);
            // Clears the profile values after merging so a repeated run does not count or merge
            // them twice.
            notify.NotifyOnNoMatch = false;
            notify.RecipientsOnNoMatch = string.Empty;
            notify.TemplateOnNoMatch = new NotificationTemplate();
        }

        return folded;
    }

    /// <summary>Vereinigt zwei `;`-getrennte Empfaengerlisten unter Wahrung der Reihenfolge.</summary>
    public static string MergeRecipients(string? existing, string? additional)
    {
        var combined = new List<string>();
        var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        // Existing recipients come first, so earlier addresses keep their position and later
        // duplicates are dropped.
        foreach (var part in new[] { existing, additional })
        {
            if (string.IsNullOrWhiteSpace(part))
            {
                continue;
            }

            // Accepts both ';' and ',' as separators but always joins with ';'. Example: "a@x;
            // B@x" and "b@x,c@x" give "a@x;B@x;c@x".
            foreach (var address in part.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var normalized = address.Trim();
                // Duplicates are detected case-insensitively; the first spelling seen is kept.
                if (normalized.Length > 0 && seen.Add(normalized))
                {
                    combined.Add(normalized);
                }
            }
        }

        return string.Join(";", combined);
    }

    /// <summary>
    /// Startmigration: laeuft, solange das Flag nicht gesetzt ist.
    /// Fehler werden protokolliert, nie nach aussen geworfen.
    /// </summary>
    public static void RunOnceIfNeeded(IEnumerable<Profile>? profiles)
    {
        try
        {
            var options = CysaVik.Options.Instance;
            var processing = options?.Processing;
            // Skips when the flag is already set, so the migration runs at most once after
            // success.
            if (processing == null || processing.NoMatchNotificationMigrated)
            {
                return;
            }

            var folded = FoldIntoOptions(profiles, processing);
            // With nothing folded the flag stays unset and nothing is saved, so the check runs
            // again on the next start.
            if (folded == 0)
            {
                return;
            }

            processing.NoMatchNotificationMigrated = true;
            // The flag is set before saving so it is persisted together with the merged
            // recipients.
            options!.Save();
            DiagnosticsLog.WriteLine($"NoMatchNotificationMigration: {folded} aktive Keine-Treffer-Benachrichtigung(en) in die Optionen uebernommen; Profiljournale geleert.");
        }
        catch (Exception ex)
        {
            // Any failure is only recorded, so startup continues; the flag may stay unset and the
            // migration is retried.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }
}
