using Microsoft.Win32;

namespace VelviNex.Project.ApplicationSettings
{
    /// <summary>
    /// Keeps the language the user chose for the main program, per user, in the registry key
    /// the agent also keeps its language in.
    /// </summary>
    public static class ApplicationCultureManager
    {
        private const string c_keyName = "HKEY_CURRENT_USER\\Software\\GardeLio\\VelviNexEnterprise";
        private const string c_valueName = "Culture";

        /// <summary>
        /// Saves the culture name (for example "de"); an empty name clears the choice, and so does
        /// the invariant culture's code "iv" (English, the program's own texts), which no culture
        /// is found by.
        /// </summary>
        public static void SaveCultureSettings(string culture)
        {
            if (culture == System.Globalization.CultureInfo.InvariantCulture.TwoLetterISOLanguageName)
                culture = string.Empty;
            Registry.SetValue(c_keyName, c_valueName, culture ?? string.Empty);
        }

        /// <summary>The culture name saved last; empty when none was chosen.</summary>
        public static string LoadCultureSettings()
        {
            return Registry.GetValue(c_keyName, c_valueName, null) as string ?? string.Empty;
        }
    }
}
