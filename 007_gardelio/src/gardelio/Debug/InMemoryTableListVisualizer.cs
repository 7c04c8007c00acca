/*
 * Presents a list of in-memory tables as a read-only debug grid, with one row per table and four
 * fixed columns: name, runtime type name, record count and column count. The MasterFields enum
 * defines both the column count and the column names. GetData casts a column index to that enum to
 * pick which field to return. SetData always throws, so cells cannot be edited.
 */
using System;
using System.Collections.Generic;

namespace gardelio.Debug
{
    class InMemoryTableListVisualizer : CoordsVisualizerListAbstract<XtraGridHelper.IContainer2CoordsMapper>
    {
        public InMemoryTableListVisualizer(List<XtraGridHelper.IContainer2CoordsMapper> masterList)
                : base(masterList)
        {
        }

        public override int ColumnCount
        {
            get { return Enum.GetNames(typeof(MasterFields)).Length; }
        }
        enum MasterFields { Name, Type, RecordCount, ColumnCount }
        public override string GetColumnName(int colIndex)
        {
            // Enum.GetNames orders names by underlying value, so index 0 is Name and index 3 is
            // ColumnCount; any other index throws IndexOutOfRangeException.
            return Enum.GetNames(typeof(MasterFields))[colIndex];
        }

        public override object GetData(int rowIndex, int colIndex)
        {
            object data = null;
            // The as cast yields null for a row that is not an InMemoryTable, and reading a field
            // from it then throws NullReferenceException.
            Data.InMemoryTable inMemoryTable = this[rowIndex] as Data.InMemoryTable;
            // A column index outside 0..3 matches no case, so the method returns null.
            switch ((MasterFields)colIndex)
            {                
                case MasterFields.Name:
                    data = inMemoryTable.Name;
                    break;
                case MasterFields.Type:
                    data = inMemoryTable.GetType().ToString();
                    break;
                case MasterFields.RecordCount:
                    data = inMemoryTable.RecordCount;
                    break;
                case MasterFields.ColumnCount:
                    data = inMemoryTable.ColumnCount;
                    break;
            }
            return data;
        }

        public override void SetData(object obj, int rowIndex, int colIndex)
        {
            throw new NotSupportedException();
        }
    }        
}
