// Stand-in for the DevExpress WinForms suite (not served by any registry): the grid control shows
// its main view's data and columns in a DataGridView.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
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
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = System.Drawing.SystemColors.Window
            };
            Controls.Add(Grid);
        }

        /// <summary>The WinForms grid that shows the rows.</summary>
        public DataGridView Grid { get; }

        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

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

        public object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                Grid.DataSource = null;
                _mainView?.Rebuild();
                Grid.DataSource = value;
                _mainView?.ApplyOptions();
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
