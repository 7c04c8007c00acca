using System;
using System.Collections.Generic;
using System.Data;

namespace gardelio.Data
{
    /// <summary>
    /// A data source the program reads from and exports to: a file, a database or a service. A
    /// reader is configured by a ReaderConfiguration, opens one table (or query) at a time and
    /// hands its rows out one by one.
    /// </summary>
    public interface IReader : IDisposable
    {
        /// <summary>The file, or the object, the reader works on.</summary>
        string FileName { get; set; }

        /// <summary>The type name saved with a configuration; SourceDbHelper reads the type back from it.</summary>
        string TypeIdentification { get; }

        /// <summary>What went wrong in the last read, if anything.</summary>
        string ErrorLog { get; }

        Fields Fields { get; }

        int FieldCount { get; }

        ReaderConfiguration GetConfiguration();

        void SetConfiguration(ReaderConfiguration configuration);

        void Connect(out string error);

        void Disconnect();

        /// <summary>The tables to choose from (columns TableListColumns.Schema and .Name), or null for a single-table source.</summary>
        DataTable GetTables();

        /// <summary>Opens the configured table for reading; resetFields takes the columns afresh from the source instead of the configured columns settings.</summary>
        void ReadTable(ReaderConfiguration configuration, bool resetFields);

        /// <summary>Opens the result of a query for reading.</summary>
        void ExecuteReader(string sql, bool resetFields);

        /// <summary>Moves to the next row; false at the end.</summary>
        bool Read();

        /// <summary>The value of a column of the current row, by the field's ordinal.</summary>
        object Value(int ordinal);

        void TruncateTable(string schemaName, string tableName);

        /// <summary>Creates a table (or file) to export to; returns false when it is not created.</summary>
        bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog, bool dropIfExists);

        void InsertValues(string objectName, List<object> values, List<Field> fields);
    }

    /// <summary>The columns of the table list GetTables gives, as the table selector reads them.</summary>
    public static class TableListColumns
    {
        public const string Schema = "TABLE_SCHEMA";
        public const string Name = "TABLE_NAME";
    }
}
