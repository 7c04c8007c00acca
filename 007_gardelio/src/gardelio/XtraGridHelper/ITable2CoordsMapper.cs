using System;

namespace gardelio.XtraGridHelper
{
    /// <summary>
    /// A table seen by row and column index whose columns may carry a tag: an object that tells
    /// what the column holds (a result grid reads a FieldTag from it).
    /// </summary>
    public interface IContainer2CoordsMapperWithTag : IContainer2CoordsMapper
    {
        /// <summary>The tag of the column, or null when it has none.</summary>
        object GetTag(int colIndex);
    }

    /// <summary>
    /// A named table that owns resources (files, streams) and can hand out a read-only view of
    /// itself, so a long reader (a profiler, an export) can work on its own copy of the access
    /// while the table stays in use.
    /// </summary>
    public interface ITable2CoordsMapper : IContainer2CoordsMapperWithTag, IDisposable
    {
        /// <summary>The name the table is shown under.</summary>
        string Name { get; }

        /// <summary>
        /// A view of the table that cannot be changed. The caller disposes it; disposing the view
        /// leaves the table as it is.
        /// </summary>
        ITable2CoordsMapper GetReadOnlyView();
    }
}
