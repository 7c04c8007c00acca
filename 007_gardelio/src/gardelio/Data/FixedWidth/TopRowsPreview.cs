using System.Collections.Generic;
using gardelio.XtraGridHelper;

namespace gardelio.Data.FixedWidth
{
    /// <summary>
    /// The first records of a fixed-width file cut by its layout, for a preview grid: one column
    /// per layout field, named after it, showing the field's text with its spaces trimmed. The
    /// lines are read once, when it is made; the cells follow the layout as it is when they are
    /// asked for. It cannot be edited.
    /// </summary>
    public class TopRowsPreview : IContainer2CoordsMapper
    {
        private readonly FixedWidthFile _file;
        private readonly List<string> _lines = new List<string>();

        /// <summary>Reads up to rows records (the file's ignored lines and line of field names are skipped, as when reading it).</summary>
        public TopRowsPreview(FixedWidthFile file, int rows)
        {
            _file = file;
            if (rows <= 0)
                return;
            foreach (var line in file.DataLines())
            {
                _lines.Add(line);
                if (_lines.Count == rows)
                    break;
            }
        }

        public int RecordCount => _lines.Count;

        public int ColumnCount => _file.FixedWidthFields.Count;

        public string GetColumnName(int colIndex)
        {
            return _file.FixedWidthFields[colIndex].Name;
        }

        public object GetData(int rowIndex, int colIndex)
        {
            return _file.FieldText(_lines[rowIndex], colIndex);
        }

        /// <summary>Does nothing: the preview shows the file and cannot change it.</summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
        }
    }
}
