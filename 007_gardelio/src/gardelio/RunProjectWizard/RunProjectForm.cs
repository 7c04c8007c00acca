using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using gardelio.Data;
using gardelio.Matching.Project;

namespace gardelio.RunProjectWizard
{
    /// <summary>
    /// The run of a saved project: its stages with the result of their check and of their run, the
    /// stage running now, the errors met, and what the run does besides matching (export, profile,
    /// e-mail). Cancel stops the run; once it has finished the window closes, keeping the options
    /// changed meanwhile.
    /// </summary>
    public class RunProjectForm : XtraForm
    {
        private readonly GridControl _stagesGridControl = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView _stagesGridView = new GridView();
        private readonly MemoEdit _errorsMemoEdit = new MemoEdit { Dock = DockStyle.Bottom, Height = 90 };
        private readonly SimpleButton _closeButton = new SimpleButton { Text = "Cancel", Width = 90 };
        private RunProjectSettings _settings;
        private Func<bool> _saveAfterFinishing;
        private bool _finished;
        private bool _cancelled;

        public RunProjectForm()
        {
            Size = new Size(560, 520);
            StartPosition = FormStartPosition.CenterParent;
            _stagesGridControl.MainView = _stagesGridView;
            _stagesGridView.GridControl = _stagesGridControl;
            _stagesGridView.OptionsBehavior.Editable = false;
            _stagesGridView.OptionsView.ShowGroupPanel = false;
            _errorsMemoEdit.Properties.ReadOnly = true;
            ProgressLabel = new LabelControl { Dock = DockStyle.Bottom, Padding = new Padding(6) };
            _closeButton.Click += (sender, e) => Close();
            FormClosing += RunProjectForm_FormClosing;
        }

        /// <summary>What the run is doing now.</summary>
        public LabelControl ProgressLabel { get; }

        /// <summary>The window of a run: the project's name, its options and the rows of its stages.</summary>
        public static RunProjectForm Builder(string fullProjectName, Action exportSettingsChanged, Func<bool> saveAfterFinishing,
            RunProjectSettings settings, string email, bool sendEmail, List<StageRepresentingForGridControl> stages)
        {
            var form = new RunProjectForm
            {
                Text = "Run project " + Path.GetFileNameWithoutExtension(fullProjectName),
                _settings = settings,
                _saveAfterFinishing = saveAfterFinishing
            };
            form._stagesGridControl.DataSource = stages;

            var options = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 64, Padding = new Padding(6) };
            var export = Option("Export the results", settings.UseExport, value => settings.UseExport = value, settings);
            var exportSettings = new SimpleButton { Text = "Export settings...", Width = 120 };
            exportSettings.Click += (sender, e) =>
            {
                exportSettingsChanged();
                export.Checked = settings.UseExport;
            };
            var emailOption = Option(sendEmail ? "Send an e-mail to " + email : "Send an e-mail (no address in the settings)",
                settings.UseEmailNotification, value => settings.UseEmailNotification = value, settings);
            emailOption.Enabled = sendEmail;
            options.Controls.AddRange(new Control[]
            {
                export, exportSettings, Option("Profile the data", settings.UseProfiling, value => settings.UseProfiling = value, settings), emailOption
            });

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            buttons.Controls.Add(form._closeButton);
            form.Controls.Add(form._stagesGridControl);
            form.Controls.Add(options);
            form.Controls.Add(form.ProgressLabel);
            form.Controls.Add(form._errorsMemoEdit);
            form.Controls.Add(buttons);
            // The run reaches the window through Invoke from the start, before it is shown.
            form.CreateHandle();
            return form;
        }

        private static CheckEdit Option(string text, bool value, Action<bool> set, RunProjectSettings settings)
        {
            var checkEdit = new CheckEdit { Text = text, Checked = value, AutoSize = true };
            checkEdit.CheckedChanged += (sender, e) =>
            {
                set(checkEdit.Checked);
                settings.Changed = true;
            };
            return checkEdit;
        }

        /// <summary>Shows the stages' results again.</summary>
        public void RefreshGrid()
        {
            _stagesGridView.RefreshData();
        }

        /// <summary>Adds an error to those shown; it may be called from the run's thread.</summary>
        public void AddErrorMessage(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => AddErrorMessage(message)));
                return;
            }
            if (!string.IsNullOrEmpty(message))
                _errorsMemoEdit.Text += message + Environment.NewLine;
        }

        /// <summary>The run has ended: the window now only closes.</summary>
        public void SetFinishedState()
        {
            _finished = true;
            _closeButton.Text = "Close";
        }

        /// <summary>
        /// While the run goes on, closing asks it to stop, and the run closes the window when it
        /// has; once it has finished, options changed meanwhile are saved with the project.
        /// </summary>
        private void RunProjectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_finished && !_cancelled)
            {
                _cancelled = true;
                _closeButton.Enabled = false;
                DataEvents.TokenSource.Cancel();
                e.Cancel = true;
                return;
            }
            if (_finished && _settings.Changed)
                _saveAfterFinishing();
        }
    }
}
