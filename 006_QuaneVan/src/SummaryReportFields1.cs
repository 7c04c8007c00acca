namespace QuaneVan
{
    /// <summary>
    /// The columns of a summary report table.
    /// </summary>
    public enum SummaryReportFields1
    {
        /// <summary>
        /// These names are the required column names, and their declaration order decides which
        /// ones are checked.
        /// </summary>
        DataSourceName = 0,
        TotalRecords = 1,
        RecordsA = 2,
        RecordsB = 3,
        RecordsC = 4,
        PercentA = 5,
        PercentB = 6,
        PercentC = 7,
        CountABC = 8,
    }
}
