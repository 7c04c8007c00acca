using System;
using System.Data;
using gardelio.Helpers;

namespace gardelio.Data
{
    /// <summary>
    /// Everything needed to open a source again: its type, the file or connection, the table or
    /// query, and the columns settings. It is saved as one row of a data-sources table.
    /// </summary>
    public class ReaderConfiguration
    {
        public ReaderConfiguration()
        {
        }

        public ReaderConfiguration(DataRow row)
        {
            LoadFromDataRow(row);
        }

        /// <summary>The reader's type identification (see SourceDbHelper).</summary>
        public string DataSourceTypeDescription { get; set; }

        public SourceDb DataSourceType => SourceDbHelper.GetDbTypeFromTypeIdentification(DataSourceTypeDescription);

        public bool IsFileBased => IReaderHelper.IsFileBased(DataSourceType);

        public string FileName { get; set; }
        public string TableName { get; set; }
        public string SchemaName { get; set; }
        public string SelectCmd { get; set; }
        public string ConfigurationString { get; set; }
        public string TableAlias { get; set; }
        public string OriginalTableName { get; set; }
        public string UntemplatedFileName { get; set; }
        public string UntemplatedTableName { get; set; }
        public DataTable ColumnsSettings { get; set; }

        public void WriteToDataRow(DataRow row)
        {
            row[DataSourceFieldNames.DataSourceType] = (object)DataSourceTypeDescription ?? DBNull.Value;
            row[DataSourceFieldNames.FileName] = (object)FileName ?? DBNull.Value;
            row[DataSourceFieldNames.TableName] = (object)TableName ?? DBNull.Value;
            row[DataSourceFieldNames.SchemaName] = (object)SchemaName ?? DBNull.Value;
            row[DataSourceFieldNames.SelectCmd] = (object)SelectCmd ?? DBNull.Value;
            row[DataSourceFieldNames.ConfigurationString] = (object)ConfigurationString ?? DBNull.Value;
            row[DataSourceFieldNames.TableAlias] = (object)TableAlias ?? DBNull.Value;
            row[DataSourceFieldNames.OriginalTableName] = (object)OriginalTableName ?? DBNull.Value;
            row[DataSourceFieldNames.UntemplatedFileName] = (object)UntemplatedFileName ?? DBNull.Value;
            row[DataSourceFieldNames.UntemplatedTableName] = (object)UntemplatedTableName ?? DBNull.Value;
            row[DataSourceFieldNames.ColumnsSettings] = (object)ColumnsSettings ?? DBNull.Value;
        }

        /// <summary>Reads the values the row holds; a column the row's table lacks, or a null value, leaves the property as it is.</summary>
        public void LoadFromDataRow(DataRow row)
        {
            DataSourceTypeDescription = Read(row, DataSourceFieldNames.DataSourceType, DataSourceTypeDescription);
            FileName = Read(row, DataSourceFieldNames.FileName, FileName);
            TableName = Read(row, DataSourceFieldNames.TableName, TableName);
            SchemaName = Read(row, DataSourceFieldNames.SchemaName, SchemaName);
            SelectCmd = Read(row, DataSourceFieldNames.SelectCmd, SelectCmd);
            ConfigurationString = Read(row, DataSourceFieldNames.ConfigurationString, ConfigurationString);
            TableAlias = Read(row, DataSourceFieldNames.TableAlias, TableAlias);
            OriginalTableName = Read(row, DataSourceFieldNames.OriginalTableName, OriginalTableName);
            UntemplatedFileName = Read(row, DataSourceFieldNames.UntemplatedFileName, UntemplatedFileName);
            UntemplatedTableName = Read(row, DataSourceFieldNames.UntemplatedTableName, UntemplatedTableName);
            ColumnsSettings = Read(row, DataSourceFieldNames.ColumnsSettings, ColumnsSettings);
        }

        private static T Read<T>(DataRow row, string column, T current) where T : class
        {
            return row.Table.Columns.Contains(column) && row[column] is T value ? value : current;
        }

        /// <summary>Adds the columns a configuration is written to.</summary>
        public static void AddColumns(DataTable table)
        {
            foreach (var name in new[]
                     {
                         DataSourceFieldNames.DataSourceType, DataSourceFieldNames.FileName, DataSourceFieldNames.TableName,
                         DataSourceFieldNames.SchemaName, DataSourceFieldNames.SelectCmd, DataSourceFieldNames.ConfigurationString,
                         DataSourceFieldNames.TableAlias, DataSourceFieldNames.OriginalTableName,
                         DataSourceFieldNames.UntemplatedFileName, DataSourceFieldNames.UntemplatedTableName
                     })
                table.Columns.Add(name, typeof(string));
            table.Columns.Add(DataSourceFieldNames.ColumnsSettings, typeof(DataTable));
        }
    }
}
