// Stand-in for the pluralization service of the .NET Framework's System.Data.Entity.Design assembly,
// which Mono does not ship: English plurals come from the Humanizer package.
using System;
using System.Globalization;
using Humanizer;

namespace System.Data.Entity.Design.PluralizationServices
{
    /// <summary>
    /// Gives the plural of a word in a culture's language (English only, as the framework's).
    /// </summary>
    public abstract class PluralizationService
    {
        public CultureInfo Culture { get; protected set; }

        /// <summary>
        /// The service for a culture; only English has one.
        /// </summary>
        public static PluralizationService CreateService(CultureInfo culture)
        {
            if (culture == null)
                throw new ArgumentNullException(nameof(culture));
            if (culture.TwoLetterISOLanguageName != "en")
                throw new NotImplementedException("Pluralization is not available for the culture " + culture.Name + ".");
            return new EnglishPluralizationService(culture);
        }

        public abstract string Pluralize(string word);

        private sealed class EnglishPluralizationService : PluralizationService
        {
            public EnglishPluralizationService(CultureInfo culture)
            {
                Culture = culture;
            }

            public override string Pluralize(string word)
            {
                return string.IsNullOrEmpty(word) ? word : word.Pluralize(inputIsKnownToBeSingular: false);
            }
        }
    }
}
