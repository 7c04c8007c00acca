using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using gardelio.Data;
using gardelio.Data.BulkCopy;
using gardelio.XtraGridHelper;

namespace VelviNex.Api.Export
{
    /// <summary>Export of a table without a window, as the scheduled and command-line runs do it.</summary>
    public static class DataExportHelper
    {
        /// <summary>
        /// A table name with only letters, digits and underscores, the characters every target
        /// takes ("Sales 2024-Q1" becomes "Sales2024Q1"). A name with none of them is kept as it is.
        /// </summary>
        public static string RemoveNonStandardCharsFromTableName(string tableName)
        {
            if (string.IsNullOrEmpty(tableName))
                return tableName;
            var cleaned = new string(tableName.Where(c => char.IsLetterOrDigit(c) || c == '_').ToArray());
            return cleaned.Length > 0 ? cleaned : tableName;
        }

        /// <summary>
        /// Writes every row of the table to the settings' table through the reader: into a new
        /// table (CreateTable, typed by IReaderHelper.PrepareData; an existing one is replaced,
        /// after asking when the settings say so) or into the emptied existing one (Truncate).
        /// With BulkCopy the rows go through the database's bulk-load path when it has one
        /// (IReaderHelper.BulkCopyIsPossible), in batches; otherwise one INSERT a row. Returns
        /// false when the table was not created; throws what the reader throws.
        /// </summary>
        public static bool ExportWithBulkCheck(IContainer2CoordsMapper mapper, IReader reader, ExportSettings settings)
        {
            var bulkCopy = settings.BulkCopy && IReaderHelper.BulkCopyIsPossible(reader);
            var fields = IReaderHelper.PrepareData(mapper, null);

            reader.Connect(out var error);
            if (!string.IsNullOrEmpty(error))
                throw new Exception(error);
            try
            {
                if (settings.Truncate)
                    reader.TruncateTable(settings.SchemaName, settings.TableName);
                else if (!reader.CreateTable(settings.SchemaName, settings.TableName, fields, settings.WithOverwriteDialog, true))
                    return false;

                var objectName = reader is DbHelper dbHelper ? dbHelper.FullObjectName(settings.SchemaName, settings.TableName) : settings.TableName;
                if (bulkCopy)
                    WriteInBulk(mapper, reader, fields, objectName);
                else
                    WriteRows(mapper, reader, fields, objectName);
                return true;
            }
            finally
            {
                reader.Disconnect();
            }
        }

        private static void WriteRows(IContainer2CoordsMapper mapper, IReader reader, List<Field> fields, string objectName)
        {
            var values = new List<object>();
            for (var row = 0; row < mapper.RecordCount; row++)
            {
                values.Clear();
                for (var column = 0; column < fields.Count; column++)
                    values.Add(mapper.GetData(row, column) ?? DBNull.Value);
                reader.InsertValues(objectName, values, fields);
            }
        }

        /// <summary>Gathers the rows in a table of the fields' types and writes it each time it holds a batch, and at the end.</summary>
        private static void WriteInBulk(IContainer2CoordsMapper mapper, IReader reader, List<Field> fields, string objectName)
        {
            var sourceDb = gardelio.Helpers.SourceDbHelper.GetDbTypeFromTypeIdentification(reader.TypeIdentification);
            var bulkCopy = IReaderHelper.CreateBulkCopyWrapper(reader.GetConfiguration().ConfigurationString, sourceDb, null);
            try
            {
                bulkCopy.DestinationTableName = objectName;
                var limit = ((DbHelper)reader).NcharLimit;
                using (var batch = new DataTable("tmp"))
                {
                    foreach (var field in fields)
                        batch.Columns.Add(field.Name, field.Type);
                    for (var row = 0; row < mapper.RecordCount; row++)
                    {
                        var values = new object[fields.Count];
                        for (var column = 0; column < fields.Count; column++)
                        {
                            var value = mapper.GetData(row, column) ?? DBNull.Value;
                            if (value is string text && text.Length > limit)
                                value = text.Substring(0, limit);
                            values[column] = value == DBNull.Value || value.GetType() == fields[column].Type
                                ? value
                                : Convert.ChangeType(value, fields[column].Type, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        batch.Rows.Add(values);
                        if (batch.Rows.Count == bulkCopy.BulkInsertPackageRows)
                        {
                            bulkCopy.WriteToServer(batch);
                            batch.Rows.Clear();
                        }
                    }
                    if (batch.Rows.Count > 0)
                        bulkCopy.WriteToServer(batch);
                }
            }
            finally
            {
                bulkCopy.Close();
            }
        }
    }
}
