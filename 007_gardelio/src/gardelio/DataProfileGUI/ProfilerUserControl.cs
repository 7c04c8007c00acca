using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraMap;
using DevExpress.XtraTab;
using gardelio.DataProfile;
using gardelio.DataProfile.MapChart;
using gardelio.DataProfileGUI.ProfilerMap;
using gardelio.DataProfileGUI.ProfilerMap.MapProviders;
using gardelio.Matching.Project;
using gardelio.Profiler;
using gardelio.XtraGridHelper;
using log4net;

namespace gardelio.DataProfileGUI
{
    /// <summary>
    /// Shows the profile of one data source: a grid of its columns with their types and
    /// statistics, and for the focused column its most frequent values, its pattern and
    /// dictionary matches, and a map of its records per US state or Canadian province (one
    /// button per map; a map without records is disabled). Where WPF is present, the source's
    /// data is also shown in the profile grid, with a chart of each column in its header.
    /// </summary>
    public class ProfilerUserControl : XtraUserControl
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ProfilerUserControl));

        /// <summary>How many of a column's most frequent values are listed.</summary>
        public const int ShownValueCount = 100;

        private DataSourceInfo _dataSourceInfo;
        private Profiler.Profiler _profiler;
        private Dictionary<string, VectorItemsLayer> _statsLayers = new Dictionary<string, VectorItemsLayer>();
        private readonly Dictionary<string, SimpleButton> _mapButtons = new Dictionary<string, SimpleButton>();
        private int _mapRequest;

        private LabelControl summaryLabelControl;
        private SplitContainerControl splitContainerControl;
        private GridControl columnsGridControl;
        private GridView columnsGridView;
        private XtraTabControl detailsXtraTabControl;
        private XtraTabPage valuesXtraTabPage;
        private XtraTabPage matchesXtraTabPage;
        private XtraTabPage mapXtraTabPage;
        private GridControl valuesGridControl;
        private GridView valuesGridView;
        private GridControl matchesGridControl;
        private GridView matchesGridView;
        private PanelControl mapButtonsPanelControl;
        private MapControl mapControl;

        public ProfilerUserControl()
        {
            InitializeComponent();
            if (Type.GetType("Mono.Runtime") == null)
                AddProfileGridPage();
        }

        /// <summary>The folder that "show in folder" opens: where full profiles are saved.</summary>
        public static string AutosaveFolder => DataProfilerWrapper.AutosaveFolder;

        public void AssignDataSource(DataSourceInfo dataSourceInfo)
        {
            _dataSourceInfo = dataSourceInfo;
            summaryLabelControl.Text = GetSourceCaption() + ": not profiled yet.";
        }

        /// <summary>Shows the profile the wrapper's profiler holds.</summary>
        public void AssignProfiler(DataProfilerWrapper dataProfiler)
        {
            ShowProfile(dataProfiler?.Profiler);
        }

        /// <summary>Shows a profile: its columns, and the details of the first one.</summary>
        public void ShowProfile(Profiler.Profiler profiler)
        {
            Clear();
            if (profiler == null)
                return;
            _profiler = profiler;
            summaryLabelControl.Text = profiler.RecordCount == 0
                ? GetSourceCaption() + ": no columns profiled."
                : string.Format("{0}: {1} columns of {2} records profiled{3}.", GetSourceCaption(), profiler.RecordCount,
                    profiler[0].RecordCount, profiler.IsFullProfile ? string.Empty : " (types only)");
            columnsGridControl.DataSource = new VirtualListDynamic(profiler);
            columnsGridView.FocusedRowHandle = 0;
            ShowColumn(profiler.RecordCount > 0 ? profiler[0] : null);
            ShowProfileGridData(profiler);
        }

        /// <summary>Shows no profile.</summary>
        public void Clear()
        {
            _profiler = null;
            columnsGridControl.DataSource = null;
            ShowColumn(null);
            summaryLabelControl.Text = _dataSourceInfo == null ? string.Empty : GetSourceCaption() + ": not profiled yet.";
            ShowProfileGridData(null);
        }

        private string GetSourceCaption()
        {
            if (_dataSourceInfo == null)
                return _profiler?.DataSourceName ?? string.Empty;
            return string.IsNullOrEmpty(_dataSourceInfo.Alias) ? _dataSourceInfo.Name : _dataSourceInfo.Alias;
        }

        private void ShowColumn(ColumnProfile column)
        {
            var values = new DataTable("Values");
            values.Columns.Add("Value", typeof(string));
            values.Columns.Add("Records", typeof(int));
            values.Columns.Add("Percent", typeof(double));
            var frequencies = column?.Frequencies;
            for (var row = 0; frequencies != null && row < frequencies.RecordCount && row < ShownValueCount; row++)
                values.Rows.Add(frequencies.GetData(row, 0), frequencies.GetData(row, 1), Math.Round(Convert.ToDouble(frequencies.GetData(row, 2)), 2));
            valuesGridControl.DataSource = values;

            var matches = new DataTable("Matches");
            matches.Columns.Add("Pattern or dictionary", typeof(string));
            matches.Columns.Add("Matching values", typeof(int));
            for (var i = 0; column != null && i < _profiler.UsedPatterns.Count; i++)
                matches.Rows.Add("Pattern: " + _profiler.UsedPatterns[i].Name, column.PatternMatchCounts[i]);
            for (var i = 0; column != null && i < _profiler.UsedDictionaries.Count; i++)
                matches.Rows.Add("Dictionary: " + _profiler.UsedDictionaries[i].Name, column.DictionaryMatchCounts[i]);
            matchesGridControl.DataSource = matches;

            ShowRegions(column);
        }

        #region Map

        /// <summary>Works out the bubbles of every map from the column's counts per state or province, then shows the first map that has some.</summary>
        private async void ShowRegions(ColumnProfile column)
        {
            var request = ++_mapRequest;
            _statsLayers = new Dictionary<string, VectorItemsLayer>();
            foreach (var button in _mapButtons.Values)
                button.Enabled = false;
            ShowMap(null);
            if (column?.RegionCounts == null)
                return;

            var helper = new ProfilerMapControlHelper();
            helper.RegisterProcessors(MainArea.US, MainArea.Canada);
            try
            {
                await helper.BuildStats(column.RegionCounts);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return;
            }
            // A later column was focused meanwhile: its own request shows its map.
            if (request != _mapRequest || IsDisposed)
                return;

            _statsLayers = helper.CreateStatsLayers();
            var areas = helper.AreasWithVolume.ToList();
            foreach (var map in ProfilerUserControlHelper.ZoomableMaps)
            {
                _mapButtons[map.Name].Enabled = map.IsPoly
                    ? ((IPolyMapProvider)GetProvider(map)).MonoMapProviders.Any(m => areas.Contains(m.AreaName))
                    : areas.Contains(map.Name);
            }
            ShowMap(ProfilerUserControlHelper.ZoomableMaps.Where(m => _mapButtons[m.Name].Enabled).Select(m => (ProfilerUserControlHelper.ZoomableMapInfo?)m).FirstOrDefault());
        }

        /// <summary>Shows a map: the areas its provider draws, with the bubbles of the column on them; none for null.</summary>
        private void ShowMap(ProfilerUserControlHelper.ZoomableMapInfo? map)
        {
            mapControl.Layers.Clear();
            mapControl.Legends.Clear();
            if (map == null)
                return;

            var provider = GetProvider(map.Value);
            var monoProviders = provider is IPolyMapProvider poly ? poly.MonoMapProviders : new List<IMonoMapProvider> { (IMonoMapProvider)provider };
            foreach (var mono in monoProviders)
            {
                mapControl.Layers.Add(mono.BaseLayer);
                if (_statsLayers.TryGetValue(mono.AreaName, out var statsLayer))
                    mapControl.Layers.Add(statsLayer);
            }
            mapControl.CenterPoint = provider.CenterPoint;
            mapControl.ZoomLevel = provider.InitialZoomLevel;
            mapControl.Legends.Add(new LegendHelper().GetLegendControl());
        }

        private static IMapProvider GetProvider(ProfilerUserControlHelper.ZoomableMapInfo map)
        {
            switch (map.Name)
            {
                case "US+CAN": return new UsCanadaMapProvider();
                case "US": return new UsStatesMapProvider();
                case "CAN": return new CanadaMapProvider();
                case "AK": return new AkMapProvider();
                case "HI": return new HiMapProvider();
                case "PR": return new PrMapProvider();
                case "VI": return new ViMapProvider();
                case "GU": return new GuMapProvider();
                default: throw new ArgumentException("There is no map '" + map.Name + "'.", nameof(map));
            }
        }

        #endregion

        #region Profile grid (WPF)

        // Type names of WPF stay out of this class's fields and of the methods that run under Mono:
        // the grid is kept as a plain object and reached only through the methods below, which run
        // only where WPF is present.
        private object _profileGrid;

        private void AddProfileGridPage()
        {
            var host = new System.Windows.Forms.Integration.ElementHost { Dock = DockStyle.Fill };
            var grid = new Profiler.WPF_Controls.ProfileGrid();
            host.Child = grid;
            _profileGrid = grid;
            var page = new XtraTabPage { Text = "Data" };
            page.Controls.Add(host);
            detailsXtraTabControl.TabPages.Add(page);
        }

        private void ShowProfileGridData(Profiler.Profiler profiler)
        {
            if (_profileGrid != null)
                AssignProfileGridData(profiler);
        }

        private void AssignProfileGridData(Profiler.Profiler profiler)
        {
            var grid = (Profiler.WPF_Controls.ProfileGrid)_profileGrid;
            if (profiler == null || _dataSourceInfo?.InputTable == null)
            {
                grid.Clear();
                return;
            }
            grid.DataSource = new VirtualListDynamic(_dataSourceInfo.InputTable);
            grid.AssignData(profiler);
        }

        #endregion

        private void columnsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (_profiler != null && e.FocusedRowHandle >= 0 && e.FocusedRowHandle < _profiler.RecordCount)
                ShowColumn(_profiler[e.FocusedRowHandle]);
        }

        private void InitializeComponent()
        {
            summaryLabelControl = new LabelControl();
            splitContainerControl = new SplitContainerControl();
            columnsGridControl = new GridControl();
            columnsGridView = new GridView();
            detailsXtraTabControl = new XtraTabControl();
            valuesXtraTabPage = new XtraTabPage();
            matchesXtraTabPage = new XtraTabPage();
            mapXtraTabPage = new XtraTabPage();
            valuesGridControl = new GridControl();
            valuesGridView = new GridView();
            matchesGridControl = new GridControl();
            matchesGridView = new GridView();
            mapButtonsPanelControl = new PanelControl();
            mapControl = new MapControl();
            SuspendLayout();

            summaryLabelControl.Dock = DockStyle.Top;
            summaryLabelControl.Padding = new Padding(4);
            summaryLabelControl.AutoSize = false;
            summaryLabelControl.Height = 24;
            summaryLabelControl.Name = "summaryLabelControl";

            columnsGridControl.MainView = columnsGridView;
            columnsGridControl.Dock = DockStyle.Fill;
            columnsGridControl.Name = "columnsGridControl";
            columnsGridView.GridControl = columnsGridControl;
            columnsGridView.OptionsBehavior.Editable = false;
            columnsGridView.OptionsView.ShowGroupPanel = false;
            columnsGridView.FocusedRowChanged += columnsGridView_FocusedRowChanged;

            valuesGridControl.MainView = valuesGridView;
            valuesGridControl.Dock = DockStyle.Fill;
            valuesGridControl.Name = "valuesGridControl";
            valuesGridView.GridControl = valuesGridControl;
            valuesGridView.OptionsBehavior.Editable = false;
            valuesGridView.OptionsView.ShowGroupPanel = false;
            valuesXtraTabPage.Text = "Most frequent values";
            valuesXtraTabPage.Controls.Add(valuesGridControl);

            matchesGridControl.MainView = matchesGridView;
            matchesGridControl.Dock = DockStyle.Fill;
            matchesGridControl.Name = "matchesGridControl";
            matchesGridView.GridControl = matchesGridControl;
            matchesGridView.OptionsBehavior.Editable = false;
            matchesGridView.OptionsView.ShowGroupPanel = false;
            matchesXtraTabPage.Text = "Patterns and dictionaries";
            matchesXtraTabPage.Controls.Add(matchesGridControl);

            mapButtonsPanelControl.Dock = DockStyle.Top;
            mapButtonsPanelControl.Height = 30;
            mapButtonsPanelControl.Name = "mapButtonsPanelControl";
            var left = 4;
            foreach (var map in ProfilerUserControlHelper.ZoomableMaps)
            {
                var info = map;
                var button = new SimpleButton { Text = map.Name, Enabled = false, Location = new Point(left, 3), Size = new Size(60, 24) };
                button.Click += (o, e) => ShowMap(info);
                mapButtonsPanelControl.Controls.Add(button);
                _mapButtons.Add(map.Name, button);
                left += 64;
            }
            mapControl.Dock = DockStyle.Fill;
            mapControl.Name = "mapControl";
            mapXtraTabPage.Text = "Records per state or province";
            mapXtraTabPage.Controls.Add(mapControl);
            mapXtraTabPage.Controls.Add(mapButtonsPanelControl);

            detailsXtraTabControl.Dock = DockStyle.Fill;
            detailsXtraTabControl.Name = "detailsXtraTabControl";
            detailsXtraTabControl.TabPages.AddRange(new[] { valuesXtraTabPage, matchesXtraTabPage, mapXtraTabPage });

            splitContainerControl.Dock = DockStyle.Fill;
            splitContainerControl.Horizontal = false;
            splitContainerControl.Name = "splitContainerControl";
            splitContainerControl.Panel1.Controls.Add(columnsGridControl);
            splitContainerControl.Panel2.Controls.Add(detailsXtraTabControl);
            splitContainerControl.SplitterPosition = 220;

            Controls.Add(splitContainerControl);
            Controls.Add(summaryLabelControl);
            Name = "ProfilerUserControl";
            Size = new Size(800, 560);
            ResumeLayout(false);
        }
    }
}
