using System.Collections.Generic;

namespace PatternBuilder.BusinessLayer.RegularExpression.Generator
{
    /// <summary>
    /// Names and characters the generator uses between and after words.
    /// </summary>
    public static class WordSeparators
    {
        /// <summary>
        /// The separator that stands for no character: it is used once, never repeated.
        /// </summary>
        public const string Empty = "|Empty|";

        /// <summary>
        /// Characters that end a sentence.
        /// </summary>
        public static readonly HashSet<char> SentenceDelimeters = new HashSet<char> { '.', '!', '?', ';' };
    }
}
