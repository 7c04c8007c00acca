using System.Collections.Generic;
using gardelio.Data;
using VelviNex.Data.Import.Entities;

namespace VelviNex.Data.Import.Descriptors
{
    /// <summary>
    /// A file or connection chosen in the import wizard: its tables, and for a database the
    /// custom query that can be run on it.
    /// </summary>
    public class SourceDescriptor
    {
        public SourceDescriptor()
        {
            Tables = new List<TableDescriptor>();
        }

        public SourceDb SourceType { get; set; }

        /// <summary>The file name, or the connection, of the source.</summary>
        public string Source { get; set; }

        public List<TableDescriptor> Tables { get; private set; }

        /// <summary>Whether a custom query can be run on the source (databases).</summary>
        public bool AllowCustomSql
        {
            get { return CustomSqlItem != null; }
        }

        /// <summary>The custom query of the source; null when it allows none.</summary>
        public CustomSqlElement CustomSqlItem { get; set; }
    }
}
