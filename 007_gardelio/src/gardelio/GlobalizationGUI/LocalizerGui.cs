using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace gardelio.GlobalizationGUI
{
    /// <summary>Puts localized captions on grid columns.</summary>
    public static class LocalizerGui
    {
        /// <summary>
        /// Gives each column of the view whose field name the dictionary holds that caption;
        /// other columns keep theirs.
        /// </summary>
        public static void LocalizeGridViewCaptions(GridView view, IDictionary<string, string> captions)
        {
            foreach (GridColumn column in view.Columns)
                LocalizeColumn(column, captions);
        }

        /// <summary>As LocalizeGridViewCaptions, for the view's column at the index only.</summary>
        public static void LocalizeGridViewColumn(GridView view, int columnIndex, IDictionary<string, string> captions)
        {
            LocalizeColumn(view.Columns[columnIndex], captions);
        }

        private static void LocalizeColumn(GridColumn column, IDictionary<string, string> captions)
        {
            if (column.FieldName != null && captions.TryGetValue(column.FieldName, out var caption))
                column.Caption = caption;
        }
    }
}
