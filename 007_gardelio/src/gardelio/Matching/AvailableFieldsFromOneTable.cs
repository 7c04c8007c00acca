using System;
using gardelio.Matching.Project;
using gardelio.XtraGridHelper;

namespace gardelio.Matching
{
    /// <summary>The fields a data source offers for matching: the columns of its transformed table.</summary>
    public class AvailableFieldsFromOneTable
    {
        internal AvailableFieldsFromOneTable(DataSourceInfo dataSourceInfo)
        {
            DataSourceInfo = dataSourceInfo;
            Table = dataSourceInfo.TransformedValuesTable;
            TableName = Table.Name;
        }

        /// <summary>The source whose transformed table this is.</summary>
        public DataSourceInfo DataSourceInfo { get; internal set; }

        public ITable2CoordsMapper Table { get; internal set; }

        /// <summary>The name the scenario knows the table by.</summary>
        public string TableName { get; internal set; }

        public int Count => Table?.ColumnCount ?? 0;

        public FieldMapInfo this[int fieldIndex] => new FieldMapInfo(TableName, Table.GetColumnName(fieldIndex));

        /// <summary>The index of the named column (compared exactly, then ignoring case); -1 when there is none.</summary>
        public int IndexOf(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName) || Table == null)
                return -1;
            for (var i = 0; i < Table.ColumnCount; i++)
                if (Table.GetColumnName(i) == fieldName)
                    return i;
            for (var i = 0; i < Table.ColumnCount; i++)
                if (string.Equals(Table.GetColumnName(i), fieldName, StringComparison.OrdinalIgnoreCase))
                    return i;
            return -1;
        }

        public bool Contains(string fieldName) => IndexOf(fieldName) >= 0;
    }
}
