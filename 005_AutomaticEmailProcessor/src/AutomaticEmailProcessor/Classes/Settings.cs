/*
 * Holds the user's window sizes, integer lists for the list views, recent notification recipients
 * and file paths, the log filter, report settings and several option flags. They are persisted as
 * Settings.json in the application data folder. Load falls back to constructor defaults whenever
 * no settings object comes back from the file, and SuccessfullyLoaded tells callers which case
 * occurred. The two Add methods keep most-recent-first lists without blank entries or repeats of
 * the added entry.
 */
using System.Collections.Generic;
using System.Linq;

namespace AutomaticEmailProcessor.Classes
{
    internal class Settings
    {
        /// <summary>
        /// This name is passed to AppData.GetAppDataPath for both loading and saving.
        /// </summary>
        private const string cFileName = "Settings.json";

        public int MainFormWidth { get; set; }
        public int MainFormHeight { get; set; }
        public int ProfileAreaHeight { get; set; }
        public int LogFilterFormWidth { get; set; }
        public int LogFilterFormHeight { get; set; }
        public List<int> lvProfiles { get; set; }
        public List<int> lvLog { get; set; }
        public List<int> lvFailed { get; set; }
        public List<int> lvNoMatch { get; set; }
        public List<int> lvNotOverwritten { get; set; }
        /// <summary>
        /// Stays false after construction; Load sets it only when the serializer reports success.
        /// </summary>
        public bool SuccessfullyLoaded { get; set; }
        public List<string> NotificationRecipientsOnSuccess { get; set; }
        public List<string> NotificationRecipientsOnError { get; set; }
        public List<string> NotificationRecipientsOnNoMatch { get; set; }
        public List<string> NotificationRecipientsOnMissingAttachments { get; set; }
        public List<string> UserInfoFilePaths { get; set; }
        public LogFilter LogFilter { get; set; }
        public string LastBackupDirectory { get; set; }
        public bool MessageDisplayedPlaceholdersNotSupported { get; set; }
        public bool MessageDisplayedForSubjectPrefix { get; set; }
        public bool SelectDuplicatedProfile { get; set; }
        public bool OpenDuplicatedProfile { get; set; }
        public bool CatchUpIgnorePreviouslySuccessfullyProcessedItems { get; set; }
        public bool CatchUpIgnoreItemsWithPreviousErrors { get; set; }
        public bool CatchUpSendAutoReplies { get; set; }
        public bool CatchUpSendNotifications { get; set; }
        public CysaVik.ReportSettings ReportSettings { get; set; }

        public Settings()
        {
            MainFormWidth = 1500;
            MainFormHeight = 800;
            LogFilterFormWidth = 825;
            LogFilterFormHeight = 480;
            lvProfiles = new List<int>();
            lvLog = new List<int>();
            lvFailed = new List<int>();
            lvNoMatch = new List<int>();
            lvNotOverwritten = new List<int>();
            SuccessfullyLoaded = false;
            ProfileAreaHeight = 280;
            NotificationRecipientsOnSuccess = new List<string>();
            NotificationRecipientsOnError = new List<string>();
            NotificationRecipientsOnNoMatch = new List<string>();
            NotificationRecipientsOnMissingAttachments = new List<string>();
            UserInfoFilePaths = new List<string>();
            LogFilter = new LogFilter();
            LastBackupDirectory = string.Empty;
            MessageDisplayedPlaceholdersNotSupported = false;
            MessageDisplayedForSubjectPrefix = false;
            SelectDuplicatedProfile = true;
            OpenDuplicatedProfile = false;
            CatchUpIgnorePreviouslySuccessfullyProcessedItems = false;
            CatchUpIgnoreItemsWithPreviousErrors = false;
            CatchUpSendAutoReplies = false;
            CatchUpSendNotifications = true;
            ReportSettings = new CysaVik.ReportSettings();
        }

        public static Settings Load()
        {
            var serializer = new CysaVik.Serializer(CysaVik.AppData.GetAppDataPath(cFileName));

            if (serializer.Load(out Settings settings))
            {
                settings.SuccessfullyLoaded = true;
            }

            // A null result from the serializer falls back to a default Settings, whose
            // SuccessfullyLoaded is false.
            return settings ?? new Settings();
        }

        public void Save()
        {
            new CysaVik.Serializer(CysaVik.AppData.GetAppDataPath(cFileName)).Save(this);
        }

        /// <summary>
        /// Puts recipient first in the given list. It drops blank entries, removes every earlier
        /// copy of recipient by exact case-sensitive match, trims the tail, and then inserts at
        /// index 0.
        /// </summary>
        public void AddNotificationRecipient(List<string> list, string recipient)
        {
            list.RemoveAll(s => string.IsNullOrWhiteSpace(s));

            if (list.Contains(recipient))
            {
                list.RemoveAll(s => s == recipient);
            }

            // The size check runs before the insert, so the list grows to 16 and holds there. With
            // 16 entries, one is removed to leave 15 and the insert brings it back to 16.
            if (list.Count > 15)
            {
                list.Remove(list.Last());
            }

            // A blank recipient is not inserted, although blank entries were still removed above.
            if (!string.IsNullOrWhiteSpace(recipient))
            {
                list.Insert(0, recipient);
            }
        }

        public void AddUserInfoFilePath(string path)
        {
            // Trimming lets a path with surrounding spaces match its stored trimmed form; a null
            // path throws here.
            path = path.Trim();

            UserInfoFilePaths.RemoveAll(s => string.IsNullOrWhiteSpace(s));

            if (UserInfoFilePaths.Contains(path))
            {
                // Except yields distinct elements, so this also collapses any other repeated
                // paths. It replaces the list instance instead of changing the list in place.
                UserInfoFilePaths = UserInfoFilePaths.Except(new[] { path }).ToList();
            }

            // Same cap as for recipients: once the list reaches 16 paths it stays at 16 after each
            // insert.
            if (UserInfoFilePaths.Count > 15)
            {
                UserInfoFilePaths.Remove(UserInfoFilePaths.Last());
            }

            UserInfoFilePaths.Insert(0, path);
        }
    }
}
