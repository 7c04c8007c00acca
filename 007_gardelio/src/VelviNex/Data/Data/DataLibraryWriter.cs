using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using gardelio.Data;
using VelviNex.Api.Specifications.Helpers;
using VelviNex.Project.Descriptors;

namespace VelviNex.Data.Data
{
    /// <summary>
    /// A table of the shared data library as a source: it reads and writes the on-disk table whose
    /// files are named by FileName (folder and file base), and remembers the configuration of
    /// the source the table was exported from and the filter applied to it.
    /// <para>
    /// ConfigurationString holds the filter and the original configuration as XML; a filtered
    /// source (FilteredSource) keeps the same form.
    /// </para>
    /// </summary>
    public class DataLibraryWriter : FileReader
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(LibrarySourceSpec));

        private OnDriveTable _table;
        private int _row;

        public DataLibraryWriter()
        {
        }

        /// <summary>A writer of the library table idName (folder and file base) named tableName.</summary>
        public DataLibraryWriter(string idName, string tableName, string filterString, string originalConfigurationString)
        {
            FileName = idName;
            _tableName = tableName;
            FilterString = filterString;
            SetOriginal(originalConfigurationString);
        }

        /// <summary>The configuration of the source the table was exported from; null when there is none.</summary>
        public ReaderConfiguration OriginalConfiguration { get; set; }

        /// <summary>The filter applied to the original source's rows; empty when none was.</summary>
        public string FilterString { get; set; }

        public override string TypeIdentification => nameof(SourceDb.Data);

        protected override string Description => "A table of the data library";

        protected override string TableName => string.IsNullOrEmpty(_tableName) ? Path.GetFileName(FileName) : _tableName;

        private string FilesPath => Path.GetDirectoryName(FileName);

        private string FileNameBase => Path.GetFileName(FileName);

        /// <summary>The configuration string of a library source: the filter and the original configuration.</summary>
        public static string BuildConfigurationString(ReaderConfiguration originalConfiguration, string filterString)
        {
            using (var writer = new StringWriter())
            {
                Serializer.Serialize(writer, new LibrarySourceSpec
                {
                    FilterString = filterString,
                    OriginalConfiguration = SpecificationHelper.BuildReaderConfigurationSpec(originalConfiguration)
                });
                return writer.ToString();
            }
        }

        /// <summary>The original configuration and the filter a configuration string of a library source holds.</summary>
        public static ReaderConfiguration ParseConfigurationString(string configurationString, out string filterString)
        {
            filterString = string.Empty;
            if (string.IsNullOrEmpty(configurationString))
                return null;
            using (var reader = new StringReader(configurationString))
            {
                var spec = (LibrarySourceSpec)Serializer.Deserialize(reader);
                filterString = spec.FilterString ?? string.Empty;
                return SpecificationHelper.BuildReaderConfiguration(spec.OriginalConfiguration, out _);
            }
        }

        protected override string GetConfigurationString()
        {
            return BuildConfigurationString(OriginalConfiguration, FilterString);
        }

        protected override void SetConfigurationString(string configurationString)
        {
            OriginalConfiguration = ParseConfigurationString(configurationString, out var filterString);
            FilterString = filterString;
        }

        private void SetOriginal(string originalConfigurationString)
        {
            if (!string.IsNullOrEmpty(originalConfigurationString))
                OriginalConfiguration = ParseConfigurationString(originalConfigurationString, out _);
        }

        public override void Connect(out string error)
        {
            error = OnDriveTableHelper.Exists(FilesPath, FileNameBase) ? string.Empty : "The library table '" + FileName + "' does not exist.";
        }

        public override void Disconnect()
        {
            _table?.Dispose();
            _table = null;
        }

        public override void ReadTable(ReaderConfiguration configuration, bool resetFields)
        {
            BeginRead(configuration);
            _table = new OnDriveTable(FilesPath, FileNameBase, FileAccess.Read, FileShare.ReadWrite, false, true,
                OperationModes.Default, false, OnDriveTable.PrioritiesForMemory.PreferDisk, 0);
            _fields.Clear();
            for (var i = 0; i < _table.ColumnCount; i++)
                AddField(_table.GetColumnName(i), _table.GetColumnType(i));
            if (!resetFields)
                _fields.LoadColumnsSettings(_columnsSettings);
            _row = -1;
        }

        public override bool Read()
        {
            return _table != null && ++_row < _table.RecordCount;
        }

        public override object Value(int ordinal)
        {
            return _table.GetData(_row, ordinal);
        }

        public override void TruncateTable(string schemaName, string tableName)
        {
            Disconnect();
            _table = new OnDriveTable(FilesPath, FileNameBase);
            _table.Clear(false);
        }

        /// <summary>Starts the library table anew with the fields; an existing table of the name is replaced.</summary>
        public override bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog, bool dropIfExists)
        {
            Disconnect();
            _tableName = tableName;
            Directory.CreateDirectory(FilesPath);
            _table = new OnDriveTable(FilesPath, FileNameBase, FileAccess.ReadWrite, FileShare.ReadWrite, false, false,
                OperationModes.Default, true, OnDriveTable.PrioritiesForMemory.PreferDisk, 0) { Name = tableName };
            foreach (var field in fields)
                _table.AddField(field.Alias, field.Type);
            return true;
        }

        public override void InsertValues(string objectName, List<object> values, List<Field> fields)
        {
            if (_table == null)
                throw new InvalidOperationException("CreateTable must run before values are inserted into '" + FileName + "'.");
            var row = _table.RecordCount;
            for (var i = 0; i < values.Count; i++)
                _table.SetData(values[i], row, i);
        }
    }

    /// <summary>What the configuration string of a library source holds.</summary>
    public class LibrarySourceSpec
    {
        public string FilterString { get; set; }

        public ReaderConfigurationSpec OriginalConfiguration { get; set; }
    }
}
