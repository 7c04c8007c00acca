// Stand-in for the DevExpress WinForms suite (not served by any registry): the columns of a tree
// list; the first shown column's field gives each node its text.
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int MinWidth { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
    }

    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        public void AddRange(TreeListColumn[] columns)
        {
            foreach (var column in columns)
                Add(column);
        }
    }
}
