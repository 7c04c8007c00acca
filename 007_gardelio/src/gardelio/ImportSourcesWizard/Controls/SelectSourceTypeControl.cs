/*
 * Shows the import data source types as tiles grouped by category and lets the user pick one. The
 * constructor builds, for each category of a DataSourceHierarchy initialized for import, one
 * accordion element and one tab page holding a grid whose tile view lists that category's items.
 * Accordion elements, tab pages and tile views are added in the same order, so a shared index
 * links them. AssignViewModel must be called before any tile is used, because it attaches the
 * handlers that read and write the view model. A press stores the item's type in the view model
 * and fills the preview group, while a double click raises SourceTypeSelected.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors.TableLayout;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.XtraTab;
using gardelio.DataSources;
using gardelio.ImportSourcesWizard.EventArguments;
using HorzAlignment = DevExpress.Utils.HorzAlignment;

namespace gardelio.ImportSourcesWizard.Controls {
    using System;
    using DevExpress.XtraEditors;

    public partial class SelectSourceTypeControl : XtraUserControl {
        /// <summary>
        /// Filled once by InitSourceHierarchy; its categories drive every tab page and accordion
        /// element built in InitializeSourceList.
        /// </summary>
        private readonly DataSourceHierarchy _dataSourceHierarchy = new DataSourceHierarchy();

        /// <summary>
        /// Null until AssignViewModel runs; the tile handlers dereference it, and they are attached
        /// only in AssignViewModel.
        /// </summary>
        private ImportViewModel _viewModel;
        /// <summary>
        /// One tile view per category, in tab page order, kept so that handlers can be attached and
        /// removed in bulk.
        /// </summary>
        private readonly List<TileView> _sourceTileViews = new List<TileView>();

        /// <summary>
        /// The hierarchy must be initialized before InitializeSourceList reads it, so these two
        /// calls cannot swap.
        /// </summary>
        public SelectSourceTypeControl() {
            InitializeComponent();

            InitSourceHierarchy();
            InitializeSourceList();
        }

        /// <summary>
        /// Raised on a tile double click, carrying the type just chosen and the type the view model
        /// held before.
        /// </summary>
        public event EventHandler<DmeSourceChangedEventArgs> SourceTypeSelected;

        /// <summary>
        /// Event wiring happens here rather than in the constructor because
        /// ViewModel_SourceTypeChanged needs a view model to subscribe to.
        /// </summary>
        public void AssignViewModel(ImportViewModel viewModel) {
            _viewModel = viewModel;

            AddEventHandlers();
        }

        public void DetachControl() {
        }

        private void InitSourceHierarchy() {
            _dataSourceHierarchy.Init(forImport: true);
        }

        /// <summary>
        /// Clearing the tab pages and elements also removes the designer-made Files page and
        /// element, so only hierarchy categories remain. Old tile views lose their handlers before
        /// the list is emptied, so they cannot call back later.
        /// </summary>
        private void InitializeSourceList() {
            SelectSourceTabControl.TabPages.Clear();

            CategoryAccordionControl.Elements.Clear();

            RemoveEventHandlersFromTileViews();
            
            _sourceTileViews.Clear();

            // The id starts at 1 and only names controls; the accordion click handler maps an
            // element to a tab by position, not by id.
            int categoryId = 1;
            // Sorting by Order keeps element index i and tab page index i on the same category.
            foreach (var category in _dataSourceHierarchy.Hierarchy.OrderBy(c => c.Order)) {
                var gridControl = new GridControl();
                var tileView = new TileView();
                _sourceTileViews.Add(tileView);

                AddAccordionElement(category, categoryId);
                AddTabPage(gridControl, category, categoryId);
                InitGridControl(gridControl, tileView, categoryId);
                InitTileView(tileView, gridControl, categoryId);

                // Bound last, after InitGridControl reset the data source to null and the tile
                // view became the main view.
                gridControl.DataSource = category.Items;

                ++categoryId;
            }

            // Elements[0] requires at least one category; an empty hierarchy makes this indexer
            // throw.
            SelectSourceTabControl.SelectedTabPageIndex = 0;
            CategoryAccordionControl.SelectedElement = CategoryAccordionControl.Elements[0];
            // Passing 1 as the previous index sets element 1 to regular and element 0 to bold, but
            // only when the accordion is minimized.
            HighlightAndExpandMenuItem(1, 0);
        }

        /// <summary>
        /// Subscribes to the tile views made in InitializeSourceList, which the constructor has
        /// already run.
        /// </summary>
        private void AddEventHandlers() {
            CategoryAccordionControl.ElementClick += CategoryAccordionControl_ElementClick;
            SelectSourceTabControl.SelectedPageChanged += SelectSourceTabControl_SelectedPageChanged;
            _viewModel.SourceTypeChanged += ViewModel_SourceTypeChanged;

            AddEventHandlersToTileViews();
        }

        private void RemoveEventHandlers() {
            CategoryAccordionControl.ElementClick -= CategoryAccordionControl_ElementClick;
            SelectSourceTabControl.SelectedPageChanged -= SelectSourceTabControl_SelectedPageChanged;
            _viewModel.SourceTypeChanged -= ViewModel_SourceTypeChanged;

            RemoveEventHandlersFromTileViews();
        }

        private void AddEventHandlersToTileViews() {
            foreach (var tileView in _sourceTileViews) {
                tileView.ItemPress += SourceTileView_ItemPress;
                tileView.ItemDoubleClick += SourceTileView_ItemDoubleClick;
            }
        }

        private void RemoveEventHandlersFromTileViews() {
            foreach (var tileView in _sourceTileViews) {
                tileView.ItemPress -= SourceTileView_ItemPress;
                tileView.ItemDoubleClick -= SourceTileView_ItemDoubleClick;
            }
        }

        /// <summary>
        /// The element's Name carries the id, and CategoryAccordionControl_ElementClick looks the
        /// element up by this Name.
        /// </summary>
        private void AddAccordionElement(DataSourceCategory category, int categoryId) {
            var accordionControlElement = new AccordionControlElement {
                Name = string.Format("AccordionControlElement{0}", categoryId),
                Text = category.Name,
                Image = category.Icon
            };
            CategoryAccordionControl.Elements.Add(accordionControlElement);
        }

        /// <summary>
        /// The page text is the category name, which SourceTileView_ItemPress later copies into
        /// SourceCategoryLabelControl.
        /// </summary>
        private void AddTabPage(GridControl gridControl, DataSourceCategory category, int categoryId) {
            var tabPage = new XtraTabPage {
                Name = string.Format("XtraTabPage{0}", categoryId),
                Text = category.Name,
                Dock = System.Windows.Forms.DockStyle.Fill
            };
            SelectSourceTabControl.TabPages.Add(tabPage);
            tabPage.Controls.Add(gridControl);
        }

        private static void InitGridControl(GridControl gridControl, TileView tileView, int categoryId) {
            gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl.Location = new System.Drawing.Point(0, 0);
            gridControl.MainView = tileView;
            gridControl.Name = string.Format("GridControl{0}", categoryId);
            gridControl.TabIndex = 0;
            // The tile view is both set as MainView and registered in ViewCollection.
            gridControl.ViewCollection.AddRange(new BaseView[] { tileView });
            gridControl.DataSource = null;
        }

        /// <summary>
        /// Has effect only while the accordion is minimized. The element of the new tab gets a bold
        /// copy of the hovered group font, and the previous one a regular copy of the normal group
        /// font. Example: moving from tab 2 to tab 0 makes Elements[2] regular and Elements[0]
        /// bold.
        /// </summary>
        private void HighlightAndExpandMenuItem(int prevTabIndex, int newTabIndex) {
            if (CategoryAccordionControl.OptionsMinimizing.State != AccordionControlState.Minimized) {
                return;
            }

            var font = CategoryAccordionControl.Appearance.Group.Normal.Font;
            CategoryAccordionControl.Elements[prevTabIndex].Appearance.Normal.Font = new Font(font, System.Drawing.FontStyle.Regular);

            font = CategoryAccordionControl.Appearance.Group.Hovered.Font;
            CategoryAccordionControl.Elements[newTabIndex].Appearance.Normal.Font = new Font(font, System.Drawing.FontStyle.Bold);
        }

        /// <summary>
        /// Clears focus in every tile view except the one on the given page, setting
        /// FocusedRowHandle to int.MinValue, the value the tile handlers treat as no row.
        /// </summary>
        private void CleanupSourceTypeTileViews(XtraTabPage ignoredTabPage) {
            foreach (XtraTabPage tabPage in SelectSourceTabControl.TabPages) {
                if (tabPage == ignoredTabPage) {
                    continue;
                }

                // Only the first GridControl on a page is examined: both branches break after it.
                foreach (var tileView in tabPage.Controls.OfType<GridControl>().Select(gridControl => gridControl.MainView as TileView)) {
                    if (tileView == null) {
                        break;
                    }

                    tileView.FocusedRowHandle = int.MinValue;
                    break;
                }
            }
        }

        /// <summary>
        /// The tile grid is 36+32+36 = 104 px wide and 8+32+8+24 = 72 px tall inside a 128x90 item.
        /// The icon sits in the 32x32 middle cell (column 1, row 1), and the caption in row 3,
        /// which spans all three columns.
        /// </summary>
        private static void InitTileView(TileView tileView, GridControl gridControl, int categoryId) {
            tileView.GridControl = gridControl;
            tileView.Name = string.Format("TileView{0}", categoryId);
            tileView.Columns.Clear();
            tileView.OptionsTiles.ItemSize = new Size(128, 90);
            tileView.OptionsTiles.Orientation = System.Windows.Forms.Orientation.Vertical;
            tileView.OptionsTiles.RowCount = 0;
            tileView.OptionsTiles.HorizontalContentAlignment = HorzAlignment.Near;

            var captionColumn = new TileViewColumn {
                Name = "Caption",
                FieldName = "Caption",
                VisibleIndex = 0,
                Visible = true
            };
            // FieldName "LargeIcon" and "Caption" bind to the bound items' properties, the same
            // ones the press handler reads from DataSourceItem.
            var imageColumn = new TileViewColumn {
                Name = "Icon",
                FieldName = "LargeIcon",
                VisibleIndex = 1,
                Visible = true
            };
            tileView.Columns.AddRange(new GridColumn[]{
                captionColumn,
                imageColumn });

            var tileColumnDefinition1 = new TableColumnDefinition();
            var tileColumnDefinition2 = new TableColumnDefinition();
            var tileColumnDefinition3 = new TableColumnDefinition();
            tileColumnDefinition1.Length.Type = TableDefinitionLengthType.Pixel;
            tileColumnDefinition1.Length.Value = 36;
            tileColumnDefinition2.Length.Type = TableDefinitionLengthType.Pixel;
            tileColumnDefinition2.Length.Value = 32;
            tileColumnDefinition3.Length.Type = TableDefinitionLengthType.Pixel;
            tileColumnDefinition3.Length.Value = 36;
            tileView.TileColumns.Add(tileColumnDefinition1);
            tileView.TileColumns.Add(tileColumnDefinition2);
            tileView.TileColumns.Add(tileColumnDefinition3);

            var tileRowDefinition1 = new TableRowDefinition();
            var tileRowDefinition2 = new TableRowDefinition();
            var tileRowDefinition3 = new TableRowDefinition();
            var tileRowDefinition4 = new TableRowDefinition();
            tileRowDefinition1.Length.Type = TableDefinitionLengthType.Pixel;
            tileRowDefinition1.Length.Value = 8;
            tileRowDefinition2.Length.Type = TableDefinitionLengthType.Pixel;
            tileRowDefinition2.Length.Value = 32;
            tileRowDefinition3.Length.Type = TableDefinitionLengthType.Pixel;
            tileRowDefinition3.Length.Value = 8;
            tileRowDefinition4.Length.Type = TableDefinitionLengthType.Pixel;
            tileRowDefinition4.Length.Value = 24;
            tileView.TileRows.Add(tileRowDefinition1);
            tileView.TileRows.Add(tileRowDefinition2);
            tileView.TileRows.Add(tileRowDefinition3);
            tileView.TileRows.Add(tileRowDefinition4);

            // Merges the three cells of the bottom 24 px row so the caption can use the full
            // width.
            var tileSpan = new TableSpan {
                ColumnSpan = 3,
                RowIndex = 3
            };
            tileView.TileSpans.Add(tileSpan);

            var imageColumnTemplate = new TileViewItemElement();
            var captionColumnTemplate = new TileViewItemElement();
            imageColumnTemplate.Column = imageColumn;
            imageColumnTemplate.ImageAlignment = TileItemContentAlignment.MiddleCenter;
            imageColumnTemplate.ImageScaleMode = TileItemImageScaleMode.ZoomInside;
            imageColumnTemplate.ColumnIndex = 1;
            imageColumnTemplate.RowIndex = 1;
            imageColumnTemplate.Text = "ImageColumn";
            imageColumnTemplate.TextAlignment = TileItemContentAlignment.MiddleCenter;

            captionColumnTemplate.Column = captionColumn;
            captionColumnTemplate.ImageAlignment = TileItemContentAlignment.MiddleCenter;
            captionColumnTemplate.ImageScaleMode = TileItemImageScaleMode.ZoomInside;
            captionColumnTemplate.RowIndex = 3;
            captionColumnTemplate.Text = "CaptionColumn";
            captionColumnTemplate.TextAlignment = TileItemContentAlignment.MiddleCenter;

            tileView.TileTemplate.Add(imageColumnTemplate);
            tileView.TileTemplate.Add(captionColumnTemplate);
        }

        /// <summary>
        /// Nothing is removed while the handle is only being recreated, since the control lives on,
        /// or when no view model was assigned, since nothing was attached.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e) {
            if (_viewModel != null && !RecreatingHandle) {
                RemoveEventHandlers();
            }

            base.OnHandleDestroyed(e);
        }

        protected void OnSourceTypeSelected(DmeSourceChangedEventArgs e) {
            SourceTypeSelected?.Invoke(this, e);
        }

        /// <summary>
        /// A missing item or view, or row handle int.MinValue, means no data row. A row that is not
        /// a DataSourceItem yields a null type, an empty caption and a blank 32x32 bitmap.
        /// </summary>
        private void SourceTileView_ItemPress(object sender, TileViewItemClickEventArgs e) {
            if (e.Item?.View == null || e.Item.RowHandle == int.MinValue) {
                return;
            }

            _viewModel.SelectedSource = (e.Item.View.GetRow(e.Item.RowHandle) as DataSourceItem)?.Type;
            SourceCategoryLabelControl.Text = SelectSourceTabControl.SelectedTabPage.Text;
            SourceTypeLabelControl.Text = (e.Item.View.GetRow(e.Item.RowHandle) as DataSourceItem)?.Caption ?? string.Empty;
            SelectedSourcePicuteBox.Image = (e.Item.View.GetRow(e.Item.RowHandle) as DataSourceItem)?.LargeIcon ?? new Bitmap(32, 32);
        }

        /// <summary>
        /// This handler does not write the view model; it focuses the tile and reports both the
        /// chosen type and the view model's current type.
        /// </summary>
        private void SourceTileView_ItemDoubleClick(object sender, TileViewItemClickEventArgs e) {
            if (e.Item?.View == null || e.Item.RowHandle == int.MinValue) {
                return;
            }

            e.Item.View.FocusedRowHandle = e.Item.RowHandle;

            var userSelectedSource = (e.Item.View.GetRow(e.Item.RowHandle) as DataSourceItem)?.Type;
            var previouslySelectedSource = _viewModel.SelectedSource;

            OnSourceTypeSelected(new DmeSourceChangedEventArgs(userSelectedSource, previouslySelectedSource));
        }

        private void CategoryAccordionControl_ElementClick(object sender, ElementClickEventArgs e) {
            // Works because elements and tab pages were added in the same order, so an element's
            // index equals its tab page index.
            int tabIndex = CategoryAccordionControl.Elements.FindIndex(el => el.Name == e.Element.Name);

            SelectSourceTabControl.SelectedTabPageIndex = tabIndex;
        }

        private void SelectSourceTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e) {
            // Both indexes come from the same TabPages collection and feed
            // HighlightAndExpandMenuItem, which restyles the accordion element at each index.
            int prevTabIndex = e.Page.TabControl.TabPages.IndexOf(e.PrevPage);
            int newTabIndex = e.Page.TabControl.TabPages.IndexOf(e.Page);

            HighlightAndExpandMenuItem(prevTabIndex, newTabIndex);
        }

        /// <summary>
        /// After the view model's type changes, tiles on the other tabs lose focus, so only the
        /// current category can show a focused tile.
        /// </summary>
        private void ViewModel_SourceTypeChanged(object sender, DmeSourceChangedEventArgs e) {
            CleanupSourceTypeTileViews(SelectSourceTabControl.SelectedTabPage);
        }
    }
}
