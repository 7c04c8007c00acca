using System.ComponentModel;

namespace gardelio.DataSources
{
    /// <summary>Where an imported table is kept and how big it is, as the properties of a source show it.</summary>
    [ReadOnly(true)]
    public class InputTableDescription
    {
        public InputTableDescription()
        {
        }

        public InputTableDescription(int recordCount, int columnCount, string filesPath, long dataSize, string fileNameBase)
        {
            RecordCount = recordCount;
            ColumnCount = columnCount;
            FilesPath = filesPath;
            DataSize = dataSize;
            FileNameBase = fileNameBase;
        }

        public int RecordCount { get; set; }

        public int ColumnCount { get; set; }

        public string FilesPath { get; set; }

        public long DataSize { get; set; }

        public string FileNameBase { get; set; }
    }
}
