/*
 * Holds the application's persisted user preferences: window geometry and column widths, log and
 * match filters, recent recipients and imports, the last PDF export folder and catch-up options. A
 * single shared instance is read from Settings.json in the app data folder the first time the type
 * is used, and falls back to default values when the serializer produces nothing. Callers change
 * properties directly and persist them with Save, which reports a failed write as a UI error
 * notification instead of throwing. AddRecentNotificationRecipients merges new addresses into the
 * recent list without adding case-insensitive duplicates and caps it at 50 entries.
 */
using System.Linq;

namespace CysaVik
{
    public class Settings
    {
        const string cFileName = "Settings.json";
        const int cMaxRecentRecipients = 50;

        /// <summary>
        /// Initialized by Load when the type is first used; every caller shares this object, and
        /// its changes reach disk only through Save.
        /// </summary>
        public static Settings Instance { get; } = Load();

        public int MainFormWidth { get; set; } = 1100;
        public int MainFormHeight { get; set; } = 700;
        public int MainFormLeft { get; set; } = -1;
        public int MainFormTop { get; set; } = -1;
        public bool MainFormMaximized { get; set; } = false;
        public int MainFormLogAreaHeight { get; set; } = 300;
        public List<double> ProfileColumns { get; set; } = new List<double>();
        public List<double> LogColumns { get; set; } = new List<double>();

        public int PostponementsManagerWidth { get; set; } = 1100;
        public int PostponementsManagerHeight { get; set; } = 600;
        public int PostponementsManagerLeft { get; set; } = -1;
        public int PostponementsManagerTop { get; set; } = -1;
        public bool PostponementsManagerMaximized { get; set; } = false;
        public List<double> PostponementsManagerProfileColumns { get; set; } = new List<double>();
        public List<double> PostponementsManagerEmailColumns { get; set; } = new List<double>();

        public bool ShowMatchesOnly { get; set; } = false;
        public bool SelectMatches { get; set; } = false;
        public Dictionary<string, string> WindowSizes { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, string[]> LookupTableTestValues { get; set; } = new();
        /// <summary>
        /// LogFilter and LastReportSettings have no initializer, so they stay null unless loaded or
        /// assigned.
        /// </summary>
        public LogFilter LogFilter { get; set; }
        public bool LogSearchRespectFilter { get; set; } = true;
        public List<string> RecentNotificationRecipients { get; set; } = new List<string>();
        public List<string> CustomDatePlaceholderFormats { get; set; } = new List<string>();
        public ReportSettings LastReportSettings { get; set; }

        public List<string> RecentPlaceholderImports { get; set; } = new();
        public List<int> RecentFilterImports { get; set; } = new();

        public string LastPdfExportFolder { get; set; } = string.Empty;

        public bool CatchUpSendNotifications { get; set; } = true;
        public bool CatchUpSendAutoReplies { get; set; }
        public bool CatchUpIgnoreSuccessfullyProcessed { get; set; } = true;
        public bool CatchUpIgnoreItemsWithErrors { get; set; } = false;
        public bool CatchUpIgnorePostponedProfiles { get; set; } = false;
        public bool CatchUpIgnorePostponements { get; set; } = false;

        public bool EmptyFilterAllMailsWarningShown { get; set; }

        public static Settings Load()
        {
            new Serializer(AppData.GetAppDataPath(cFileName)).Load(out Settings settings);

            // A null result from the serializer yields a fresh instance with all property
            // defaults.
            return settings ?? new Settings();
        }

        /// <summary>
        /// Adds notification recipients from semicolon-separated field values to the recent list.
        /// </summary>
        /// <param name="recipientFields">Field values from recipient text boxes (may contain multiple semicolon-separated addresses).</param>
        /// <param name="addToTop">When true, moves addresses to the top of the list; when false, adds only if not already present.</param>
        public void AddRecentNotificationRecipients(IEnumerable<string> recipientFields, bool addToTop = true)
        {
            if (recipientFields == null)
            {
                return;
            }
            // The list has a public setter, so it can be null here and is recreated before use.
            if (RecentNotificationRecipients == null)
            {
                RecentNotificationRecipients = new List<string>();
            }
            foreach (var field in recipientFields)
            {
                if (string.IsNullOrWhiteSpace(field))
                {
                    continue;
                }
                // Each field may hold several addresses; blank pieces, for example from
                // "a@x;;b@x;", are skipped after trimming.
                foreach (var address in field.Split(';'))
                {
                    var trimmed = address.Trim();
                    if (trimmed.Length == 0)
                    {
                        continue;
                    }
                    if (addToTop)
                    {
                        // Any case variant is removed before reinsertion at index 0, so the newest
                        // spelling wins and the last address of a field ends up first: [b@x, A@x]
                        // plus "a@x; c@x" becomes [c@x, a@x, b@x].
                        RecentNotificationRecipients.RemoveAll(x => string.Equals(x, trimmed, StringComparison.OrdinalIgnoreCase));
                        RecentNotificationRecipients.Insert(0, trimmed);
                    }
                    else
                    {
                        // Appends at the end only when no case variant exists, leaving the
                        // existing entry's spelling and position unchanged.
                        if (!RecentNotificationRecipients.Exists(x => string.Equals(x, trimmed, StringComparison.OrdinalIgnoreCase)))
                        {
                            RecentNotificationRecipients.Add(trimmed);
                        }
                    }
                }
            }
            // Trimming removes entries past index 49 from the end: in top mode these are the
            // oldest, while in append mode a full list of 50 plus 3 appended addresses drops those
            // 3 again.
            if (RecentNotificationRecipients.Count > cMaxRecentRecipients)
            {
                RecentNotificationRecipients.RemoveRange(cMaxRecentRecipients, RecentNotificationRecipients.Count - cMaxRecentRecipients);
            }
        }

        public void Save()
        {
            var filePath = AppData.GetAppDataPath(cFileName);
            if (!new Serializer(filePath).TrySave(this, out var error))
            {
                // Uses the serializer's error text as the notification argument, or the file path
                // when that text is empty.
                UINotificationItems.Instance.AddError(string.Format(SharedGlobalStrings.EinstellungenKonntenNichtGespeichertWerden, string.IsNullOrEmpty(error) ? filePath : error), string.Empty, cFileName);
            }
        }
    }
}
