/*
 * Names summary report fields: data source, totals, and lettered record counts and percentages.
 */
namespace gardelio.FuzzyDups
{
    public enum SummaryReportFields
    {
        DataSourceName,
        TotalRecords,
        RecordsA,
        RecordsB,
        RecordsC,
        PercentA,
        PercentB,
        PercentC,
        GroupsABC,
        RecordsABC
    }
}
