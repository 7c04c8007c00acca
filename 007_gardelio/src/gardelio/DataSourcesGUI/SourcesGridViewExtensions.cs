/*
 * Extends DevExpress grid views with helpers to find a column by field name ignoring case and run
 * an action on it only when found. It also loads a fixed list of resource icons into the view's
 * HTML image collection. After that load, each icon's index in the collection matches its place in
 * the list.
 */
using gardelio.Properties;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Drawing;
using System.Linq;

namespace gardelio.DataSourcesGUI
{
    public static class SourcesGridViewExtensions
    {
        public static GridColumn GetColumnByFieldName(this GridView gridView, string fieldName)
        {
            // Matching uses ordinal, case-insensitive comparison, so "Name" matches a column with
            // field "NAME". Yields null when no column matches. fieldName must not be null, since
            // Equals is called on it.
            return gridView.Columns.OfType<GridColumn>().FirstOrDefault(gc => fieldName.Equals(gc.FieldName, StringComparison.OrdinalIgnoreCase));
        }

        public static void ApplyActionToGridColumn(this GridView gridView, string fieldName, Action<GridColumn> action)
        {
            GridColumn gridColumn = gridView.GetColumnByFieldName(fieldName);
            // A missing column or a null action makes the call do nothing instead of throwing.
            if (gridColumn != null && action != null)
            {
                action(gridColumn);
            }
        }

        #region [Htmtl_Images] Displaying images on DataSource list.
        /// <summary>
        /// AddHtmlImagesToGridView appends these in order after clearing, so an image's position
        /// here becomes its index in HtmlImages, and reordering shifts every later index.
        /// </summary>
        public static Image[] HtmlIconImages =
        {
                Resources.c_dbase_16,     
                Resources.c_excel2007_16,
                Resources.c_excel_16,
                Resources.c_ibm_db2_16,
                Resources.c_mysql_16,
                Resources.c_teradata_16,
                Resources.c_odbc_16,
                Resources.c_ole_db_16,
                Resources.c_oracle_16,
                Resources.Salesforce16,
                Resources.c_sqlserver_16,
                Resources.c_text_delimited_16,
                Resources.c_fixed_width_16,
                Resources.c_sugarcrm_16,
                Resources.c_postgresql_16,
                Resources.apply_16,
                Resources.c_email_16,
                Resources.MsDynamics16,
                Resources.copy
            };

        public static void AddHtmlImagesToGridView(this GridView gridView)
        {
            if (gridView.HtmlImages == null)
            {
                gridView.HtmlImages = new ImageCollection();
            }

            // Clearing first keeps repeated calls from appending a second copy of each icon.
            gridView.HtmlImages.Clear();
            foreach (var item in HtmlIconImages)
            {
                gridView.HtmlImages.AddImage(item);
            }
        }
        #endregion
    }
}
