namespace gardelio.Data
{
    /// <summary>A target that takes a limited number of rows, its header row included (a worksheet).</summary>
    public interface IExportLimitable
    {
        int RowLimit { get; }
    }
}
