/*
 * Decides whether an export column or field belongs to the system: column names are matched
 * against a fixed list, and field tags are checked by their score and threshold flags.
 */
using System.Linq;

namespace gardelio.EngineGUI.ResultControls.Final_Export
{
    public static class FinalExportHelper
    {
        internal static bool IsSystemColumn(string colName)
        {
            // The match is exact and case-sensitive, so "group id" is not a system column.
            return (new[] { "Group ID", "Data source", "Data source name", "Record", "Master", "Selected", "Not duplicate", "MDs" }).Contains(colName);
        }

        internal static bool IsSystemField(gardelio.Matching.FieldTag fieldTag)
        {
            return fieldTag.IsScoreCol || fieldTag.IsDefTotalScore || fieldTag.IsGroupScoreCol || fieldTag.IsIndividualFieldScore || fieldTag.IsThresholdIndicator || fieldTag.IsTotalScore;
        }
    }
}
