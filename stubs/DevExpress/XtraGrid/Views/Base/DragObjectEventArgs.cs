// Stand-in for the DevExpress WinForms suite (not served by any registry): the events raised while
// a column header is dragged to a new place, or out of the header row.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    public class DragObjectDropInfo
    {
        public DragObjectDropInfo(int index)
        {
            Index = index;
        }

        /// <summary>The place among the shown columns where the object lands; -1 is outside the headers.</summary>
        public int Index { get; }

        public bool Valid { get; set; } = true;
    }

    public class DragObjectStartEventArgs : EventArgs
    {
    }

    public class DragObjectOverEventArgs : EventArgs
    {
        public DragObjectOverEventArgs(object dragObject, DragObjectDropInfo dropInfo)
        {
            DragObject = dragObject;
            DropInfo = dropInfo;
        }

        public object DragObject { get; }
        public DragObjectDropInfo DropInfo { get; }
    }

    public class DragObjectDropEventArgs : EventArgs
    {
    }

    public delegate void DragObjectStartEventHandler(object sender, DragObjectStartEventArgs e);

    public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);

    public delegate void DragObjectDropEventHandler(object sender, DragObjectDropEventArgs e);
}
