using System;
namespace PatternBuilder.Core.Extensions
{
    /// <summary>
    /// Generation options.
    /// </summary>
    [Flags]
    public enum GenerationOptions
    {
        /// <summary>
        /// No options are acceptible.
        /// </summary>
        None = 0,
        /// <summary>
        /// Adds an initial expression to the frist index of a generated suggestion.
        /// </summary>
        AddInitialStr = 1,
        /// <summary>
        /// Generates an acronym.
        /// </summary>
        Acronym = 2,
        /// <summary>
        /// Removes "aeiou".
        /// </summary>
        RemoveVowels = 4,
        /// <summary>
        /// Generates an abridgment ((C)ompany).
        /// </summary>
        Abridgment = 8,
        /// <summary>
        /// Adds a dot "." to the end.
        /// </summary>
        AddDotToTheEnd = 16,
        /// <summary>
        /// Adds an "s" to the end. May not work well.
        /// </summary>
        Plurals = 32,
        /// <summary>
        /// Abridgments will not use "()" use "|", forcing a 1 character mtach.
        /// </summary>
        SingleAbridgment = 64,
        /// <summary>
        /// Generates similar and owned forms.
        /// </summary>
        GenerateSimilar = 128,
        /// <summary>
        /// All options are accepted.
        /// </summary>
        All = 255,
    }
}
