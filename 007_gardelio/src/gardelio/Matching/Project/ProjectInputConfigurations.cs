using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using gardelio.Data;
using gardelio.XtraGridHelper;

namespace gardelio.Matching.Project
{
    /// <summary>A data source a project file names: how to read it and whether it can be opened.</summary>
    /// <summary>
    /// A source named in a project file: its configuration, whether its imported table is there,
    /// and whether its origin can still be read.
    /// </summary>
    public class DataSourceInputInfo
    {
        private bool? _canConnect;

        /// <summary>The source read with the configuration, imported into the table named importedFileNameBase in importedFilesPath.</summary>
        public DataSourceInputInfo(ReaderConfiguration readerConfiguration, string importedFilesPath, string importedFileNameBase)
        {
            ReaderConfiguration = readerConfiguration;
            Imported = !string.IsNullOrEmpty(importedFileNameBase) && OnDriveTableHelper.Exists(importedFilesPath, importedFileNameBase);
        }

        public ReaderConfiguration ReaderConfiguration { get; set; }

        public bool Imported { get; set; }

        public bool FileExists => ReaderConfiguration == null || !ReaderConfiguration.IsFileBased || File.Exists(ReaderConfiguration.FileName);

        public bool Critical => !Imported && !FileExists;

        /// <summary>Whether a reader of the configuration connects to the origin; asked once.</summary>
        public bool CanConnect
        {
            get
            {
                if (_canConnect == null)
                {
                    var reader = ReaderConfiguration == null ? null : IReaderHelper.CreateReader(ReaderConfiguration, out _);
                    var error = "No reader";
                    try
                    {
                        reader?.Connect(out error);
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;
                    }
                    finally
                    {
                        reader?.Disconnect();
                    }
                    _canConnect = string.IsNullOrEmpty(error);
                }
                return _canConnect.Value;
            }
        }
    }

    public class ProjectInputConfigurations : IContainer2CoordsMapper
    {
        private static readonly string[] ColumnNames = { "Table Name", "Type", "File Name", "Imported", "File Exists" };
        private readonly List<DataSourceInputInfo> _items;

        public ProjectInputConfigurations(IEnumerable<DataSourceInputInfo> items)
        {
            _items = items.ToList();
        }

        public DataSourceInputInfo this[int index] => _items[index];

        public int RecordCount => _items.Count;

        public int ColumnCount => ColumnNames.Length;

        public string GetColumnName(int colIndex) => ColumnNames[colIndex];

        public object GetData(int rowIndex, int colIndex)
        {
            var item = _items[rowIndex];
            switch (colIndex)
            {
                case 0:
                    return item.ReaderConfiguration?.TableName;
                case 1:
                    return item.ReaderConfiguration?.DataSourceTypeDescription;
                case 2:
                    return item.ReaderConfiguration?.FileName;
                case 3:
                    return item.Imported;
                default:
                    return item.FileExists;
            }
        }

        /// <summary>Only the file name can be changed, to point a source at another file.</summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
            if (colIndex == 2 && _items[rowIndex].ReaderConfiguration != null)
                _items[rowIndex].ReaderConfiguration.FileName = obj as string;
        }

        /// <summary>Whether every source is imported or has its file, so the project opens without asking.</summary>
        public bool AllInputFilesOrImportedOrExist()
        {
            return _items.All(i => i.Imported || i.FileExists);
        }

        /// <summary>One line per source with its state, for the log.</summary>
        public string GetDescription()
        {
            var text = new StringBuilder();
            foreach (var item in _items)
                text.AppendLine($"{item.ReaderConfiguration?.TableName} ({item.ReaderConfiguration?.DataSourceTypeDescription}): " +
                                $"imported {item.Imported}, file found {item.FileExists}");
            return text.ToString();
        }
    }
}
