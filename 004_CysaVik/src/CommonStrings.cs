namespace CysaVik;

/// <summary>
/// Fixed texts of the SQL Server helpers (SQLServerInfo) and of the processing report
/// (ReportGenerator): SQL parts, schema names, separators and the HTML frame of the report mail.
/// </summary>
public static class CommonStrings
{
    // System databases that are not offered as targets (compared in lower case).
    public const string masterString = "master";
    public const string modelString = "model";
    public const string msdbStringLower = "msdb";
    public const string tempdbString = "tempdb";
    public const string SQLExpressDatabaseName = "sqlexpress";

    // Server\Instance
    public const string arrayLeftBracket = @"\";
    public const string mssqlserver = "MSSQLSERVER";
    public const string SQL_InstanceNames = @"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL";

    public const string Doppelpunkt = ": ";
    public const string Punkt = ".";
    public const string SingleSpace = " ";
    public const string SingleEqualsSign = "=";
    public const string AtChar = "@";
    public const string Ja = "Ja";
    public const string PreventNetworkProblemExceptionMessage = "PreventNetworkProblemExceptionMessage: ";

    // Schema collections of SqlConnection.GetSchema and their columns; TableName is also the
    // name of the table parameter of the statements below.
    public const string Tables = "Tables";
    public const string Databases = "Databases";
    public const string TableName = "TABLE_NAME";
    public const string TableType = "TABLE_TYPE";
    public const string BaseTable = "BASE TABLE";
    public const string databaseName = "database_name";

    public const string SELECT = "SELECT ";
    public const string FROM = " FROM ";
    public const string WHERE = " WHERE ";
    public const string COLUMN_NAME = "COLUMN_NAME";
    public const string INFORMATION_SCHEMA = "INFORMATION_SCHEMA";
    public const string COLUMNS = "COLUMNS";
    public const string TABLE_NAME = "TABLE_NAME";

    // Column identifiers and names of a table, as SQLServerTableManager stores them.
    public const string SELECTIdentifierColumnNameFROMColumnMapping =
        "SELECT [ColumnID], [ColumnName] FROM [AEP_ColumnInfo] WHERE [Tablename] = @" + TableName;

    // Whether a user table of that name exists.
    public const string SELECTObject_Id_FROM_sysobjects_WHERE_xtypeEqualsu_AND_id_EqualsObject_Id_NBS =
        "SELECT id FROM sysobjects WHERE xtype = 'U' AND id = OBJECT_ID(@" + TableName + ")";

    public static readonly ReportTexts Default = new ReportTexts();

    public class ReportTexts
    {
        public string ApplicationName => AppData.AppName;
        public string DateFormat => "yyyy-MM-dd";
        public string DateTimeFormat => "yyyy-MM-dd HH:mm";
        public string ExcelExtension => ".xlsx";
        public string EmailProcessed => string.Empty;
        public string ColorBackGroundRow => "#EEEEEE";
        public string HtmlReportStyle => "<html><body style=\"font-family: Segoe UI, Arial, sans-serif; font-size: 10pt;\">";
        public string HtmlReportTabelle => "<table border=\"0\" cellspacing=\"0\" cellpadding=\"3\">";
        public string HtmlReportTabelleEnde => "</table>";
        public string HtmlReportTabelleZeileStart => "<tr>";
        public string HtmlReportTabelleZeileEnde => "</tr>";
    }
}
