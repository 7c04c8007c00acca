/*
 * Renders one task's row: name, stage text, state icon, a determinate or marquee progress bar,
 * and, for determinate progress, time remaining, items processed and speed. The owner pushes each
 * update through SetProgress. SetProgress changes the bars, icon and stage at once and stores the
 * latest values in a ProgressBarData. A one-second timer reads those stored values to compute the
 * statistics. The Cancel button raises CancelationPending with the row's Handler, and Close stops
 * the timer. CancelationPendingEventArgs carries that handler. ProgressBarData holds the last
 * update and the row's creation time, which serves as the start for speed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using VelviNex.Engine;
using gardelio.Properties;
using Tasks = VelviNex.Engine.Tasks;

namespace VelviNex.Frames.ProgressFrame
{
    public class TaskProgressControl : UserControl
    {
        private IContainer components = null;
        private DevExpress.XtraEditors.LabelControl taskNameLbl;
        private DevExpress.XtraEditors.ProgressBarControl ProgressBarControl;
        private DevExpress.XtraEditors.MarqueeProgressBarControl MarqueeProgressBar;
        private DevExpress.XtraEditors.LabelControl stageCaptionLbl;
        private DevExpress.XtraEditors.LabelControl stageLbl;
        private DevExpress.XtraEditors.SimpleButton CancelBtn;
        private DevExpress.XtraEditors.PictureEdit progressStatePictureEdit;
        private DevExpress.XtraEditors.LabelControl timeRemainingLbl;
        private DevExpress.XtraEditors.LabelControl timeRemainingCaptionLbl;
        private Panel AdditionInfoPanel;
        private DevExpress.XtraEditors.LabelControl speedCaptionLbl;
        private DevExpress.XtraEditors.LabelControl itemsProcessedCaptionLbl;
        private DevExpress.XtraEditors.LabelControl speedLabel;
        private DevExpress.XtraEditors.LabelControl itemsProcessedLbl;
        private Timer StatisticTimer;
        private DevExpress.XtraEditors.StyleController styleController;
        private DevExpress.Utils.ImageCollection imageCollection;

        /// <summary>
        /// Maps raw task names to display text; filled by InitTaskNameDictionary in the
        /// constructor.
        /// </summary>
        private readonly Dictionary<string, string> TaskNameDictionary = new Dictionary<string, string>();

        public string TaskName
        {
            get { return taskNameLbl.Text; }
            set
            {
                // Null or empty names clear the label. Known names are translated; any other name
                // is shown as given.
                if (string.IsNullOrEmpty(value))
                {
                    taskNameLbl.Text = string.Empty;
                    return;
                }
                if (TaskNameDictionary.ContainsKey(value))
                {
                    taskNameLbl.Text = TaskNameDictionary[value];
                }
                else
                {
                    taskNameLbl.Text = value;
                }
            }
        }

        public long Handler { get; set; }
        /// <summary>
        /// Number of most recent speed samples averaged for the time-remaining estimate.
        /// </summary>
        private const int ApproximateCountElements = 20;
        /// <summary>
        /// StartTime is captured when this control is constructed, so elapsed time counts from the
        /// row's creation, not from when the task began executing.
        /// </summary>
        private readonly ProgressBarData Data;
        private List<double> historySpeeds = new List<double>();

        public TaskProgressControl()
        {
            InitializeComponent();
            StatisticTimer.Start();
            Data = new ProgressBarData();
            InitTaskNameDictionary();
        }

        public event EventHandler<CancelationPendingEventArgs> CancelationPending;

        public void SetProgress(TaskProgressData data, Tasks.TaskState state, int percentage, bool isMarqueeProgress)
        {
            // Marquee mode hides the determinate bar and the statistics panel.
            MarqueeProgressBar.Visible = isMarqueeProgress;
            ProgressBarControl.Visible = !MarqueeProgressBar.Visible;
            AdditionInfoPanel.Visible = !isMarqueeProgress;

            switch (state)
            {
                case Tasks.TaskState.Awaiting:
                    // Stage is written onto the caller's data object, replacing any stage text the
                    // task supplied. Executing keeps the task's own stage.
                    data.Stage = Resources.TaskStateAwaitingMsg;
                    break;
                case Tasks.TaskState.Executing:
                    progressStatePictureEdit.Image = imageCollection.Images["executing"];
                    if (!isMarqueeProgress)
                    {
                        // Percentage only moves the bar in determinate mode.
                        ProgressBarControl.Position = percentage;
                    }
                    break;
                case Tasks.TaskState.Executed:
                    data.Stage = Resources.TaskStateExecutedMsg;
                    CancelBtn.Enabled = false;
                    progressStatePictureEdit.Image = imageCollection.Images["completed"];
                    ProgressBarControl.Visible = true;
                    MarqueeProgressBar.Visible = true;
                    // Executed fills the bar to 100 regardless of the reported percentage.
                    ProgressBarControl.Position = 100;
                    break;
                case Tasks.TaskState.Canceling:
                    data.Stage = Resources.TaskStateCancelingMsg;
                    CancelBtn.Enabled = false;
                    progressStatePictureEdit.Image = imageCollection.Images["canceling"];
                    break;
                case Tasks.TaskState.Canceled:
                    data.Stage = Resources.TaskStateCanceledMsg;
                    break;
                case Tasks.TaskState.Error:
                    data.Stage = Resources.TaskStateErrorMsg;
                    CancelBtn.Enabled = false;
                    progressStatePictureEdit.Image = imageCollection.Images["error"];
                    break;
            }

            // A blank or whitespace stage is shown as "...".
            stageLbl.Text = string.IsNullOrWhiteSpace(data.Stage) ? "..." : data.Stage;

            // IsLoadData marks that at least one update has arrived; until then the timer does
            // nothing.
            Data.IsLoadData = true;
            Data.Data = data;
            Data.IsMarqueeProgress = isMarqueeProgress;
            Data.Percentage = percentage;
            Data.State = state;
        }

        private void InitTaskNameDictionary()
        {
            TaskNameDictionary.Add("Running profiling", Resources.TaskNames_RunProfilingTask);
            TaskNameDictionary.Add("Running preview", Resources.TaskNames_RunPreviewTask);
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            // With no subscribers, the click does nothing.
            CancelationPending?.Invoke(this, new CancelationPendingEventArgs(Handler));
        }

        private void statisticTimer_Tick(object sender, EventArgs e)
        {
            // Statistics are computed only for a determinate, executing task with progress and at
            // least one processed item, which keeps the speed above zero and Data.Data non-null.
            if (Data.IsLoadData && !Data.IsMarqueeProgress && Data.State == Tasks.TaskState.Executing &&
                Data.Percentage > 0 && Data.Data.ProcessedItemsCount > 0)
            {
                TimeSpan elapsedTime = DateTime.UtcNow - Data.StartTime;
                double elapsedSecs = elapsedTime.TotalSeconds;
                // Speed is processed items over seconds since the row was created; for example,
                // 500 items after 50 s gives 10 items/s.
                double speed = Data.Data.ProcessedItemsCount / elapsedSecs;
                historySpeeds.Add(speed);

                if (historySpeeds.Count > ApproximateCountElements)
                {
                    // Keeps only the last 20 samples, so the average follows recent speed.
                    historySpeeds.RemoveRange(0, historySpeeds.Count - ApproximateCountElements);
                }

                // Remaining seconds equal items left over average speed; for example, 1500 total,
                // 500 done and an average of 10 gives 100 s.
                double countRemaining = (Data.Data.AllItemsCount - Data.Data.ProcessedItemsCount) / historySpeeds.Average();
                TimeSpan remainingTimespan = TimeSpan.FromSeconds(countRemaining);
                // The format is chosen by the largest nonzero unit; 100 s has Hours 0 and Minutes
                // 1, so the minutes message is used.
                if (remainingTimespan.Hours > 0)
                {
                    timeRemainingLbl.Text = string.Format(Resources.TaskProgressControl_TimeRemainingHoursMsg, remainingTimespan);
                }
                else if (remainingTimespan.Minutes > 0)
                {
                    timeRemainingLbl.Text = string.Format(Resources.TaskProgressControl_TimeRemainingMinsMsg, remainingTimespan);
                }
                else
                {
                    timeRemainingLbl.Text = string.Format(Resources.TaskProgressControl_TimeRemainingSecsMsg, remainingTimespan);
                }

                // Item counts and speed are shown only when the total is positive; speed is
                // truncated to an integer.
                if (Data.Data.AllItemsCount > 0)
                {
                    itemsProcessedLbl.Text = string.Format(Resources.TaskProgressControl_ItemsRemainingMsg, Data.Data.ProcessedItemsCount,
                    Data.Data.AllItemsCount);
                    speedLabel.Text = string.Format(Resources.TaskProgressControl_SpeedMsg, (int)speed);
                }
            }
        }

        private void TaskProgressControl_Load(object sender, EventArgs e)
        {
            // Sets the containing control's height to 111 pixels when this row loads.
            Parent.Height = 111;
        }
        public void Close()
        {
            // Called by the form when refreshing stops, so no more ticks update the row.
            StatisticTimer.Stop();
        }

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
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TaskProgressControl));
            taskNameLbl = new DevExpress.XtraEditors.LabelControl();
            styleController = new DevExpress.XtraEditors.StyleController(components);
            ProgressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            MarqueeProgressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            stageCaptionLbl = new DevExpress.XtraEditors.LabelControl();
            stageLbl = new DevExpress.XtraEditors.LabelControl();
            CancelBtn = new DevExpress.XtraEditors.SimpleButton();
            progressStatePictureEdit = new DevExpress.XtraEditors.PictureEdit();
            timeRemainingLbl = new DevExpress.XtraEditors.LabelControl();
            timeRemainingCaptionLbl = new DevExpress.XtraEditors.LabelControl();
            AdditionInfoPanel = new Panel();
            speedCaptionLbl = new DevExpress.XtraEditors.LabelControl();
            itemsProcessedCaptionLbl = new DevExpress.XtraEditors.LabelControl();
            speedLabel = new DevExpress.XtraEditors.LabelControl();
            itemsProcessedLbl = new DevExpress.XtraEditors.LabelControl();
            StatisticTimer = new Timer(components);
            imageCollection = new DevExpress.Utils.ImageCollection(components);
            ((ISupportInitialize)styleController).BeginInit();
            ((ISupportInitialize)ProgressBarControl.Properties).BeginInit();
            ((ISupportInitialize)MarqueeProgressBar.Properties).BeginInit();
            ((ISupportInitialize)progressStatePictureEdit.Properties).BeginInit();
            AdditionInfoPanel.SuspendLayout();
            ((ISupportInitialize)imageCollection).BeginInit();
            SuspendLayout();
            // 
            // taskNameLbl
            // 
            taskNameLbl.Appearance.Font = (System.Drawing.Font)resources.GetObject("taskNameLbl.Appearance.Font");
            taskNameLbl.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("taskNameLbl.Appearance.ForeColor");
            taskNameLbl.Appearance.Options.UseFont = true;
            taskNameLbl.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(taskNameLbl, "taskNameLbl");
            taskNameLbl.Name = "taskNameLbl";
            // 
            // styleController
            // 
            styleController.Appearance.Font = (System.Drawing.Font)resources.GetObject("styleController.Appearance.Font");
            styleController.Appearance.Options.UseFont = true;
            // 
            // ProgressBarControl
            // 
            resources.ApplyResources(ProgressBarControl, "ProgressBarControl");
            ProgressBarControl.Name = "ProgressBarControl";
            ProgressBarControl.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            ProgressBarControl.Properties.EndColor = System.Drawing.Color.SteelBlue;
            ProgressBarControl.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            ProgressBarControl.Properties.ShowTitle = true;
            ProgressBarControl.Properties.StartColor = System.Drawing.Color.SteelBlue;
            ProgressBarControl.StyleController = styleController;
            // 
            // MarqueeProgressBar
            // 
            resources.ApplyResources(MarqueeProgressBar, "MarqueeProgressBar");
            MarqueeProgressBar.Name = "MarqueeProgressBar";
            MarqueeProgressBar.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            MarqueeProgressBar.Properties.EndColor = System.Drawing.Color.SteelBlue;
            MarqueeProgressBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            MarqueeProgressBar.Properties.StartColor = System.Drawing.Color.SteelBlue;
            // 
            // stageCaptionLbl
            // 
            resources.ApplyResources(stageCaptionLbl, "stageCaptionLbl");
            stageCaptionLbl.Name = "stageCaptionLbl";
            stageCaptionLbl.StyleController = styleController;
            // 
            // stageLbl
            // 
            resources.ApplyResources(stageLbl, "stageLbl");
            stageLbl.Name = "stageLbl";
            stageLbl.StyleController = styleController;
            // 
            // CancelBtn
            // 
            resources.ApplyResources(CancelBtn, "CancelBtn");
            CancelBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            CancelBtn.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("CancelBtn.ImageOptions.Image");
            CancelBtn.Name = "CancelBtn";
            CancelBtn.Click += Cancel_Click;
            // 
            // progressStatePictureEdit
            // 
            progressStatePictureEdit.Cursor = Cursors.Default;
            resources.ApplyResources(progressStatePictureEdit, "progressStatePictureEdit");
            progressStatePictureEdit.Name = "progressStatePictureEdit";
            progressStatePictureEdit.Properties.AllowFocused = false;
            progressStatePictureEdit.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("progressStatePictureEdit.Properties.Appearance.BackColor");
            progressStatePictureEdit.Properties.Appearance.Options.UseBackColor = true;
            progressStatePictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            progressStatePictureEdit.Properties.ReadOnly = true;
            // 
            // timeRemainingLbl
            // 
            resources.ApplyResources(timeRemainingLbl, "timeRemainingLbl");
            timeRemainingLbl.Name = "timeRemainingLbl";
            timeRemainingLbl.StyleController = styleController;
            // 
            // timeRemainingCaptionLbl
            // 
            resources.ApplyResources(timeRemainingCaptionLbl, "timeRemainingCaptionLbl");
            timeRemainingCaptionLbl.Name = "timeRemainingCaptionLbl";
            timeRemainingCaptionLbl.StyleController = styleController;
            // 
            // AdditionInfoPanel
            // 
            AdditionInfoPanel.Controls.Add(speedCaptionLbl);
            AdditionInfoPanel.Controls.Add(itemsProcessedCaptionLbl);
            AdditionInfoPanel.Controls.Add(speedLabel);
            AdditionInfoPanel.Controls.Add(timeRemainingCaptionLbl);
            AdditionInfoPanel.Controls.Add(itemsProcessedLbl);
            AdditionInfoPanel.Controls.Add(timeRemainingLbl);
            resources.ApplyResources(AdditionInfoPanel, "AdditionInfoPanel");
            AdditionInfoPanel.Name = "AdditionInfoPanel";
            // 
            // speedCaptionLbl
            // 
            resources.ApplyResources(speedCaptionLbl, "speedCaptionLbl");
            speedCaptionLbl.Name = "speedCaptionLbl";
            speedCaptionLbl.StyleController = styleController;
            // 
            // itemsProcessedCaptionLbl
            // 
            resources.ApplyResources(itemsProcessedCaptionLbl, "itemsProcessedCaptionLbl");
            itemsProcessedCaptionLbl.Name = "itemsProcessedCaptionLbl";
            itemsProcessedCaptionLbl.StyleController = styleController;
            // 
            // speedLabel
            // 
            resources.ApplyResources(speedLabel, "speedLabel");
            speedLabel.Name = "speedLabel";
            speedLabel.StyleController = styleController;
            // 
            // itemsProcessedLbl
            // 
            resources.ApplyResources(itemsProcessedLbl, "itemsProcessedLbl");
            itemsProcessedLbl.Name = "itemsProcessedLbl";
            itemsProcessedLbl.StyleController = styleController;
            // 
            // StatisticTimer
            // 
            StatisticTimer.Enabled = true;
            StatisticTimer.Interval = 1000;
            StatisticTimer.Tick += statisticTimer_Tick;
            // 
            // imageCollection
            // 
            imageCollection.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection.ImageStream");
            imageCollection.Images.SetKeyName(0, "executing");
            imageCollection.Images.SetKeyName(1, "completed");
            imageCollection.Images.SetKeyName(2, "canceling");
            imageCollection.Images.SetKeyName(3, "error");
            // 
            // TaskProgressControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(AdditionInfoPanel);
            Controls.Add(progressStatePictureEdit);
            Controls.Add(ProgressBarControl);
            Controls.Add(CancelBtn);
            Controls.Add(stageLbl);
            Controls.Add(stageCaptionLbl);
            Controls.Add(MarqueeProgressBar);
            Controls.Add(taskNameLbl);
            Name = "TaskProgressControl";
            ((ISupportInitialize)styleController).EndInit();
            ((ISupportInitialize)ProgressBarControl.Properties).EndInit();
            ((ISupportInitialize)MarqueeProgressBar.Properties).EndInit();
            ((ISupportInitialize)progressStatePictureEdit.Properties).EndInit();
            AdditionInfoPanel.ResumeLayout(false);
            AdditionInfoPanel.PerformLayout();
            ((ISupportInitialize)imageCollection).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }

    public class CancelationPendingEventArgs : EventArgs
    {
        public long TaskHandler { get; private set; }

        public CancelationPendingEventArgs(long taskHandler)
        {
            TaskHandler = taskHandler;
        }
    }

    public class ProgressBarData
    {
        public ProgressBarData()
        {
            // Start time for speed calculations; IsLoadData stays false until the first
            // SetProgress.
            StartTime = DateTime.UtcNow;
            IsLoadData = false;
        }

        public bool IsLoadData { get; set; }

        public DateTime StartTime { get; private set; }

        public TaskProgressData Data { get; set; }
        public Tasks.TaskState State { get; set; }
        public int Percentage { get; set; }
        public bool IsMarqueeProgress { get; set; }
    }
}
