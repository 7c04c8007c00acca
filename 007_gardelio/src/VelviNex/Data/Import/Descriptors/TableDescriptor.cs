using System.Data;
using gardelio.Data;

namespace VelviNex.Data.Import.Descriptors
{
    /// <summary>
    /// One table of a source as the import wizard offers it: whether it is picked, the alias it is
    /// imported under, its columns and a preview of its first rows once it has been read, and what
    /// went wrong reading it. The wizard's grid shows the public properties as its columns.
    /// </summary>
    public class TableDescriptor
    {
        public bool Selected { get; set; }

        /// <summary>The type of the source the table comes from.</summary>
        public string Type { get; set; }

        public string Name { get; set; }

        public string Schema { get; set; }

        /// <summary>The file or connection the table comes from; the wizard groups its tables by it.</summary>
        public string Source { get; set; }

        public string Alias { get; set; }

        /// <summary>The first rows of the table; null until the table is read.</summary>
        public DataTable Preview { get; set; }

        /// <summary>The columns of the table; null until the table is read.</summary>
        public Fields Fields { get; set; }

        public string ImportIssues { get; set; }

        /// <summary>The reader configuration that reads this table.</summary>
        public ReaderConfiguration Configuration { get; set; }

        public bool ImportedSuccessfully { get; set; }
    }
}
