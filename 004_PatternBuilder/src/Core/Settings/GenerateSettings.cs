/*
 * Groups the word-generation and regex-generation settings, building both with their defaults or
 * both from the same import settings object.
 */
namespace PatternBuilder.Core.Settings
{
    public class GenerateSettings
    {
        private GenerationWordsSettings vocabulary;
        /// <summary>
        /// Public as a field and also exposed through Regex, so code can read or replace this
        /// object either way; both paths reach the same field.
        /// </summary>
        public DataMastering.Core.Settings.GenerationRegexSettings regex;

        public GenerateSettings()
        {
            this.vocabulary = new GenerationWordsSettings();
            this.regex = new DataMastering.Core.Settings.GenerationRegexSettings();
        }

        public GenerateSettings(midelio.Core.Settings.ImportSettings settings)
        {
            this.vocabulary = new GenerationWordsSettings(settings);
            this.regex = new DataMastering.Core.Settings.GenerationRegexSettings(settings);
        }

        /// <summary>
        /// Vocabularies Generation Settings
        /// </summary>
        public GenerationWordsSettings Vocabulary
        {
            // Replaces the object without copying it; null is not rejected.
            get { return this.vocabulary; }
            set { this.vocabulary = value; }
        }

        /// <summary>
        /// Regex Generation Settings
        /// </summary>
        public DataMastering.Core.Settings.GenerationRegexSettings Regex
        {
            get { return this.regex; }
            set { this.regex = value; }
        }
    }
}
