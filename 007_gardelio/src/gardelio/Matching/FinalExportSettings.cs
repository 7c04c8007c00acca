using System;
using System.Data;
using System.Linq;

namespace gardelio.Matching
{
    /// <summary>
    /// What the final export takes: which of the project's data sets it includes.
    /// </summary>
    public class FinalExportSettings : ICloneable
    {
        private const string IncludeColumn = "Include";

        /// <summary>One flag per data source of the project, in the project's order.</summary>
        public bool[] DataSetsToInclude { get; set; } = new bool[0];

        /// <summary>The settings as a table (one row per data set) for saving in a file.</summary>
        public DataTable ToTable()
        {
            var table = new DataTable("FinalExportSettings");
            table.Columns.Add(IncludeColumn, typeof(bool));
            foreach (var include in DataSetsToInclude)
                table.Rows.Add(include);
            return table;
        }

        /// <summary>The settings a table written by ToTable holds.</summary>
        public static FinalExportSettings FromTable(DataTable table)
        {
            return new FinalExportSettings
            {
                DataSetsToInclude = table.Rows.Cast<DataRow>().Select(r => r[IncludeColumn] is bool include && include).ToArray()
            };
        }

        public object Clone()
        {
            return new FinalExportSettings { DataSetsToInclude = (bool[])DataSetsToInclude.Clone() };
        }
    }
}
