// Stand-in for the DevExpress WinForms suite (not served by any registry): the totals a column
// shows in the view's footer.
using System.Collections.ObjectModel;
using System.Globalization;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
    /// <summary>A total of a column's rows: its kind, the field it adds up, and its text format ({0} is the total).</summary>
    public class GridColumnSummaryItem
    {
        public GridColumnSummaryItem()
        {
        }

        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            DisplayFormat = displayFormat;
        }

        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }

        /// <summary>The total as shown: through DisplayFormat when one is set.</summary>
        internal string GetDisplayText(object value)
        {
            return string.IsNullOrEmpty(DisplayFormat)
                ? System.Convert.ToString(value, CultureInfo.CurrentCulture)
                : string.Format(CultureInfo.CurrentCulture, DisplayFormat, value);
        }
    }

    public class GridColumnSummaryItemCollection : Collection<GridColumnSummaryItem>
    {
        private readonly GridColumn _column;

        internal GridColumnSummaryItemCollection(GridColumn column)
        {
            _column = column;
        }

        public GridColumnSummaryItem Add(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            var item = new GridColumnSummaryItem(summaryType, fieldName, displayFormat);
            Add(item);
            return item;
        }

        protected override void InsertItem(int index, GridColumnSummaryItem item)
        {
            base.InsertItem(index, item);
            _column.View?.ApplyOptions();
        }
    }
}
