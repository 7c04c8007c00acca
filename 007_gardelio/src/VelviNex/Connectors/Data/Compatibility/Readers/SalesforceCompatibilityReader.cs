using System.Collections.Generic;
using gardelio.ConnectorsGUI.Salesforce.Helpers;
using ServiceProviders.Salesforce;
using VelviNex.Data.Data.Salesforce;

namespace VelviNex.Connectors.Data.Compatibility.Readers
{
    /// <summary>
    /// A Salesforce source of a saved configuration: its ConfigurationString is the profile. It
    /// reads and exports like SfHelper, without a window: an export maps each column to the field
    /// of its own name and makes new records, and the rows Salesforce refused are left in ErrorLog.
    /// </summary>
    public class SalesforceCompatibilityReader : SfHelper
    {
        public SalesforceCompatibilityReader()
        {
        }

        /// <summary>Each column to the field of its own name; new records.</summary>
        protected override bool MapFields(List<string> columnNames, List<SalesforceField> sfFields)
        {
            Mapping = MapByName(columnNames, sfFields);
            ExportType = SfExportType.Insert;
            return true;
        }

        /// <summary>Nothing is shown: the refused rows are in ErrorLog.</summary>

        protected override void ReportRefusedRows(string objectName, int rowCount, List<string> refusedRows)
        {
        }
    }
}
