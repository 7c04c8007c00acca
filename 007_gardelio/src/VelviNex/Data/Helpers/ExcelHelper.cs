using gardelio.Data;

namespace VelviNex.Data.Helpers
{
    /// <summary>The number of records a worksheet takes below its header row.</summary>
    public static class ExcelHelper
    {
        /// <summary>65 535 records for an .xls worksheet, 1 048 575 for .xlsx; no limit for other kinds.</summary>
        public static int GetRecordLimit(SourceDb sourceDb)
        {
            switch (sourceDb)
            {
                case SourceDb.XLS:
                    return 65535;
                case SourceDb.XLSX:
                    return 1048575;
                default:
                    return int.MaxValue;
            }
        }

        public static string GetRecordLimitMessage(SourceDb sourceDb)
        {
            return string.Format("A {0} worksheet takes at most {1:N0} records.", sourceDb, GetRecordLimit(sourceDb));
        }
    }
}
