namespace VelviNex.Data.Helpers.ConnectionStrings
{
    /// <summary>What checking a connection string builder found.</summary>
    public enum CsbValidationResult
    {
        Success,
        InvalidParameterDefined,
        InvalidJsonPath,
        InvalidJsonUri
    }
}
