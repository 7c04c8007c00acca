/*
 * Keeps a static map from enum values to display text and lets callers add or replace entries. The
 * static constructor seeds it with texts for rule match types, regex quantifiers and generation
 * options. GetDescription returns the stored text or, when none is stored, the value's own
 * ToString result.
 */
using System;
using System.Collections.Generic;
using PatternBuilder.Core.Entities;
using PatternBuilder.Core.Entities.Data.PropertyObjects;
using PatternBuilder.Core.Extensions;
using PatternBuilder.Core.Utils.Attributes;

namespace PatternBuilder.Utils
{
    public static class EnumDescriptor
    {
        #region privare static variables

        /// <summary>
        /// Keys are boxed enum values; enum equality compares both type and value, so members of
        /// different enums with the same number never collide.
        /// </summary>
        private static Dictionary<Enum, string> m_EnumDescriptions;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes the enumeration descriptions
        /// </summary>
        static EnumDescriptor()
        {
            // Created before the seeding calls, which write into it; a seed constant that is null
            // or empty is skipped by SetDescription, and that value then falls back to its name.
            m_EnumDescriptions = new Dictionary<Enum, string>();

            // Set initial values
            SetDescription(RuleMatchType.VocabularyWord, Constants.VOCABULARY_WORD_ENUM_DESCRIPTION);
            SetDescription(RuleMatchType.RegEx, Constants.REGULAR_EXPRESSION_ENUM_DESCRIPTION);
            SetDescription(RegexQuantifiers.None, Constants.REGULAR_EXPRESSION_QUANTIFIERS_NONE);
            SetDescription(RegexQuantifiers.AtLeastN, Constants.REGULAR_EXPRESSION_QUANTIFIERS_AT_LEAST_N);
            SetDescription(RegexQuantifiers.ExactlyN, Constants.REGULAR_EXPRESSION_QUANTIFIERS_EXACTLY_N);
            SetDescription(RegexQuantifiers.FromNtoM, Constants.REGULAR_EXPRESSION_QUANTIFIERS_FROM_N_TO_M);
            SetDescription(RegexQuantifiers.OneOrMore, Constants.REGULAR_EXPRESSION_QUANTIFIERS_ONE_OR_MORE);
            SetDescription(RegexQuantifiers.ZeroOrMore, Constants.REGULAR_EXPRESSION_QUANTIFIERS_ZERO_OR_MORE);
            SetDescription(RegexQuantifiers.ZeroOrOne, Constants.REGULAR_EXPRESSION_QUANTIFIERS_ZERO_OR_ONE);
            SetDescription(GenerationOptions.AddInitialStr, Constants.REGULAR_EXPRESSION_GENERATION_OPTIONS_ADD_INITIAL_STRING);
            SetDescription(GenerationOptions.Acronym, Constants.REGULAR_EXPRESSION_GENERATION_OPTIONS_ACRONYM);
            SetDescription(GenerationOptions.RemoveVowels, Constants.REGULAR_EXPRESSION_GENERATION_OPTIONS_REMOVE_VOWELS);
            SetDescription(GenerationOptions.Abridgment, Constants.REGULAR_EXPRESSION_GENERATION_OPTIONS_ABRIDGEMENT);
            SetDescription(GenerationOptions.AddDotToTheEnd, Constants.REGULAR_EXPRESSION_GENERATION_OPTIONS_ADD_DOT_TO_THE_END);
            SetDescription(GenerationOptions.Plurals, Constants.REGULAR_EXPRESSION_GENERATION_OPTIONS_PLURALS);
            SetDescription(GenerationOptions.SingleAbridgment, Constants.REGULAR_EXPRESSION_GENERATION_OPTIONS_SINGLE_ABRIDGEMENT);
            SetDescription(GenerationOptions.GenerateSimilar, Constants.REGULAR_EXPRESSION_GENERATION_OPTIONS_GENERATE_SIMILAR);
        }

        #endregion

        #region Public static methods

        /// <summary>
        /// Sets the description of the given enumeration
        /// </summary>
        /// <param name="en">Enumeration to set description for</param>
        /// <param name="description">Description</param>
        public static void SetDescription(Enum en, string description)
        {
            // Null or empty text is ignored rather than stored, so it cannot clear an existing
            // description; GetDescription keeps returning the earlier text or the name.
            if (string.IsNullOrEmpty(description))
            {
                return;
            }

            // Setting the same value again replaces the earlier text, so a caller can override the
            // seeded descriptions at run time.
            if (!m_EnumDescriptions.ContainsKey(en))
            {
                m_EnumDescriptions.Add(en, description);
            }
            else
            {
                m_EnumDescriptions[en] = description;
            }
        }

        /// <summary>
        /// Returns description of the given enumeration
        /// </summary>
        /// <param name="en">Enumeration to get description for</param>
        /// <returns>Description</returns>
        public static string GetDescription(Enum en)
        {
            // Values with no stored text fall back to Enum.ToString: the member name, or the
            // number for a value outside the enum's members. A null argument makes ContainsKey
            // throw ArgumentNullException.
            if (m_EnumDescriptions.ContainsKey(en))
            {
                return m_EnumDescriptions[en];
            }
            else
            {
                return en.ToString();
            }
        }
        #endregion
    }
}
