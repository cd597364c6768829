/*
 * Save-email record holding the destination path and the chosen file format; its log detail is the
 * path, with null shown as an empty string.
 */
namespace CysaVik {
    public class TaskDataSaveEmail : TaskData {
        private string _DestinationPath = string.Empty;
        /// <summary>
        /// Holds the enum's default value until it is set, and it never appears in the log text.
        /// </summary>
        private TaskSettingsSaveEmail.EmailFileFormat _FileFormat;

        public TaskDataSaveEmail() {}

        public string DestinationPath {
            get => _DestinationPath;
            set => _DestinationPath = value;
        }

        public TaskSettingsSaveEmail.EmailFileFormat FileFormat {
            get => _FileFormat;
            set => _FileFormat = value;
        }

        protected override string GetLogCaption() => SharedGlobalStrings.LogEmailGespeichert;

        protected override string GetLogDetail() => DestinationPath ?? string.Empty;
    }
}
