namespace gardelio.XtraGridHelper
{
    /// <summary>
    /// A table seen by row and column index: the shape grids, exports and profiles read and write.
    /// </summary>
    public interface IContainer2CoordsMapper
    {
        int RecordCount { get; }
        int ColumnCount { get; }
        string GetColumnName(int colIndex);
        object GetData(int rowIndex, int colIndex);
        void SetData(object obj, int rowIndex, int colIndex);
    }
}
