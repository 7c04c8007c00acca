/*
 * Shows a modal debug window with grids and a summary box that are left empty here; the
 * constructor only sets a title saying two directives are off.
 */
using System;
using System.Windows.Forms;
using gardelio.Utils;

namespace gardelio.Debug
{
    public partial class MemoryExplorerForm : Form
    {
        public MemoryExplorerForm()
        {
            InitializeComponent();
            Text = "";
            Text = "LOG_STORAGE directive is OFF!";
            // No separator is added, so the title runs both messages together.
            Text = Text + "MEASURE_MEMORY directive is OFF!";
        }

        private void adjustGrid(DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
        }

        public static void ShowMemoryInfo()
        {
            using (MemoryExplorerForm mef = new MemoryExplorerForm())
            {
                mef.ShowDialog();
            }
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// KeyPreview, set in the designer, lets Escape reach this handler whichever control has
        /// focus.
        /// </summary>
        private void StorageExplorerForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }
    }
}
