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
    }
}
