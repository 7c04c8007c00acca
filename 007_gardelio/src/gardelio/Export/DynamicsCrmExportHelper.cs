using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Collections.Generic;

namespace gardelio.Export
{
    /// <summary>
    /// Both methods report success for any reader and any field list, null included.
    /// </summary>
    public static class DynamicsCrmExportHelper
    {
        public static bool ConfigureReader(gardelio.Data.IReader iReader, IEnumerable<string> fieldNames)
        {
            return true;
        }

        public static bool ConfigureNative(gardelio.Data.IReader iReader, IEnumerable<string> fieldNames)
        {
            return true;
        }
    }
}
