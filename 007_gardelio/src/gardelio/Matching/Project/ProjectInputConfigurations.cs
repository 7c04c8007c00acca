using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using gardelio.Data;
using gardelio.XtraGridHelper;

namespace gardelio.Matching.Project
{
    /// <summary>A data source a project file names: how to read it and whether it can be opened.</summary>
    public class ProjectInputConfiguration
    {
        public ProjectInputConfiguration(ReaderConfiguration readerConfiguration, bool imported)
        {
            ReaderConfiguration = readerConfiguration;
            Imported = imported;
        }

        public ReaderConfiguration ReaderConfiguration { get; set; }

        /// <summary>Whether the source's imported table is in its folder.</summary>
        public bool Imported { get; set; }

        /// <summary>Whether the source's file is there; true for sources that are not files.</summary>
        public bool FileExists => ReaderConfiguration == null || !ReaderConfiguration.IsFileBased || File.Exists(ReaderConfiguration.FileName);

        /// <summary>A source that is neither imported nor available must be defined again.</summary>
        public bool Critical => !Imported && !FileExists;
    }

    /// <summary>The sources of a project file, as a grid shows them (name, type, file, imported, file found).</summary>
    public class ProjectInputConfigurations : IContainer2CoordsMapper
    {
        private static readonly string[] ColumnNames = { "Table Name", "Type", "File Name", "Imported", "File Exists" };
        private readonly List<ProjectInputConfiguration> _items;

        public ProjectInputConfigurations(IEnumerable<ProjectInputConfiguration> items)
        {
            _items = items.ToList();
        }

        public ProjectInputConfiguration this[int index] => _items[index];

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
