/*
 * Holds where and how items are stored in a database: the DBMS type plus SQL Server settings.
 * SQLServer is the only enum member and has value 0, so a new instance defaults to it.
 */
namespace CysaVik
{
    public class DBStorageOptions
    {
        public enum DBMSTypes
        {
            SQLServer = 0,
        }

        DBStorageOptions.DBMSTypes dbms;
        /// <summary>
        /// Starts as a new instance, so the getter returns non-null until a caller assigns null.
        /// </summary>
        SQLServerSettings sqlServerSettings = new SQLServerSettings() ;

        public DBStorageOptions.DBMSTypes DBMS
        {
            get
            {
                return this.dbms;
            }

            set
            {
                this.dbms = value;
            }
        }

        public SQLServerSettings SQLServerSettings
        {
            get
            {
                return this.sqlServerSettings;
            }

            set
            {
                this.sqlServerSettings = value;
            }
        }
    }
}
