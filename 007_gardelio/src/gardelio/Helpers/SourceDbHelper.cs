using System;
using gardelio.Data;

namespace gardelio.Helpers
{
    public static class SourceDbHelper
    {
        /// <summary>The source type a reader's type identification names, e.g. "CSV" or "XLSX".</summary>
        public static SourceDb GetDbTypeFromTypeIdentification(string typeIdentification)
        {
            if (!Enum.TryParse(typeIdentification, true, out SourceDb sourceDb) || !Enum.IsDefined(typeof(SourceDb), sourceDb))
                throw new ArgumentException("Unknown data source type: '" + typeIdentification + "'");
            return sourceDb;
        }
    
        /// <summary>
        /// The file kind a file name's extension names (.csv and .txt delimited text, .prn fixed
        /// width, .xls, .xlsx, .dbf, .xml, .json, .tde); the data library's kind for any other file.
        /// </summary>
        public static SourceDb GetDbTypeFromFileName(string fileName)
        {
            switch (System.IO.Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant())
            {
                case ".csv":
                case ".txt":
                    return SourceDb.CSV;
                case ".prn":
                    return SourceDb.FIXED;
                case ".xls":
                    return SourceDb.XLS;
                case ".xlsx":
                    return SourceDb.XLSX;
                case ".dbf":
                    return SourceDb.DBF;
                case ".xml":
                    return SourceDb.XML;
                case ".json":
                    return SourceDb.JSON;
                case ".tde":
                    return SourceDb.TABLEAU;
                default:
                    return SourceDb.Data;
            }
        }
    }
}
