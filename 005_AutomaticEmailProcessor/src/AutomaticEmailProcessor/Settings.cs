/*
 * Holds the application's persisted preferences: form and panel sizes, integer lists for the named
 * list views, recent notification recipients per outcome, the last backup folder, the log filter,
 * report settings and flags for catch-up processing and other options. Property initializers
 * supply the defaults of a fresh instance. The constructor sizes the profile settings form from
 * the primary screen, and GetFormDimension clamps a requested size to the screen.
 */
using CysaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using static System.ValueTuple;

namespace AutomaticEmailProcessor
{
    partial class Settings
    {
        public int MainFormWidth { get; set; } = 1500;
        public int MainFormHeight { get; set; } = 800;
        public int MainFormProfileAreaHeight { get; set; } = 280;
        public int LogFilterFormWidth { get; set; } = 825;
        public int LogFilterFormHeight { get; set; } = 480;
        public int PostponementsFormWidth { get; set; } = 1265;
        public int PostponementsFormHeight { get; set; } = 630;
        public int PostponementsProfileAreaWidth { get; set; } = 335;

        public List<int> lvProfiles { get; set; } = new List<int>();
        public List<int> lvProfilePostponements { get; set; } = new List<int>();
        public List<int> lvProfilePostponementsForm { get; set; } = new List<int>();

        /// <summary>
        /// Each list is kept most-recent-first by AddNotificationRecipient.
        /// </summary>
        public List<string> NotificationRecipientsOnSuccess { get; set; } = new List<string>();
        public List<string> NotificationRecipientsOnError { get; set; } = new List<string>();
        public List<string> NotificationRecipientsOnNoMatch { get; set; } = new List<string>();
        public List<string> NotificationRecipientsOnMissingAttachments { get; set; } = new List<string>();

        public string LastBackupDirectory { get; set; } = string.Empty;
        public DateTime LastTimeTypeLibErrorReported { get; set; } = DateTime.MinValue;

        public bool SelectDuplicatedProfile { get; set; } = true;

        public bool ShowMatchesOnly { get; set; } = true;
        public bool CatchUpSendNotifications { get; set; } = true;

        public LogFilter LogFilter { get; set; } = new LogFilter();
        public ReportSettings ReportSettings { get; set; } = new ReportSettings();

        public Settings()
        {
            // Sizes the profile settings form to 80% of the primary screen's working-area height
            // with a 3:2 width; e.g. a working height of 1000 gives 800 high by 1200 wide. Load
            // replaces these with 90% values after a successful read.
            ProfileSettingsFormHeight = Convert.ToInt32(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height * 0.8f);
            ProfileSettingsFormWidth = Convert.ToInt32(ProfileSettingsFormHeight * 1.5f);
        }

        public int ProfileSettingsFormWidth { get; set; }
        public int ProfileSettingsFormHeight { get; set; }
        public bool MessageDisplayedPlaceholdersNotSupported { get; set; }
        public bool MessageDisplayedForSubjectPrefix { get; set; }
        public bool OpenDuplicatedProfile { get; set; }
        public bool SelectMatches { get; set; }
        public bool CatchUpSendAutoReplies { get; set; }
        public bool CatchUpIgnorePreviouslySuccessfullyProcessedItems { get; set; }
        public bool CatchUpIgnoreItemsWithPreviousErrors { get; set; }

        public bool CatchUpIgnoreProfilesWithActivePostponements { get; set; }

        public bool CatchUpIgnorePostponements { get; set; }

        /// <summary>
        /// Set to true only by Load when reading succeeded; stays false on a fresh instance.
        /// </summary>
        public bool SuccessfullyLoaded { get; set; }

        public static (int, int) GetFormDimension(int width, int height)
        {
            // Caps the requested size at the bounds of the screen containing the origin, keeping
            // 20 pixels of height spare; e.g. 1500 by 800 on a 1366 by 768 screen gives (1366,
            // 748).
            int formWidth = Math.Min(width, System.Windows.Forms.Screen.GetBounds(new System.Drawing.Point(0, 0)).Width);
            int formHeight = Math.Min(height, System.Windows.Forms.Screen.GetBounds(new System.Drawing.Point(0, 0)).Height - 20);

            return (formWidth, formHeight);
        }
    }
}
