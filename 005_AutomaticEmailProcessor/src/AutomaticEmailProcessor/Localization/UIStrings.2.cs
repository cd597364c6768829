/*
 * Defines read-only static string properties on the partial class UIStrings that fetch localized
 * texts. Each getter passes a fixed integer to StringDecryptor.Decrypt, uses the returned string
 * as a resource name, and hands that name together with resourceCulture to
 * ResourceManager.GetString, returning its result directly. The getters keep no state of their own
 * and share only ResourceManager and resourceCulture, so the culture in effect at the moment of a
 * read decides which text comes back. They need no call order and may be read any number of times,
 * each read repeating both calls. The names group the texts by prefixes such as PSched_,
 * PostMoveConflict_, OPT_, OB_, PS_, PH_ and LV_.
 */
using System.Resources;

namespace AutomaticEmailProcessor.Localization
{
  public partial class UIStrings
  {
    /// <summary>
    /// Every property in this class follows one pattern: a static get-only accessor without a
    /// backing field, so there is nothing to assign or reset, and what a property returns can
    /// change only through the resources or the culture it reads from.
    /// </summary>
    public static string DownloadNurHttpsErlaubt
    {
      get
      {
        // Decrypt has to run before GetString because its returned string is the resource name;
        // GetString then searches resourceCulture and its parent cultures down to the neutral
        // resources, and when resourceCulture is null it uses the current thread's UI culture
        // instead.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689215), resourceCulture);
      }
    }
    /// <summary>
    /// The PSched_ block runs from here to PSched_EmptyScheduleHint, and its getters differ from
    /// one another only in the integer literal, so a property keeps its text when moved or renamed
    /// as long as its literal goes with it, while editing a literal changes which resource is read
    /// without any compile-time check.
    /// </summary>
    public static string PSched_WindowTitle
    {
      get
      {
        // Traced for this property, a read calls Decrypt(-1562689241), passes the resulting string
        // and resourceCulture to GetString, and returns whatever GetString returns; a second read
        // repeats both calls, since nothing is stored between reads.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689241), resourceCulture);
      }
    }
    public static string PSched_UseSchedule
    {
      get
      {
        // If the name from Decrypt matches no entry in any culture on the fallback path, GetString
        // returns null here instead of throwing, so a caller that concatenates, measures or
        // compares this text has to allow for null.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689256), resourceCulture);
      }
    }
    public static string PSched_EditButton
    {
      get
      {
        // GetString throws MissingManifestResourceException when no usable resource set exists
        // even for the neutral culture, and InvalidOperationException when the entry it finds is
        // not a string; no getter catches either, so both reach the code reading the property.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689039), resourceCulture);
      }
    }
    public static string PSched_NoConstraint
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689047), resourceCulture);
      }
    }
    public static string PSched_NoSlots
    {
      get
      {
        // Because each read looks the text up again, a change to resourceCulture, or to the
        // thread's UI culture while resourceCulture is null, shows up at the very next read of
        // this or any other property.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689085), resourceCulture);
      }
    }
    public static string PSched_AddSlot
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689096), resourceCulture);
      }
    }
    public static string PSched_RemoveSlot
    {
      get
      {
        // PSched_AddSlot and PSched_RemoveSlot are two separate entries rather than one text with
        // a parameter, so each must exist in the resources on its own; one can return text while
        // the other returns null.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689131), resourceCulture);
      }
    }
    public static string PSched_SummaryHeader
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562689139), resourceCulture);
      }
    }
    public static string PSched_RepeatEvery
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687904), resourceCulture);
      }
    }
    public static string PSched_RepeatEveryFirst
    {
      get
      {
        // The RepeatEvery variants (plain, First, Nth, NthLast and Last) each read their own
        // entry; none of these getters chooses between them, so picking the right variant for a
        // given schedule is left to the caller.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687911), resourceCulture);
      }
    }
    public static string PSched_RepeatEveryNth
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687937), resourceCulture);
      }
    }
    public static string PSched_RepeatEveryNthLast
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687981), resourceCulture);
      }
    }
    public static string PSched_RepeatEveryLast
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687757), resourceCulture);
      }
    }
    public static string PSched_RepeatEveryNthFormat
    {
      get
      {
        // Names ending in Format, here and in PSched_RepeatEveryNthLastFormat,
        // PSched_DayOfMonthFormat, PSched_TimeAtFormat, PSched_TimeFromToFormat and
        // PostMoveConflict_LineFormat, are returned exactly as stored; the getter fills in
        // nothing, so any placeholders in the text must be supplied by the caller.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687792), resourceCulture);
      }
    }
    public static string PSched_RepeatEveryNthLastFormat
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687822), resourceCulture);
      }
    }
    public static string PSched_WeekdaySpecific
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687848), resourceCulture);
      }
    }
    public static string PSched_WeekdayWorkdaysExSat
    {
      get
      {
        // PSched_WeekdayWorkdaysExSat and PSched_WeekdayWorkdaysIncSat are independent lookups,
        // and nothing here ties them to PSched_MoFr and PSched_MoSa below, so keeping related
        // texts consistent across cultures depends on the resource entries alone.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687619), resourceCulture);
      }
    }
    public static string PSched_WeekdayWorkdaysIncSat
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687649), resourceCulture);
      }
    }
    public static string PSched_WeekdayDay
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687686), resourceCulture);
      }
    }
    public static string PSched_DayOfMonthFormat
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687726), resourceCulture);
      }
    }
    public static string PSched_MoFr
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687504), resourceCulture);
      }
    }
    public static string PSched_MoSa
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687518), resourceCulture);
      }
    }
    public static string PSched_Mo
    {
      get
      {
        // PSched_Mo through PSched_So are seven separate getters with no array or indexer over
        // them; code that needs these texts in order has to read each property by name and arrange
        // them itself.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687524), resourceCulture);
      }
    }
    public static string PSched_Di
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687540), resourceCulture);
      }
    }
    public static string PSched_Mi
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687556), resourceCulture);
      }
    }
    public static string PSched_Do
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687572), resourceCulture);
      }
    }
    public static string PSched_Fr
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687588), resourceCulture);
      }
    }
    public static string PSched_Sa
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687604), resourceCulture);
      }
    }
    public static string PSched_So
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688388), resourceCulture);
      }
    }
    public static string PSched_PeriodNone
    {
      get
      {
        // PSched_PeriodNone and the three PeriodOf getters after it are independent texts, and
        // their order in this class carries no meaning at run time.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688404), resourceCulture);
      }
    }
    public static string PSched_PeriodOfWeek
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688444), resourceCulture);
      }
    }
    public static string PSched_PeriodOfMonth
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688450), resourceCulture);
      }
    }
    public static string PSched_PeriodOfYear
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688495), resourceCulture);
      }
    }
    public static string PSched_TimeAt
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688501), resourceCulture);
      }
    }
    public static string PSched_TimeFromTo
    {
      get
      {
        // PSched_TimeAt and PSched_TimeFromTo are distinct from their Format counterparts below:
        // each name is a separate resource lookup, so changing one stored text leaves the other
        // untouched.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688281), resourceCulture);
      }
    }
    public static string PSched_TimeAtFormat
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688289), resourceCulture);
      }
    }
    public static string PSched_TimeFromToFormat
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688335), resourceCulture);
      }
    }
    public static string PSched_From
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688361), resourceCulture);
      }
    }
    public static string PSched_To
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688383), resourceCulture);
      }
    }
    public static string PSched_CatchUpEnabled
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688143), resourceCulture);
      }
    }
    public static string PSched_CatchUpUnitMinutes
    {
      get
      {
        // Each of the three CatchUpUnit getters returns one stored text by itself; no number is
        // combined with it here, so singular or plural wording is whatever the resource holds.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688171), resourceCulture);
      }
    }
    public static string PSched_CatchUpUnitHours
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688203), resourceCulture);
      }
    }
    public static string PSched_CatchUpUnitDays
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688213), resourceCulture);
      }
    }
    public static string PSched_LabelRepeat
    {
      get
      {
        // The PSched_Label getters return the stored string unchanged, so any trailing punctuation
        // or spacing comes from the resource text and not from this code.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688248), resourceCulture);
      }
    }
    public static string PSched_LabelWeekday
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688031), resourceCulture);
      }
    }
    public static string PSched_LabelPeriod
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688037), resourceCulture);
      }
    }
    public static string PSched_LabelTime
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688068), resourceCulture);
      }
    }
    public static string PSched_DeadConfigHint
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688085), resourceCulture);
      }
    }
    public static string PSched_EmptyScheduleHint
    {
      get
      {
        // Last of the PSched_ block; from the next property on, the same lookup serves the
        // PostMoveConflict_ texts.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562688113), resourceCulture);
      }
    }
    public static string PostMoveConflict_Title
    {
      get
      {
        // The PostMoveConflict_ group pairs unsuffixed entries with _Import and _Audit variants of
        // the intro and buttons; each variant is its own lookup, so editing one variant's text
        // leaves the others as they were, and a missing variant returns null even when the
        // unsuffixed entry exists.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686866), resourceCulture);
      }
    }
    public static string PostMoveConflict_Intro
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686909), resourceCulture);
      }
    }
    public static string PostMoveConflict_LineFormat
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686944), resourceCulture);
      }
    }
    public static string PostMoveConflict_AutoFixExplanation
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686974), resourceCulture);
      }
    }
    public static string PostMoveConflict_BtnAutoFix
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686764), resourceCulture);
      }
    }
    public static string PostMoveConflict_BtnSaveAnyway
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686794), resourceCulture);
      }
    }
    public static string PostMoveConflict_BtnCancel
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686829), resourceCulture);
      }
    }
    public static string PostMoveConflict_LineFormat_Delete
    {
      get
      {
        // PostMoveConflict_LineFormat_Delete is a separate entry from PostMoveConflict_LineFormat;
        // because its name does not end in Format, a search by that suffix alone will not find it.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686596), resourceCulture);
      }
    }
    public static string PostMoveConflict_DeleteHint
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686651), resourceCulture);
      }
    }
    public static string PostMoveConflict_Intro_Import
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686681), resourceCulture);
      }
    }
    public static string PostMoveConflict_BtnAutoFix_Import
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686717), resourceCulture);
      }
    }
    public static string PostMoveConflict_BtnSaveAnyway_Import
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686508), resourceCulture);
      }
    }
    public static string PostMoveConflict_BtnCancel_Import
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686536), resourceCulture);
      }
    }
    public static string PostMoveConflict_SuppressedNote
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686592), resourceCulture);
      }
    }
    public static string PostMoveConflict_Intro_Audit
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687378), resourceCulture);
      }
    }
    public static string PostMoveConflict_BtnAutoFix_Audit
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687415), resourceCulture);
      }
    }
    public static string PostMoveConflict_BtnClose_Audit
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687471), resourceCulture);
      }
    }
    public static string OPT_VerzoegerteVerarbeitung
    {
      get
      {
        // Being properties, the OPT_ getters cannot take an argument, so text that depends on a
        // count or setting has to come either from a Format-style entry filled in by the caller or
        // from a separate property.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687233), resourceCulture);
      }
    }
    public static string OPT_KonfliktpruefungVereinfachen
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687271), resourceCulture);
      }
    }
    public static string OPT_VollstaendigePruefungJetzt
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687328), resourceCulture);
      }
    }
    public static string OPT_VollstaendigePruefungKeineKonflikte
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687347), resourceCulture);
      }
    }
    public static string OPT_VollstaendigePruefungAutoFixBestaetigung
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687149), resourceCulture);
      }
    }
    public static string PL_ProfileImportieren
    {
      get
      {
        // PL_ProfileImportieren and Import_TitelProfildateiAuswaehlen use the same lookup despite
        // their different prefixes; a prefix is only part of the property name and has no effect
        // on which culture is searched.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687186), resourceCulture);
      }
    }
    public static string Import_TitelProfildateiAuswaehlen
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687230), resourceCulture);
      }
    }
    public static string OB_ZielordnerAuswaehlen
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686998), resourceCulture);
      }
    }
    public static string OB_KopieZielordnerAuswaehlen
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687032), resourceCulture);
      }
    }
    public static string OB_ProgrammAuswaehlen
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687061), resourceCulture);
      }
    }
    public static string OB_SoundDateiAuswaehlen
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562687089), resourceCulture);
      }
    }
    public static string OB_ProfilExportieren
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685843), resourceCulture);
      }
    }
    public static string OB_FileType_Programme
    {
      get
      {
        // The OB_FileType_ texts are returned unchanged, so any separators or patterns inside a
        // stored text pass through the getter untouched, and a translation that alters them
        // changes the value every caller receives.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685888), resourceCulture);
      }
    }
    public static string OB_FileType_SoundDateien
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685916), resourceCulture);
      }
    }
    public static string OB_FileType_AlleDateien
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685925), resourceCulture);
      }
    }
    public static string OB_FileType_EmailDateien
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685703), resourceCulture);
      }
    }
    public static string OB_FileType_JsonDateien
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685736), resourceCulture);
      }
    }
    public static string OB_FileType_ProfileJsonOderZip
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685762), resourceCulture);
      }
    }
    public static string OB_FileType_ZipSicherung
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685797), resourceCulture);
      }
    }
    public static string Placeholder_PfadInklDateiname
    {
      get
      {
        // The Placeholder_ getters read their text in resourceCulture like every other property,
        // so what they return follows the culture in effect at each read.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685574), resourceCulture);
      }
    }
    public static string Placeholder_Elternverzeichnis
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685626), resourceCulture);
      }
    }
    public static string Placeholder_Dateiname
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685662), resourceCulture);
      }
    }
    /// <summary>
    /// UINotif_ImportFehler is the only getter with the UINotif_ prefix here; it uses the same
    /// two-step lookup and can return null in the same cases as the rest.
    /// </summary>
    public static string UINotif_ImportFehler
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685690), resourceCulture);
      }
    }
    public static string LV_NachrichtNichtGefunden
    {
      get
      {
        // The LV_ getters, together with LV_NachrichtAlsNeuVerarbeitenTitel at the end, share one
        // prefix even though that last one comes after the PH_ block; where a property sits in the
        // class does not affect its lookup.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685447), resourceCulture);
      }
    }
    public static string LV_NichtImUrsprungsordnerFrage
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685479), resourceCulture);
      }
    }
    public static string LV_InAnderenOrdnernSuchen
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685530), resourceCulture);
      }
    }
    public static string LV_NachrichtNichtAuffindbar
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685562), resourceCulture);
      }
    }
    public static string LV_NachrichtAlsNeuVerarbeiten
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686368), resourceCulture);
      }
    }
    public static string PS_KeinNotifKontoTitel
    {
      get
      {
        // PS_KeinNotifKontoTitel and PS_KeinNotifKontoHinweis are read independently, so a caller
        // that shows both performs two lookups, each of which can return null on its own.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686388), resourceCulture);
      }
    }
    public static string PS_KeinNotifKontoHinweis
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686431), resourceCulture);
      }
    }
    public static string PS_EigenenTextVerwenden
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686464), resourceCulture);
      }
    }
    public static string PS_TextBearbeiten
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686234), resourceCulture);
      }
    }
    public static string PS_BenachrichtigungstextTitel
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686242), resourceCulture);
      }
    }
    public static string PS_NotifTextLeerHinweis
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686278), resourceCulture);
      }
    }
    public static string PS_NotifTextLinkHinweis
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686312), resourceCulture);
      }
    }
    public static string PS_FuerAlleArtenUebernehmen
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686082), resourceCulture);
      }
    }
    public static string PS_FuerAlleArtenUebernehmenTooltip
    {
      get
      {
        // PS_FuerAlleArtenUebernehmenTooltip is a separate entry from PS_FuerAlleArtenUebernehmen
        // above; neither getter derives its text from the other.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686120), resourceCulture);
      }
    }
    public static string PH_Benachrichtigung
    {
      get
      {
        // The PH_ getters run through PH_Fehlermeldung and, like the rest, return whatever the
        // stored text contains without replacing anything inside it.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686175), resourceCulture);
      }
    }
    public static string PH_Status
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686181), resourceCulture);
      }
    }
    public static string PH_Profilname
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686197), resourceCulture);
      }
    }
    public static string PH_Speicherpfad
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685977), resourceCulture);
      }
    }
    public static string PH_Speicherdatei
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562685987), resourceCulture);
      }
    }
    public static string PH_SpeicherpfadLink
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686028), resourceCulture);
      }
    }
    public static string PH_FehlerAufgabe
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686034), resourceCulture);
      }
    }
    public static string PH_Fehlermeldung
    {
      get
      {
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562686075), resourceCulture);
      }
    }
    public static string LV_NachrichtAlsNeuVerarbeitenTitel
    {
      get
      {
        // Last property: the literal -1562684804 goes through the same Decrypt-then-GetString path
        // as every other getter, and the value returned is either the stored string for the
        // culture found or null.
        return ResourceManager.GetString(StringDecryptor.Decrypt(-1562684804), resourceCulture);
      }
    }
  }
}
