using midelio.Core.Settings;

namespace DataMastering.Core.Settings
{
    /// <summary>
    /// How generated patterns are put together: the library patterns placed at the start, at the
    /// end and between words (by name; empty means the generator's own choice), case handling and
    /// the word variations each word may take.
    /// </summary>
    public class GenerationRegexSettings
    {
        public GenerationRegexSettings()
        {
            AtStartBorderRegexName = string.Empty;
            AtEndBorderRegexName = string.Empty;
            BetweenBorderRegexName = string.Empty;
        }

        public GenerationRegexSettings(ImportSettings settings)
            : this()
        {
            RegexGenerateAcronym = settings.GenerateAbbreviations;
            RegexGenerateSingleAbridgment = settings.GenerateAbbreviations;
            RegexGeneratePlurals = settings.GeneratePlurals;
            RegexGenerateRemoveVowels = settings.RemoveVowels;
        }

        public string AtStartBorderRegexName { get; set; }

        public string AtEndBorderRegexName { get; set; }

        public string BetweenBorderRegexName { get; set; }

        /// <summary>
        /// Whether generated patterns carry a case modifier at all; IgnoreCase then picks which.
        /// </summary>
        public bool UseCaseSensitivity { get; set; }

        public bool IgnoreCase { get; set; }

        public bool RegexGenerateAcronym { get; set; }

        public bool RegexGeneratePlurals { get; set; }

        public bool RegexGenerateRemoveVowels { get; set; }

        public bool RegexGenerateSingleAbridgment { get; set; }
    }
}
