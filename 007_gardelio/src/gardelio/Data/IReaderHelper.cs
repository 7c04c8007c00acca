using System;
using gardelio.Data.FixedWidth;
using gardelio.Helpers;

namespace gardelio.Data
{
    /// <summary>
    /// Creates readers from saved configurations and answers questions about source types. The
    /// GUI helpers derive from it.
    /// </summary>
    public class IReaderHelper
    {
        /// <summary>Creates the reader a configuration names and applies the configuration; null for a type without a reader here.</summary>
        public static IReader CreateReader(ReaderConfiguration readerConfiguration)
        {
            return CreateReader(readerConfiguration, out _);
        }

        /// <summary>
        /// As CreateReader, with what went wrong returned as text in error (and null returned)
        /// instead of thrown.
        /// </summary>
        public static IReader CreateReader(ReaderConfiguration readerConfiguration, out string error)
        {
            error = string.Empty;
            try
            {
                IReader reader;
                switch (SourceDbHelper.GetDbTypeFromTypeIdentification(readerConfiguration.DataSourceTypeDescription))
                {
                    case SourceDb.CSV:
                        // Several files saved as one source are read back as one union.
                        reader = Text.ParseConfigurationString(readerConfiguration.ConfigurationString).ContainsKey("file0")
                            ? (IReader)new UnionReader()
                            : new Text();
                        break;
                    case SourceDb.FIXED:
                        reader = new FixedWidthFile();
                        break;
                    case SourceDb.XLS:
                        reader = new Excel();
                        break;
                    case SourceDb.XLSX:
                        reader = new Excel2007();
                        break;
                    case SourceDb.DBF:
                        reader = new DBaseHelper();
                        break;
                    case SourceDb.XML:
                        reader = new VelviNex.Connectors.Data.Compatibility.Readers.XmlCompatibilityReader();
                        break;
                    case SourceDb.JSON:
                        reader = new VelviNex.Connectors.Data.Compatibility.Readers.JsonCompatibilityReader();
                        break;
                    default:
                        error = "No reader for the data source type '" + readerConfiguration.DataSourceTypeDescription + "'";
                        return null;
                }
                reader.SetConfiguration(readerConfiguration);
                return reader;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return null;
            }
        }

        /// <summary>Whether sources of this type are files, so a configuration names a file rather than a connection.</summary>
        public static bool IsFileBased(SourceDb sourceDb)
        {
            switch (sourceDb)
            {
                case SourceDb.CSV:
                case SourceDb.FIXED:
                case SourceDb.XLS:
                case SourceDb.XLSX:
                case SourceDb.DBF:
                case SourceDb.XML:
                case SourceDb.JSON:
                case SourceDb.TABLEAU:
                    return true;
                default:
                    return false;
            }
        }
    }
}
