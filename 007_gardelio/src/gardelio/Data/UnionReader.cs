using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace gardelio.Data
{
    /// <summary>
    /// Several delimited text files with the same columns read one after another as one table:
    /// the rows of the first file, then those of the second, and so on. The first file names the
    /// columns; the others are taken column by column in the same order. It only reads: the
    /// export members throw NotSupportedException.
    /// <para>
    /// ConfigurationString holds the options of Text (all files share them) followed by the files
    /// as <c>file0=…;file1=…</c>, each escaped like the other values. A configuration without
    /// file keys reads only its FileName.
    /// </para>
    /// </summary>
    public class UnionReader : FileReader
    {
        private const string FileKey = "file";

        private readonly List<Text> _readers = new List<Text>();
        private int _currentIndex;

        /// <summary>
        /// Appends a file to the union, with the file name and options of the given reader. Only
        /// its configuration is kept, so the caller may dispose the reader it passed.
        /// </summary>
        public void Add(Text reader)
        {
            var copy = new Text();
            copy.SetConfiguration(reader.GetConfiguration());
            _readers.Add(copy);
        }

        /// <summary>The first file of the union; setting it replaces the first file, or adds it when there is none.</summary>
        public override string FileName
        {
            get => _readers.Count > 0 ? _readers[0].FileName : null;
            set
            {
                if (_readers.Count == 0)
                    _readers.Add(new Text(value));
                else
                    _readers[0].FileName = value;
            }
        }

        public override string TypeIdentification => nameof(SourceDb.CSV);

        /// <summary>Files whose number of columns differs from the first file's, and what each file's reader noted in the last read, under the file's name.</summary>
        public override string ErrorLog
        {
            get
            {
                var log = new StringBuilder(_errorLog.ToString());
                foreach (var reader in _readers.Where(r => r.ErrorLog.Length > 0))
                    log.AppendLine(reader.FileName + ":").Append(reader.ErrorLog);
                return log.ToString();
            }
        }

        protected override string Description => "A union of files";

        /// <summary>The first reader's configuration, with every file in ConfigurationString and this union's table name and columns settings.</summary>
        public override ReaderConfiguration GetConfiguration()
        {
            var configuration = _readers.Count > 0 ? _readers[0].GetConfiguration() : new Text().GetConfiguration();
            var options = Text.ParseConfigurationString(configuration.ConfigurationString).ToList();
            options.AddRange(_readers.Select((r, i) => new KeyValuePair<string, string>(FileKey + i, r.FileName)));
            configuration.ConfigurationString = Text.FormatConfigurationString(options);
            if (!string.IsNullOrEmpty(_tableName))
                configuration.TableName = _tableName;
            configuration.ColumnsSettings = _fields.SaveColumnsSettings();
            return configuration;
        }

        /// <summary>Replaces the files by those the configuration names, all with its options.</summary>
        public override void SetConfiguration(ReaderConfiguration configuration)
        {
            Disconnect();
            var options = Text.ParseConfigurationString(configuration.ConfigurationString);
            var files = new List<string>();
            while (options.TryGetValue(FileKey + files.Count, out var file))
                files.Add(file);
            if (files.Count == 0)
                files.Add(configuration.FileName);

            _readers.Clear();
            foreach (var file in files)
            {
                var reader = new Text();
                reader.SetConfiguration(new ReaderConfiguration
                {
                    FileName = file,
                    ConfigurationString = configuration.ConfigurationString
                });
                _readers.Add(reader);
            }

            _tableName = configuration.TableName;
            _columnsSettings = configuration.ColumnsSettings;
            _fields.Clear();
            _fields.LoadColumnsSettings(_columnsSettings);
        }

        /// <summary>Reports every file that is missing, one line each; empty when all are there.</summary>
        public override void Connect(out string error)
        {
            error = string.Join(Environment.NewLine, _readers.Where(r => !File.Exists(r.FileName))
                .Select(r => "The file '" + r.FileName + "' was not found."));
        }

        /// <summary>Closes every file.</summary>
        public override void Disconnect()
        {
            foreach (var reader in _readers)
                reader.Disconnect();
        }

        /// <summary>
        /// Applies the configuration (unless it is null) and opens every file. The columns are
        /// the first file's, each as long as its longest value in any file. With resetFields false
        /// the configuration's columns settings are applied to them. Throws FileNotFoundException
        /// when a file is missing.
        /// </summary>
        public override void ReadTable(ReaderConfiguration configuration, bool resetFields)
        {
            BeginRead(configuration);

            foreach (var reader in _readers)
                reader.ReadTable(null, true);

            _fields.Clear();
            if (_readers.Count > 0)
            {
                foreach (var first in _readers[0].Fields)
                    AddField(first.Name, first.Type, _readers.Max(r => first.Ordinal < r.FieldCount ? r.Fields[first.Ordinal].MaxLength : 0));
            }
            foreach (var reader in _readers.Where(r => r.FieldCount != _fields.Count))
                _errorLog.AppendLine(string.Format("{0}: {1} columns where {2} are expected.", reader.FileName, reader.FieldCount, _fields.Count));
            if (!resetFields)
                _fields.LoadColumnsSettings(_columnsSettings);
            _currentIndex = 0;
        }

        /// <summary>Moves to the next row, going on to the next file at the end of one (and closing that one); false after the last file.</summary>
        public override bool Read()
        {
            while (_currentIndex < _readers.Count)
            {
                if (_readers[_currentIndex].Read())
                    return true;
                _readers[_currentIndex].Disconnect();
                _currentIndex++;
            }
            return false;
        }

        /// <summary>The value of the current row's file at that column; DBNull when that row has no such column.</summary>
        public override object Value(int ordinal)
        {
            return _readers[_currentIndex].Value(ordinal);
        }
    }
}
