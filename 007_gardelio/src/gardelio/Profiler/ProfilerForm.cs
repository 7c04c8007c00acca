using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.DataProfile;
using gardelio.DataProfileGUI;
using log4net;

namespace gardelio.Profiler
{
    /// <summary>
    /// A window showing a profile made outside a project's sources (a result table), with how
    /// long it took. With AutosaveProfile the profile is saved into the autosave folder when the
    /// window opens.
    /// </summary>
    public class ProfilerForm : XtraForm
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ProfilerForm));

        private readonly string _dataSourceName;
        private ProfilerUserControl profilerUserControl;
        private LabelControl statsLabelControl;

        public ProfilerForm(string dataSourceName)
        {
            _dataSourceName = dataSourceName;
            InitializeComponent();
        }

        /// <summary>The profile shown.</summary>
        public Profiler Profiler { get; set; }

        /// <summary>What the window says below the profile (how long it took).</summary>
        public string Stats
        {
            get => statsLabelControl.Text;
            set => statsLabelControl.Text = value;
        }

        public string ProjectName { get; set; }

        public bool AutosaveProfile { get; set; }

        /// <summary>Sets the window's title from the profiled table's name.</summary>
        public void Localize()
        {
            Text = "Profile of " + _dataSourceName;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            profilerUserControl.ShowProfile(Profiler);
            if (!AutosaveProfile || Profiler == null)
                return;
            try
            {
                DataProfilerWrapper.SaveProfile(Profiler, ProjectName, _dataSourceName);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                Log.Error(ex);
            }
        }

        private void InitializeComponent()
        {
            profilerUserControl = new ProfilerUserControl();
            statsLabelControl = new LabelControl();
            SuspendLayout();
            profilerUserControl.Dock = DockStyle.Fill;
            profilerUserControl.Name = "profilerUserControl";
            statsLabelControl.Dock = DockStyle.Bottom;
            statsLabelControl.AutoSize = false;
            statsLabelControl.Height = 24;
            statsLabelControl.Padding = new Padding(4);
            statsLabelControl.Name = "statsLabelControl";
            Controls.Add(profilerUserControl);
            Controls.Add(statsLabelControl);
            ClientSize = new Size(900, 640);
            Name = "ProfilerForm";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
