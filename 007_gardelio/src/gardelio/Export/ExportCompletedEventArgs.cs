/*
 * Carries the outcome of an export to whoever handles its completion event: the source kind, the
 * target file and table, whether the export happened, the reader configuration and filter used,
 * and whether an existing table was overwritten. The constructor fills every field, and each
 * property wraps one field with a public setter, so a handler can read or replace any value
 * afterwards.
 */
using System;
using gardelio.Data;

namespace gardelio.Export
{
    /// <summary>
    /// Event arguments for completion of Export Process
    /// </summary>
    public class ExportCompletedEventArgs : EventArgs
    {
        private SourceDb _sourceDb;
        private bool _exported;
        private string _fileName;
        private string _tableName;
        private ReaderConfiguration _originalConfiguration;
        private string _filterString;
        private bool _tableOverwritten;

        /// <summary>
        /// The parameter order differs from the field order: exported comes fourth, after
        /// tableName, and tableOverwritten comes last, so callers passing the two bools by position
        /// must not swap them.
        /// </summary>
        public ExportCompletedEventArgs(SourceDb sourceDb, string fileName, string tableName, bool exported, ReaderConfiguration originalConfiguration, string filterString, bool tableOverwritten)
        {
            _sourceDb = sourceDb;
            _exported = exported;
            _fileName = fileName;
            _tableName = tableName;
            _originalConfiguration = originalConfiguration;
            _filterString = filterString;
            _tableOverwritten = tableOverwritten;
        }

        /// <summary>
        /// Exposes the _sourceDb value under the name SourceType.
        /// </summary>
        public SourceDb SourceType
        {
            get { return _sourceDb; }
            set { _sourceDb = value; }
        }

        public bool Exported
        {
            get { return _exported; }
            set { _exported = value; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        public ReaderConfiguration OriginalConfiguration
        {
            get { return _originalConfiguration; }
            set { _originalConfiguration = value; }
        }

        public string FilterString
        {
            get { return _filterString; }
            set { _filterString = value; }
        }

        public bool TableOverwritten
        {
            get { return _tableOverwritten; }
            set { _tableOverwritten = value; }
        }
    }
}
