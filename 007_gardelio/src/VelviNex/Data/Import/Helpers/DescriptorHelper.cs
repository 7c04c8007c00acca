using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using gardelio.Data;
using gardelio.Helpers;
using VelviNex.Data.Import.Descriptors;
using VelviNex.Data.Import.Entities;

namespace VelviNex.Data.Import.Helpers
{
    /// <summary>
    /// Builds the import wizard's descriptors from readers: the tables a source offers, their
    /// columns and preview rows, and the result of a custom query; and the rules for the names
    /// tables are imported under.
    /// </summary>
    public static class DescriptorHelper
    {
        /// <summary>How many rows a preview shows.</summary>
        public const int PreviewRowCount = 100;

        private const string ReadingTablesMessage = "Reading tables";

        private static readonly char[] InvalidNameSymbols = Path.GetInvalidFileNameChars().Union(Path.GetInvalidPathChars()).ToArray();

        /// <summary>Raised before a source's tables are listed.</summary>
        public static event Action OnBeforeProgress;

        /// <summary>Raised when a source's tables have been listed.</summary>
        public static event Action OnAfterProgress;

        /// <summary>Asked between tables; true stops the listing, keeping the tables listed so far.</summary>
        public static Func<bool> IsCanceled;

        /// <summary>
        /// The source a reader is connected to, with one descriptor per table it offers (a single
        /// one for a one-table source). The tables are not read yet; RefillTableDescriptor reads
        /// them. A database source also gets a custom query.
        /// </summary>
        public static SourceDescriptor CreateSourceDescriptorFromReader(IReader reader, DataEvents.ProgressDelegate onProgress)
        {
            OnBeforeProgress?.Invoke();
            try
            {
                var configuration = reader.GetConfiguration();
                var descriptor = new SourceDescriptor
                {
                    SourceType = SourceDbHelper.GetDbTypeFromTypeIdentification(reader.TypeIdentification),
                    Source = DescribeSource(configuration)
                };

                var tables = reader.GetTables();
                if (tables == null)
                {
                    descriptor.Tables.Add(CreateTableDescriptor(descriptor, configuration, configuration.SchemaName,
                        string.IsNullOrEmpty(configuration.TableName) ? Path.GetFileNameWithoutExtension(configuration.FileName) : configuration.TableName));
                }
                else
                {
                    for (var i = 0; i < tables.Rows.Count; i++)
                    {
                        if (IsCanceled != null && IsCanceled())
                            break;
                        var row = tables.Rows[i];
                        descriptor.Tables.Add(CreateTableDescriptor(descriptor, configuration,
                            Convert.ToString(row[TableListColumns.Schema]), Convert.ToString(row[TableListColumns.Name])));
                        onProgress?.Invoke(i + 1, ReadingTablesMessage, "tables", string.Empty, tables.Rows.Count);
                    }
                }

                if (reader is DbHelper)
                {
                    descriptor.CustomSqlItem = new CustomSqlElement
                    {
                        Name = "Custom SQL",
                        CustomSql = string.Empty,
                        Configuration = CopyConfiguration(configuration, configuration.SchemaName, null),
                        CustomSqlTable = new TableDescriptor { Type = configuration.DataSourceTypeDescription, Source = descriptor.Source, ImportIssues = string.Empty }
                    };
                }
                return descriptor;
            }
            finally
            {
                OnAfterProgress?.Invoke();
            }
        }

        /// <summary>A source that could not be opened: one table that cannot be imported, whose issue is the error.</summary>
        public static SourceDescriptor CreateErroneousDescriptor(SourceDb sourceType, string fileName, string error)
        {
            var descriptor = new SourceDescriptor { SourceType = sourceType, Source = fileName };
            descriptor.Tables.Add(new TableDescriptor
            {
                Type = sourceType.ToString(),
                Name = Path.GetFileNameWithoutExtension(fileName),
                Source = fileName,
                Fields = new Fields(),
                ImportIssues = error,
                ImportedSuccessfully = false
            });
            return descriptor;
        }

        /// <summary>
        /// Gives every table without an alias its name as alias, numbered ("Orders_2") where that
        /// name is taken by a source of the project, a custom query or an earlier table. Names
        /// compare without case.
        /// </summary>
        public static void UpdateTableAliases(List<TableDescriptor> tables, List<SourceDescriptor> descriptors, IEnumerable<string> projectSources)
        {
            var taken = new HashSet<string>(projectSources.Select(s => s.ToUpper()));
            foreach (var descriptor in descriptors.Where(d => !string.IsNullOrEmpty(d.CustomSqlItem?.Name)))
                taken.Add(descriptor.CustomSqlItem.Name.ToUpper());
            foreach (var table in tables.Where(t => !string.IsNullOrEmpty(t.Alias)))
                taken.Add(table.Alias.ToUpper());

            foreach (var table in tables.Where(t => string.IsNullOrEmpty(t.Alias)))
            {
                var alias = ValidName(table.Name);
                for (var i = 2; taken.Contains(alias.ToUpper()); i++)
                    alias = ValidName(table.Name) + "_" + i;
                table.Alias = alias;
                taken.Add(alias.ToUpper());
            }
        }

