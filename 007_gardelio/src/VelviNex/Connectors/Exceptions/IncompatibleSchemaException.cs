using System;

namespace VelviNex.Connectors.Exceptions
{
    /// <summary>
    /// An export found its table already there with columns that do not take the exported fields,
    /// so the rows cannot be added to it; the caller asks for another table name, or gives up.
    /// </summary>
    public class IncompatibleSchemaException : Exception
    {
        public IncompatibleSchemaException(string tableName)
            : base("The table '" + tableName + "' exists with other columns than the exported ones.")
        {
            TableName = tableName;
        }

        /// <summary>The table that did not fit.</summary>
        public string TableName { get; }
    }
}
