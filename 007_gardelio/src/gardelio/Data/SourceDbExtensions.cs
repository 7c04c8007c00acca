using System.Linq;

namespace gardelio.Data
{
    /// <summary>What a kind of data source allows as an export target.</summary>
    public static class SourceDbExtensions
    {
        /// <summary>A file the system can open once it is written.</summary>
        public static bool IsOpenable(this SourceDb sourceDb)
        {
            return new[] { SourceDb.CSV, SourceDb.FIXED, SourceDb.XLS, SourceDb.XLSX, SourceDb.DBF, SourceDb.XML, SourceDb.JSON }.Contains(sourceDb);
        }

        /// <summary>The databases the rows can be bulk loaded into (IReaderHelper.BulkCopyIsPossible).</summary>
        public static bool BulkCopyIsPossible(this SourceDb sourceDb)
        {
            return new[] { SourceDb.MSSQL, SourceDb.MYSQL, SourceDb.POSTGRESQL }.Contains(sourceDb);
        }

        /// <summary>The databases whose tables live in a schema.</summary>
        public static bool ChangeSchemeIsPossible(this SourceDb sourceDb)
        {
            return new[] { SourceDb.MSSQL, SourceDb.ORACLE, SourceDb.IBMDB2, SourceDb.POSTGRESQL }.Contains(sourceDb);
        }

        /// <summary>A worksheet, which holds a limited number of rows (VelviNex.Data.Helpers.ExcelHelper).</summary>
        public static bool HasRecordLimit(this SourceDb sourceDb)
        {
            return sourceDb == SourceDb.XLS || sourceDb == SourceDb.XLSX;
        }

        /// <summary>A CRM, whose objects are given rather than named by the user.</summary>
        public static bool IsCrm(this SourceDb sourceDb)
        {
            return new[] { SourceDb.SALESFORCE, SourceDb.SalesforcePardot, SourceDb.DYNAMICS_CRM, SourceDb.SUGARCRM, SourceDb.Hubspot, SourceDb.ZohoCrm, SourceDb.NetSuite }.Contains(sourceDb);
        }
    }
}
