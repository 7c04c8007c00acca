// Stand-in for the DevExpress WinForms suite (not served by any registry): a column view's layout
// (each column's place, width, sort order and grouping) saved to and restored from XML, its
// columns made from the data source's fields, and its shown rows exported to a file (an Excel
// workbook, written with NPOI).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using NPOI.XSSF.UserModel;

namespace DevExpress.XtraGrid.Views.Base
{
    public partial class ColumnView
    {
        public void SaveLayoutToStream(Stream stream)
        {
            var layout = new XElement("Layout", Columns.Select(c => new XElement("Column",
                new XAttribute("Name", c.Name ?? ""),
                new XAttribute("FieldName", c.FieldName ?? ""),
                new XAttribute("VisibleIndex", c.VisibleIndex),
                new XAttribute("Width", c.Width),
                new XAttribute("SortOrder", c.SortOrder),
                new XAttribute("GroupIndex", c.GroupIndex))));
            layout.Save(stream);
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            RestoreLayout(XElement.Load(stream));
        }

        public void RestoreLayoutFromXml(string xmlFile)
        {
            RestoreLayout(XElement.Load(xmlFile));
        }

        /// <summary>Gives the view's columns the place, width, sort order and grouping the layout saved for the column of the same name (else field).</summary>
        private void RestoreLayout(XElement layout)
        {
            foreach (var saved in layout.Elements("Column"))
            {
                var name = (string)saved.Attribute("Name");
                var field = (string)saved.Attribute("FieldName");
                var column = Columns.FirstOrDefault(c => !string.IsNullOrEmpty(name) && c.Name == name)
                    ?? Columns.FirstOrDefault(c => c.FieldName == field);
                if (column == null)
                    continue;
                column.Width = (int?)saved.Attribute("Width") ?? column.Width;
                column.GroupIndex = (int?)saved.Attribute("GroupIndex") ?? column.GroupIndex;
                column.VisibleIndex = (int?)saved.Attribute("VisibleIndex") ?? column.VisibleIndex;
                if (Enum.TryParse((string)saved.Attribute("SortOrder"), out ColumnSortOrder order) && order != column.SortOrder)
                    column.SortOrder = order;
            }
        }

        /// <summary>Puts a column for each field of the data source in place of the view's columns.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            DataSourceChanging(DataSource);
            Rebuild();
        }

        /// <summary>Writes the shown columns' captions and the rows' values to a file.</summary>
        public void Export(ExportTarget target, string filePath)
        {
            var columns = VisibleColumns;
            using (var workbook = new XSSFWorkbook())
            {
                var sheet = workbook.CreateSheet("Sheet1");
                var header = sheet.CreateRow(0);
                for (var c = 0; c < columns.Count; c++)
                    header.CreateCell(c).SetCellValue(columns[c].GetCaption() ?? "");
                for (var row = 0; row < RowCount; row++)
                {
                    var line = sheet.CreateRow(row + 1);
                    for (var c = 0; c < columns.Count; c++)
                    {
                        var value = GetRowCellValue(row, columns[c]);
                        var cell = line.CreateCell(c);
                        if (value is bool flag)
                            cell.SetCellValue(flag);
                        else if (value is DateTime date)
                            cell.SetCellValue(date.ToString(CultureInfo.CurrentCulture));
                        else if (!(value is string) && CellPainting.TryGetNumber(value, out var number))
                            cell.SetCellValue(number);
                        else
                            cell.SetCellValue(GetRowCellDisplayText(row, columns[c]));
                    }
                }
                using (var file = File.Create(filePath))
                    workbook.Write(file);
            }
        }
    }
}
