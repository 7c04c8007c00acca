using System.Globalization;
using Microsoft.Win32;

namespace VelviNex.Project.ApplicationSettings
{
    /// <summary>
    /// Keeps the language the user chose for the main program, per user, in the registry key
    /// the agent also keeps its language in. The choice applies from the next start.
    /// </summary>
    public static class ApplicationCultureManager
    {
        private const string c_keyName = "HKEY_CURRENT_USER\\Software\\GardeLio\\VelviNexEnterprise";
        private const string c_valueName = "Culture";
        private const string c_defaultCulture = "en";

        /// <summary>Saves the culture name (for example "de"); an empty name clears the choice.</summary>
        public static void SaveCultureSettings(string culture)
        {
            Registry.SetValue(c_keyName, c_valueName, culture ?? string.Empty);
        }

        /// <summary>
        /// The saved culture name, or "en" when none is saved or the saved name is not a culture
        /// (the settings form saves the invariant culture's code "iv" for the program's own
        /// English texts).
        /// </summary>
        public static string GetCultureSettings()
        {
            var culture = Registry.GetValue(c_keyName, c_valueName, null) as string;
            if (string.IsNullOrEmpty(culture))
                return c_defaultCulture;
            try
            {
                return CultureInfo.GetCultureInfo(culture).Name;
            }
            catch (CultureNotFoundException)
            {
                return c_defaultCulture;
            }
        }
    }
}
