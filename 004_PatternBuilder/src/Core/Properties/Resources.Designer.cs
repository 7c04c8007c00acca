namespace PatternBuilder.Core.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the texts of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("PatternBuilder.Core.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string ImportField_Item_definition => ResourceManager.GetString("ImportField_Item_definition", Culture);

        internal static string ImportField_Required_Attribute => ResourceManager.GetString("ImportField_Required_Attribute", Culture);

        internal static string ImportField_Scoring_Attribute => ResourceManager.GetString("ImportField_Scoring_Attribute", Culture);
    }
}
