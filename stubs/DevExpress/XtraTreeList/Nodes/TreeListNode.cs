// Stand-in for the DevExpress WinForms suite (not served by any registry): a node of a tree list
// is a WinForms tree node that keeps the record it shows.
using System.Windows.Forms;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode : TreeNode
    {
        internal TreeListNode(object record, string text) : base(text)
        {
            Record = record;
        }

        /// <summary>The data record the node shows.</summary>
        internal object Record { get; }
    }
}
