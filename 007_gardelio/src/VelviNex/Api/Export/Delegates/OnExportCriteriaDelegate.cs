namespace VelviNex.Api.Export.Delegates
{
    /// <summary>Whether the row of that index is exported.</summary>
    public delegate bool OnExportCriteriaDelegate(int row);
}
