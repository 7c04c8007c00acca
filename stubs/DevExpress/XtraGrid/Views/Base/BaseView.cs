// Stand-in for the DevExpress WinForms suite (not served by any registry): what every view of a
// grid has: a tag, the focus, clicks on the grid, the reading of its data again, and the layout
// facts (rows and columns on screen) that custom painting uses.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract partial class BaseView
    {
        private int _updateCount;

        /// <summary>Any object the program keeps with the view.</summary>
        public object Tag { get; set; }

        /// <summary>Raised when the grid showing the view is clicked.</summary>
        public event EventHandler Click;

        /// <summary>Raised when the grid showing the view is double-clicked.</summary>
        public event EventHandler DoubleClick;

        /// <summary>Raised when a mouse button is pressed over the grid (the point in the grid control's coordinates).</summary>
        public event MouseEventHandler MouseDown;

        /// <summary>Raised when the mouse moves over the grid (the point in the grid control's coordinates).</summary>
        public event MouseEventHandler MouseMove;

        /// <summary>True while the grid showing the view has the focus.</summary>
        public bool IsFocusedView => GridControl != null && GridControl.ContainsFocus;

        /// <summary>Gives the grid showing the view the focus.</summary>
        public bool Focus()
        {
            return GridControl != null && GridControl.Grid.Focus();
        }

        /// <summary>Reads the data source again and shows its current rows.</summary>
        public virtual void RefreshData()
        {
            GridControl?.Grid.Invalidate();
        }

        /// <summary>Holds back laying out the grid until the matching EndUpdate (or EndDataUpdate).</summary>
        public void BeginUpdate()
        {
            if (_updateCount++ == 0)
                GridControl?.Grid.SuspendLayout();
        }

        /// <summary>Lays out the grid again once every BeginUpdate (or BeginDataUpdate) has ended.</summary>
        public void EndUpdate()
        {
            if (_updateCount == 0 || --_updateCount > 0)
                return;
            GridControl?.Grid.ResumeLayout();
            GridControl?.Grid.Invalidate();
        }

        /// <summary>Holds back laying out the grid while its data is changed.</summary>
        public void BeginDataUpdate()
        {
            BeginUpdate();
        }

        /// <summary>Ends BeginDataUpdate and shows the data as it is now.</summary>
        public void EndDataUpdate()
        {
            EndUpdate();
            RefreshData();
        }

        /// <summary>Where the view's rows and columns are on screen now.</summary>
        public virtual BaseViewInfo GetViewInfo()
        {
            return new BaseViewInfo(this);
        }

        /// <summary>Raises Click and DoubleClick when the WinForms grid raises its own.</summary>
        private void HookClicks(DataGridView grid, bool hook)
        {
            if (hook)
            {
                grid.Click += Grid_Click;
                grid.DoubleClick += Grid_DoubleClick;
                grid.MouseDown += Grid_MouseDownRaised;
                grid.MouseMove += Grid_MouseMoveRaised;
            }
            else
            {
                grid.Click -= Grid_Click;
                grid.DoubleClick -= Grid_DoubleClick;
                grid.MouseDown -= Grid_MouseDownRaised;
                grid.MouseMove -= Grid_MouseMoveRaised;
            }
        }

        private void Grid_Click(object sender, EventArgs e) => Click?.Invoke(this, e);

        private void Grid_DoubleClick(object sender, EventArgs e) => DoubleClick?.Invoke(this, e);

        private void Grid_MouseDownRaised(object sender, MouseEventArgs e) => MouseDown?.Invoke(this, InOwnCoordinates(e));

        private void Grid_MouseMoveRaised(object sender, MouseEventArgs e) => MouseMove?.Invoke(this, InOwnCoordinates(e));

        private MouseEventArgs InOwnCoordinates(MouseEventArgs e) =>
            new MouseEventArgs(e.Button, e.Clicks, e.X + GridControl.Grid.Left, e.Y + GridControl.Grid.Top, e.Delta);
    }

    /// <summary>The on-screen facts of a view.</summary>
    public class BaseViewInfo
    {
        public BaseViewInfo(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; }
    }
}
