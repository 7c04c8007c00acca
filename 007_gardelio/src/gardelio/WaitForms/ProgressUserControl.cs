/*
 * A WinForms progress panel that a long-running operation drives through BeforeProgress, repeated
 * OnProgress calls and AfterProgress, in that order. Worker-side calls store values in one shared
 * parameters object and hand the redraw to the captured synchronization context, where
 * setGuiValues updates the bars, counters, speed and elapsed time. A one-second timer re-reports
 * the same object so the elapsed time keeps moving between reports. Cancellation runs through the
 * shared DataEvents token: the cancel button cancels it, OnProgress throws on it, and
 * BeforeProgress creates a fresh one, as does AfterProgress after a cancel.
 */
using DevExpress.XtraEditors;
using gardelio.Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Timers;
using static gardelio.Data.DataEvents;

using System.Windows.Forms;
using gardelio.StringHelper;

using gardelio.Globalization;

namespace gardelio.WaitForms
{
    public class ProgressUserControl : XtraUserControl, IProgress<ProgresParameters>
    {
        /// <summary>
        /// Read once when the type is initialized; shown in place of the operation's message after
        /// a confirmed cancel.
        /// </summary>
        static string processingCancellationRequest = Localizer.ProgressUserControl.Statuses.CancellationStarted;

        /// <summary>
        /// Created as ProgressParametersEx so the start-time and processed-count parts of
        /// setGuiValues run; this single instance is reused for every report and is touched by the
        /// worker, the timer thread and the GUI thread.
        /// </summary>
        ProgresParameters parameters = new ProgressParametersEx();
        public ProgressTypes progressType;
        public int subProcessCount;
        public int currentSubProcessIndex;
        /// <summary>
        /// Count from the previous redraw; a smaller new count marks the start of the next
        /// sub-process. BeforeProgress sets it to -1 so the first count, even 0, never looks like a
        /// drop.
        /// </summary>
        private double previousProgressCount;

        /// <summary>
        /// Every Send and Post goes through this context, so the control must be created on the
        /// thread that should run its GUI updates.
        /// </summary>
        SynchronizationContext synchronizationContext;

        public enum Orientations
        {
            Horizontal,
            Vertical
        }

        /// <summary>
        /// Designer positions, restored by the horizontal layout.
        /// </summary>
        private Point initialNumbersPanelPoint;
        private Point initialCancelButtonPoint;

        public ProgressUserControl()
        {
            InitializeComponent();
            synchronizationContext = System.Threading.SynchronizationContext.Current;
            // Taken right after InitializeComponent, before any layout change, so the horizontal
            // layout can put the controls back.
            initialNumbersPanelPoint = new Point(numbersPanelControl.Left, numbersPanelControl.Top);
            initialCancelButtonPoint = new Point(cancelSimpleButton.Left, cancelSimpleButton.Top);

            // Not started here; BeforeProgress starts it and AfterProgress stops it.
            _timeElapsedTimer = new System.Timers.Timer(TIMER_INTERVAL);
            _timeElapsedTimer.Elapsed += _timeElapsedTimer_Elapsed;
        }

        [Browsable(true)]
        public Orientations Orientation
        {
            get { return orientation; }
            set
            {
                orientation = value;
                recalculatePositions();
            }
        }

        /// <summary>
        /// Horizontal restores the designer positions; vertical moves the numbers panel to x = 5
        /// and the cancel button down to y = 70. Both keep the button 8 px from the right edge,
        /// e.g. a width of 400 and a button of 75 give left 317. This runs on every redraw, so a
        /// resized control is followed.
        /// </summary>
        private void recalculatePositions()
        {
            if (orientation == Orientations.Horizontal)
            {
                cancelSimpleButton.Left = this.Width - cancelSimpleButton.Width - 8;
                cancelSimpleButton.Top = initialCancelButtonPoint.Y;

                numbersPanelControl.Left = initialNumbersPanelPoint.X;
                numbersPanelControl.Top = initialNumbersPanelPoint.Y;
            }
            else
            {
                numbersPanelControl.Left = 5;

                cancelSimpleButton.Left = this.Width - cancelSimpleButton.Width - 8;
                cancelSimpleButton.Top = 70;
            }
        }

