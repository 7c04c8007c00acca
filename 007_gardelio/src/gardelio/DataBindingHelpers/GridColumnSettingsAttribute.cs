using System;

namespace gardelio.DataBindingHelpers
{
    /// <summary>
    /// Says how a public property is shown when a list of its class is bound to a grid with
    /// <see cref="gardelio.DataBindingHelpersGUI.DataGridBindingHelper.BindToGrid{T}"/>.
    /// A property without it gets a hidden column.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class GridColumnSettingsAttribute : Attribute
    {
        /// <summary>The column header; empty shows the property name.</summary>
        public string ColumnCaption { get; set; }

        /// <summary>The column's cells cannot be edited.</summary>
        public bool ReadOnly { get; set; }

        /// <summary>The place among the shown columns, from 0; a negative order hides the column.</summary>
        public int Order { get; set; }

        /// <summary>The column width in pixels.</summary>
        public int Width { get; set; } = 100;

        /// <summary>The rows are grouped by this column (in the order the properties are declared).</summary>
        public bool Grouping { get; set; }

        /// <summary>A .NET format string for DateTime properties, for example "yyyy-MM-dd HH:mm"; empty keeps the grid's default.</summary>
        public string DateTimeFormat { get; set; }
    }
}
