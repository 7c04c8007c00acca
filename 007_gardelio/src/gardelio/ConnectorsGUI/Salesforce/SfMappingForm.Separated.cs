/*
 * Exposes the mapping result and the chosen export type. The mapping comes from the single
 * SfMappingHelper that the grid-handling code in the other part of this class also uses.
 */
using System.Collections.Generic;
using gardelio.ConnectorsGUI.Salesforce.Helpers;
using gardelio.Forms;
using System;

namespace gardelio.ConnectorsGUI.Salesforce
{
    public partial class SfMappingForm : OkCancelForm
    {
        public Dictionary<string, string> MappingDictionary
        {
            get { return _mappingHelper.MappingDictionary; }
        }

        public SfExportType ExportType { get; internal set; }

        private readonly SfMappingHelper _mappingHelper = new SfMappingHelper();

        void exportTypeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The radio index is cast straight to SfExportType, so the order of items in the group
            // must match the enum's numeric values.
            ExportType = (SfExportType)exportTypeRadioGroup.SelectedIndex;
        }
    }
}
