// Stand-in for the DevExpress WinForms suite (not served by any registry): the grid control shows
// its main view's data and columns in a DataGridView, with the view's footer (column totals) in a
// strip under it. The WinForms grid's painting, mouse and drag events are the grid control's own
// (in the grid control's coordinates), so handlers of the control see them.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (var view in views)
                Add(view);
        }
    }

    public class GridControl : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Row handles: data rows are 0..RowCount-1 in the order shown; these stand for no row, the
        /// filter row and the row for a new record (the stand-in shows neither of the last two).
        /// </summary>
        public const int InvalidRowHandle = int.MinValue;
        public const int AutoFilterRowHandle = int.MinValue + 1;
        public const int NewItemRowHandle = int.MinValue + 2;

        private BaseView _mainView;
        private object _dataSource;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = false,
                RowHeadersVisible = false,
                EnableHeadersVisualStyles = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = System.Drawing.SystemColors.Window
            };
            Footer = new GridFooter(this) { Dock = DockStyle.Bottom, Visible = false };
            FilterRow = new GridFilterRow(this) { Dock = DockStyle.Top, Visible = false };
            Controls.Add(Grid);
            Controls.Add(Footer);
            Controls.Add(FilterRow);
            Grid.BringToFront();
            Grid.Paint += Grid_Paint;
            Grid.MouseDown += (s, e) => OnMouseDown(ToOwn(e));
            Grid.MouseMove += (s, e) => OnMouseMove(ToOwn(e));
            Grid.MouseUp += (s, e) => OnMouseUp(ToOwn(e));
            Grid.DragEnter += (s, e) => OnDragEnter(e);
            Grid.DragOver += (s, e) => OnDragOver(e);
            Grid.DragDrop += (s, e) => OnDragDrop(e);
            Grid.DragLeave += (s, e) => OnDragLeave(e);
        }

        /// <summary>Drops are taken on the WinForms grid too.</summary>
        public override bool AllowDrop
        {
            get => base.AllowDrop;
            set
            {
                base.AllowDrop = value;
                Grid.AllowDrop = value;
            }
        }

        /// <summary>The menu manager of the grid's menus, kept.</summary>
        public object MenuManager { get; set; }

        /// <summary>The tool tip controller that shows hints over the grid, kept.</summary>
        public object ToolTipController { get; set; }

        /// <summary>Builds the main view's columns now rather than when the grid is first shown.</summary>
        public void ForceInitialize()
        {
            if (_mainView == null)
                return;
            _mainView.Rebuild();
            if (Grid.BindingContext == null)
                Grid.BindingContext = BindingContext ?? new BindingContext();
        }

        /// <summary>The view shown at a point of the grid control, or null.</summary>
        public BaseView GetViewAt(System.Drawing.Point point)
        {
            return ClientRectangle.Contains(point) ? _mainView : null;
        }

        /// <summary>A point of the grid control in the WinForms grid's coordinates.</summary>
        internal System.Drawing.Point ToGrid(System.Drawing.Point point)
        {
            return new System.Drawing.Point(point.X - Grid.Left, point.Y - Grid.Top);
        }

        private MouseEventArgs ToOwn(MouseEventArgs e)
        {
            return new MouseEventArgs(e.Button, e.Clicks, e.X + Grid.Left, e.Y + Grid.Top, e.Delta);
        }

        /// <summary>Paint handlers of the grid control draw over the rows, in the grid control's coordinates.</summary>
        private void Grid_Paint(object sender, PaintEventArgs e)
        {
            var state = e.Graphics.Save();
            try
            {
                e.Graphics.TranslateTransform(-Grid.Left, -Grid.Top);
                var clip = e.ClipRectangle;
                clip.Offset(Grid.Left, Grid.Top);
                OnPaint(new PaintEventArgs(e.Graphics, clip));
            }
            finally
            {
                e.Graphics.Restore(state);
            }
        }

        /// <summary>The WinForms grid that shows the rows.</summary>
        public DataGridView Grid { get; }

        /// <summary>The strip under the grid that shows the column totals.</summary>
        internal GridFooter Footer { get; }

        /// <summary>The strip above the grid in which texts filter the columns.</summary>
        internal GridFilterRow FilterRow { get; }

        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        /// <summary>The grid's views (the stand-in has no detail views, so these are ViewCollection).</summary>
        public ViewRepositoryCollection Views => ViewCollection;

        /// <summary>The editors the grid's columns use.</summary>
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public GridLevelTree LevelTree { get; } = new GridLevelTree();

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();

        public BaseView MainView
        {
            get => _mainView;
            set
            {
                _mainView?.Detach();
                _mainView = value;
                if (value != null && !ViewCollection.Contains(value))
                    ViewCollection.Add(value);
                value?.Attach(this);
            }
        }

        /// <summary>The data shown; a view without columns gets one for each field of the data.</summary>
        public object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                Grid.DataSource = null;
                _mainView?.DataSourceChanging(value);
                _mainView?.Rebuild();
                if (_mainView is Views.Grid.GridView gridView)
                    gridView.BindingDataSource = true;
                try
                {
                    Grid.DataSource = _mainView is ColumnView view ? view.ListToBind(value) : value;
                }
                finally
                {
                    if (_mainView is Views.Grid.GridView boundView)
                        boundView.BindingDataSource = false;
                }
                _mainView?.ApplyOptions();
                _mainView?.DataChanged();
                _mainView?.DataSourceBound();
            }
        }

        /// <summary>Shows the data source's current content.</summary>
        public void RefreshDataSource()
        {
            DataSource = _dataSource;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            _mainView?.Rebuild();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            _mainView?.ApplyOptions();
            base.OnLayout(e);
        }
    }
}