        /// <summary>
        /// Keeps exactly one of the marquee and partial bars visible, changing Visible only when it
        /// differs.
        /// </summary>
        private void asureAppropriateProgressBarIsVisible(bool marqueeVisible)
        {
            if (marqueeProgressBarControl.Visible != marqueeVisible)
            {
                marqueeProgressBarControl.Visible = marqueeVisible;
            }
            if (partialProgressBarControl.Visible == marqueeVisible)
            {
                partialProgressBarControl.Visible = !marqueeVisible;
            }
        }
        
        /// <summary>
        /// Left-pads with spaces to the given width, e.g. "1,235" with 20 becomes 15 spaces plus
        /// the text; longer values come back unchanged. This lines the count and speed labels up on
        /// the right.
        /// </summary>
        private string getRightAlignedString(string value, int length)
        {
            string result;
            int spaces = length - value.Length;
            if (spaces > 0)
            {
                result = StringHelper.StringHelper.Replicate(' ', spaces) + value;
            }
            else
            {
                result = value;
            }

            return result;
        }

        public void SetCancelButtonVisibility(bool visible)
        {
            // Send runs the change synchronously on the GUI context; an argument that isn't a bool
            // falls back to visible.
            synchronizationContext.Send(
                new SendOrPostCallback
                    (obj =>
                    {
                        cancelSimpleButton.Visible = (obj as bool?) ?? true;
                    }), visible);
        }

        /// <summary>
        /// AfterProgress calls it with 0; nothing in this class passes another value.
        /// </summary>
        public delegate void OnTotalProgressChangedDelegate(Double value);
        public OnTotalProgressChangedDelegate OnTotalProgressChanged;

        public delegate void OnBeforeBeforeProgressDelegate();
        /// <summary>
        /// Invoked first inside BeforeProgress, on the GUI context.
        /// </summary>
        public OnBeforeBeforeProgressDelegate OnBeforeBeforeProgress;

        public delegate void OnAfterAfterProgressDelegate();
        /// <summary>
        /// Invoked near the end of AfterProgress, after IsRunning is cleared.
        /// </summary>
        public OnAfterAfterProgressDelegate OnAfterAfterProgress;

        /// <summary>
        /// Must run before the operation's first OnProgress. Send blocks the caller until the reset
        /// is done, so the fresh cancellation token exists before the worker's first OnProgress
        /// checks it.
        /// </summary>
        public void BeforeProgress(ProgressTypes progressType, int subProcessCount = 1)
        {
            synchronizationContext.Send(
                new SendOrPostCallback
                    (obj =>
                    {
                        if (OnBeforeBeforeProgress != null)
                        {
                            OnBeforeBeforeProgress();
                        }

                        ProgressParametersEx progressParametersEx = (parameters as ProgressParametersEx);
                        _timeElapsedTimer.Start();
                        if(progressParametersEx != null)
                        {
                            progressParametersEx.StartTime = DateTime.Now;
                        }

                        cancelSimpleButton.Visible = true;
                        parameters.Visible = true;

                        // A new token, so a cancel from an earlier run doesn't stop this one.
                        DataEvents.CreateNewCancelationToken();
                        DataEvents.IsRunning = true;
                        previousProgressCount = -1;

                        operationFinished = false;
                        
                        // Empties the shared values and redraws at once, which also applies
                        // parameters.Visible to the control.
                        clearGuiValues();

                        this.progressType = progressType;
                        this.subProcessCount = subProcessCount;
                        cancelSimpleButton.Enabled = true;
                        currentSubProcessIndex = 0;

                        // Partial shows the partial bar, BothPartialAndTotal shows the partial and
                        // total bars (total hidden after DisableTotalProgressBar), and Marquee
                        // shows only the marquee.
                        partialProgressBarControl.Visible = progressType == ProgressTypes.Partial || progressType == ProgressTypes.BothPartialAndTotal;
                        totalProgressBarControl.Visible = !_isExport && progressType == ProgressTypes.BothPartialAndTotal;
                        marqueeProgressBarControl.Visible = progressType == ProgressTypes.Marquee;
                        Application.DoEvents();

                        totalProgressBarControl.ShowProgressInTaskBar = true;
                    }), null);
        }

