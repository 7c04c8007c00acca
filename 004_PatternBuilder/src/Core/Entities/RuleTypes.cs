namespace PatternBuilder.Core.Entities
{
    /// <summary>
    /// How a standardization rule takes part in matching, as shown to the user.
    /// </summary>
    public static class RuleTypes
    {
        public const string MustMatch = "Must match";

        public const string MatchOnlyIfIncluded = "Match only if included";

        public const string MatchOnlyIfNotExcluded = "Match only if not excluded";
    }
}
