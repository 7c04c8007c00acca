/*
 * Builds export table names from a base name, a suffix for the kind of data and, for transformed
 * or profile data, a cleaned data source name. GetTableName returns the long form for any target
 * except Oracle. For Oracle it tries four forms in order: long suffix, short suffix, then each of
 * those again with the base name truncated. It returns the first form that fits the 30-character
 * cap and throws if none fits.
 */
using gardelio.Data;
using gardelio.Helpers;
using System;
using System.Linq;
using System.Text;

namespace gardelio.SchedulerNamespace
{
    public class ExportHelper
    {
        /// <summary>
        /// Types of data produced during Export
        /// </summary>
        public enum ExportDataType
        {
            /// <summary>
            /// The integer value of each member indexes c_SuffixesLong and c_SuffixesShort, so
            /// these first five members must keep the same order as those arrays.
            /// </summary>
            Final,
            Groups,
            Pairs,
            Transformed,
            Profile,
            Report
        }

        /// <summary>
        /// GetTableName applies this cap only when the target is SourceDb.Oracle.
        /// </summary>
        private const int c_oracleMaxTableNameLength = 30;

        private const string c_finalSuffixLong = "_final";          // Final
        private const string c_finalSuffixShort = "_f";          // Final
        private const string c_groupsSuffixLong = "_groups";        // Groups
        private const string c_groupsSuffixShort = "_g";        // Groups
        private const string c_pairsSuffixLong = "_pairs";         // Pairs
        private const string c_pairsSuffixShort = "_p";         // Pairs
        private const string c_transformedSuffixLong = "_transformed_";    // Transformed Data
        private const string c_transformedSuffixShort = "_t_";    // Transformed Data
        private const string _profileSuffixLong = "_profile_";         // Data for profiling
        private const string _profileSuffixShort = "_d_";         // Data for profiling

        /// <summary>
        /// Indexed by (int)ExportDataType, so entry order must match the enum.
        /// </summary>
        static string[] c_SuffixesLong = new string[]
        {
            c_finalSuffixLong, 
            c_groupsSuffixLong, 
            c_pairsSuffixLong, 
            c_transformedSuffixLong, 
            _profileSuffixLong
        };

        /// <summary>
        /// Uses the same index order as c_SuffixesLong, with two- or three-character suffixes that
        /// are tried when the long form is too long for Oracle.
        /// </summary>
        static string[] c_SuffixesShort = new string[]
        {
            c_finalSuffixShort, 
            c_groupsSuffixShort, 
            c_pairsSuffixShort, 
            c_transformedSuffixShort, 
            _profileSuffixShort
        };

        public static int OracleMaxTableNameLength
        {
            get { return c_oracleMaxTableNameLength; }
        }

        /// <summary>
        /// Joins the base name, the long suffix and, only for Transformed or Profile, the data
        /// source name; no length check is made here.
        /// </summary>
        private static string GetLongTableName(ExportDataType dataType, string memTableName, string dataSourceName = null)
        {
            var sb = new StringBuilder();

            sb.Append(memTableName);
            sb.Append(c_SuffixesLong[(int)dataType]);

            if (dataType == ExportDataType.Transformed || dataType == ExportDataType.Profile)
                sb.Append(dataSourceName);

            return sb.ToString();
        }

        private static string GetShortTableName(ExportDataType dataType, string memTableName, string dataSourceName = null)
        {
            var sb = new StringBuilder();

            sb.Append(memTableName);
            sb.Append(c_SuffixesShort[(int)dataType]);

            if (dataType == ExportDataType.Transformed || dataType == ExportDataType.Profile)
                sb.Append(dataSourceName);

            return sb.ToString();
        }

