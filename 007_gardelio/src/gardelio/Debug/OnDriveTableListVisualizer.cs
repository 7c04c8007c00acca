/*
 * Shows a list of mappers as a read-only grid of table details, with one row per list item and one
 * column per enum member. ColumnCount and GetColumnName both read the enum's names, and GetData
 * casts the column index back to the same enum, so the enum's member order sets the column order.
 * Each row is taken from the base indexer as an OnDriveTable.
 */
using System;
using System.Collections.Generic;
using gardelio.XtraGridHelper;
using gardelio.Data;
using gardelio.Debug;

namespace gardelio.Debug
{
    class OnDriveTableListVisualizer : CoordsVisualizerListAbstract<IContainer2CoordsMapper>
    {
        /// <summary>
        /// Declaration order sets the column index, so Name is column 0 and Mode is column 4.
        /// </summary>
        private enum MasterFields { 
            Name,
            Type,
            RecordCount,
            ColumnCount,
            Mode
        }

        public OnDriveTableListVisualizer(List<IContainer2CoordsMapper> masterList) : base(masterList)
        {
        }

        public override int ColumnCount
        {
            // Five members give five columns.
            get { return System.Enum.GetNames(typeof(MasterFields)).Length; }
        }

        public override string GetColumnName(int colIndex)
        {
            return System.Enum.GetNames(typeof(MasterFields))[colIndex];
        }

        public override object GetData(int rowIndex, int colIndex)
        {
            Object value = null;
            OnDriveTable collection = this[rowIndex] as OnDriveTable;
            switch ((MasterFields)colIndex) 
            { 
                case MasterFields.Name:
                    value = collection.Name;
                    break;
                case MasterFields.Type:
                    value = collection.GetType().ToString();
                    break;
                case MasterFields.RecordCount:
                    value = collection.RecordCount;
                    break;
                case MasterFields.ColumnCount:
                    value = collection.ColumnCount;
                    break;
                case MasterFields.Mode:
                    // Only Disk and Memory are turned into text; any other mode leaves the cell
                    // value null.
                    switch (collection.OperationMode)
                    { 
                        case OperationModes.Disk:
                            value = "Disk";
                            break;
                        case OperationModes.Memory:
                            value = "Memory";
                            break;
                    }
                    break;
            }
            return value;
        }

        public override void SetData(object obj, int rowIndex, int colIndex)
        {
            // Cells cannot be edited, so every write throws.
            throw new NotSupportedException();
        }
    }
}
