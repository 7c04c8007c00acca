// Stand-in for the DevExpress WinForms suite (not served by any registry): the grid control shows
// its main view's data and columns in a DataGridView, with the view's footer (column totals) in a
// strip under it.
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
            Controls.Add(Grid);
            Controls.Add(Footer);
            Grid.BringToFront();
        }

        /// <summary>The WinForms grid that shows the rows.</summary>
        public DataGridView Grid { get; }

        /// <summary>The strip under the grid that shows the column totals.</summary>
        internal GridFooter Footer { get; }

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
                Grid.DataSource = value;
                _mainView?.ApplyOptions();
                _mainView?.DataChanged();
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
