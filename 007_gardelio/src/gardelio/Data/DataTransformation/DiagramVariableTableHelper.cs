using System.Collections.Generic;
using System.Linq;
using gardelio.XtraGridHelper;

namespace gardelio.Data.DataTransformation
{
    /// <summary>
    /// A source's transformed values as a table computed when read: a row per record of the
    /// input, a column per output of the diagram. A record is processed when one of its cells is
    /// first read, and its outputs kept until another record is read. The values cannot be
    /// changed: an edit is ignored.
    /// </summary>
    public class DiagramVariableTableHelper : IContainer2CoordsMapper
    {
        private readonly object _sync = new object();
        private readonly TransformationDiagram _diagram;
        private readonly IContainer2CoordsMapper _input;
        private int _processedRecord = -1;
        private object[] _values;

        public DiagramVariableTableHelper(TransformationDiagram diagram, IContainer2CoordsMapper input)
        {
            _diagram = diagram;
            _input = input;
        }

        public int RecordCount
        {
            get { return _input.RecordCount; }
        }

        public int ColumnCount
        {
            get { return _diagram.Outputs.Count; }
        }

        public string GetColumnName(int colIndex)
        {
            return _diagram.Outputs[colIndex].Name;
        }

        /// <summary>The names of the outputs, in order.</summary>
        public List<string> GetOutputNames()
        {
            return _diagram.Outputs.Select(o => o.Name).ToList();
        }

        public object GetData(int rowIndex, int colIndex)
        {
            lock (_sync)
            {
                if (rowIndex != _processedRecord)
                {
                    _diagram.Process(rowIndex);
                    _values = _diagram.Outputs.Select(o => o.Value).ToArray();
                    _processedRecord = rowIndex;
                }

                return _values[colIndex];
            }
        }

        public void SetData(object obj, int rowIndex, int colIndex)
        {
        }
    }
}
