/*
 * Shows a DataTable of names in a grid whose first column is locked. It keeps the most recently
 * edited cell value as NewTableName, and exposes an AliasesChanged event that OnAliasesChanged
 * raises.
 */
using gardelio.Forms;
using System.Data;
using System;

namespace gardelio.ConnectorsGUI
{
    /// <summary>
    /// Form for renaming data sources
    /// </summary>
    public partial class DataSourceRenamerForm : OkCancelForm
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DataSourceRenamerForm()
        {
            InitializeComponent();
        }

        internal void Populate(DataTable names)
        {
            this.gridControl.DataSource = names;
            // Needs the table to have at least one column; only the first one is protected from
            // edits.
            gridView.Columns[0].OptionsColumn.ReadOnly = true;
        }

        private void GridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Overwrites on every edit, so after several edits only the last trimmed value
            // remains.
            this.NewTableName = e.Value.ToString().Trim();
        }

        public string NewTableName = string.Empty;

        public event EventHandler AliasesChanged;

        public void OnAliasesChanged()
        {
            if (this.AliasesChanged != null)
            {
                this.AliasesChanged(this, EventArgs.Empty);
            }
        }
    }
}
