using System;
namespace PatternBuilder.Core.Entities
{
    /// <summary>
    /// Words that are specific are found before anything tries to match a given word.
    /// </summary>
    [Flags]
    public enum SuggestionOptions
    {
        /// <summary>
        /// No extra options are needed.
        /// </summary>
        None = 0,
        /// <summary>
        /// Checks a given word's acronym.
        /// </summary>
        Acronym = 1,
        /// <summary>
        /// Checks certain plurals.
        /// </summary>
        Plurals = 2,
        /// <summary>
        /// Checks a word minus the vowel.
        /// </summary>
        RemoveVowels = 4,
        /// <summary>
        /// Checks for single abridgements ((C)ompany) a 1 character matcher.
        /// </summary>
        SingleAbridgement = 8,
        /// <summary>
        /// Fuzzy matches
        /// </summary>
        FuzzyMatch = 16,
    }
}
