namespace gardelio.Data
{
    /// <summary>
    /// The kinds of data source the program reads and writes. The files of the program name the
    /// same kind in several ways, so every name in use is a member, and the names of one kind are
    /// aliases of equal value. The first name of each kind is the one readers report as their type
    /// identification.
    /// </summary>
    public enum SourceDb
    {
        // Files
        CSV,
        FIXED,
        XLS,
        XLSX,
        DBF,
        XML,
        JSON,

        // Databases
        MSSQL,
        MYSQL,
        ORACLE,
        IBMDB2,
        POSTGRESQL,
        ODBC,
        OleUniversal,
        MSACCESS,
        TERADATA,
        SQLite,
        InterSystemsCache,
        MONGODB,
        HBASE,

        // Cloud, marketing and social sources
        SALESFORCE,
        SalesforcePardot,
        DYNAMICS_CRM,
        SUGARCRM,
        Hubspot,
        NetSuite,
        QuickBooks,
        ZohoCrm,
        Cognos,
        Outlook,
        EMAIL,
        FACEBOOK,
        TWITTER,

        // The program's own stores
        TABLEAU,
        Data,
        Filter,
        Selected,
        WordSmith,
        VelvinexResult,
        VelviNexProject,
        MicrosoftODBCDatabaseExcel,

        // Other names of the same kinds
        Csv = CSV, Text = CSV, TextFile = CSV, TextDelimited = CSV, CommaDelimitedFile = CSV, Delimited = CSV,
        FixedWidth = FIXED, TextFixed = FIXED, FixedWidthField = FIXED, FixedLength = FIXED, File = FIXED,
        Excel = XLS, Excel97 = XLS, MicrosoftExcel97 = XLS,
        Excel2007 = XLSX, MicrosoftExcel2007 = XLSX,
        Dbf = DBF, Dbase = DBF,
        Json = JSON,
        Sql = MSSQL, MsSql = MSSQL, MicrosoftSqlServer = MSSQL, SQLServer = MSSQL,
        MySql = MYSQL, MySQLDatabase = MYSQL, MySQL = MYSQL,
        Oracle = ORACLE, OracleDatabase = ORACLE,
        Db2 = IBMDB2, DB2 = IBMDB2, Db2AS400 = IBMDB2, IBMDb2Database = IBMDB2,
        PostgreSql = POSTGRESQL, Postgres = POSTGRESQL, Postgre = POSTGRESQL,
        Odbc = ODBC, MicrosoftODBCDatabase = ODBC,
        Ole = OleUniversal,
        Access = MSACCESS, Mdb = MSACCESS, MicrosoftAccess97 = MSACCESS, MicrosoftAccess2007 = MSACCESS,
        Teradata = TERADATA,
        MongoDb = MONGODB, mongoDb = MONGODB,
        Hbase = HBASE,
        Salesforce = SALESFORCE, SalesForce = SALESFORCE,
        DynamicsCrm = DYNAMICS_CRM, MSDynamicsCRM = DYNAMICS_CRM, CRMDynamics = DYNAMICS_CRM,
        SugarCrm = SUGARCRM,
        Email = EMAIL,
        Facebook = FACEBOOK,
        Twitter = TWITTER,
        Tableau = TABLEAU, tableau2 = TABLEAU, TableauExtract = TABLEAU,
        SavedTable = Data, TableauRdata = Data,
        Filtered = Filter
    }
}
