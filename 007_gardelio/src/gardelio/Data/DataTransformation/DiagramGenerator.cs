using System;
using System.IO;
using AccuZip;

namespace gardelio.Data.DataTransformation
{
    /// <summary>
    /// What the address-verification data folder (ApplicationSettings.AccuPath) tells of itself:
    /// its release and how long the data and the engine may still be used.
    /// </summary>
    public static class DiagramGenerator
    {
        /// <summary>The release of the data as year and month ("202612"); null when the folder cannot be read.</summary>
        public static string GetReleaseDate(string accuPath)
        {
            try
            {
                return AccuZipEngine.Open(accuPath).ReleaseDate;
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException)
            {
                return null;
            }
        }

        /// <summary>Days from today to the last day the data may be used; negative once it has expired.</summary>
        /// <exception cref="IOException">The folder or its files are missing.</exception>
        /// <exception cref="InvalidDataException">A file of the folder cannot be read.</exception>
        public static int GetDataExpirationDays(string accuPath)
        {
            return (AccuZipEngine.Open(accuPath).DataExpires.Date - DateTime.Today).Days;
        }

        /// <summary>Days from today to the last day the engine may be used; negative once it has expired.</summary>
        /// <exception cref="IOException">The folder or its files are missing.</exception>
        /// <exception cref="InvalidDataException">A file of the folder cannot be read.</exception>
        public static int GetDllExpirationDays(string accuPath)
        {
            return (AccuZipEngine.Open(accuPath).LibraryExpires.Date - DateTime.Today).Days;
        }

        /// <summary>
        /// Whether address verification cannot go on with the folder: its data or its engine has
        /// expired, or the folder cannot be read. The message says which.
        /// </summary>
        public static bool IsCassExpired(string accuPath, out string message)
        {
            AccuZipEngine engine;
            try
            {
                engine = AccuZipEngine.Open(accuPath);
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException)
            {
                message = e.Message;
                return true;
            }

            if (engine.DataExpires.Date < DateTime.Today)
            {
                message = "The address data expired on " + engine.DataExpires.ToString("d") + ".";
                return true;
            }

            if (engine.LibraryExpires.Date < DateTime.Today)
            {
                message = "The address verification engine expired on " + engine.LibraryExpires.ToString("d") + ".";
                return true;
            }

            message = string.Empty;
            return false;
        }
    }
}
