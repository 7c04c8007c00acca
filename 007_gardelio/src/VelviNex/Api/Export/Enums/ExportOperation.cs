/*
 * Names the export operations as enum values, including three numbered final exports.
 */
namespace VelviNex.Api.Export.Enums
{
    public enum ExportOperation
    {
        Cleaned,
        Formatted,
        Matched,
        RowToRowMatch,
        FinalExport0,
        FinalExport1,
        FinalExport2
    }
}
