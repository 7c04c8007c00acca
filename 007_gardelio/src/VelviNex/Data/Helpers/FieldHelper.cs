using System;
using System.Linq;

namespace VelviNex.Data.Helpers
{
    /// <summary>Rules for the names imported columns are given.</summary>
    public static class FieldHelper
    {
        /// <summary>The columns the matching results add to a source's columns.</summary>
        private static readonly string[] ReservedNames = { "Group ID", "Data source", "Data source name", "Record", "Master", "Selected", "Not duplicate", "MDs" };

        /// <summary>Whether a column name (in any case) is one the matching results use themselves; message tells why.</summary>
        public static bool IsFieldNameReserved(string name, out string message)
        {
            var reserved = ReservedNames.Any(n => string.Equals(n, (name ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase));
            message = reserved ? "The name '" + name + "' is used by the matching results." : string.Empty;
            return reserved;
        }
    }
}
