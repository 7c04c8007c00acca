// Stand-in for the DevExpress WinForms suite (not served by any registry): the tree list is a
// WinForms tree view with a node for each record of its data source, showing the first shown
// column's field. NodeCellStyle gives each node its colours and font when the nodes are built.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior
    {
        /// <summary>Whether the nodes can be filtered, kept.</summary>
        public bool EnableFiltering { get; set; }
    }

    /// <summary>Raised for a node's cell before it is shown; a handler changes its look through Appearance.</summary>
    public class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance)
        {
            Node = node;
            Column = column;
            Appearance = appearance;
        }

        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class TreeList : TreeView, ISupportInitialize
    {
        private object _dataSource;
        private int _initCount;

        public TreeList()
        {
            HideSelection = false;
            FullRowSelect = true;
        }

        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();

        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();

        /// <summary>Raised for each node's cell when the nodes are built.</summary>
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;

        /// <summary>The records shown, one node each.</summary>
        public object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                RefreshDataSource();
            }
        }

        /// <summary>The node with the focus, or null.</summary>
        public TreeListNode FocusedNode
        {
            get => SelectedNode as TreeListNode;
            set => SelectedNode = value;
        }

        /// <summary>The record a node shows.</summary>
        public object GetDataRecordByNode(TreeListNode node) => node?.Record;

        /// <summary>Builds the nodes again from the data source.</summary>
        public void RefreshDataSource()
        {
            if (_initCount > 0)
                return;
            BeginUpdate();
            try
            {
                Nodes.Clear();
                var list = _dataSource == null ? null : ListBindingHelper.GetList(_dataSource) as IEnumerable;
                if (list == null)
                    return;
                var column = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).FirstOrDefault();
                foreach (var record in list)
                {
                    var node = new TreeListNode(record, NodeText(record, column));
                    Nodes.Add(node);
                    ApplyStyle(node, column);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        private static string NodeText(object record, TreeListColumn column)
        {
            var field = column?.FieldName == null ? null : TypeDescriptor.GetProperties(record).Find(column.FieldName, false);
            var value = field != null ? field.GetValue(record) : record;
            return Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";
        }

        private void ApplyStyle(TreeListNode node, TreeListColumn column)
        {
            if (NodeCellStyle == null)
                return;
            var appearance = new AppearanceObject();
            NodeCellStyle(this, new GetCustomNodeCellStyleEventArgs(node, column, appearance));
            if (!appearance.BackColor.IsEmpty)
                node.BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty)
                node.ForeColor = appearance.ForeColor;
            if (appearance.Options.UseFont)
                node.NodeFont = appearance.Font;
        }

        public void BeginInit()
        {
            _initCount++;
        }

        public void EndInit()
        {
            if (_initCount > 0 && --_initCount == 0)
                RefreshDataSource();
        }
    }
}
