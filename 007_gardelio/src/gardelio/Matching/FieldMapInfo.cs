namespace gardelio.Matching
{
    /// <summary>A field of one of the tables to match: the table's name and the field's name.</summary>
    public class FieldMapInfo
    {
        public FieldMapInfo(string tableName, string fieldName)
        {
            TableName = tableName;
            FieldName = fieldName;
        }

        public string TableName { get; internal set; }

        public string FieldName { get; }

        public override string ToString() => FieldName;
    }
}
