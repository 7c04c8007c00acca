namespace PatternBuilder.Utils
{
    /// <summary>
    /// Texts and names shared by the pattern screens.
    /// </summary>
    public static class Constants
    {
        public const string IS_SYSTEM_DESC = "System pattern: it belongs to no project.";

        public const string IS_PROJECT_DESC = "Project pattern: it belongs to the open project.";

        /// <summary>
        /// The field that every coloured column of a grid is filtered as.
        /// </summary>
        public const string COLUMN_COLORED = "Colored";

        /// <summary>
        /// The wildcard of the grid's Like filters.
        /// </summary>
        public const string DEVEXPRESS_PERCENT = "%";

        public const string VOCABULARY_WORD_ENUM_DESCRIPTION = "Vocabulary word";

        public const string REGULAR_EXPRESSION_ENUM_DESCRIPTION = "Regular expression";

        public const string REGULAR_EXPRESSION_QUANTIFIERS_NONE = "Once";

        public const string REGULAR_EXPRESSION_QUANTIFIERS_AT_LEAST_N = "At least N times";

        public const string REGULAR_EXPRESSION_QUANTIFIERS_EXACTLY_N = "Exactly N times";

        public const string REGULAR_EXPRESSION_QUANTIFIERS_FROM_N_TO_M = "From N to M times";

        public const string REGULAR_EXPRESSION_QUANTIFIERS_ONE_OR_MORE = "One or more times";

        public const string REGULAR_EXPRESSION_QUANTIFIERS_ZERO_OR_MORE = "Zero or more times";

        public const string REGULAR_EXPRESSION_QUANTIFIERS_ZERO_OR_ONE = "Zero or one time";

        public const string REGULAR_EXPRESSION_GENERATION_OPTIONS_ADD_INITIAL_STRING = "Add the initial string";

        public const string REGULAR_EXPRESSION_GENERATION_OPTIONS_ACRONYM = "Acronym";

        public const string REGULAR_EXPRESSION_GENERATION_OPTIONS_REMOVE_VOWELS = "Remove vowels";

        public const string REGULAR_EXPRESSION_GENERATION_OPTIONS_ABRIDGEMENT = "Abridgement";

        public const string REGULAR_EXPRESSION_GENERATION_OPTIONS_ADD_DOT_TO_THE_END = "Add a dot to the end";

        public const string REGULAR_EXPRESSION_GENERATION_OPTIONS_PLURALS = "Plurals";

        public const string REGULAR_EXPRESSION_GENERATION_OPTIONS_SINGLE_ABRIDGEMENT = "Single abridgement";

        public const string REGULAR_EXPRESSION_GENERATION_OPTIONS_GENERATE_SIMILAR = "Similar words";
    }
}
