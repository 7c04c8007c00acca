namespace gardelio.Data
{
    /// <summary>
    /// The columns a reader configuration is stored under in a data-sources table (a project's
    /// sources, a scheduled task's export target).
    /// </summary>
    public static class DataSourceFieldNames
    {
        public const string DataSourceType = "DataSourceType";
        public const string FileName = "FileName";
        public const string TableName = "TableName";
        public const string SchemaName = "SchemaName";
        public const string SelectCmd = "SelectCmd";
        public const string ConfigurationString = "ConfigurationString";
        public const string TableAlias = "TableAlias";
        public const string OriginalTableName = "OriginalTableName";
        public const string UntemplatedFileName = "UntemplatedFileName";
        public const string UntemplatedTableName = "UntemplatedTableName";
        public const string ColumnsSettings = "ColumnsSettings";
    }
}
