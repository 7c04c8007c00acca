using gardelio.Data;

namespace gardelio.DataSources.UtilityClasses
{
    /// <summary>
    /// The outcome of building a table: the table, or the reason it could not be built. A copy
    /// that fails or is cancelled leaves Table null and says why in Error; a successful one
    /// leaves Error null or empty.
    /// </summary>
    public class TableOrError
    {
        public OnDriveTable Table { get; set; }

        public string Error { get; set; }
    }
}
