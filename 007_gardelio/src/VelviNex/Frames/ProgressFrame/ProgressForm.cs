/*
 * Shows one progress row per engine task and keeps the rows updated while tasks run. On load it
 * builds rows from the engine's task descriptors, subscribes to three engine events and starts a
 * background loop. State-change events only record the latest values per task handler in a
 * dictionary under a lock. Roughly every 200 ms the loop marshals onto the UI thread and pushes
 * each recorded state into the row with the matching handler. Closing while the engine is started
 * offers to cancel every task and keeps the form open; once the engine reports Stopped, the form
 * closes itself, unsubscribes and waits for the loop to finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using VelviNex.Engine;
using VelviNex.Engine.EventArguments;
using gardelio;
using DevExpress.XtraEditors;
using Application = System.Windows.Forms.Application;
using Tasks = VelviNex.Engine.Tasks;

namespace VelviNex.Frames.ProgressFrame
{
    public class ProgressForm : XtraForm
    {
        private IContainer components = null;

        /// <summary>
        /// Rows in the order they were added, stacked top to bottom; their summed heights give the
        /// next row's Y position.
        /// </summary>
        private readonly List<TaskProgressControl> ProgressControls = new List<TaskProgressControl>();
        /// <summary>
        /// Latest reported state per task handler, written by Engine_CurrentTaskStateChanged and
        /// read by the worker's UI-thread action, both under a lock on this dictionary.
        /// </summary>
        private readonly Dictionary<long, ProgressState> ProgressStateDictionary = new Dictionary<long, ProgressState>();

        private BackgroundWorker _worker = new BackgroundWorker();

        private class ProgressState
        {
            public TaskProgressData Data { get; set; }
            public int Percentage { get; set; }
            public Tasks.TaskState State { get; set; }
            public bool IsMarqueeProgress { get; set; }
            public int AllCountItems { get; set; }
            public int ProcessedCountItems { get; set; }
        }

        public ProgressForm()
        {
            InitializeComponent();
        }
        
        #region Refresh
        private void StartRefresh()
        {
            // A fresh worker is created on each start, so DoWork is attached to exactly one
            // instance.
            _worker = new BackgroundWorker();
            _worker.DoWork += worker_DoWork;
            // CancelAsync in StopRefresh throws InvalidOperationException unless cancellation
            // support is enabled.
            _worker.WorkerSupportsCancellation = true;
            _worker.RunWorkerAsync();
        }

        private void StopRefresh()
        {
            // CancelAsync only sets CancellationPending; the loop exits at its next check.
            _worker.CancelAsync();
            foreach (var control in ProgressControls)
            {
                control.Close();
            }
            // The worker's Invoke blocks until the UI thread runs its action, so waiting here
            // without pumping messages could deadlock; DoEvents lets a pending Invoke finish.
            while (_worker.IsBusy)
            {
                Application.DoEvents();
            }
        }
        #endregion

        #region Events Handlers

        private void ProgressFrame_Load(object sender, EventArgs e)
        {
            ProgressStateDictionary.Clear();
            // Rows are created before the events are subscribed, so updates for the initial tasks
            // have rows to land on.
            SetProgressControls(DMController.Engine.GetTaskDescriptors());
            DMController.Engine.CurrentTaskStateChanged += Engine_CurrentTaskStateChanged;
            DMController.Engine.TaskEnqueued += Engine_TaskEnqueued;
            DMController.Engine.EngineStateChanged += Engine_EngineStateChanged;
            
            StartRefresh();
        }

        private void Engine_EngineStateChanged(object sender, EventArgs e)
        {
            if (DMController.Engine.State == EngineState.Stopped)
            {
                // Close is marshalled to the form's thread. With the engine Stopped, FormClosing
                // takes the branch that unsubscribes and stops the refresh.
                Invoke(new Action(Close));
            }
        }

        private void Engine_TaskEnqueued(object sender, EventArgs e)
        {
            // Re-reads all descriptors; SetProgressControls skips handlers that already have a
            // row, so only new tasks get one.
            Invoke(new Action(() => SetProgressControls(DMController.Engine.GetTaskDescriptors())));
        }

        private void SetProgressControls(IEnumerable<TaskDescriptor> descriptors)
        {
            // New rows start below the existing ones; for example, two rows of height 100 put the
            // next row at Y = 200.
            int location = ProgressControls.Sum(c => c.Height);
            foreach (var descriptor in descriptors)
            {
                var find = ProgressControls.Find(c => c.Handler == descriptor.Handler);
                if (find == null)
                {
                    var control = new TaskProgressControl
                    {
                        Handler = descriptor.Handler,
                        TaskName = descriptor.Name
                    };

                    control.CancelationPending += control_CancelationPending;
                    Controls.Add(control);
                    ProgressControls.Add(control);
                    control.Location = new System.Drawing.Point(0, location);

                    location += control.Height;
                    if (ClientSize.Width < control.Width)
                    {
                        ClientSize = new System.Drawing.Size(control.Width, ClientSize.Height);
                    }
                    // The client area is resized to the row width and the total stacked height
                    // after each added row.
                    ClientSize = new System.Drawing.Size(control.Width, location);
                }
            }
        }

        private void control_CancelationPending(object sender, CancelationPendingEventArgs e)
        {
            DMController.Engine.CancelTask(e.TaskHandler);
        }

        private void Engine_CurrentTaskStateChanged(object sender, TaskStateChangedEventArgs e)
        {
            lock (ProgressStateDictionary)
            {
                // The first event for a handler creates its entry; later events overwrite it, so
                // only the newest state survives until the next refresh.
                if (!ProgressStateDictionary.ContainsKey(e.Handler))
                {
                    ProgressStateDictionary.Add(e.Handler, new ProgressState());
                }
                ProgressStateDictionary[e.Handler].IsMarqueeProgress = e.IsMarqueeProgress;
                ProgressStateDictionary[e.Handler].Data = e.Data;
                ProgressStateDictionary[e.Handler].State = e.State;
                ProgressStateDictionary[e.Handler].Percentage = e.Persentage;
            }

        }

        private void ProgressFrame_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While the engine runs, closing is always refused. Yes cancels every row's task, and
            // the form closes later when the engine reports Stopped.
            if (DMController.Engine.State == EngineState.Started)
            {
                if (XtraMessageBox.Show(this,
                        @"All tasks has been canceled. Do you want to proceed?",
                        @"Warning", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    foreach (var task in ProgressControls)
                    {
                        DMController.Engine.CancelTask(task.Handler);
                    }
                }
                e.Cancel = true;
            }
            else
            {
                // Handlers are removed before stopping the refresh, so no new Invoke targets a
                // closing form.
                DMController.Engine.EngineStateChanged -= Engine_EngineStateChanged;
                DMController.Engine.CurrentTaskStateChanged -= Engine_CurrentTaskStateChanged;
                DMController.Engine.TaskEnqueued -= Engine_TaskEnqueued;
                StopRefresh();
            }
        }

        #region Worker 

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!_worker.CancellationPending)
            {
                Action action = new Action(() =>
                {
                    lock (ProgressStateDictionary)
                    {
                        foreach (long handler in ProgressStateDictionary.Keys)
                        {
                            // States for handlers that have no row yet are skipped and applied on
                            // a later pass.
                            TaskProgressControl find = ProgressControls.Find(c => c.Handler == handler);
                            if (find != null)
                            {
                                ProgressState progressState = ProgressStateDictionary[handler];
                                find.SetProgress(progressState.Data, progressState.State, progressState.Percentage, progressState.IsMarqueeProgress);
                            }
                        }
                    }
                });
                // Invoke blocks the worker until the UI thread has applied every state.
                Invoke(action);
                // Four 50 ms sleeps give about 200 ms between refreshes. Cancellation is only
                // checked at the top of the loop, so stopping can take up to one full pause.
                for (var i = 0; i < 4; i++)
                {
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
            }
        }
        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressForm));
            SuspendLayout();
            resources.ApplyResources(this, "$this");
            Appearance.FontSizeDelta = (int)resources.GetObject("ProgressForm.Appearance.FontSizeDelta");
            Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("ProgressForm.Appearance.FontStyleDelta");
            Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("ProgressForm.Appearance.ForeColor");
            Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("ProgressForm.Appearance.GradientMode");
            Appearance.Image = (System.Drawing.Image)resources.GetObject("ProgressForm.Appearance.Image");
            Appearance.Options.UseForeColor = true;
            AutoScaleMode = AutoScaleMode.Font;
            FormBorderEffect = FormBorderEffect.Shadow;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProgressForm";
            ShowIcon = false;
            FormClosing += ProgressFrame_FormClosing;
            Load += ProgressFrame_Load;
            ResumeLayout(false);
        }
    }
}
