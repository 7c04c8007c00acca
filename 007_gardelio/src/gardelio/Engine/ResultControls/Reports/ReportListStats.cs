using System;

namespace gardelio.Engine.ResultControls.Reports
{
    /// <summary>
    /// The figures of one saved summary report, as its row in the report history. A struct: the
    /// match report fills a field of this type without creating it first.
    /// </summary>
    public struct ReportListStats
    {
        public string ProjectName;
        public int DataSourceCount;
        public int MatchDefinitionCount;
        public int RecordCount;
        public TimeSpan Duration;
        public DateTime FinishTime;

        /// <summary>The saved report document the history row opens and deletes.</summary>
        public string ReportPath;
    }
}
