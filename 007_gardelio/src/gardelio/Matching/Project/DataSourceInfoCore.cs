using System;
using gardelio.Data;
using VelviNex.Transformation;

namespace gardelio.Matching.Project
{
    /// <summary>
    /// A project's data source as the views see it: its name and alias, the reader it was
    /// imported from and the table it was imported into.
    /// </summary>
    public class DataSourceInfoCore : IDisposable
    {
        private string _alias;
        private OnDriveTable _inputTable;

        /// <summary>Raised before InputTable is replaced, e.g. when the source is refreshed.</summary>
        public Action<DataSourceInfoCore> DoOnInputTableChanging;

        /// <summary>Raised after InputTable was replaced.</summary>
        public Action<DataSourceInfoCore> DoOnInputTableChanged;

        /// <summary>Reports an error of an operation on the source.</summary>
        public Action<string> OnError;

        public event EventHandler<AliasChangedEventArgs> AliasChanged;

        /// <summary>The source's name: the name of its imported table.</summary>
        public string Name => InputTable?.Name;

        /// <summary>The name the project shows for the source; empty means its Name.</summary>
        public string Alias
        {
            get => _alias;
            set
            {
                if (_alias == value)
                    return;
                var old = _alias;
                _alias = value;
                AliasChanged?.Invoke(this, new AliasChangedEventArgs(old, value));
            }
        }

        /// <summary>The source's place in its project.</summary>
        public int DataSourceIndex { get; set; }

        public IReader Reader { get; set; }

        /// <summary>What the transformation does with each column of InputTable; it follows the table's columns.</summary>
        public ColumnTransformationList ColumnTransformationList { get; } = new ColumnTransformationList(ApplicationSettings.TempDataPath);

        public OnDriveTable InputTable
        {
            get => _inputTable;
            set
            {
                if (_inputTable == value)
                    return;
                DoOnInputTableChanging?.Invoke(this);
                _inputTable = value;
                if (value != null)
                    ColumnTransformationList.Synchronize(value.GetColumnNames());
                DoOnInputTableChanged?.Invoke(this);
            }
        }

        /// <summary>The folder that holds the imported table.</summary>
        public string DataPath => InputTable?.FilesPath;

        public virtual void Dispose()
        {
            Reader?.Dispose();
            ColumnTransformationList.Dispose();
            _inputTable?.Dispose();
            _inputTable = null;
        }
    }

    public class AliasChangedEventArgs : EventArgs
    {
        public AliasChangedEventArgs(string oldValue, string newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public string OldValue { get; }
        public string NewValue { get; }
    }
}
