namespace gardelio.Matching
{
    /// <summary>
    /// The survivorship rule of one field of the groups table. Operation and the two conditions
    /// hold neutral names (Localizer.ResultsOverwritter.Operations and .Rules); an empty
    /// operation leaves the field out.
    /// </summary>
    public class OverwriteFieldRule
    {
        public OverwriteFieldRule(string fieldName)
        {
            FieldName = fieldName;
        }

        /// <summary>The field of the groups table the rule is for.</summary>
        public string FieldName { get; }

        /// <summary>Longest, Shortest, Max, Min, Most Popular, From Master, From The Best Record, Merge All Values In One, or empty.</summary>
        public string Operation { get; set; } = string.Empty;

        /// <summary>A record is overwritten only when this condition holds.</summary>
        public string OverwriteIf { get; set; } = ResultsOverwritter.NoCondition;

        /// <summary>A record is not overwritten when this condition holds.</summary>
        public string DoNotOverwriteIf { get; set; } = ResultsOverwritter.NoCondition;

        /// <summary>Only records whose field is empty are overwritten.</summary>
        public bool OverwriteOnlyEmptyValues { get; set; }

        /// <summary>An empty value that survives is written too (otherwise it is not).</summary>
        public bool OverwriteWithEmptyValues { get; set; }
    }
}
