/*
 * Maps each suggestion option to the display name shown for it; any value without a case here gets
 * an empty string.
 */
namespace PatternBuilder.Core.Entities
{
    public static class SuggestionOptionsExtensions
    {
        /// <summary>
        /// Names are not derived from the enum member names: Plurals, for example, becomes "Remove
        /// plurals".
        /// </summary>
        public static string GetName(this SuggestionOptions suggestion)
        {
            switch (suggestion)
            {
                case SuggestionOptions.Acronym:
                    return "Acronym";
                case SuggestionOptions.Plurals:
                    return "Remove plurals";
                case SuggestionOptions.RemoveVowels:
                    return "Remove vowels";
                case SuggestionOptions.SingleAbridgement:
                    return "Single abridgement";
                case SuggestionOptions.FuzzyMatch:
                    return "Fuzzy Match";
                default:
                    return string.Empty;
            }
        }
    }
}
