namespace midelio.Core.Settings
{
    /// <summary>
    /// The import options the generation settings are made from.
    /// </summary>
    public class ImportSettings
    {
        public bool GenerateAbbreviations { get; set; }

        public bool RemoveVowels { get; set; }

        public bool GeneratePlurals { get; set; }

        public bool GenerateVariationsByMsSql { get; set; }
    }
}
