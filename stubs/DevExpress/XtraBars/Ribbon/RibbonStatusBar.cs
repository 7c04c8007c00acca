// Stand-in for the DevExpress WinForms suite (not served by any registry): the ribbon's status bar
// is a WinForms StatusStrip at the bottom of the form, with a button for each of its links (right
// aligned links at its right end).
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar()
        {
            LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            ItemLinks.CollectionChanged += (sender, e) => ItemLinks.FillInto(Items, LinkKind.Bar);
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        /// <summary>The ribbon of the form, kept.</summary>
        public RibbonControl Ribbon { get; set; }
    }
}
