using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.Matching;
using gardelio.Matching.Project;

namespace gardelio.EngineGUI.ResultControls.Final_Export
{
    /// <summary>
    /// The settings of the final export: a check box per data source of the project, ticked for
    /// the data sets the final table includes (the project's FinalExportSettings).
    /// </summary>
    public class FinalExportSettingsControl : XtraUserControl
    {
        private ProjectInfo _projectInfo;
        private bool _refreshing;

        private GroupControl dataSetsGroupControl;
        private FlowLayoutPanel dataSetsPanel;

        /// <summary>Raised when a data set is ticked or cleared, or the settings are shown again.</summary>
        public event EventHandler<DataSourceEventArgs> OnDataSourceSetChanged;

        public FinalExportSettingsControl()
        {
            InitializeComponent();
        }

        public ProjectInfo ProjectInfo
        {
            get { return _projectInfo; }
            set
            {
                _projectInfo = value;
                RefreshDataSetCheckEditList();
            }
        }

        /// <summary>
        /// A check box per data source, ticked as the settings say; the settings get a flag per
        /// data source (a new one included) when the sources changed.
        /// </summary>
        public void RefreshDataSetCheckEditList()
        {
            dataSetsPanel.Controls.Clear();
            if (_projectInfo == null)
                return;
            var settings = _projectInfo.FinalExportSettings;
            if (settings.DataSetsToInclude.Length != _projectInfo.DataSourceCount)
                settings.DataSetsToInclude = Enumerable.Range(0, _projectInfo.DataSourceCount)
                    .Select(i => i >= settings.DataSetsToInclude.Length || settings.DataSetsToInclude[i]).ToArray();
            for (var i = 0; i < _projectInfo.DataSourceCount; i++)
            {
                var checkEdit = new CheckEdit { AutoSize = true, Tag = i, Name = "dataSetCheckEdit" + i };
                checkEdit.CheckedChanged += DataSetCheckEdit_CheckedChanged;
                dataSetsPanel.Controls.Add(checkEdit);
            }
            RefreshCheckBoxCaptions(null);
            Refresh();
        }

        /// <summary>Shows each data source's name (its alias when it has one) on its check box.</summary>
        public void RefreshCheckBoxCaptions(object sender)
        {
            if (_projectInfo == null)
                return;
            foreach (var checkEdit in dataSetsPanel.Controls.OfType<CheckEdit>())
            {
                var index = (int)checkEdit.Tag;
                if (index < _projectInfo.DataSourceCount)
                    checkEdit.Text = MatchingDataSourcePairsVisualizator.GetKey(_projectInfo[index]);
            }
        }

        /// <summary>Ticks the check boxes as the project's settings are now (after they were restored, for one).</summary>
        public override void Refresh()
        {
            base.Refresh();
            if (_projectInfo == null)
                return;
            var include = _projectInfo.FinalExportSettings.DataSetsToInclude;
            _refreshing = true;
            try
            {
                foreach (var checkEdit in dataSetsPanel.Controls.OfType<CheckEdit>())
                {
                    var index = (int)checkEdit.Tag;
                    checkEdit.Checked = index >= include.Length || include[index];
                }
            }
            finally
            {
                _refreshing = false;
            }
            OnDataSourceSetChangedRaise();
        }

        private void DataSetCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (_refreshing || _projectInfo == null)
                return;
            var checkEdit = (CheckEdit)sender;
            var include = _projectInfo.FinalExportSettings.DataSetsToInclude;
            var index = (int)checkEdit.Tag;
            if (index < include.Length)
                include[index] = checkEdit.Checked;
            _projectInfo.IsSaved = false;
            OnDataSourceSetChangedRaise();
        }

        private void OnDataSourceSetChangedRaise()
        {
            var include = _projectInfo.FinalExportSettings.DataSetsToInclude;
            OnDataSourceSetChanged?.Invoke(this, new DataSourceEventArgs
            {
                Count = include.Count(i => i),
                SettingsInSync = include.Length == _projectInfo.DataSourceCount
            });
        }

        private void InitializeComponent()
        {
            dataSetsGroupControl = new GroupControl();
            dataSetsPanel = new FlowLayoutPanel();
            dataSetsGroupControl.SuspendLayout();
            SuspendLayout();
            //
            // dataSetsGroupControl
            //
            dataSetsGroupControl.Controls.Add(dataSetsPanel);
            dataSetsGroupControl.Dock = DockStyle.Fill;
            dataSetsGroupControl.Name = "dataSetsGroupControl";
            dataSetsGroupControl.Text = "Data sets to include";
            //
            // dataSetsPanel
            //
            dataSetsPanel.AutoScroll = true;
            dataSetsPanel.Dock = DockStyle.Fill;
            dataSetsPanel.FlowDirection = FlowDirection.TopDown;
            dataSetsPanel.WrapContents = false;
            dataSetsPanel.Name = "dataSetsPanel";
            //
            // FinalExportSettingsControl
            //
            Controls.Add(dataSetsGroupControl);
            Name = "FinalExportSettingsControl";
            Size = new System.Drawing.Size(220, 300);
            dataSetsGroupControl.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
