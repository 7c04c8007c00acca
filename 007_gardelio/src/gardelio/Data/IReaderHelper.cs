using System;
using System.Collections.Generic;
using gardelio.Data.AdoNetClients.DB;
using gardelio.Data.BulkCopy;
using gardelio.Data.FixedWidth;
using gardelio.Globalization;
using gardelio.Helpers;
using gardelio.XtraGridHelper;
using VelviNex.Data.Data.BulkCopy;

namespace gardelio.Data
{
    /// <summary>
    /// Creates readers from saved configurations and answers questions about source types. The
    /// GUI helpers derive from it.
    /// </summary>
    public class IReaderHelper
    {
        /// <summary>Whether the save dialogs ask before replacing a file; reset by each GetReader call.</summary>
        public static bool SaveFileOverwritePrompt = true;

        /// <summary>Whether the save dialogs only accept a file that exists; reset by each GetReader call.</summary>
        public static bool SaveCheckFileExists;

        /// <summary>Creates the reader a configuration names and applies the configuration; null for a type without a reader here.</summary>
        public static IReader CreateReader(ReaderConfiguration readerConfiguration)
        {
            return CreateReader(readerConfiguration, out _);
        }

        /// <summary>
        /// As CreateReader, with what went wrong returned as text in error (and null returned)
        /// instead of thrown.
        /// </summary>
        public static IReader CreateReader(ReaderConfiguration readerConfiguration, out string error)
        {
            error = string.Empty;
            try
            {
                var sourceDb = SourceDbHelper.GetDbTypeFromTypeIdentification(readerConfiguration.DataSourceTypeDescription);
                // Several delimited files saved as one source are read back as one union.
                var reader = sourceDb == SourceDb.CSV && Text.ParseConfigurationString(readerConfiguration.ConfigurationString).ContainsKey("file0")
                    ? new UnionReader()
                    : IReaderHelperGUI.CreateReader(sourceDb);
                if (reader == null)
                {
                    error = "No reader for the data source type '" + readerConfiguration.DataSourceTypeDescription + "'";
                    return null;
                }
                reader.SetConfiguration(readerConfiguration);
                return reader;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return null;
            }
        }

        /// <summary>Whether sources of this type are files, so a configuration names a file rather than a connection.</summary>
        public static bool IsFileBased(SourceDb sourceDb)
        {
            switch (sourceDb)
            {
                case SourceDb.CSV:
                case SourceDb.FIXED:
                case SourceDb.XLS:
                case SourceDb.XLSX:
                case SourceDb.DBF:
                case SourceDb.XML:
                case SourceDb.JSON:
                case SourceDb.TABLEAU:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>The extension of a file of this type (".csv" for delimited text); empty for a type that is no file.</summary>
        public static string GetFormatExtension(SourceDb sourceDb)
        {
            switch (sourceDb)
            {
                case SourceDb.CSV:
                    return ".csv";
                case SourceDb.FIXED:
                    return ".prn";
                case SourceDb.XLS:
                    return ".xls";
                case SourceDb.XLSX:
                    return ".xlsx";
                case SourceDb.DBF:
                    return ".dbf";
                case SourceDb.XML:
                    return ".xml";
                case SourceDb.JSON:
                    return ".json";
                case SourceDb.TABLEAU:
                    return ".tde";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The reader that writes a table of this type: into the file a file type names, or over
        /// the connection string of a database.
        /// </summary>
        public static IReader GetReader(SourceDb sourceDb, string connectionString, string fileName, string tableName)
        {
            var reader = IReaderHelperGUI.CreateReader(sourceDb);
            var configuration = reader.GetConfiguration();
            configuration.DataSourceTypeDescription = reader.TypeIdentification;
            if (IsFileBased(sourceDb))
                configuration.FileName = fileName;
            else
                configuration.ConfigurationString = connectionString;
            configuration.TableName = tableName;
            reader.SetConfiguration(configuration);
            return reader;
        }

        /// <summary>Whether the reader's database has a bulk-load path that CreateBulkCopyWrapper can use: SQL Server, MySQL/MariaDB and PostgreSQL.</summary>
        public static bool BulkCopyIsPossible(IReader reader)
        {
            return reader is SqlDbHelper || reader is MysqlDbHelper || reader is PostgreSqlClient;
        }

        /// <summary>
        /// The bulk copy of a database of one of those types, over the reader's connection string
        /// (its configuration string). With a transaction of the same database (a DbTransaction)
        /// the rows are written in it; with null the wrapper opens a connection of its own.
        /// </summary>
        public static IBulkCopy CreateBulkCopyWrapper(string configurationString, SourceDb sourceDb, object transaction)
        {
            switch (sourceDb)
            {
                case SourceDb.MSSQL:
                    return new SqlBulkCopyWrapper(configurationString, (System.Data.SqlClient.SqlTransaction)transaction);
                case SourceDb.MYSQL:
                    return new MySqlBulkCopyWrapper(configurationString, (MySqlConnector.MySqlTransaction)transaction);
                case SourceDb.POSTGRESQL:
                    return new NpgsqlBulkCopyWrapper(configurationString, (Npgsql.NpgsqlTransaction)transaction);
                default:
                    throw new NotSupportedException("No bulk copy for the data source type '" + sourceDb + "'.");
            }
        }

        /// <summary>
        /// The fields to export the table as, one a column in order, with the type and length its
        /// values need: the type of its non-null values, or text when they are of more than one
        /// type or all null; the length of the longest value as text (of a byte array, its
        /// length), at least 1. Progress is reported every 50,000 rows.
        /// </summary>
        public static List<Field> PrepareData(IContainer2CoordsMapper mapper, DataEvents.ProgressDelegate onProgress)
        {
            var fields = new List<Field>();
            for (var column = 0; column < mapper.ColumnCount; column++)
            {
                var field = new Field { Ordinal = column, Type = typeof(DBNull), MaxLength = 1 };
                field.SetName(mapper.GetColumnName(column));
                fields.Add(field);
            }
            for (var row = 0; row < mapper.RecordCount; row++)
            {
                if (onProgress != null && row % 50000 == 0)
                    onProgress(row, Localizer.ProgressUserControl.Statuses.Step12Preparing, "records", "records/sec", mapper.RecordCount);
                for (var column = 0; column < fields.Count; column++)
                {
                    var value = mapper.GetData(row, column);
                    if (value == null || value == DBNull.Value)
                        continue;
                    var field = fields[column];
                    field.Type = field.Type == typeof(DBNull) || field.Type == value.GetType() ? value.GetType() : typeof(string);
                    field.MaxLength = Math.Max(field.MaxLength, value is byte[] bytes ? bytes.Length : value.ToString().Length);
                }
            }
            foreach (var field in fields)
            {
                if (field.Type == typeof(DBNull))
                    field.Type = typeof(string);
            }
            return fields;
        }
    }
}
