// Stand-in for the DevExpress WinForms suite (not served by any registry): the rows, columns and
// spans of a table that lays out the elements of a tile.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.TableLayout
{
    /// <summary>Pixel sizes a row or column in pixels.</summary>
    public enum TableDefinitionLengthType { Star, Pixel }

    /// <summary>The size of a row or column: its value in the units of its type.</summary>
    public class TableDefinitionLength
    {
        public TableDefinitionLengthType Type { get; set; }
        public double Value { get; set; }
    }

    public class TableColumnDefinition
    {
        public TableDefinitionLength Length { get; } = new TableDefinitionLength();
    }

    public class TableRowDefinition
    {
        public TableDefinitionLength Length { get; } = new TableDefinitionLength();
    }

    /// <summary>A row whose cells are joined across ColumnSpan columns.</summary>
    public class TableSpan
    {
        public int RowIndex { get; set; }
        public int ColumnSpan { get; set; } = 1;
    }

    public class TableColumnDefinitionCollection : Collection<TableColumnDefinition>
    {
    }

    public class TableRowDefinitionCollection : Collection<TableRowDefinition>
    {
    }

    public class TableSpanCollection : Collection<TableSpan>
    {
    }
}