        /// <summary>
        /// Shortens the base name so that base, suffix and data source name together total 30
        /// characters, but only when that leaves more than 4 characters for the base. Otherwise the
        /// base stays whole and the caller's length check rejects the result. Example: a
        /// 40-character base with Final gives 30-6-0 = 24, so 24 characters plus "_final" make
        /// exactly 30.
        /// </summary>
        private static string GetCutLongTableName(ExportDataType dataType, string memTableName, string dataSourceName = null)
        {
            var sb = new StringBuilder();
            sb.Append(c_SuffixesLong[(int)dataType]);
            int suffixLength = sb.Length;
            int ourDataSourceNameLength = dataSourceName?.Length ?? 0;

            sb.Clear();
            // GetTableName calls this only after the short form has failed, so the base is already
            // longer than this budget and Substring stays in range.
            int maxTableNameLength = ((c_oracleMaxTableNameLength - suffixLength - ourDataSourceNameLength > 4) ? (c_oracleMaxTableNameLength - suffixLength - ourDataSourceNameLength) : memTableName.Length);
            sb.Append(memTableName.Substring(0, maxTableNameLength));

            sb.Append(c_SuffixesLong[(int)dataType]);

            if (dataType == ExportDataType.Transformed || dataType == ExportDataType.Profile)
                sb.Append(dataSourceName);

            return sb.ToString();
        }

        /// <summary>
        /// Same truncation with the short suffix. Example: Transformed with a 20-character data
        /// source name gives a long budget of 30-13-20 = -3, so the cut long form keeps the whole
        /// base and fails. Here the budget is 30-3-20 = 7, giving 7 base characters, "_t_" and 20
        /// characters, which is 30.
        /// </summary>
        private static string GetCutShortTableName(ExportDataType dataType, string memTableName, string dataSourceName)
        {
            var sb = new StringBuilder();
            sb.Append(c_SuffixesShort[(int)dataType]);
            int suffixLength = sb.Length;
            int ourDataSourceNameLength = dataSourceName?.Length ?? 0;

            sb.Clear();
            int maxTableNameLength = ((c_oracleMaxTableNameLength - suffixLength - ourDataSourceNameLength > 4) ? (c_oracleMaxTableNameLength - suffixLength - ourDataSourceNameLength) : memTableName.Length);
            sb.Append(memTableName.Substring(0, maxTableNameLength));

            sb.Append(c_SuffixesShort[(int)dataType]);

            if (dataType == ExportDataType.Transformed || dataType == ExportDataType.Profile)
                sb.Append(dataSourceName);

            return sb.ToString();
        }

        /// <summary>
        /// Returns the first candidate name that the target can hold; only Oracle is limited.
        /// </summary>
        public static string GetTableName(SourceDb dataSourceType, ExportDataType dataType, string memTableName, string dataSourceName = null)
        {
            // Replaces each character of the data source name that is not a letter or digit with
            // '_', so "sales-eu.csv" becomes "sales_eu_csv".
            if (!String.IsNullOrEmpty(dataSourceName))
                dataSourceName = new string(dataSourceName.ToCharArray().Select(c => char.IsLetterOrDigit(c) ? c : '_').ToArray());

            // Transformed and Profile names end with the data source name, so a null one is
            // rejected.
            if (dataType == ExportDataType.Transformed && dataSourceName == null)
                throw new ArgumentException("If you choose ExportDataType.Transformed, you must provide dataSourceName.");

            if (dataType == ExportDataType.Profile && dataSourceName == null)
                throw new ArgumentException("If you choose ExportDataType.Profile, you must provide dataSourceName.");

            var veryLongName = GetLongTableName(dataType, memTableName, dataSourceName);

            // Non-Oracle targets get the long form whatever its length.
            if ((dataSourceType != SourceDb.Oracle) || (veryLongName.Length <= c_oracleMaxTableNameLength))
                return veryLongName;

            // Example: a 26-character base with Final is 32 characters in long form but 28 in
            // short form, so the short form is returned.
            var shortName = GetShortTableName(dataType, memTableName, dataSourceName);
            if (shortName.Length <= c_oracleMaxTableNameLength)
                return shortName;

            var cutLongName = GetCutLongTableName(dataType, memTableName, dataSourceName);
            if (cutLongName.Length <= c_oracleMaxTableNameLength)
                return cutLongName;

            var cutShortName = GetCutShortTableName(dataType, memTableName, dataSourceName);
            if (cutShortName.Length <= c_oracleMaxTableNameLength)
                return cutShortName;

            // Reached when even the truncated forms are longer than 30 characters, such as when
            // the data source name alone nearly fills the limit.
            throw new ArgumentException("Failed to create table name. The names are too long.");
        }
    }
}
