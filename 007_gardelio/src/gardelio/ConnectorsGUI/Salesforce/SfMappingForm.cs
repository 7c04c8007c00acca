/*
 * Drives the field-mapping grid. PopulateFieldGrid has the shared helper build a mapping table
 * from the current field names, binds that table to the grid, and gives the second column a combo
 * box listing the Sf field names. The suggest button asks the helper to fill in mappings and then
 * rebinds the helper's table. ValidateMapping checks the mapping against the selected ExportType.
 * A tooltip handler shows the Tag text of whichever export-type option is under the mouse.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace gardelio.ConnectorsGUI.Salesforce
{
    public partial class SfMappingForm
    {
        public SfMappingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Populates the items in current-to-sfForce grid.
        /// </summary>
        /// <param name="currentFieldNames">The current field names.</param>
        /// <param name="sfFieldNames">The sf field names.</param>
        internal void PopulateFieldGrid(IEnumerable<string> currentFieldNames, IEnumerable<string> sfFieldNames)
        {
            _mappingHelper.GenerateInitialMappingTable(currentFieldNames);
            // The table is bound before the combo boxes are set up, because
            // PopulateMappingGridViewCombos reads the grid columns that binding produces.
            mappingGridControl.DataSource = _mappingHelper.MappingTable;
            _mappingHelper.SfTableColumns = sfFieldNames;

            PopulateMappingGridViewCombos(sfFieldNames);
        }

        internal void ValidateMapping()
        {
            _mappingHelper.ValidateMapping(ExportType);
        }

        /// <summary>
        /// Populates the grid view combo boxes.
        /// </summary>
        private void PopulateMappingGridViewCombos(IEnumerable<string> mapTo)
        {
            if (mappingGridView.Columns.Count > 0)
            {
                // The first column is locked, so only the second, mapped-to column can be edited.
                mappingGridView.Columns[0].OptionsColumn.AllowEdit = false;
            }

            var mapToColumnItems = new RepositoryItemComboBox();
            mappingGridControl.RepositoryItems.Add(mapToColumnItems);

            // Unlike column 0, column 1 is used without a count check, so the bound table must
            // supply at least two columns.
            mappingGridView.Columns[1].ColumnEdit = mapToColumnItems;
            mappingGridView.Columns[1].ShowButtonMode = ShowButtonModeEnum.ShowAlways;

            foreach (var item in mapTo)
            {
                mapToColumnItems.Items.Add(item);
            }
        }

        private void suggestMappingSimpleButton_Click(object sender, EventArgs e)
        {
            _mappingHelper.SuggestMapping();
            // The DataSource is reassigned so that the grid shows the helper's current
            // MappingTable after the suggestion is made.
            mappingGridControl.DataSource = _mappingHelper.MappingTable;
        }

        /// <summary>
        /// Handles the GetActiveObjectInfo event of the exportTypeToolTipController control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs"/> instance containing the event data.</param>
        private void exportTypeToolTipController_GetActiveObjectInfo(object sender,
            ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (!(e.SelectedControl is RadioGroup))
                return;

            for (var i = 0; i < exportTypeRadioGroup.Properties.Items.Count; i++)
            {
                // Each item's rectangle is tested against the mouse point. A hit makes the item
                // index the tooltip's object key and uses its Tag as the text, so every item's Tag
                // must be non-null for ToString to succeed.
                if (exportTypeRadioGroup.GetItemRectangle(i).Contains(e.ControlMousePosition))
                {
                    e.Info = new ToolTipControlInfo(i, exportTypeRadioGroup.Properties.Items[i].Tag.ToString());
                }
            }
        }
    }
}