        /// <summary>
        /// Reads a table that has not been read yet: its columns and, with withPreview, its first
        /// rows. A table that cannot be read is marked so, with the reason as its issue. A table
        /// read before keeps its columns, so the choice of columns made in the wizard stays.
        /// </summary>
        public static void RefillTableDescriptor(TableDescriptor tableDescriptor, bool withPreview)
        {
            if (tableDescriptor?.Configuration == null || (tableDescriptor.Fields != null && (!withPreview || tableDescriptor.Preview != null)))
                return;

            var reader = IReaderHelper.CreateReader(tableDescriptor.Configuration, out var error);
            if (reader == null)
            {
                MarkFailed(tableDescriptor, error);
                return;
            }
            try
            {
                reader.ReadTable(tableDescriptor.Configuration, true);
                FillFromReader(tableDescriptor, reader, withPreview);
            }
            catch (Exception ex)
            {
                MarkFailed(tableDescriptor, ex.Message);
            }
            finally
            {
                reader.Disconnect();
            }
        }

        /// <summary>
        /// Whether a name cannot be a file name (a table is stored in files of its name); symbol
        /// is the first symbol that is not allowed.
        /// </summary>
        public static bool IsInvalidWinName(string name, out char symbol)
        {
            symbol = ' ';
            var index = (name ?? string.Empty).IndexOfAny(InvalidNameSymbols);
            if (index < 0)
                return false;
            symbol = name[index];
            return true;
        }

        /// <summary>
        /// Runs a custom query on its source: on success its result's columns and first rows,
        /// otherwise the error as its issue. Returns whether the query ran.
        /// </summary>
        public static bool RunCustomScript(CustomSqlElement element)
        {
            var table = element.CustomSqlTable ?? (element.CustomSqlTable = new TableDescriptor());
            table.Configuration = CopyConfiguration(element.Configuration, element.Configuration.SchemaName, element.Name);
            table.Configuration.SelectCmd = element.CustomSql;
            table.Name = element.Name;
            table.Preview = null;

            var reader = IReaderHelper.CreateReader(table.Configuration, out var error);
            if (reader == null)
            {
                MarkFailed(table, error);
            }
            else
            {
                try
                {
                    reader.ExecuteReader(element.CustomSql, true);
                    FillFromReader(table, reader, true);
                }
                catch (Exception ex)
                {
                    MarkFailed(table, ex.Message);
                }
                finally
                {
                    reader.Disconnect();
                }
            }
            element.PreviewTable = table.Preview;
            return table.ImportedSuccessfully;
        }

        private static TableDescriptor CreateTableDescriptor(SourceDescriptor source, ReaderConfiguration configuration, string schema, string name)
        {
            return new TableDescriptor
            {
                Type = configuration.DataSourceTypeDescription,
                Name = name,
                Schema = schema,
                Source = source.Source,
                ImportIssues = string.Empty,
                Configuration = CopyConfiguration(configuration, schema, name)
            };
        }

        private static void FillFromReader(TableDescriptor tableDescriptor, IReader reader, bool withPreview)
        {
            var fields = new Fields();
            fields.AddRange(reader.Fields);
            tableDescriptor.Fields = fields;
            if (withPreview)
                tableDescriptor.Preview = ReadPreview(reader);
            tableDescriptor.ImportIssues = reader.ErrorLog ?? string.Empty;
            tableDescriptor.ImportedSuccessfully = true;
        }

        private static DataTable ReadPreview(IReader reader)
        {
            var preview = new DataTable("Preview");
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var field in reader.Fields)
            {
                var name = field.Name;
                for (var i = 2; !names.Add(name); i++)
                    name = field.Name + "_" + i;
                preview.Columns.Add(name, typeof(object));
            }
            for (var row = 0; row < PreviewRowCount && reader.Read(); row++)
                preview.Rows.Add(reader.Fields.Select(f => reader.Value(f.Ordinal) ?? DBNull.Value).ToArray());
            return preview;
        }

        private static void MarkFailed(TableDescriptor tableDescriptor, string error)
        {
            tableDescriptor.Fields = tableDescriptor.Fields ?? new Fields();
            tableDescriptor.ImportedSuccessfully = false;
            tableDescriptor.ImportIssues = error;
        }

        private static ReaderConfiguration CopyConfiguration(ReaderConfiguration configuration, string schema, string table)
        {
            return new ReaderConfiguration
            {
                DataSourceTypeDescription = configuration.DataSourceTypeDescription,
                FileName = configuration.FileName,
                ConfigurationString = configuration.ConfigurationString,
                SchemaName = schema,
                TableName = table
            };
        }

        private static string DescribeSource(ReaderConfiguration configuration)
        {
            return configuration.IsFileBased || string.IsNullOrEmpty(configuration.ConfigurationString)
                ? configuration.FileName
                : new CustomSqlElement { Configuration = configuration }.SecureConfigurationString;
        }

        private static string ValidName(string name)
        {
            var valid = name ?? string.Empty;
            foreach (var symbol in InvalidNameSymbols)
                valid = valid.Replace(symbol, '_');
            return valid;
        }
    }
}
