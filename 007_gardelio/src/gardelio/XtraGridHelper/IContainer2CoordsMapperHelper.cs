using System;

namespace gardelio.XtraGridHelper
{
    /// <summary>Finding things in a table seen by row and column index.</summary>
    public static class IContainer2CoordsMapperHelper
    {
        /// <summary>The index of the first column of that name (case ignored); -1 when there is none or no table.</summary>
        public static int GetColumnIndex(string columnName, IContainer2CoordsMapper table)
        {
            if (table == null)
            {
                return -1;
            }

            for (int i = 0; i < table.ColumnCount; i++)
            {
                if (string.Equals(table.GetColumnName(i), columnName, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
