using System;
using System.Collections.Generic;
using System.Linq;
using gardelio.XtraGridHelper;
using VelviNex.Data.Core.Enums;

namespace gardelio.Data.DataTransformation
{
    /// <summary>
    /// The merged fields of a source: columns of the transformed table made by joining the values
    /// of other columns. As a table it has one column, "Name", a row per merged field.
    /// </summary>
    public class MergeBlocksStorage : IContainer2CoordsMapper
    {
        private const string NameColumn = "Name";

        private readonly List<MergeBlockSingleStorage> _blocks = new List<MergeBlockSingleStorage>();

        public int Count
        {
            get { return _blocks.Count; }
        }

        public MergeBlockSingleStorage this[int index]
        {
            get { return _blocks[index]; }
        }

        public void Add(MergeBlockSingleStorage block)
        {
            _blocks.Add(block);
        }

        public void Remove(MergeBlockSingleStorage block)
        {
            _blocks.Remove(block);
        }

        /// <summary>Takes copies of another storage's merged fields in place of its own.</summary>
        public void Copy(MergeBlocksStorage other)
        {
            if (ReferenceEquals(other, this))
            {
                return;
            }

            _blocks.Clear();
            if (other != null)
            {
                _blocks.AddRange(other._blocks.Select(b => b.Clone()));
            }
        }

        #region IContainer2CoordsMapper

        public int RecordCount
        {
            get { return _blocks.Count; }
        }

        public int ColumnCount
        {
            get { return 1; }
        }

        public string GetColumnName(int colIndex)
        {
            return NameColumn;
        }

        public object GetData(int rowIndex, int colIndex)
        {
            return _blocks[rowIndex].Name;
        }

        public void SetData(object obj, int rowIndex, int colIndex)
        {
            _blocks[rowIndex].Name = obj == null ? string.Empty : obj.ToString();
        }

        #endregion
    }

    /// <summary>
    /// One merged field: its name, the columns whose values it joins (in order), the delimiter
    /// put between them, and, when OnlyFirstNotEmptyCount is above 0, how many of the non-empty
    /// values are taken at most. Empty values are skipped.
    /// </summary>
    public class MergeBlockSingleStorage
    {
        public MergeBlockSingleStorage(string name, List<string> mergedFieldNames)
        {
            Name = name;
            MergedFieldNames = mergedFieldNames ?? new List<string>();
            Delimiter = " ";
        }

        public string Name { get; set; }

        public List<string> MergedFieldNames { get; private set; }

        public string this[int index]
        {
            get { return MergedFieldNames[index]; }
        }

        public string Delimiter { get; set; }

        /// <summary>The kind of the delimiter; CUSTOM for one that is no tab, semicolon, comma or space.</summary>
        public CsvDelimiters DelimiterEnum
        {
            get
            {
                switch (Delimiter)
                {
                    case "\t":
                        return CsvDelimiters.TAB;
                    case ";":
                        return CsvDelimiters.SEMICOLON;
                    case ",":
                        return CsvDelimiters.COMMA;
                    case " ":
                        return CsvDelimiters.SPACE;
                    default:
                        return CsvDelimiters.CUSTOM;
                }
            }
        }

        /// <summary>How many non-empty values are joined at most; 0 for all of them.</summary>
        public int OnlyFirstNotEmptyCount { get; set; }

        public void AddFieldName(string fieldName)
        {
            MergedFieldNames.Add(fieldName);
        }

        public void RemoveFieldName(string fieldName)
        {
            MergedFieldNames.Remove(fieldName);
        }

        public MergeBlockSingleStorage Clone()
        {
            return new MergeBlockSingleStorage(Name, new List<string>(MergedFieldNames))
            {
                Delimiter = Delimiter,
                OnlyFirstNotEmptyCount = OnlyFirstNotEmptyCount
            };
        }

        /// <summary>The values of the merged columns (in the order of MergedFieldNames) joined: empty ones skipped, the first OnlyFirstNotEmptyCount taken when it is above 0.</summary>
        public string Merge(IEnumerable<object> values)
        {
            var texts = values.Where(v => v != null && v != DBNull.Value)
                .Select(v => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture))
                .Where(t => !string.IsNullOrWhiteSpace(t));
            if (OnlyFirstNotEmptyCount > 0)
            {
                texts = texts.Take(OnlyFirstNotEmptyCount);
            }

            return string.Join(Delimiter ?? string.Empty, texts);
        }
    }
}
