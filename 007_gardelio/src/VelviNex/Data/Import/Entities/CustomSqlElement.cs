using System.Data;
using System.Data.Common;
using gardelio.Data;
using VelviNex.Data.Import.Descriptors;

namespace VelviNex.Data.Import.Entities
{
    /// <summary>
    /// A custom query on a database source: its text, the name it is imported under, and, once it
    /// has run, its result's columns and first rows.
    /// </summary>
    public class CustomSqlElement
    {
        private const string PasswordMask = "*****";

        public bool Include { get; set; }

        /// <summary>The name the query's result is imported under.</summary>
        public string Name { get; set; }

        public string CustomSql { get; set; }

        /// <summary>The first rows of the result; null until the query has run.</summary>
        public DataTable PreviewTable { get; set; }

        /// <summary>The result as a table to import; ImportedSuccessfully tells whether the query ran.</summary>
        public TableDescriptor CustomSqlTable { get; set; }

        /// <summary>The configuration of the source the query runs on.</summary>
        public ReaderConfiguration Configuration { get; set; }

        public string ConfigurationString
        {
            get { return Configuration?.ConfigurationString; }
        }

        /// <summary>The connection string with its password masked, as the wizard shows it.</summary>
        public string SecureConfigurationString
        {
            get
            {
                var builder = new DbConnectionStringBuilder();
                try
                {
                    builder.ConnectionString = ConfigurationString ?? string.Empty;
                }
                catch (System.ArgumentException)
                {
                    return ConfigurationString;
                }
                foreach (var key in new[] { "password", "pwd" })
                {
                    if (builder.ContainsKey(key))
                        builder[key] = PasswordMask;
                }
                return builder.ConnectionString;
            }
        }
    }
}