        /// <summary>
        /// Only hides the total bar in later BeforeProgress calls; nothing in this class clears the
        /// flag again.
        /// </summary>
        public void DisableTotalProgressBar()
        {
            _isExport = true;
        }

        /// <summary>
        /// Runs on a thread-pool thread every second. Report only posts the redraw to the GUI
        /// context, so the elapsed-time label keeps updating between progress reports.
        /// </summary>
        private void _timeElapsedTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (_syncObject)
            {
                Report(parameters);
            }
        }

        private void clearGuiValues()
        {
            parameters.Message = "";
            parameters.Unit = "";
            parameters.SpeedDescription = "";

            parameters.ProgressCount = 0;
            parameters.TotalCount = 0;

            setGuiValues();
        }

        internal DateTime startTime;
        /// <summary>
        /// Post returns at once, so the caller isn't held by the cancel message box. After a cancel
        /// it shows that message and replaces the token, so the next operation starts uncancelled.
        /// </summary>
        public void AfterProgress()
        {
            synchronizationContext.Post(
                new SendOrPostCallback
                    (obj => {
                        startTime = default(DateTime);

                        _timeElapsedTimer.Stop();
                        if (DataEvents.CancellationToken.IsCancellationRequested)
                        {
                            GC.Collect();
                           
                            XtraMessageBox.Show(Localizer.PopUps.OperationCanceled.Text, Localizer.PopUps.OperationCanceled.Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            DataEvents.CreateNewCancelationToken();
                        }

                        // From here a cancel click only shows the not-canceled warning.
                        operationFinished = true;

                        if (OnTotalProgressChanged != null)
                        {
                            OnTotalProgressChanged(0);
                        }

                        // The redraw below applies this, hiding the control.
                        parameters.Visible = false;

                        lock (_syncObject)
                        {
                            Report(parameters);
                        }

                        Application.DoEvents();

                        DataEvents.IsRunning = false;
                        if (OnAfterAfterProgress != null)
                        {
                            OnAfterAfterProgress();
                        }
                        progressPanel.Caption = "";
                        totalProgressBarControl.ShowProgressInTaskBar = false;
                    }), null);
        }

        /// <summary>
        /// Runs on the GUI context; reads the shared parameters and redraws every part of the
        /// control.
        /// </summary>
        private void setGuiValues()
        {
            bool fProgressCountArrangedToStartFromZero = false;

            Visible = parameters.Visible;

            recalculatePositions();

            bool totalProgressKnown = Math.Abs(parameters.TotalCount - parameters.TotalCount) < 0.000001;
            // A total of exactly 100 is shown with three decimals (N3) and any other total with
            // none (N0), e.g. 1234.5 reads 1,235 in a culture with comma grouping.
            string formatString = Math.Abs(parameters.TotalCount - 100) < 0.000001 ? "N3" : "N0";

            string count = string.IsNullOrEmpty(parameters.Unit) ? "" : totalProgressKnown
                 ? parameters.ProgressCount.ToString(formatString)
                 : parameters.ProgressCount.ToString();

            string speed = "";
                
            // Speed is only computed when a speed description is set; cleared values leave the
            // label empty.
            if (!string.IsNullOrEmpty(parameters.SpeedDescription))
            {
                speed = getSpeed(parameters.ProgressCount).ToString(formatString);
            }

            countLabelControl.Text = getRightAlignedString(count, 20);
            speedLabelControl.Text = getRightAlignedString(speed, 20);
            countDescriptionProgressLabelControl.Text = parameters.Unit;
            speedDescriptionLabelControl.Text = parameters.SpeedDescription;
            
            string message = parameters.Message;
            
            // While a cancel is pending, the caption keeps the cancel text set by the click
            // handler; otherwise it changes only when it doesn't already start with the message.
            if (string.IsNullOrEmpty(message))
            {
                progressPanel.Caption = "";
            }
            else if (DataEvents.CancellationToken.IsCancellationRequested)
            {
                message = processingCancellationRequest;
            }
            else if (!progressPanel.Caption.StartsWith(message))
            {
                progressPanel.Caption = message;
            }

            double progressBarValue = 0;
            // Percent of the total, e.g. 250 of 1000 gives 25; a zero total leaves 0 and skips the
            // division.
            if (parameters.TotalCount != 0)
            {
                progressBarValue = parameters.ProgressCount * 100 / parameters.TotalCount;
            }

            // changing progress bar value
            if (progressType == ProgressTypes.Partial)
            {
                if (parameters.TotalCount != 0)
                {
                    partialProgressBarControl.EditValue = progressBarValue;
                }
            }
            else if (progressType == ProgressTypes.BothPartialAndTotal)
            {
                // A zero total means the size is unknown, so the marquee replaces the partial bar
                // until a total arrives.
                if (parameters.TotalCount == 0)
                {
                    asureAppropriateProgressBarIsVisible(true);
                }
                else
                {
                    asureAppropriateProgressBarIsVisible(false);
                    partialProgressBarControl.EditValue = progressBarValue;
                }
            }

            // A drop in count means a new sub-process began, and the total bar moves to index over
            // count, e.g. the second drop with 4 sub-processes gives 50. A zero sub-process count
            // leaves it at 0.
            if (parameters.ProgressCount < previousProgressCount)
            {
                currentSubProcessIndex++;

                double totalProgressBarValue = subProcessCount == 0 ? 0 :
                                               currentSubProcessIndex * 100.0 / subProcessCount;

                totalProgressBarControl.EditValue = totalProgressBarValue;
                fProgressCountArrangedToStartFromZero = true;
            }

            ProgressParametersEx progressParametersEx = (parameters as ProgressParametersEx);
            if (progressParametersEx != null)
            {
                // Measured from the StartTime set in BeforeProgress. Hours come from Math.Floor of
                // TotalHours, so they go past 24, e.g. 26 h 5 min 3 s reads 26:05:03.
                TimeSpan ts = DateTime.Now - progressParametersEx.StartTime;
                string formattedTime = String.Format("{0:f0}:{1:d2}:{2:d2}",
                      Math.Floor(ts.TotalHours), ts.Minutes, ts.Seconds);

                TimeElapsedLabelControl.Text = 
                  String.Format("{0}: \t {1}", Localizer.ProgressUserControl.ElapsedTimeText, formattedTime);

                if (fProgressCountArrangedToStartFromZero)
                {
                    progressParametersEx.TotalProcessed = 0;
                }

                progressParametersEx.TotalProcessed = (long)parameters.ProgressCount;                
                RecordsProcessedLabelControl.Text =
                    String.Format("{0}: {1}", Localizer.ProgressUserControl.ProcessedRecordsText, progressParametersEx.TotalProcessed.ToString());
            }

            previousProgressCount = parameters.ProgressCount;
        }

        /// <summary>
        /// Called from the worker for each step. The default unit and speed texts are swapped for
        /// localized ones, as is any caller's text that matches them exactly. A pending cancel
        /// throws OperationCanceledException here, before anything is stored, and that is how the
        /// worker stops.
        /// </summary>
        public void OnProgress(double progressCount, string message, string unit="Records", string speedDescription="rec/sec", long totalCount = 0)
        {
            if (unit.Equals("Records")) unit = Localizer.ProgressUserControl.UnitText;
            if (speedDescription.Equals("rec/sec")) speedDescription = Localizer.ProgressUserControl.SpeedDescription;

            DataEvents.CancellationToken.ThrowIfCancellationRequested();

            parameters.ProgressCount = progressCount;
            parameters.Message = message;
            parameters.Unit = unit;
            parameters.SpeedDescription = speedDescription;
            parameters.TotalCount = totalCount;

            // The speed clock restarts whenever the count is 0 or the clock was never set, so
            // speed is measured from the latest restart.
            if (progressCount == 0 || startTime == default(DateTime))
            {
                startTime = DateTime.Now;
            }

            // The lock orders this report with the timer's; the redraw itself is posted to the GUI
            // context.
            lock (_syncObject)
            {
                Report(parameters);
            }

            // When called on the GUI thread, this pumps pending messages so posted redraws and
            // cancel clicks run during the work.
            Application.DoEvents();
        }

        /// <summary>
        /// Count per second since startTime, e.g. 5000 after 2500 ms gives 2000; zero elapsed time
        /// gives 0.
        /// </summary>
        private double getSpeed(double progressCount)
        {
            double speed;
            TimeSpan timeSpan = DateTime.Now - startTime;
            speed = 0;

            if (timeSpan.TotalMilliseconds != 0)
            {
                speed = progressCount / timeSpan.TotalMilliseconds * 1000; // records per second
                if (parameters.Unit == "%")
                {
                    // Within 1 of 100 the speed is scaled by the remaining percent over 10, e.g.
                    // 99.5 gives a factor of 0.05.
                    if (Math.Abs(100 - progressCount) < 1)
                    {
                        // end of progress. muliply by number by which we wanted to know how long will take extraction of rest of records to 100% 
                        speed *= (100 - progressCount) / 10;
                    }
                }
            }

            return speed;
        }

        /// <summary>
        /// IProgress entry point; the redraw reads the shared parameters field, not the posted
        /// value.
        /// </summary>
        public void Report(ProgresParameters value)
        {
            synchronizationContext.Post(new SendOrPostCallback
                    (obj => {
                        setGuiValues();
                    }), value);
        }

        private Orientations orientation;
        private bool _isExport = false;
        private bool operationFinished;

        /// <summary>
        /// Acts only on a Yes answer. The button is disabled so the cancel runs once, the display
        /// switches to the cancel text before the token is cancelled, and the worker stops at its
        /// next OnProgress. After AfterProgress has run, only a warning is shown.
        /// </summary>
        private void cancelSimpleButton_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show(Localizer.PopUps.CancelOperation.Text, Localizer.PopUps.CancelOperation.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
            {
                if (!operationFinished)
                {
                    cancelSimpleButton.Enabled = false;

                    parameters.Message = processingCancellationRequest;
                    parameters.ProgressCount = 0;
                    parameters.TotalCount = 0;
                    parameters.SpeedDescription = "";
                    parameters.Unit = "";
                    setGuiValues();

                    DataEvents.TokenSource.Cancel();
                }
                else
                {
                    XtraMessageBox.Show(Localizer.PopUps.OperationNotCanceled.Text, Localizer.PopUps.OperationNotCanceled.Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Shared by the partial and total bars; appends a percent sign to the value's text.
        /// </summary>
        private void progressBarControl_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            string baseStringValue = e.Value.ToString();
            e.DisplayText = baseStringValue + " %";
        }

        /// <summary>
        /// Serializes Report calls from the worker, the timer thread and AfterProgress.
        /// </summary>
        private readonly object _syncObject = new object();
        private System.Timers.Timer _timeElapsedTimer;
        const double TIMER_INTERVAL = 1000;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private DevExpress.XtraEditors.ProgressBarControl totalProgressBarControl;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl;
        private DevExpress.XtraEditors.ProgressBarControl partialProgressBarControl;
        private DevExpress.XtraEditors.LabelControl countDescriptionProgressLabelControl;
        private DevExpress.XtraEditors.LabelControl speedDescriptionLabelControl;
        private DevExpress.XtraEditors.LabelControl countLabelControl;
        private DevExpress.XtraEditors.LabelControl speedLabelControl;
        private DevExpress.XtraEditors.PanelControl numbersPanelControl;
        private DevExpress.XtraEditors.SimpleButton cancelSimpleButton;
        private DevExpress.XtraEditors.LabelControl TimeElapsedLabelControl;
        private DevExpress.XtraEditors.LabelControl RecordsProcessedLabelControl;

        /// <summary>
        /// The timer is unhooked and stopped before disposal, so new ticks stop calling Report on a
        /// disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (_timeElapsedTimer != null))
            {
                _timeElapsedTimer.Elapsed -= _timeElapsedTimer_Elapsed;
                _timeElapsedTimer.Stop();
                _timeElapsedTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout that creates the bars, labels and button, loads their look from
        /// resources, and wires the cancel click and the bars' display-text handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressUserControl));
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.totalProgressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.marqueeProgressBarControl = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.partialProgressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.countDescriptionProgressLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.speedDescriptionLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.countLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.speedLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.numbersPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.RecordsProcessedLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.TimeElapsedLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.totalProgressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.partialProgressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numbersPanelControl)).BeginInit();
            this.numbersPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressPanel
            // 
            this.progressPanel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("progressPanel.Appearance.BackColor")));
            this.progressPanel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("progressPanel.Appearance.ForeColor")));
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.Appearance.Options.UseForeColor = true;
            this.progressPanel.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font")));
            this.progressPanel.AppearanceCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("resource.ForeColor")));
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceCaption.Options.UseForeColor = true;
            this.progressPanel.AppearanceCaption.Options.UseTextOptions = true;
            this.progressPanel.AppearanceCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.progressPanel.AppearanceDescription.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font1")));
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.BarAnimationElementThickness = 2;
            this.progressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.progressPanel, "progressPanel");
            this.progressPanel.ImageHorzOffset = 10;
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.RingAnimationDiameter = 30;
            this.progressPanel.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Ring;
            // 
            // totalProgressBarControl
            // 
            resources.ApplyResources(this.totalProgressBarControl, "totalProgressBarControl");
            this.totalProgressBarControl.Name = "totalProgressBarControl";
            this.totalProgressBarControl.Properties.DisplayFormat.FormatString = "F2";
            this.totalProgressBarControl.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.totalProgressBarControl.Properties.ShowTitle = true;
            this.totalProgressBarControl.ShowProgressInTaskBar = true;
            this.totalProgressBarControl.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBarControl_CustomDisplayText);
            // 
            // marqueeProgressBarControl
            // 
            resources.ApplyResources(this.marqueeProgressBarControl, "marqueeProgressBarControl");
            this.marqueeProgressBarControl.Name = "marqueeProgressBarControl";
            // 
            // partialProgressBarControl
            // 
            resources.ApplyResources(this.partialProgressBarControl, "partialProgressBarControl");
            this.partialProgressBarControl.Name = "partialProgressBarControl";
            this.partialProgressBarControl.Properties.DisplayFormat.FormatString = "F2";
            this.partialProgressBarControl.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.partialProgressBarControl.Properties.ShowTitle = true;
            this.partialProgressBarControl.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBarControl_CustomDisplayText);
            // 
            // countDescriptionProgressLabelControl
            // 
            this.countDescriptionProgressLabelControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("countDescriptionProgressLabelControl.Appearance.Font")));
            this.countDescriptionProgressLabelControl.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("countDescriptionProgressLabelControl.Appearance.ForeColor")));
            this.countDescriptionProgressLabelControl.Appearance.Options.UseFont = true;
            this.countDescriptionProgressLabelControl.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.countDescriptionProgressLabelControl, "countDescriptionProgressLabelControl");
            this.countDescriptionProgressLabelControl.Name = "countDescriptionProgressLabelControl";
            // 
            // speedDescriptionLabelControl
            // 
            this.speedDescriptionLabelControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("speedDescriptionLabelControl.Appearance.Font")));
            this.speedDescriptionLabelControl.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("speedDescriptionLabelControl.Appearance.ForeColor")));
            this.speedDescriptionLabelControl.Appearance.Options.UseFont = true;
            this.speedDescriptionLabelControl.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.speedDescriptionLabelControl, "speedDescriptionLabelControl");
            this.speedDescriptionLabelControl.Name = "speedDescriptionLabelControl";
            // 
            // countLabelControl
            // 
            this.countLabelControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("countLabelControl.Appearance.Font")));
            this.countLabelControl.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("countLabelControl.Appearance.ForeColor")));
            this.countLabelControl.Appearance.Options.UseFont = true;
            this.countLabelControl.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.countLabelControl, "countLabelControl");
            this.countLabelControl.Name = "countLabelControl";
            // 
            // speedLabelControl
            // 
            this.speedLabelControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("speedLabelControl.Appearance.Font")));
            this.speedLabelControl.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("speedLabelControl.Appearance.ForeColor")));
            this.speedLabelControl.Appearance.Options.UseFont = true;
            this.speedLabelControl.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.speedLabelControl, "speedLabelControl");
            this.speedLabelControl.Name = "speedLabelControl";
            // 
            // numbersPanelControl
            // 
            resources.ApplyResources(this.numbersPanelControl, "numbersPanelControl");
            this.numbersPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.numbersPanelControl.Controls.Add(this.RecordsProcessedLabelControl);
            this.numbersPanelControl.Controls.Add(this.TimeElapsedLabelControl);
            this.numbersPanelControl.Controls.Add(this.countLabelControl);
            this.numbersPanelControl.Controls.Add(this.speedDescriptionLabelControl);
            this.numbersPanelControl.Controls.Add(this.countDescriptionProgressLabelControl);
            this.numbersPanelControl.Controls.Add(this.speedLabelControl);
            this.numbersPanelControl.Name = "numbersPanelControl";
            // 
            // RecordsProcessedLabelControl
            // 
            this.RecordsProcessedLabelControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("RecordsProcessedLabelControl.Appearance.Font")));
            this.RecordsProcessedLabelControl.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("RecordsProcessedLabelControl.Appearance.ForeColor")));
            this.RecordsProcessedLabelControl.Appearance.Options.UseFont = true;
            this.RecordsProcessedLabelControl.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.RecordsProcessedLabelControl, "RecordsProcessedLabelControl");
            this.RecordsProcessedLabelControl.Name = "RecordsProcessedLabelControl";
            // 
            // TimeElapsedLabelControl
            // 
            this.TimeElapsedLabelControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("TimeElapsedLabelControl.Appearance.Font")));
            this.TimeElapsedLabelControl.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("TimeElapsedLabelControl.Appearance.ForeColor")));
            this.TimeElapsedLabelControl.Appearance.Options.UseFont = true;
            this.TimeElapsedLabelControl.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.TimeElapsedLabelControl, "TimeElapsedLabelControl");
            this.TimeElapsedLabelControl.Name = "TimeElapsedLabelControl";
            // 
            // cancelSimpleButton
            // 
            resources.ApplyResources(this.cancelSimpleButton, "cancelSimpleButton");
            this.cancelSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.cancelSimpleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.ImageOptions.Image")));
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            this.cancelSimpleButton.Click += new System.EventHandler(this.cancelSimpleButton_Click);
            // 
            // ProgressUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cancelSimpleButton);
            this.Controls.Add(this.numbersPanelControl);
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.totalProgressBarControl);
            this.Controls.Add(this.marqueeProgressBarControl);
            this.Controls.Add(this.partialProgressBarControl);
            this.Name = "ProgressUserControl";
            ((System.ComponentModel.ISupportInitialize)(this.totalProgressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.partialProgressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numbersPanelControl)).EndInit();
            this.numbersPanelControl.ResumeLayout(false);
            this.numbersPanelControl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
