/*
 * Supplies the nodes of a profile settings navigation tree: category nodes that show a base label
 * with an optional count, and task nodes that wrap a TaskSettings object. A task node builds a
 * localized label from its task type, with its own wording for flag tasks and the file format
 * added for save-email tasks, and shows a "*" indicator while the task is active. It subscribes to
 * the settings' ActiveChanged event and, for save-email tasks, to FileFormatChanged, so the
 * indicator and label follow edits. Dispose must be called to detach these handlers, because the
 * settings object's events keep references to the node.
 */
using System;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using CommunityToolkit.Mvvm.ComponentModel;

namespace AutomaticEmailProcessor.ViewModels
{
    /// <summary>
    /// Category node for the profile settings navigation tree.
    /// </summary>
    public partial class ProfileSettingsCategoryViewModel : ViewModelBase
    {
        [ObservableProperty]
        private string _displayName;

        /// <summary>
        /// The label is stored twice: BaseName keeps the unchanged text, so later SetCount calls
        /// rebuild from it instead of adding a count to a label that already has one.
        /// </summary>
        public ProfileSettingsCategoryViewModel(string key, string displayName)
        {
            Key = key;
            BaseName = displayName;
            DisplayName = displayName;
        }

        public string Key { get; }
        public string BaseName { get; }

        public void SetCount(int count)
        {
            // For example, base "Tasks" with count 3 becomes "Tasks (3)", while a count of zero or
            // below restores the plain base name.
            DisplayName = count > 0 ? $"{BaseName} ({count})" : BaseName;
        }

        public override string ToString() => DisplayName;
    }

    /// <summary>
    /// Task node displayed in the profile settings navigation tree.
    /// </summary>
    public partial class ProfileSettingsTaskViewModel : ViewModelBase, IDisposable
    {
        [ObservableProperty]
        private string _displayName;

        [ObservableProperty]
        private string _activeIndicator;

        /// <summary>
        /// Kept as fields so Dispose can remove the same delegate instances that the constructor
        /// added.
        /// </summary>
        private readonly EventHandler _activeChangedHandler;
        private readonly EventHandler _formatChangedHandler;

        public ProfileSettingsTaskViewModel(TaskSettings taskSettings)
        {
            TaskSettings = taskSettings;
            DisplayName = BuildDisplayName();
            // RefreshDisplayName sets only ActiveIndicator, so this call sets up the active
            // marker, not the label.
            RefreshDisplayName();
            _activeChangedHandler = (_, _) => RefreshDisplayName();
            TaskSettings.ActiveChanged += _activeChangedHandler;

            // Only save-email settings get the format handler; for other types it stays null,
            // which Dispose checks before it unsubscribes.
            if (taskSettings is TaskSettingsSaveEmail saveEmail)
            {
                _formatChangedHandler = (_, _) => DisplayName = BuildDisplayName();
                saveEmail.FileFormatChanged += _formatChangedHandler;
            }
        }

        public TaskSettings TaskSettings { get; }

        public TaskType TaskType => TaskSettings.GetTaskType();

        private string BuildDisplayName()
        {
            if (TaskSettings is TaskSettingsFlagEmail flagEmailTask)
            {
                // If either SetFlag or MarkAsTask is true, the mark-message label is used; the
                // remove-flag label is used only when both are false.
                return flagEmailTask.SetFlag || flagEmailTask.MarkAsTask
                    ? UIStrings.PS_NachrichtKennzeichnen
                    : UIStrings.PS_FlaggeEntfernen;
            }

            var baseName = GetDefaultDisplayName(TaskSettings.GetTaskType());

            if (TaskSettings is TaskSettingsSaveEmail saveEmailTask)
                return $"{baseName} ({saveEmailTask.FileFormat})";

            return baseName;
        }

        public void RefreshDisplayName()
        {
            ActiveIndicator = TaskSettings.Active ? "*" : string.Empty;
        }

        public void Dispose()
        {
            if (TaskSettings != null && _activeChangedHandler != null)
                TaskSettings.ActiveChanged -= _activeChangedHandler;

            if (TaskSettings is TaskSettingsSaveEmail saveEmailTask && _formatChangedHandler != null)
                saveEmailTask.FileFormatChanged -= _formatChangedHandler;
        }

        public static string GetDefaultDisplayName(TaskType type)
        {
            // Task types without a mapping fall back to the enum member's name, so they still get
            // a label.
            return type switch
            {
                TaskType.SaveAttachments => UIStrings.PS_AnhaengeSpeichern,
                TaskType.SaveEmail => UIStrings.PS_EMailSpeichern,
                TaskType.PrintMessage => UIStrings.PS_NachrichtDrucken,
                TaskType.PrintAttachments => UIStrings.PS_AnhaengeDrucken,
                TaskType.Reply => UIStrings.PS_Antworten,
                TaskType.Download => UIStrings.PS_Herunterladen,
                TaskType.SaveToDatabase => UIStrings.PS_InDatenbankSpeichern,
                TaskType.Confirm => UIStrings.PS_Bestaetigen,
                TaskType.SetCategory => UIStrings.PS_KategorieSetzen,
                TaskType.MarkAsRead => UIStrings.PS_AlsGelesenMarkieren,
                TaskType.AddSubjectPrefix => UIStrings.PS_BetreffPraefixHinzufuegen,
                TaskType.SendReadReceipt => UIStrings.PS_AngefragteLesebestaetigungSenden,
                TaskType.DeleteEmail => UIStrings.PS_EmailLoeschen,
                TaskType.MoveEmail => UIStrings.PS_EmailVerschieben,
                TaskType.CopyEmail => UIStrings.PS_EmailKopieren,
                TaskType.Forward => UIStrings.PS_EmailWeiterleiten,
                _ => type.ToString()
            };
        }

        public override string ToString() => DisplayName;
    }
}
