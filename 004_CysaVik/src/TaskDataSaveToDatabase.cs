/*
 * Database-save record naming the server, database and table written to; the log line uses a fixed
 * caption and the table as its detail.
 */
using CysaVik;

namespace CysaVik {
    public class TaskDataSaveToDatabase : TaskData {
        private string _ServerName = string.Empty;
        private string _DatabaseName = string.Empty;
        private string _TableName = string.Empty;

        public TaskDataSaveToDatabase() {}

        public string ServerName {
            get => _ServerName;
            set => _ServerName = value;
        }

        public string DatabaseName {
            get => _DatabaseName;
            set => _DatabaseName = value;
        }

        public string TableName {
            get => _TableName;
            set => _TableName = value;
        }

        protected override string GetLogCaption() => SharedGlobalStrings.LogDBEintragErzeugt;

        /// <summary>
        /// Server and database names stay out of the detail, and a null table name gives an empty
        /// string.
        /// </summary>
        protected override string GetLogDetail() => TableName ?? string.Empty;
    }
}
