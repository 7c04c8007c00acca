using System;
using System.Collections.Generic;
using System.Data;
using gardelio.XtraGridHelper;

namespace gardelio.Data
{
    /// <summary>
    /// One column of a source: its name, the alias it is imported under, its type, length and place,
    /// and whether it is imported at all.
    /// </summary>
    public class Field
    {
        public string Name { get; private set; }

        /// <summary>The name the column is imported under; its own name when no alias is set.</summary>
        public string Alias
        {
            get => string.IsNullOrEmpty(_alias) ? Name : _alias;
            set => _alias = value;
        }

        public int Ordinal { get; set; }
        public Type Type { get; set; } = typeof(string);
        public int MaxLength { get; set; }
        public bool Included { get; set; } = true;

        private string _alias;

        public void SetName(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// The columns of a source in order. As a grid it shows the name in column 0, the alias in
    /// column 1 and whether the column is imported in column 2; the alias and the inclusion can
    /// be edited.
    /// </summary>
    public class Fields : List<Field>, IContainer2CoordsMapper
    {
        public const string NameColumn = "Name";
        public const string AliasColumn = "Alias";
        public const string IncludedColumn = "Included";

        public int RecordCount => Count;

        public int ColumnCount => 3;

        public string GetColumnName(int colIndex) => colIndex == 0 ? NameColumn : colIndex == 1 ? AliasColumn : IncludedColumn;

        public object GetData(int rowIndex, int colIndex)
        {
            var field = this[rowIndex];
            return colIndex == 0 ? field.Name : colIndex == 1 ? (object)field.Alias : field.Included;
        }

        public void SetData(object obj, int rowIndex, int colIndex)
        {
            if (colIndex == 1)
                this[rowIndex].Alias = Convert.ToString(obj);
            else if (colIndex == 2)
                this[rowIndex].Included = Convert.ToBoolean(obj);
        }

        /// <summary>The columns settings a configuration keeps: name, alias and inclusion per column.</summary>
        public DataTable SaveColumnsSettings()
        {
            var table = new DataTable("ColumnsSettings");
            table.Columns.Add(NameColumn, typeof(string));
            table.Columns.Add(AliasColumn, typeof(string));
            table.Columns.Add(IncludedColumn, typeof(bool));
            foreach (var field in this)
                table.Rows.Add(field.Name, field.Alias, field.Included);
            return table;
        }

        /// <summary>
        /// Applies saved settings: fields already present take the saved alias and inclusion, and
        /// an empty list is filled from the settings.
        /// </summary>
        public void LoadColumnsSettings(DataTable settings)
        {
            if (settings == null)
                return;
            var fill = Count == 0;
            foreach (DataRow row in settings.Rows)
            {
                var name = Convert.ToString(row[NameColumn]);
                var field = fill ? null : Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                if (field == null)
                {
                    if (!fill)
                        continue;
                    field = new Field { Ordinal = Count };
                    field.SetName(name);
                    Add(field);
                }
                field.Alias = row[AliasColumn] as string;
                field.Included = row[IncludedColumn] is bool included ? included : true;
            }
        }
    }
}
