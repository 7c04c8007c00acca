// Stand-in for the DevExpress WinForms suite (not served by any registry): the on-screen facts of
// a card view: the cards shown. The stand-in has no card view, so no view hands one out.
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    /// <summary>A shown card: the row it shows.</summary>
    public class LayoutViewCard
    {
        public LayoutViewCard(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
    }

    public class LayoutViewInfo : BaseViewInfo
    {
        public LayoutViewInfo(BaseView view) : base(view)
        {
        }

        public List<LayoutViewCard> VisibleCards { get; } = new List<LayoutViewCard>();
    }
}
